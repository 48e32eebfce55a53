/*
 * Converts between whole seconds counted from 1970-01-01 midnight and DateTime or DateTimeOffset
 * values, in both directions, and gives the current count from the UTC clock.
 */
using System;

namespace Epoch
{
  //
  // Summary:
  //     Helper methods for converting epoch time values to/from DateTime & DateTimeOffset
  //     values.
  public class Epoch
  {
    private static readonly DateTime epochStart = new DateTime(1970, 1, 1);
    private static readonly DateTimeOffset epochDateTimeOffset = new DateTimeOffset(1970, 1, 1, 0, 0, 0, TimeSpan.Zero);

    public static DateTime FromUnix(int secondsSinceepoch) {
      return epochStart.AddSeconds(secondsSinceepoch);
    }

    public static DateTimeOffset FromUnix(int secondsSinceEpoch, int timeZoneOffsetInMinutes) {
      var utcTime = epochDateTimeOffset.AddSeconds(secondsSinceEpoch);
      var offset = TimeSpan.FromMinutes(timeZoneOffsetInMinutes);
      // Moves the UTC wall-clock time by the offset and tags it with that offset, so the instant
      // stays the same: 0 seconds with 60 minutes gives 1970-01-01 01:00 +01:00.
      return new DateTimeOffset(utcTime.DateTime.Add(offset), offset);
    }

    public static int ToUnix(DateTime dateTime) {
      return (int)(dateTime - epochStart).TotalSeconds;
    }

    public static int Now
    {
      get { return (int)(DateTime.UtcNow - epochStart).TotalSeconds; }
    }
  }
}
