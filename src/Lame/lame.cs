/*
 * Declares serializable AAC and MP3 settings, MPEG channel and VBR choices, wave sample formats
 * and encoder result codes.
 */
using System;

namespace PelnoVo.Lame
{
  [Serializable]
  public struct AAC
  {
    public uint dwSampleRate;
    public byte byMode;
    public ushort wBitrate;
    public byte byEncodingMethod;
  }

  [Serializable]
  public struct MP3
  {
    public uint dwSampleRate;
    public byte byMode;
    public ushort wBitrate;
    /// <summary>
    /// These four options are int, not bool, so they take numeric values.
    /// </summary>
    public int bPrivate;
    public int bCRC;
    public int bCopyright;
    public int bOriginal;
  }

  /// <summary>
  /// The backing type is uint, so a negative int cast to MpegMode wraps around instead of failing.
  /// </summary>
  public enum MpegMode : uint
  {
    STEREO = 0,
    JOINT_STEREO = 1,
    DUAL_CHANNEL = 2,
    MONO = 3,
    NOT_SET = 4,
    MAX_INDICATOR = 5,
  }

  public enum VBRMETHOD : int
  {
    VBR_METHOD_NONE = -1,
    VBR_METHOD_DEFAULT = 0,
    VBR_METHOD_OLD = 1,
    VBR_METHOD_NEW = 2,
    VBR_METHOD_MTRH = 3,
    VBR_METHOD_ABR = 4,
  }

  public enum WaveFormats
  {
    Pcm = 1,
    Float = 3,
  }
}

namespace PelnoVo.Lame.Encoder
{
  public enum ErrorCodes
  {
    /// <summary>
    /// BE_ERR_SUCCESSFUL is the only zero code, and every other member is a failure.
    /// </summary>
    BE_ERR_SUCCESSFUL = 0,
    BE_ERR_INVALID_FORMAT = 1,
    BE_ERR_INVALID_FORMAT_PARAMETERS = 2,
    BE_ERR_NO_MORE_HANDLES = 3,
    BE_ERR_INVALID_HANDLE = 4,
  }
}
