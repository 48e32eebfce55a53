// DVCi2HDmain.Adhoc.cs names the task structure without its class.
global using dvrENC_task_t = PelnoVo.dvrENC_instance.dvrENC_task_t;

using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Security;

namespace PelnoVo
{
	/// <summary>
	/// Wraps one encoder SDK instance that reads the shared memory of one capture source. The
	/// handle is non-zero only while open. A record, clip or black-box task started with add is
	/// known by its task id; the SDK posts its events to the window given to the constructor, as
	/// message msgID with wParam the event code (DNG_WRITER_*) and lParam the task id.
	/// </summary>
	public class dvrENC_instance
	{
		#region Public Data Definitions

		/// <summary>
		/// Event codes posted in wParam (see callbackType in mpeg4set.cs).
		/// </summary>
		public const int DNG_WRITER_TASKERROR      = (int)callbackType.DNG_CB_ENCODERERROR;
		public const int DNG_WRITER_RECORDSTART    = (int)callbackType.DNG_WRITER_RECORDSTART;
		public const int DNG_WRITER_RECORDSTOP     = (int)callbackType.DNG_WRITER_RECORDSTOP;
		public const int DNG_WRITER_FILEOPEN       = (int)callbackType.DNG_WRITER_FILEOPEN;
		public const int DNG_WRITER_FILECLOSE      = (int)callbackType.DNG_WRITER_FILECLOSE;
		public const int DNG_WRITER_RECORDERROR    = (int)callbackType.DNG_WRITER_RECORDERROR;
		public const int DNG_WRITER_FILEOPENERROR  = (int)callbackType.DNG_WRITER_FILEOPENERROR;
		public const int DNG_WRITER_FILEWRITEERROR = (int)callbackType.DNG_WRITER_FILEWRITEERROR;

		/// <summary>
		/// Offsets are fixed by hand. The double at 48 and the long at 56 sit on 8-byte boundaries. The
		/// three 512-byte name buffers start at 64, 576 and 1088 and end at 1600, so any new field must
		/// shift every later offset.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack = 4)]
		internal struct dvrENC_task_t
		{
			[FieldOffset(0)]
			public int taskID;
			[FieldOffset(4)]
			public int state;
			[FieldOffset(8)]
			public int filerType;
			[FieldOffset(12)]
			public int startUnixTimestamp;
			[FieldOffset(16)]
			public int endUnixTimestamp;
			[FieldOffset(20)]
			public int fileDuration;
			[FieldOffset(24)]
			public int fileMaxSize;
			[FieldOffset(28)]
			public int fileCount;
			[FieldOffset(32)]
			public int startFileNumber;
			[FieldOffset(36)]
			public int currentFileNumber;
			[FieldOffset(40)]
			public int channelNo;
			[FieldOffset(44)]
			public int sessionNo;
			[FieldOffset(48)]
			public double currentFileDuration;
			[FieldOffset(56)]
			public long currentFileSize;
			[FieldOffset(64)]
			public dvrENC_filename_t filenameTemplate;
			[FieldOffset(576)]
			public dvrENC_filename_t filename;
			[FieldOffset(1088)]
			public dvrENC_filename_t token;
		}

		/// <summary>
		/// The ident given to openEx ("" after open). Callers match it against source names.
		/// </summary>
		public string sourceToken { get { return m_sourceToken; } }
		/// <summary>
		/// Size of the encoder's output, from the target string given at open; 0 while not open.
		/// </summary>
		public int targetWidth { get { return m_targetWidth; } }
		public int targetHeight { get { return m_targetHeight; } }
		/// <summary>
		/// The number that setStillNumber stored; callers hand it to parseTemplate.
		/// </summary>
		public int stillNumber { get { return m_stillNumber; } }

		#endregion Public Data Definitions

		#region Private Data Definitions

		private IntPtr m_appHandle = (IntPtr) 0;    // Handle of calling application's window
		private int    m_appCbMsgId;                // Message ID of Callback message
		private IntPtr m_hEnc = (IntPtr) 0;         // A handle to the encoder instance
		private string m_sourceToken = "";
		private int    m_targetWidth;
		private int    m_targetHeight;
		private int    m_stillNumber;

		#endregion Private Data Definitions

		#region SDK externals  ++++++++++++++++++++++++++++++++++++++++++++++++++++++

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern IntPtr dvrENC_open(
		  IntPtr hWnd,
		  int    msgId,
		  string shmName,
		  bool   bPreview,
		  int    channelNo,
		  string target,
		  string ident
		);

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern bool dvrENC_close( IntPtr hEnc, bool bWait );

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern bool dvrENC_getTargetSize( IntPtr hEnc, ref int width, ref int height );

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern int dvrENC_addTask(
		  IntPtr hEnc,
		  string taskType,
		  int    taskMode,
		  int    duration,
		  int    fileNumber,
		  int    postRoll,
		  int    arg5,
		  string fileTemplate,
		  string targetFile
		);

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern bool dvrENC_stopTask( IntPtr hEnc, int taskId, int delay );

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern bool dvrENC_pauseTask( IntPtr hEnc, int taskId );

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern bool dvrENC_resumeTask( IntPtr hEnc, int taskId );

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern bool dvrENC_endSegment( IntPtr hEnc, int taskId );

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern bool dvrENC_deleteTask( IntPtr hEnc, int taskId );

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern int dvrENC_getTaskInfo( IntPtr hEnc, int taskId, ref dvrENC_task_t info );

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern bool dvrENC_isInError( IntPtr hEnc );

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern string dvrENC_stillSaveEx(
		  IntPtr hEnc,
		  string filename,
		  string format,
		  int    flags,
		  int    width,
		  int    height,
		  int    quality
		);

		[DllImport("dvrENCsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern bool dvrENC_parseTemplate(
		  IntPtr        hEnc,
		  string        template,
		  int           number,
		  StringBuilder result,
		  int           nResult
		);

		#endregion SDK externals  ++++++++++++++++++++++++++++++++++++++++++++++++++

		#region Public Interface

		/// <summary>
		/// Instance Constructor - here we pass in the calling application's window handle and also the
		/// message ID with which the SDK posts this instance's events to that window.
		/// </summary>
		/// <param name="appHandle"> Instance's Windows handle </param>
		/// <param name="msgID"> message ID </param>
		public dvrENC_instance( IntPtr appHandle, int msgID )
		{
			m_appHandle = appHandle;
			m_appCbMsgId = msgID;
		}

		/// <summary>
		/// Open the encoder on a capture source's shared memory, with no source ident.
		/// </summary>
		public bool open( string shmName, bool bPreview, int channelNo, string target )
		{
			return openEx( shmName, bPreview, channelNo, target, "" );
		}

		/// <summary>
		/// Open the encoder on a capture source's shared memory.
		/// </summary>
		/// <param name="shmName">shared memory name of the capture source</param>
		/// <param name="bPreview">true to show the encoder's own preview</param>
		/// <param name="channelNo">channel number, kept in each task's info</param>
		/// <param name="target">encoder target, e.g. "V h264_qsv 1920x1080 6000000 0 veryfast A disable AAC 192000"</param>
		/// <param name="ident">source ident, returned by sourceToken</param>
		/// <returns>true on success, false on error. An instance already open counts as success.</returns>
		public bool openEx( string shmName, bool bPreview, int channelNo, string target, string ident )
		{
			if( m_hEnc != (IntPtr) 0 )
				return true;

			m_hEnc = dvrENC_open( m_appHandle, m_appCbMsgId, shmName, bPreview, channelNo, target, ident );
			if( m_hEnc == (IntPtr) 0 )
				return false;

			m_sourceToken = ident;
			dvrENC_getTargetSize( m_hEnc, ref m_targetWidth, ref m_targetHeight );
			return true;
		}

		/// <summary>
		/// 1 while open, 0 otherwise.
		/// </summary>
		public int isOpen()
		{
			if( m_hEnc != (IntPtr) 0 )
				return 1;

			return 0;
		}

		/// <summary>
		/// Close the encoder. Its tasks end with it, without further events.
		/// </summary>
		/// <param name="bWait">true to wait for the SDK to finish its files</param>
		public bool close( bool bWait )
		{
			if( m_hEnc == (IntPtr) 0 )
				return false;

			dvrENC_close( m_hEnc, bWait );
			m_hEnc = (IntPtr) 0;
			m_targetWidth = 0;
			m_targetHeight = 0;
			return true;
		}

		/// <summary>
		/// Start a task: "R" record, "C" clip or "B" black box. The file written is fileTemplate with
		/// its ${...} fields filled in (as parseTemplate does, with fileNumber); getInfo tells its name
		/// once DNG_WRITER_FILEOPEN has come.
		/// </summary>
		/// <param name="taskType">"R", "C" or "B"</param>
		/// <param name="taskMode">record: front trim; clip: 1 for a clip of fixed duration; black box: position</param>
		/// <param name="duration">file duration (record, black box) or clip duration</param>
		/// <param name="fileNumber">number of the first file</param>
		/// <param name="postRoll">post roll, -1 for none (black box: maximum bitrate)</param>
		/// <param name="arg5">voice post roll, -1 for none (black box: minimum bitrate)</param>
		/// <param name="fileTemplate">file name or template of the file written</param>
		/// <param name="targetFile">final name of the output, or ""</param>
		/// <returns>the task id, greater than 0, or 0 or less on error</returns>
		public int add( string taskType, int taskMode, int duration, int fileNumber, int postRoll, int arg5, string fileTemplate, string targetFile )
		{
			if( m_hEnc == (IntPtr) 0 )
				return -1;

			return dvrENC_addTask( m_hEnc, taskType, taskMode, duration, fileNumber, postRoll, arg5, fileTemplate, targetFile );
		}

		/// <summary>
		/// Stop a task, now (delay 0) or delay milliseconds later. DNG_WRITER_FILECLOSE and then
		/// DNG_WRITER_RECORDSTOP follow; the task stays known to getInfo until delete.
		/// </summary>
		public bool stop( int taskId, int delay )
		{
			if( m_hEnc == (IntPtr) 0 )
				return false;

			return dvrENC_stopTask( m_hEnc, taskId, delay );
		}

		public bool pause( int taskId )
		{
			if( m_hEnc == (IntPtr) 0 )
				return false;

			return dvrENC_pauseTask( m_hEnc, taskId );
		}

		public bool resume( int taskId )
		{
			if( m_hEnc == (IntPtr) 0 )
				return false;

			return dvrENC_resumeTask( m_hEnc, taskId );
		}

		/// <summary>
		/// Close the task's current file and go on in the next (DNG_WRITER_FILECLOSE, then
		/// DNG_WRITER_FILEOPEN).
		/// </summary>
		public bool endSegment( int taskId )
		{
			if( m_hEnc == (IntPtr) 0 )
				return false;

			return dvrENC_endSegment( m_hEnc, taskId );
		}

		/// <summary>
		/// Release a task; its id is unknown from then on.
		/// </summary>
		public bool delete( int taskId )
		{
			if( m_hEnc == (IntPtr) 0 )
				return false;

			return dvrENC_deleteTask( m_hEnc, taskId );
		}

		/// <summary>
		/// Fill taskInfo with the task's state.
		/// </summary>
		/// <returns>0 or more when filled, negative when the task is unknown or the encoder not open</returns>
		internal int getInfo( int taskId, ref dvrENC_task_t taskInfo )
		{
			if( m_hEnc == (IntPtr) 0 )
				return -1;

			return dvrENC_getTaskInfo( m_hEnc, taskId, ref taskInfo );
		}

		/// <summary>
		/// A task's time in its current file and that file's name.
		/// </summary>
		/// <returns>1 while the task records, 0 when it is paused or stopped, negative when unknown</returns>
		public int statusEx( int taskId, ref double fileTime, ref string status )
		{
			dvrENC_task_t info = new dvrENC_task_t();

			if( getInfo( taskId, ref info ) < 0 )
				return -1;

			fileTime = info.currentFileDuration;
			status = GetString( info.filename );
			if( info.state == (int) taskState.DVRENC_STATE_ACTIVE )
				return 1;

			return 0;
		}

		/// <summary>
		/// Ask the SDK whether the encoder is in error (after a DNG_WRITER_TASKERROR event).
		/// </summary>
		public bool isInError()
		{
			if( m_hEnc == (IntPtr) 0 )
				return false;

			return dvrENC_isInError( m_hEnc );
		}

		/// <summary>
		/// Save the current image to a file.
		/// </summary>
		/// <param name="filename">file to write</param>
		/// <param name="format">"JPG", "BMP", "YUY2" or "NV12"</param>
		/// <param name="flags">SDK flags (callers pass 0x800)</param>
		/// <param name="width">width, or 0</param>
		/// <param name="height">height, or 0; 0 and 0 keep the target size</param>
		/// <param name="quality">JPEG quality, or 0</param>
		/// <returns>the name of the file written, or "" on error</returns>
		public string stillSaveEx( string filename, string format, int flags, int width, int height, int quality )
		{
			if( m_hEnc == (IntPtr) 0 )
				return "";

			return dvrENC_stillSaveEx( m_hEnc, filename, format, flags, width, height, quality );
		}

		public void setStillNumber( int number )
		{
			m_stillNumber = number;
		}

		/// <summary>
		/// Fill in a file name template: ${fileno} (or ${fileno:Z3} for 3 digits, zero padded) gives
		/// number, and ${date}, ${time}, ${year}, ${mon}, ${day}, ${hr}, ${min}, ${sec} the time now.
		/// </summary>
		public string parseTemplate( string template, int number )
		{
			StringBuilder result = new StringBuilder( 1024 );

			if( !dvrENC_parseTemplate( m_hEnc, template, number, result, result.Capacity ) )
				return template;

			return result.ToString();
		}

		/// <summary>
		/// The text of one of a task's fixed name buffers, up to its first zero byte.
		/// </summary>
		unsafe internal static string GetString( dvrENC_filename_t buffer )
		{
			int n = 0;

			while( n < 512 && buffer.name[n] != 0 )
				n++;

			return new string( (sbyte*) buffer.name, 0, n );
		}

		#endregion Public Interface
	}
}
