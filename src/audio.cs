/*
 * Defines queue commands, plus audio device notification kinds and device state codes.
 */
using System.Windows.Forms;

using PelnoVo;
using PelnoVo.Lame;
using PelnoVo.Lame.Encoder;
using PelnoVo.AudioDevice;

namespace PelnoVo
{
  public enum MnetQueueCommand
  {
    /// <summary>
    /// NONE and QUIT take 0 and 1 implicitly. Each stop/start pair shares a hundreds base, with
    /// stop on the round number and start one above it.
    /// </summary>
    MNQ_NONE,
    MNQ_QUIT,
    MNQ_REC_START = 101,     MNQ_REC_STOP = 100,
    MNQ_CLIP_START = 201,    MNQ_CLIP_STOP = 200,
    MNQ_AUDIO_STOP = 600,    MNQ_AUDIO_REOPEN = 601,
  };
}

namespace PelnoVo.AudioDevice
{
  public enum AudioDeviceNotificationEventType
  {
    DefaultDeviceChanged = 0,
    DeviceAdded = 1,
    DeviceRemoved = 2,
    DeviceStateChanged = 3,
    PropertyValueChanged = 4,
  };

  public enum AudioDeviceStateType
  {
    Active = 1,
    Disabled = 2,
    NotPresent = 4,
    Unplugged = 8,
    /// <summary>
    /// StateMaskAll is 1|2|4|8 = 15, covering all four states.
    /// </summary>
    StateMaskAll = 15,
  };
}
