/*
 * Defines the encoder's status and subsystem codes, the callback signatures used to report state
 * and errors, and a packed bitmap file header.
 */
using System.Runtime.InteropServices;

namespace PelnoVo.HDEncoder
{
  // PelnoVoEncoderState 
  public enum PelnoVoEncoderState
  {
    HDENC_STATE_ERROR = -1,
    HDENC_STATE_NONE = 0,
    HDENC_STATE_OK = 1,
    /// <summary>
    /// OFFLINE, CONNECTED, DISCONNECTED and NEXTFILE reuse the values of NONE, OK, ERROR and
    /// RESTARTED. A switch therefore cannot list both names of a pair, and ToString returns only
    /// one of them.
    /// </summary>
    HDENC_STATE_OFFLINE = 0,
    HDENC_STATE_CONNECTED = 1,
    HDENC_STATE_DISCONNECTED = -1,
    HDENC_STATE_STARTED = 2,
    HDENC_STATE_STOPPED = 3,
    HDENC_STATE_RESTARTED = 4,
    HDENC_STATE_NEXTFILE = 4,
  };

  // PelnoVoEncoderSystem 
  public enum PelnoVoEncoderSystem
  {
    HDENC_SYSTEM_CONNECTION = 0,
    HDENC_SYSTEM_STREAM = 1,
    HDENC_SYSTEM_VIDEO = 2,
    HDENC_SYSTEM_AUDIO = 3,
    HDENC_SYSTEM_STILL = 4,
    HDENC_SYSTEM_RECORD = 5,
    HDENC_SYSTEM_CLIP = 6,
  };

  public delegate bool PelnoVoErrorCallback(string errorSubSystem, int errorCode);

  public delegate void PelnoVoStateCallback(string stateSubSystem, string stateValue, PelnoVoEncoderSystem encSystem, PelnoVoEncoderState statusValue);

  public delegate void PelnoVoGuiStatusUpdate(string StatusMessage, bool bConnected, bool bStreaming, bool bRecordActive, bool bClipActive);
  public delegate void PelnoVoShutdownTimerEnable(string StatusMessage, long StatusCode);

  public delegate void PelnoVoEncoderSourceErrorCallback(int errorCode);

  // Bit Map Support
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct BITMAPFILEHEADER
  {
    /// <summary>
    /// With Pack = 1 the fields sit back to back, so the struct is 2+4+2+2+4 = 14 bytes. Default
    /// alignment would move bfSize to offset 4 and give 16 bytes.
    /// </summary>
    public short bfType;
    public int bfSize;
    public short bfReserved1;
    public short bfReserved2;
    public int bfOffBits;
  }
}
