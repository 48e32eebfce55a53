using System;

namespace PelnoVo
{
  /// <summary>
  /// Times are unsigned 64-bit values; data is held as object, but ZenbetecAudioQueue.Get requires
  /// it to be a byte[].
  /// </summary>
  public class ZenbetecPacket
  {
    public int flags;
    public UInt64 startTime;
    public UInt64 stopTime;
    public object data;

    public ZenbetecPacket(int aFlags, UInt64 aStart, UInt64 aStop, object aBytes)
    {
      flags = aFlags;
      startTime = aStart;
      stopTime = aStop;
      data = aBytes;
    }
  }

  /// <summary>
  /// imageHeader always starts as null.
  /// </summary>
  public class ZenbetecImagePacket
  {
    public Boolean bTakeStill;
    public string szStillFilename;
    public object imageData;
    public object imageHeader;

    public ZenbetecImagePacket(Boolean aTakeStill, string aFilename, object aBytes)
    {
      bTakeStill = aTakeStill;
      szStillFilename = aFilename;
      imageData = aBytes;
      imageHeader = null;
    }
  }

}
