/*
 * Declares codes for the encoder and device layer: player and task states, callback and event
 * kinds, window style bits, record types, a fixed 512-byte filename buffer, and structs for video
 * controls and filters.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Timers;

using PelnoVo;

namespace PelnoVo
{
  internal struct THPSTATE
  {
    public const int ERROR = -1;
    public const int IDLE = 0;
    public const int PLAY = 1;
    public const int STOP = 2;
  }
  internal enum callbackType : int
  {
    DNG_CB_TIC = 0,
    DNG_CB_ENCODERSTART = 1,
    DNG_CB_ENCODERSTOP = 2,
    DNG_CB_ENCODERERROR = 3,

    /// <summary>
    /// Encoder callbacks use 0–3, writer events start at 100 and writer errors at 1000, so the
    /// range of a value shows its group.
    /// </summary>
    DNG_WRITER_REMOVED = 100,
    DNG_WRITER_ACTIVE = 101,
    DNG_WRITER_RECORDSTART = 102,
    DNG_WRITER_RECORDSTOP = 103,
    DNG_WRITER_FILEOPEN = 104,
    DNG_WRITER_FILECLOSE = 105,
    DNG_WRITER_RECORDERROR = 1000,
    DNG_WRITER_FILEOPENERROR = 1001,
    DNG_WRITER_FILEWRITEERROR = 1002,
  }

  internal struct THPWINSTYLE
  {
    public const int DEFAULT = -1;
    public const int NOSTYLE = 0;
    /// <summary>
    /// These bits can be ORed, so WS_CHILD | WS_CLIPCHILDREN is 5; DEFAULT (-1) has every bit set
    /// and NOSTYLE none.
    /// </summary>
    public const int WS_CHILD = 1;
    public const int WS_CLIPSIBLINGS = 2;
    public const int WS_CLIPCHILDREN = 4;
  }

  [Flags()]
  internal enum recordType : int
  {
    /// <summary>
    /// Flags lets record types combine, so BBOX | CLIP is 3 and its ToString lists both names.
    /// </summary>
    DVRENCSDK_FTYPE_NONE = 0,
    DVRENCSDK_FTYPE_BBOX = 1,
    DVRENCSDK_FTYPE_CLIP = 2,
    DVRENCSDK_FTYPE_STILL = 4,
    DVRENCSDK_FTYPE_ROUTINE = 8,
  }

  internal enum taskState : int
  {
    DVRENC_STATE_FREE = 0,
    DVRENC_STATE_INIT = 1,
    DVRENC_STATE_OPEN = 2,
    DVRENC_STATE_ACTIVE = 3,
    /// <summary>
    /// The numbers do not follow the lifecycle: CLOSING (9) is above CLOSED (8) and SHUTDOWN is
    /// 256. Compare states for equality, not with &lt; or &gt;.
    /// </summary>
    DVRENC_STATE_SHUTDOWN = 256,
    DVRENC_STATE_CLOSING = 9,
    DVRENC_STATE_CLOSED = 8,
    DVRENC_STATE_ERROR = -1,
  }

  [StructLayout(LayoutKind.Explicit)]
  internal unsafe struct dvrENC_filename_t
  {
    /// <summary>
    /// This needs unsafe code. The struct is one inline 512-byte buffer at offset 0, so its size is
    /// exactly 512 bytes.
    /// </summary>
    [FieldOffset(0)]
    public fixed byte name[512];
  }

  public enum dvrOS_DS_EventCode : int
  {
    EC_COMPLETE = 1,
    EC_BUFFERING_DATA = 17,
    EC_USERABORT = 2,
    EC_ERRORABORT = 3,
    EC_ACTIVATE = 19,
    EC_DEVICE_LOST = 31,
    EC_DISPLAY_CHANGED = 22,
    EC_NEED_RESTART = 20,
    EC_PALLET_CHANGED = 9,
    EC_VIDEO_SIZE_CHANGED = 10,
    EC_QUALITY_CHANGE = 11,
    EC_CLOCK_CHANGED = 13,
    EC_PAUSED = 14,
    EC_STATE_CHANGE = 50,
    EC_SHUTTING_DOWN = 12,
    EC_FILE_CLOSED = 8,
    EC_PLEASE_REOPEN = 16,
  }

  public enum dvrOS_IPS_EventCode : int
  {
    EC_IPSSRC_TIC = 0,
    EC_IPSSRC_OPENED = 1,
    EC_IPSSRC_CLOSED = 2,
    EC_IPSSRC_RETRY = 3,
    EC_IPSSRC_LOSS = 4,
    EC_IPSSRC_OPENERROR = 5,
    EC_IPSSRC_SHUTDOWN = 99,
  }

  public enum dvrOS_callbackType : int
  {
    DNG_CB_TIC = 0,
    DNG_CB_SIGNALOK = 100,
    DNG_CB_SIGNALCHANGE_NTSC = 101,
    DNG_CB_SIGNALCHANGE_PAL = 102,
  }

  public struct dvrOS_controls_t
  {
    /// <summary>
    /// A C# long is 64 bits, so each field takes 8 bytes and the struct is 48 bytes.
    /// </summary>
    public long pal_not_ntsc;
    public long composite_not_svideo;
    public long vBrightness;
    public long vContrast;
    public long vSaturation;
    public long vHue;
  }

  internal unsafe struct dvrOS_filter_Xt
  {
    /// <summary>
    /// Two inline 64-byte buffers make 128 bytes, while dvrOS_filter_t holds the same two fields as
    /// managed strings.
    /// </summary>
    public fixed byte name[64];
    public fixed byte clsid[64];
  }

  public struct dvrOS_filter_t
  {
    public string name;
    public string clsid;
  }

  public enum dvrOS_shmState : int
  {
    DNG_SHM_NONE = 0,
    DNG_SHM_OFFLINE = 1,
    DNG_SHM_ONLINE = 2,
  }

  public enum dvrOS_signalNotification : int
  {
    DNG_SIG_TIC = 0,
    DNG_SIG_STANDARDCHANGE = 8,
  }
}
