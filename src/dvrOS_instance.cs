using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.Security;
using System.IO;



namespace PelnoVo
{
	/// <summary>
	/// Wraps one SDK instance and at most one open channel. The SDK handle is non-zero only while
	/// initialised, and the device handle is non-zero only while a channel is open. Most calls
	/// return false, 0 or an error code when either handle is missing.
	/// </summary>
	public class dvrOS_instance
	{
		#region Public Data Definitions

		/// <summary>
		/// Returns the default name until open() stores the caller's device name. ipCommand and
		/// setCardType test this name's prefix.
		/// </summary>
		public string inputDeviceName { get { return m_vDeviceName; } }
		public string inputSignalName { get { return m_captureName; } }
		/// <summary>
		/// These six values change only when checkInput succeeds. Otherwise they keep the last
		/// detected values, or zero.
		/// </summary>
		public int    inputWidth      { get { return m_captureInput.imageWidth;  } }
		public int    inputHeight     { get { return m_captureInput.imageHeight; } }
		public double inputFrameRate  { get { return m_captureInput.frameRate;   } }
		public int    outputWidth     { get { return m_captureOutput.imageWidth;  } }
		public int    outputHeight    { get { return m_captureOutput.imageHeight; } }
		public double outputFrameRate { get { return m_captureOutput.frameRate;   } }

		/// <summary>
		/// Width, height and frame rate of one side of the capture, the incoming signal or the
		/// grabbed output. All are zero until a successful checkInput fills them.
		/// </summary>
		public class geometry
		{
			public geometry()
			{
				imageWidth = 0;
				imageHeight = 0;
				frameRate = 0.0;
			}

			public int    imageWidth;
			public int    imageHeight;
			public double frameRate;
		}

		#endregion Public Data Definitions
		
		#region Private Data Definitions

		private bool m_bInitialised;                // Has the library been initialised yet ?
		private IntPtr m_appHandle = (IntPtr) 0;    // Handle of calling application's window
		private int    m_appCbMsgId;                // Message ID of Callback message

		private IntPtr m_hSdk=(IntPtr)0;             // A handle to the capture instance
		private IntPtr m_hDevice=(IntPtr)0;          // A handle to the device instance
		
		private int    m_channelNumber;              // Input number : 1,2,3,4

		private string m_vDeviceName="Osprey-461e Video Device 1A";      // let's assume this initially for the OSPrey
		private string m_aDeviceName;                                    // Name of the Audio Device

		private string m_vColourSpace="";
		private string m_vFormat="";
		
		private string m_shmName="NMCGSHM";
		private int    m_ringSize=5;
		
		private IntPtr m_hWnd=(IntPtr)0;            // to which the video renders
		private geometry m_captureInput = new geometry();
		private geometry m_captureOutput=new geometry();
		private string m_captureName="";
		private int    m_eSignalDetected;
		private string m_cardTypePreset="";

		#endregion Private Data Definitions
		
		#region SDK externals  ++++++++++++++++++++++++++++++++++++++++++++++++++++++

		/*
		* External References 
		*/
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern string dvrOS_version();

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern IntPtr dvrOS_listAudioDevices(string regMatch);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern IntPtr dvrOS_listVideoDevices(string regMatch);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern int dvrOS_listSize(IntPtr pList);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern bool dvrOS_listGetEntry(
		  IntPtr pList,
		  int index,
		  StringBuilder sName,
		  StringBuilder sCLSid
		);
	
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private extern  bool dvrOS_listFree( IntPtr pList );
	
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern IntPtr dvrOS_init( void *hWnd, int msgId );

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern bool dvrOS_dev_setOverlay(
			  IntPtr          hSdk,
			  bool            bUseOverlay,
			  string          overlayClass,
			  IntPtr          pOverlayData,
			  int             szOverlayData
		);
	
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern bool dvrOS_shutdown( IntPtr hSdk );
	
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern IntPtr dvrOS_dev_open(
		  IntPtr hSdk,
		  int    channelNumber,
		  string videoDevice,
		  string videoFormat,
		  string colourSpace,
		  string shmName,
		  int    ringSize,
		  string audioDevice,
		  IntPtr hWindow,
		  int    bMute
		);
	
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern int dvrOS_dev_getInputInfo(
			IntPtr hSdk,
			int channelNumber,
			ref int iWidth,
			ref int iHeight,
			ref double iFrameRate,
			ref int oWidth,
			ref int oHeight,
			ref double oFrameRate,
			StringBuilder szInputName,
			int nInputName
		);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern int dvrOS_dev_close(
		  IntPtr hSdk,
		  int channelNumber
		);
	
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern IntPtr dvrOS_dev_audioFilter(
		  IntPtr hSdk,
		  int channelNumber
		);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern IntPtr dvrOS_dev_videoFilter(
		  IntPtr hSdk,
		  int channelNumber
		);
	
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern string dvrOS_dev_getBoardName(
		  IntPtr hSdk,
		  int channelNumber
		);
	
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern string dvrOS_dev_getDriverName(
		  IntPtr hSdk,
		  int channelNumber
		);
	
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern bool dvrOS_dev_start(
		  IntPtr hSdk,
		  int channelNumber
		);
	
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern bool dvrOS_dev_setWindow(
		  IntPtr hSdk,
		  int channelNumber,
		  IntPtr wHandle
		);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern bool dvrOS_dev_getVideoSize(
		  IntPtr hSdk,
		  int channelNumber,
		  ref int pWidth,
		  ref int pHeight,
		  ref int pMediaType
		);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern bool dvrOS_dev_showDialog(
		  IntPtr hSdk,
		  int channelNumber
		);
		
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern bool dvrOS_dev_stop(
		  IntPtr hSdk,
		  int channelNumber
		);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern bool dvrOS_dev_IPsrcControl(
		  IntPtr hSdk,
		  int channelNumber,
		  string szCommand,
		  string szArgument
		);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern bool dvrOS_dev_getMediaEvent(
		  IntPtr hSdk,
		  int channelNumber,
		  ref int pEvCode,
		  ref long pParam1,
		  ref long pParam2
		);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern int dvrOS_grabStill_Persistance(
		  IntPtr hSdk,
		  string fileFormat,
		  int bufferMaxSz,
		  IntPtr imageBuffer
		);
			
		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern int dvrOS_grabStill_NoPersistance(
		  string szSourceSHMtoken,
		  string fileFormat,
		  int bufferMaxSz,
		  IntPtr imageBuffer
		);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern bool dvrOS_dev_setTitleLayer(
		  IntPtr hSdk,
		  int channelNumber,
		  int titleLayer
		);

		[DllImport("dvrOSsdk.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false)]
		[SuppressUnmanagedCodeSecurity]
		static private unsafe extern long dvrOS_dev_getTitleLayer(
		  IntPtr hSdk,
		  int channelNumber
		);

		#endregion SDK externals  ++++++++++++++++++++++++++++++++++++++++++++++++++
		
		#region Public Interface

		/// <summary>
		/// Instance Constructor - here we pass in the calling application's window handle and also the
		/// common message passing ID.
		/// </summary>
		/// <param name="appHandle"> Instance's Windows handle </param>
		/// <param name="msgID"> message ID </param>
		public dvrOS_instance( IntPtr appHandle, int msgID )
		{
			m_bInitialised=false;
			m_appHandle=appHandle;
			m_appCbMsgId=msgID;
			m_hSdk=(IntPtr)0;
			m_hDevice=(IntPtr)0;
		}

		/// <summary>
		/// Releases the SDK if the caller never called shutdown. After a successful shutdown this
		/// does nothing except return the not-initialised code.
		/// </summary>
		~dvrOS_instance()
		{
			shutdown();
		}

		/// <summary>
		/// Initialise the new instance of the DVR2Quad SDK ( only call once per instance )
		/// </summary>
		/// <returns>true on success, false on error</returns>
		unsafe public bool init()
		{
			// Repeated calls return true without creating a second SDK instance.
			if(m_bInitialised)
				return true;			// Already initialised this instance

			m_hDevice = (IntPtr) 0;		//Clear DVR Device Handle

			// The application window and message ID are handed to the SDK here, so they must be
			// set in the constructor before init.
			m_hSdk = dvrOS_init( m_appHandle.ToPointer(), m_appCbMsgId ); // Try Initialising this new SDK instance
			if( m_hSdk == (IntPtr) 0 )
			{
				// failed
				return false;
			}
			// Success
			m_bInitialised=true;

			return true;
		}
 
		/// <summary>
		/// Use the SDK's external overlay capability
		/// </summary>
		/// <param name="bEnable">true to enable, false to disable</param>
		/// <returns></returns>
		public bool SetOverlay( bool bEnable )
		{
			if(!m_bInitialised)
				return false;

			// Overlay settings are accepted only while no channel is open.
			if( m_hDevice!=(IntPtr) 0 )
				return false;// can't modify on open device

			return dvrOS_dev_setOverlay( 
			  m_hSdk,
			  bEnable,
			  "TextShm",
			  (IntPtr) 0,
			  0
			);
		}

		/// <summary>
		/// Shutdown the DVR2Quad SDK ( only call once per instance )
		/// </summary>
		/// <returns>zero on success, negative on error</returns>
		public int shutdown()
		{
			if( m_bInitialised )
			{
				//
				// Close our device ( if open )
				//
				if( m_hDevice != (IntPtr)0 )
				{
					// If closing the channel fails, the method returns before the SDK is shut
					// down. The instance stays initialised with the channel still recorded, so
					// shutdown can be called again.
					int result = dvrOS_dev_close(m_hSdk, m_channelNumber );
					if( result != (int) dvrOS_errors.DVROS_OK )
					{
						return result;
					}
					m_channelNumber = 0;
					m_hDevice = (IntPtr)0;
				}
				//
				if( !dvrOS_shutdown( m_hSdk ) )
				{
					// Reached only when the SDK rejects the handle. The state is left unchanged.
					return (int) dvrOS_errors.DVROS_BAD_HANDLE; // would mean someone corrupted our handle variable 'm_hSdk'
				}

				m_bInitialised=false;
				m_hSdk=(IntPtr) 0;
				return (int) dvrOS_errors.DVROS_OK;
			}

			return (int) dvrOS_errors.DVROS_NOT_INITIALISED;
		}
		
		/// <summary>
		/// List Directshow's Audio Capture devices
		/// </summary>
		/// <param name="regEx">optional empty string</param>
		/// <param name="audioFilters">pointer to a return list variable</param>
		/// <returns></returns>
		public bool listAudioDevices( string regEx, ref dvrOS_filterList_t audioFilters )
		{
			// The regEx argument is not passed on; the SDK always receives an empty match string.
			IntPtr pList = dvrOS_listAudioDevices( "" );
			if( pList == (IntPtr)0 )
			{
				return false;
			}
			// filterArray must already hold at least nFilters entries, or the loop below throws.
			// Each name and CLSID is read into a 64-character buffer.
			audioFilters.nFilters = dvrOS_listSize( (IntPtr) pList );
			for( int i = 0;i<audioFilters.nFilters;++i )
			{
				StringBuilder	m_emname = new StringBuilder(64);
				StringBuilder	m_emcls = new StringBuilder(64);
	
				dvrOS_listGetEntry( (IntPtr) pList, i, m_emname, m_emcls );
				audioFilters.filterArray[i].name  = m_emname.ToString();
				audioFilters.filterArray[i].clsid = m_emcls.ToString();
			}
			// The strings have already been copied into managed memory, so the native list can be
			// freed here.
			dvrOS_listFree( pList );
			return true;
		}
	
		/// <summary>
		/// List Directshow's Video Capture devices
		/// </summary>
		/// <param name="regEx">optional empty string</param>
		/// <param name="videoFilters"></param>
		/// <returns></returns>
		public bool listVideoDevices( string regEx, ref dvrOS_filterList_t videoFilters )
		{
			// Same sequence as listAudioDevices. The caller's array must be large enough for every
			// entry the SDK reports.
			IntPtr pList = dvrOS_listVideoDevices( "" );
			if( pList == (IntPtr)0 )
			{
				return false;
			}
			videoFilters.nFilters = dvrOS_listSize( (IntPtr) pList );
			for( int i = 0;i<videoFilters.nFilters;++i )
			{
				StringBuilder	m_emname = new StringBuilder(64);
				StringBuilder	m_emcls = new StringBuilder(64);
	
				dvrOS_listGetEntry( (IntPtr) pList, i, m_emname, m_emcls );
				videoFilters.filterArray[i].name  = m_emname.ToString();
				videoFilters.filterArray[i].clsid = m_emcls.ToString();
			}
			dvrOS_listFree( pList );
			return true;
		}


		/// <summary>
		/// Ask the SDK if there is an open input
		/// </summary>
		/// <returns></returns>
		public bool isOpen()
		{
			if( m_hDevice != (IntPtr) 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Open one of the SDK's video input channels.
		/// </summary>
		/// <param name="channel">SDK channel index: 1, 2, 3, or 4</param>
		/// <param name="device">name of the video capture device to open</param>
		/// <param name="vFormat">video format string</param>
		/// <param name="vColourSpace">colour space of the output from the filter graph, e.g. "UYVY", "RGB24", "RGB32"</param>
		/// <param name="shmName">name of the shared memory ring</param>
		/// <param name="ringSize">
		/// number of shared memory images to cycle through
		/// </param>
		/// <param name="audioDevice">optional audio device name</param>
		/// <param name="hWindow">window in which the channel renders</param>
		/// <param name="bMute">true mutes the audio</param>
		/// <returns>true on success, false on error</returns>
		public bool open(
		  int channel,
		  string device,
		  string vFormat,
		  string vColourSpace,
		  string shmName,
		  int  ringSize,
		  string audioDevice,
		  IntPtr hWindow,
		  bool bMute
		)
		{
		if(!m_bInitialised)
			return false;

		// An already open channel counts as success. The new arguments are then ignored and the
		// stored settings stay unchanged.
		if( m_hDevice != (IntPtr)0 )
			return true;

		// These settings are stored before the SDK call, so they keep the new values even when the
		// open fails. ipCommand and setCardType will then test the new device name.
		m_channelNumber = channel;
		m_shmName = shmName;
		m_ringSize = ringSize;
		m_vColourSpace = vColourSpace;
		m_vFormat = vFormat;
		m_hWnd = hWindow;
		m_vDeviceName = device;
		m_aDeviceName = audioDevice;

		m_hDevice = dvrOS_dev_open(
		  m_hSdk,
		  m_channelNumber,
		  device,
		  vFormat,
		  vColourSpace,
		  shmName,
		  ringSize,
		  audioDevice,
		  hWindow,
		  bMute ? 1 : 0
		);

		if( m_hDevice != (IntPtr)0 )
			return true;

		return false;
		}

		/// <summary>
		/// use this after 'open' has succeeded to determine the nature of the signal being received.
		/// dvrOS_instance.getInputName( ) can be used to return the input name.
		/// </summary>
		/// <returns></returns>
		public int checkInput()
		{
			if(!m_bInitialised)
				return (int)dvrOS_errors.DVROS_NOT_INITIALISED;

			if( m_hDevice == (IntPtr)0 )
				return (int)dvrOS_errors.DVROS_NOT_OPEN;
	
	
			int result               = 0;
			int signalSourceWidth    = 0;
			int signalSourceHeight   = 0;
			double signalSourceRate  = 0.0;
			int signalGrabWidth      = 0;
			int signalGrabHeight     = 0;
			double signalGrabRate    = 0.0;

			System.Text.StringBuilder szInputName = new System.Text.StringBuilder( 256 );
			// One less than the buffer capacity, which leaves room for the terminating character.
			int nInputName  =  256 - 1;
			
			result = dvrOS_dev_getInputInfo(
			  m_hSdk,
			  m_channelNumber,		// for dealing with a DVR's multiple input channel
			  ref signalSourceWidth,
			  ref signalSourceHeight,
			  ref signalSourceRate,
			  ref signalGrabWidth,
			  ref signalGrabHeight,
			  ref signalGrabRate,
			  szInputName,
			  nInputName        
			);

			// The raw result is stored before the switch, so getInputName and getInputInfo report
			// the latest check even when it failed. The geometry and name are updated only in the
			// successful branch, so they keep the values from any earlier success.
			m_eSignalDetected=result;

		switch( result )
		{
			case (int)dvrOS_check_results.noSignalDetected:
				{
					return (int)dvrOS_check_results.noSignalDetected; // no input signal present
				}
			case (int)dvrOS_check_results.unknownSourceTiming:
				{
					return (int)dvrOS_check_results.unknownSourceTiming; // input signal present but unrecognised
				}
			case (int)dvrOS_check_results.successful:
				{
					m_captureInput.imageWidth = signalSourceWidth;
					m_captureInput.imageHeight = signalSourceHeight;
					m_captureInput.frameRate = signalSourceRate;
					m_captureOutput.imageWidth = signalGrabWidth;
					m_captureOutput.imageHeight = signalGrabHeight;
					m_captureOutput.frameRate = signalGrabRate;
					m_captureName             = szInputName.ToString();

					return (int)dvrOS_check_results.successful; // means input and output all looks fine
				}
			case (int)dvrOS_check_results.outputFormatOlderThanInputFormat:
				{
					return (int)dvrOS_check_results.outputFormatOlderThanInputFormat;
				}
			case (int)dvrOS_check_results.notOsprey:
				{
					return (int)dvrOS_check_results.notOsprey;
				}
			// Only checkInput maps this result. getInputInfo and getInputName treat it as an
			// unknown value.
			case (int)dvrOS_check_results.SignalUnknown:
				{
					return (int)dvrOS_check_results.SignalUnknown;
				}
			default:
				{
					return (int)dvrOS_check_results.unknownIdError; // 'not reached'
				}
			}
		}

		/// <summary>
		/// get info on the signal detected for the opened device
		/// </summary>
		/// <param name="eSignalDetected">signal detection enum as in 'checkInput'</param>
		/// <param name="signalInput">properties of input signal</param>
		/// <param name="signalOutput">properties of output signal</param>
		/// <returns></returns>
		public bool getInputInfo( ref int eSignalDetected, ref geometry signalInput, ref geometry signalOutput )
		{
			if( !m_bInitialised )
				return false;

			if( m_hDevice == (IntPtr)0 )
				return false;
	
			// Works from the last checkInput result, not a fresh query. The ref arguments are
			// written only on success; on every other path they keep the caller's values.
			switch(m_eSignalDetected)
			{
				case (int)dvrOS_check_results.noSignalDetected:
				{
					return false; // no input signal present
				}
				case (int)dvrOS_check_results.unknownSourceTiming:
				{
					return false; // input signal present but unrecognised
				}
				case (int)dvrOS_check_results.successful:
				{
					signalInput.imageWidth = m_captureInput.imageWidth;
					signalInput.imageHeight = m_captureInput.imageHeight;
					signalInput.frameRate = m_captureInput.frameRate;
					signalOutput.imageWidth = m_captureOutput.imageWidth;
					signalOutput.imageHeight = m_captureOutput.imageHeight;
					signalOutput.frameRate = m_captureOutput.frameRate;
                    eSignalDetected = m_eSignalDetected;

					return true; // means input and output all looks fine
				}
				case (int)dvrOS_check_results.outputFormatOlderThanInputFormat:
				{
					return false;
				}
				case (int)dvrOS_check_results.notOsprey:
				{
					return false;
				}
				default:
				{
					return false; // 'not reached'
				}
			}
		}

		/// <summary>
		/// set the layer to be the title layer.
		/// </summary>
		/// <param name="titleLayer">make this the TitleLayer</param>
		/// <returns></returns>
		public bool setTitleLayer( int titleLayer )
		{
			if(!m_bInitialised)
				return false;

			if( m_hDevice == (IntPtr)0 )
				return false;

			return dvrOS_dev_setTitleLayer(m_hSdk, m_channelNumber, titleLayer );
		}

		/// <summary>
		/// get the layer that is currently set to be the title layer.
		/// </summary>
		/// <returns></returns>
		public int getTitleLayer( ) 
		{
			if(!m_bInitialised)
				return 0;

			if( m_hDevice == (IntPtr)0 )
				return 0;

			// The SDK returns a long, which is narrowed to int here.
			return (int) dvrOS_dev_getTitleLayer(m_hSdk,  m_channelNumber );
		}

		/// <summary>
		/// return the name of the detected input signal, or an error string.
		/// </summary>
		/// <returns>the signal name, or an error message.</returns>
		public string getInputName()
		{
			if(!m_bInitialised)
				return "NotInitialised";

			if( m_hDevice == (IntPtr)0 )
				return "NotOpen";


		switch(m_eSignalDetected)
		{
			case (int)dvrOS_check_results.noSignalDetected:
			{
				return "NoSignalDetected"; // no input signal present
			}
			case (int)dvrOS_check_results.unknownSourceTiming:
			{
				return "UnknownSignal"; // input signal present but unrecognised
			}
			case (int)dvrOS_check_results.successful:
			{
					return m_captureName; // means input and output all looks fine
			}
			case (int)dvrOS_check_results.outputFormatOlderThanInputFormat:
			{
				// This result is reported with the same text as a channel that is not open.
				return "NotOpen"; // Ooops
			}
			case (int)dvrOS_check_results.notOsprey:
			{
				return "NotOsprey"; // Ooops
			}
			default:
			{
				return "UnknwonReturn"; // 'not reached'
			}
		}
		}

		/// <summary>
		/// close the currently open device, but leave the rest of the library intact.
		/// </summary>
		/// <returns>integer status: 0 success, negative on error</returns>
		public int close()
		{
			if( !m_bInitialised )
				return (int)dvrOS_errors.DVROS_NOT_INITIALISED;

			if( m_hDevice == (IntPtr)0 )
				return (int)dvrOS_errors.DVROS_NOT_OPEN;

			int result = dvrOS_dev_close(m_hSdk, m_channelNumber );

			if( result != (int) dvrOS_errors.DVROS_OK )
			{
				return result;
			}

			// Cleared only after the SDK confirms the close, so a failed close leaves the channel
			// marked open.
			m_channelNumber = 0;
			m_hDevice = (IntPtr)0;

			return (int) dvrOS_errors.DVROS_OK;
		}
		
		/// <summary>
		/// set the rendering window for the currently open device
		/// </summary>
		/// <param name="wHandle">handle to rendering window window</param>
		/// <returns></returns>
		public bool setWindow(IntPtr wHandle)
		{
			if(!m_bInitialised)
				return false;

			if( m_hDevice == (IntPtr)0 )
				return false;
	
			return dvrOS_dev_setWindow(m_hSdk,  m_channelNumber, wHandle );
		}

		/// <summary>
		///  open source (video) starts rendering with audio and also writes shared memory
		/// ring buffer of selected colourspace
		/// </summary>
		/// <returns>true on success, false on error</returns>
		public bool start()
		{
			if(!m_bInitialised)
				return false;

			if( m_hDevice == (IntPtr)0 )
				return false;

			return dvrOS_dev_start( m_hSdk, m_channelNumber );
		}

		/// <summary>
		/// stop sending image to the render window and stop writing to shared memory with an open source (video)
		/// </summary>
		/// <returns>true on success, false on error</returns>
		public bool stop()
		{
			if(!m_bInitialised)
				return false;

			if( m_hDevice == (IntPtr)0 )
				return false;
            
			return dvrOS_dev_stop( m_hSdk, m_channelNumber );
		}

		/// <summary>
		/// show the card dependent properties panel for source (video).
		/// </summary>
		public void showProperties()
		{
			if(!m_bInitialised)
				return;

			if( m_hDevice == (IntPtr)0 )
				return;

			dvrOS_dev_showDialog( m_hSdk, m_channelNumber );
		}
		
		/// <summary>
		/// issue an ip streaming-specific command to an already open device. Returns false if the device is not a
		/// receiving IP device.
		/// </summary>
		/// <param name="szCommand">command to send</param>
		/// <param name="szArgument">argument of the command</param>
		/// <returns></returns>
		public bool ipCommand( string szCommand, string szArgument )
		{
			bool ipSource=true;

			if(!m_bInitialised)
				return false;

			if( m_hDevice == (IntPtr)0 )
				return false;

			// The prefix test is case-sensitive and uses the device name stored by open.
			if( !m_vDeviceName.StartsWith("IP") )
				ipSource = false;

			// Because of the short-circuit, the SDK is never called for a device whose name lacks
			// the IP prefix.
			return(
				ipSource &&
				dvrOS_dev_IPsrcControl(
				  m_hSdk, m_channelNumber,
				  szCommand,
				  szArgument				
				)
			);
		}

		/// <summary>
		/// remember the card type to be used before the device is opened.
		/// </summary>
		/// <param name="szCardType"></param>
		/// <returns></returns>
		public bool setCardBeforeOpen( string szCardType )
		{
			// Only stored. Nothing shown here passes this value to the SDK.
			m_cardTypePreset = szCardType;
			return true;
		}

		/// <summary>
		/// set the card type of the open device
		/// </summary>
		/// <param name="szCardType"></param>
		/// <returns></returns>
		public bool setCardType( string szCardType )
		{
			if(!m_bInitialised)
				return false;

			if( m_hDevice == (IntPtr)0 )
				return false;

			// We can only set card on real dvr device
			if( m_vDeviceName.StartsWith("IP") || m_vDeviceName.StartsWith("SW") )
				return false;

			// The card type goes through the same command channel as IP stream commands, under the
			// command name "cardType".
			return dvrOS_dev_IPsrcControl(
			  m_hSdk, m_channelNumber,
			  "cardType",
			  szCardType
			);
		}

		/// <summary>
		/// gets next event from the internal queue
		/// </summary>
		/// <param name="eCode">media event code</param>
		/// <param name="param1">accompanying parameter</param>
		/// <param name="param2">accompanying parameter</param>
		/// <returns>zero when queue is empty, 1 if there is an event and its parameters are set.</returns>
		public int getNextEvent( ref int eCode, ref int param1, ref int param2)
		{
			int		dvrEvent=0;
			long	params1 = 0;
			long	params2 = 0;

			if(!m_bInitialised)
				return (int)dvrOS_events.DVROS_MEDIA_EVENT_NONE;

			if( m_hDevice == (IntPtr)0 )
				return (int)dvrOS_events.DVROS_MEDIA_EVENT_NONE;

			// A false return means the queue is empty. eCode, param1 and param2 are then left as
			// the caller passed them.
			if( !dvrOS_dev_getMediaEvent(m_hSdk, m_channelNumber, ref dvrEvent, ref params1, ref params2 ) )
			{
				// nothing to retrieve
				return (int)dvrOS_events.DVROS_MEDIA_EVENT_NONE;
			}

			eCode  = dvrEvent;
			// The SDK parameters are 64-bit. In the default unchecked context the casts keep only
			// the low 32 bits.
			param1 = (int)params1;
			param2 = (int)params2;

			return (int)dvrOS_events.DVROS_MEDIA_EVENT_RETURN;
		}

		/// <summary>
		/// SDK produced image retrieved from its ring-buffered shared memory.
		/// </summary>
		/// <param name="pFormat">ImageFormat.Jpeg for a JPG image, otherwise a BMP image</param>
		private byte[] GrabStill( ImageFormat pFormat )
		{
			// A fixed 16,000,000-byte native buffer. The SDK is told this limit and returns the
			// number of bytes written; zero or a negative result yields null. The buffer is freed
			// on every return path.
			int    nInSz = 16000000;
			IntPtr imBuf = Marshal.AllocHGlobal( nInSz );
			int    result = 0;
			
			if( pFormat == ImageFormat.Jpeg )
			{
				result = dvrOS_grabStill_Persistance(
				  m_hSdk,
				  "JPG",
				  nInSz,
				  imBuf
				);
				Console.WriteLine("GrabStill[JPG] Size={0}",result);
				if(result > 0 )
				{
					byte[] outBuf = new byte[result];
					// The bytes are copied into a managed array before the native buffer is freed,
					// because the returned array must outlive it.
					Marshal.Copy(imBuf, outBuf, 0, result);
					Marshal.FreeHGlobal(imBuf);

					return outBuf;
				}
				Marshal.FreeHGlobal(imBuf);
				return null;
			}

			result = dvrOS_grabStill_Persistance(
			  m_hSdk,
			  "BMP",
			  nInSz,
			  imBuf
			);
			Console.WriteLine("GrabStill[BMP] Size={0}",result);
			if(result > 0 )
			{
				byte[] outBuf = new byte[result];
				Marshal.Copy(imBuf, outBuf, 0, result);
				Marshal.FreeHGlobal(imBuf);

				return outBuf;
			}
			Marshal.FreeHGlobal(imBuf);
			return null;
		}
		#endregion Public Interface

		/// <summary>
		/// Loads a still into the picture box, scaled. Width and height both 0 means fill the box.
		/// Only width 0 means fit the height and keep the aspect ratio. Only height 0 means fit the
		/// width and keep the aspect ratio.
		/// </summary>
		public bool PictureBox_LoadLiveStill( string oImageType, ref PictureBox pPreviewImage, int width=0, int height=0 )
		{
			byte[] buffer=null;

			// The type string is only checked for acceptance. It does not change the format
			// requested below.
			if( oImageType == "BMP" )
			{
				// accepted
			}else if( oImageType == "JPG" || oImageType == "JPG-noscale" )
			{
				// accepted
			}else
			{
				return false;
			}

			// The still is always requested from the SDK as BMP, whatever oImageType was.
			buffer = GrabStill( ImageFormat.Bmp );

			if( buffer == null )
			{
				// not good
				return false;
			}

			Bitmap pImage;
			int sszx = width;
			int sszy = height;
			// With both sizes 0, the box size is used for both dimensions, so the third branch
			// below stretches the image to the box.
			if( width==0 && height == 0 )	// set full sized
			{
				sszx = pPreviewImage.Width;
				sszy = pPreviewImage.Height;
			}

			//===========
			// Create a memory stream from where to create the bitmap
			using(MemoryStream ms = new MemoryStream())
			{
				// We need to write from the beginning of the buffer.
				ms.Write(buffer, 0, buffer.Length);
				ms.Seek(0, SeekOrigin.Begin);
				using(Bitmap streamImage = new Bitmap(ms)) pImage = new Bitmap(streamImage);
			}

			// make the final image size
			using( new System.IO.MemoryStream())
			{
				int    imgR = 0;
				int    imgC = 0;
				Bitmap newImage;

				imgR = pImage.Width;
				imgC = pImage.Height;
				// Reached when width is 0 and height is set. For example, a 1920x1080 still with
				// height 540 gives width 1920*540/1080 = 960.
				if( sszx == 0 )
				{
					// make this the requested image column size ( row size is calculated to keep aspect ratio )
					imgR = (int)((double)imgR * (double)sszy /imgC);
					imgC = sszy;
				}else if( sszy == 0 )
				{
					// make this the requested image row size ( column size is calculated to keep aspect ratio )
					imgC = (int)((double)imgC * (double)sszx /imgR);
					imgR = sszx;
				}else
				{
					// make the requested image column x row size. ( the image will be 'squashed' if necessary now, so mind your aspect ratio )
					imgC = sszy;
					imgR = sszx;
				}

				// With both sizes forced, the aspect ratio is not kept.
				newImage = new Bitmap(imgR,imgC);

				using (Graphics graphics = Graphics.FromImage(newImage))
				{
					graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
					graphics.DrawImage(pImage,0,0,newImage.Width,newImage.Height);
				}
				pPreviewImage.Image = newImage;
			}
			return true;
		}

		/// <summary>
		/// Saves a still as BMP, or as JPEG for "JPG" and "JPG-noscale". The SDK is always asked
		/// for BMP, and the chosen format applies only when the file is written. Width and height
		/// follow the same rules as the preview, except that both 0 saves at the original size.
		/// </summary>
		public bool SaveLiveStill( string oImageType, string filename, int width=0, int height=0 )
		{
			byte[] buffer=null;
			ImageFormat saveFormat;
			if( oImageType == "BMP" )
			{
				saveFormat = ImageFormat.Bmp;
			}else if( oImageType == "JPG" || oImageType == "JPG-noscale" )
			{
				saveFormat = ImageFormat.Jpeg;
			}else
			{
				return false;
			}

			buffer = GrabStill( ImageFormat.Bmp );

			if( buffer == null )
			{
				// not good
				return false;
			}

			Bitmap pImage;
			int sszx = width;
			int sszy = height;

			//===========
			using(MemoryStream ms = new MemoryStream())
			{
				// We need to write from the beginning of the buffer.
				ms.Write(buffer, 0, buffer.Length);
				ms.Seek(0, SeekOrigin.Begin);
				pImage = new Bitmap(ms);
				if( width==0 && height == 0 )	// full sized required
				{
					Console.WriteLine("Saving Still to {0}", filename);
					// No resampling here; the file has the captured resolution.
					pImage.Save(filename, saveFormat);
				}else
				{
					// Completely rescale before saving
					Console.WriteLine("Rescalling Still Before Saving to {0}", filename);

					int    imgR = 0;
					int    imgC = 0;
					Bitmap newImage;

					imgR = pImage.Width;
					imgC = pImage.Height;
					if( sszx == 0 )
					{
						// make this the requested image column size ( row size is calculated to keep aspect ratio )
						imgR = (int)((double)imgR * (double)sszy /imgC);
						imgC = sszy;
					}else if( height == 0 )
					{
						// make this the requested image row size ( column size is calculated to keep aspect ratio )
						imgC = (int)((double)imgC * (double)sszx /imgR);
						imgR = sszx;
					}else
					{
						// make the requested image column x row size. ( the image will be 'squashed' if necessary now, so mind your aspect ratio )
						imgC = sszy;
						imgR = sszx;
					}

					newImage = new Bitmap(imgR,imgC);

					using (Graphics graphics = Graphics.FromImage(newImage))
					{
						graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
						graphics.DrawImage(pImage,0,0,newImage.Width,newImage.Height);
					}
					newImage.Save(filename, saveFormat);
				}
			}
			return true;
		}
	}
}
