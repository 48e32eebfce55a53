/*
 * Declares the encoder interface and the constants it reports with: still-capture states, callback
 * kinds, error codes, and sequential structs for version and licence data. The interface covers
 * three file streams, routine recordings, clips and black box files, each with its own template,
 * counter and name, plus stills. Most actions return bool, and getErrorMessage and getErrorCode
 * expose a text and a number for errors.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;

using PelnoVo;
using PelnoVo.Lame;
using PelnoVo.Lame.Encoder;
using PelnoVo.AudioDevice;


namespace PelnoVo
{
  public interface INETmcEncoder
  {
    string getErrorMessage();
    int getErrorCode();
    string getEncoderInfo();
    string getEncoderType();
    string getEncoderStatus();

    int previewHwnd { get; set; }
    string overlayDevice { get; set; }
    string overlayConfig { get; set; }

    string fileTemplate { get; set; }
    int fileNumber { get; set; }
    double fileMaxDuration { get; set; }
    int fileMaxSize { get; set; }
    string fileName { get; set; }
    string guessFilename(string asFileTemplate);
    double recTimecode { get; set; }

    string clipTemplate { get; set; }
    int clipNumber { get; set; }
    /// <summary>
    /// Clip timecode and clip name have getters only, unlike the file and black box members, so
    /// callers can read them but not set them through this interface.
    /// </summary>
    double clipRecTimecode { get; }
    string clipName { get; }

    string blackboxTemplate { get; set; }
    int blackboxNumber { get; set; }
    double blackboxMaxDuration { get; set; }
    int blackboxMaxSize { get; set; }
    string blackboxName { get; set; }
    double blackboxTimecode { get; set; }

    string stillTemplate { get; set; }
    int stillNumber { get; set; }
    string stillName { get; }

    /// <summary>
    /// Properties are addressed by name, with string and int overloads. The ref forms return a bool
    /// and fill the value, while the one-argument GetProperty returns the value directly as a
    /// string.
    /// </summary>
    bool SetProperty(string aProperty, string aValue);
    bool SetProperty(string aProperty, int aValue);
    bool GetProperty(string aProperty, ref string aValue);
    bool GetProperty(string aProperty, ref int aValue);
    string GetProperty(string aProperty);
    List<string[]> ListProperties();

    bool Open();
    void Close();
    bool isOpen();

    void SyncFileTemplates();
    void SyncFileTemplates(string fileTemplate, string clipTemplate, string stillTemplate);

    bool Record();
    /// <summary>
    /// Record has three overloads: no arguments, a duration alone, or a template, a duration in
    /// seconds and a starting file number together.
    /// </summary>
    bool Record(string fileTemplate, int durationSeconds, int fileNumber);
    bool Record(int durationSeconds);
    bool isFileRecording();
    bool fileRecording { get; }
    bool Pause();
    bool Stop();

    bool Still(string asFilename);
    bool StillRequest(string asFilename);
    bool StillSave(string asFilename);

    /// <summary>
    /// Clips and black box files follow the same shape: open, record, stop and close, with isXOpen
    /// and isXRecording queries.
    /// </summary>
    bool ClipOpen();
    bool ClipClose();
    bool isClipOpen();
    bool isClipRecording();
    bool ClipRecord();
    bool ClipStop();

    bool BlackBoxOpen();
    bool BlackBoxClose();
    bool isBlackBoxOpen();
    bool isBlackBoxRecording();
    bool BlackBoxRecord();
    bool BlackBoxStop();
  }

  public enum MnetStillState
  {
    /// <summary>
    /// FALSE_MSS and EMPTY_MSS share 0, and TRUE_MSS and FULL_MSS share 1, so a value of 1 cannot
    /// be read as true rather than full. Only INPROGRESS_MSS and BUSY_MSS have values of their own.
    /// </summary>
    FALSE_MSS = 0,
    EMPTY_MSS = 0,
    TRUE_MSS = 1,
    FULL_MSS = 1,
    INPROGRESS_MSS = 2,
    BUSY_MSS = 3,
  }

  /// <summary>
  /// These are constants in a struct, not an enum, so they are plain ints and any int fits where a
  /// callback kind is expected. They run from 0 to 13 with no gaps.
  /// </summary>
  public struct PelnoVoEncoderCallback
  {
    public const int MP4_CALLBACK_ASYNC_OPEN = 0;
    public const int MP4_CALLBACK_TIMECODE = 1;
    public const int MP4_CALLBACK_NETWORKLOSS = 2;
    public const int MP4_CALLBACK_VIDEOLOSS = 3;
    public const int MP4_CALLBACK_VIDEORECOVERY = 4;
    public const int MP4_CALLBACK_IMAGE = 5;
    public const int MP4_CALLBACK_MOTION = 6;
    public const int MP4_CALLBACK_DIGITALINPUT = 7;
    public const int MP4_CALLBACK_RESOLUTION = 8;
    public const int MP4_CALLBACK_RECORDEND = 9;
    public const int MP4_CALLBACK_RECORDSTART = 10;
    public const int MP4_CALLBACK_SCHEDULEEND = 11;
    public const int MP4_CALLBACK_SCHEDULESTART = 12;
    public const int MP4_CALLBACK_RECORDPROGRESS = 13;
  }

  public struct PelnoVoEncoderErrorCode
  {
    /// <summary>
    /// The codes fall in bands: 0–6 for setup and streaming, 256–257 for open state, 512–514 for
    /// recording, 4096–4097 for unsupported modes, and 65535 for anything else.
    /// </summary>
    public const int E_SUCCESS = 0;            /* success */
    public const int E_NOHANDLE = 1;            /* failed to create a document */
    public const int E_OPENINTERFACE = 2;            /* failed to open event interface */
    public const int E_CONNECT = 3;            /* feiled to connect target camera */
    public const int E_STREAMSTART = 4;            /* failed to start stream */
    public const int E_VIDEOLOSS = 5;            /* video loss occured */
    public const int E_INITFAILED = 6;            /* some initialization failed */
    public const int E_NOTOPEN = 256;          /* invalid open mode */
    public const int E_ALREADYOPEN = 257;          /* invalid open mode */
    public const int E_RECORD_FAILED = 512;          /* record failed */
    public const int E_ALREADYRECORDING = 513;          /* already recording mode */
    public const int E_NOTRECORDING = 514;          /* not recording mode */
    public const int E_UNSUPPORTED = 4096;         /* specified mode is unsupported */
    public const int E_NOPREVIEW = 4097;         /* specified mode is unsupported */
    public const int E_UNKNOWN = 65535;        /* undefined */
  };

  [StructLayout(LayoutKind.Sequential)]
  public struct PelnoVoEncoder_versionInfo
  {
    /// <summary>
    /// The fields are laid out as three consecutive 32-bit ints, 12 bytes in all.
    /// </summary>
    public int major;
    public int minor;
    public int build;
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct PelnoVoOptionInfo
  {
    /// <summary>
    /// Under Sequential layout with the default Ansi character set, each string field marshals as a
    /// pointer to a null-terminated ANSI string, not as an inline buffer.
    /// </summary>
    public string sourceLicenseFile;

    public string optName;

    public string optRequires;

    public string optInstalled;
  };

  [StructLayout(LayoutKind.Sequential)]
  public struct PelnoVoFeatureLicense
  {
    /// <summary>
    /// This int comes before the string pointers, so in a 64-bit process the marshaled layout puts
    /// 4 bytes of padding after it.
    /// </summary>
    public int sourceFileType;

    public string sourceLicenseFile;

    public string featureName;

    public string featureStart;

    public string featureEnd;

    public string featureKey;
  };
}
