using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Diagnostics;

namespace PelnoVo
{
    /// <summary>
    /// Wraps one native SDK context from mnetsdk64.dll; the context is created in the constructor
    /// and shut down only by the finalizer, so every instance holds a native context for its whole
    /// lifetime.
    /// </summary>
    internal class PelnoVoMNET
    {
        public const int TRUE = 1;

        //*******************************************************************
        //                      NATIVE C DLL CALLS
        //*******************************************************************

        //=================================================================
        // mnapi_version
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern IntPtr mnapi_version();

        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_sleep(int a_timeMilliSecs);

        //=================================================================
        // mnapi_time2str
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_time2str(int timeVal, StringBuilder buffer);

        //=================================================================
        // mnapi_tic2str
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_tic2str(int timeVal, StringBuilder buffer);

        //=================================================================
        // mnapi_gettime
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_gettime();

        //=================================================================
        // mnapi_getmsg_handle
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_getmsg_handle(int a_msgid);

        //=================================================================
        // mnapi_getmsg_event
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_getmsg_event(int a_msgid);

        //=================================================================
        // mnapi_init
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern IntPtr mnapi_init();

        //=================================================================
        // mnapi_shutdown
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_shutdown(IntPtr pSdk, int bWait);

        //=================================================================
        // mnapi_set_callback
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_set_callback(IntPtr pSdk, IntPtr winHandle, int winEvent);

        //=================================================================
        // mnapi_getlasterror
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_getlasterror(IntPtr pSdk);

        //=================================================================
        // mnapi_ping
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_ping(IntPtr pSdk, string ipAddres, int port, int timeOut);
       
        //=================================================================
        // mnapi_open_udplistener
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_open_udplistener(IntPtr pSdk, int port, int hWnd, int msgId);

        //=================================================================
        // mnapi_udplisten_reply
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_udplisten_reply(IntPtr pSdk, int hTcp, string szMsg);

        //=================================================================
        // mnapi_udplisten_getdata
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern IntPtr mnapi_udplisten_getdata(IntPtr pSdk, int hTcp);

        //=================================================================
        // mnapi_open_udpQlistener
        //=================================================================
        [DllImport("mnetsdk64.dll", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        static extern int mnapi_open_udpQlistener(IntPtr pSdk, int port, IntPtr hWnd, int msgId);

        //=================================================================
        // mnapi_udpQlisten_reply
        //=================================================================
        [DllImport("mnetsdk64.dll", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        static extern int mnapi_udpQlisten_reply(IntPtr pSdk, int hTcp, int qIndex, string szMsg);

        //=================================================================
        // mnapi_udpQlisten_getdata
        //=================================================================
        [DllImport("mnetsdk64.dll", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        static extern IntPtr mnapi_udpQlisten_getdata(IntPtr pSdk, int hTcp, ref int pQindex);

        //=================================================================
        // mnapi_udp_open
        //
        // Open a UDP communication to a device (or multiple devices).
        //
        // To communicate to multiple devices, you need to open this
        // function once for each device.
        //
        // pSdk - the SDK context
        //
        // Returns - the handle used
        //
        //========================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_udp_open(IntPtr pSdk);

        //=================================================================
        // mnapi_udp_openEx
        //
        // Open a UDP communication to a syste.
        //
        // To communicate to multiple systems, you need to open this
        // function once for each system.
        //
        // pSdk - the SDK context
        // HostName - IP address or hostname to Open
        // PortNo   - TCP Address to open
        //
        // Returns - the device handle
        //
        //========================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_udp_openEx(IntPtr pSdk, string HostName, int PortNo);

        //=================================================================
        //  mnapi_udp_close
        //
        // Close an open communication link
        //
        // pSdk     - the Media SDK instance
        // hSdk     - the Device context
        //
        // Returns - 1 if successful, 0 if failed
        //
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_udp_close(IntPtr pSdk, int hSdk);

        //=================================================================
        // mnapi_udp_parse
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_udp_parse(IntPtr pSdk, int hSdk, string szCmdResult);

        //=================================================================
        // mnapi_send_udpcmd
        //    As previous mnapi_send_udp
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_send_udpcmd(IntPtr pSdk, string HostName, string szCmd, int wTimeOut, StringBuilder szRval);

        //=================================================================
        // mnapi_send_udpcmdEx
        //    mnapi_send_udpcmd with Port Number
        //=================================================================
        [DllImport("mnetsdk64.dll")]
        static extern int mnapi_send_udpcmdEx(IntPtr pSdk, string HostName, int PortNo, string szCmd, int wTimeOut, StringBuilder szRval);
             

        //===================CLASS VARIABLES =========================
        IntPtr m_pSdkInstance = IntPtr.Zero;

        IntPtr m_appHandle;
        int m_callbackMsgID;
        int m_hSdk;
        bool m_initialised;

        int m_listenerQindex;


        //
        // The open media NET UDP device context
        //
        string m_hostname;
        int m_portNumber;
        int m_hDevice;

         //====================CONSTRUCTOR/DECONSTRUCTOR ======================================

        //
        //  Constructor
        //
        // Params
        //  appHandle       - IntPtr - Pointer to the app to receive the UDP response
        //  msgID           - integer of the message code to return to the app
        //
        public PelnoVoMNET(IntPtr appHandle, int msgID)
        {
            //
            // Initialise the MN SDK
            //
            m_appHandle = appHandle;
            m_callbackMsgID = msgID;
            // The SDK context is created before any other call; all instance methods pass
            // m_pSdkInstance, and no check is made for a zero result.
            m_pSdkInstance = mnapi_init();
            m_initialised = true;
            m_hSdk = 0;
        }

        /// <summary>
        /// The finalizer runs on the finalizer thread at an unknown time. It closes any open
        /// listener before shutting down the SDK, because closing needs the context that shutdown
        /// releases.
        /// </summary>
        ~PelnoVoMNET()
        {
            if (m_initialised)
            {
                if (m_hSdk != 0)
                {
                    mnapi_udp_close(m_pSdkInstance, m_hSdk);
                    m_hSdk = 0;
                }
                // The second argument is passed as 1; its meaning is defined by the SDK.
                mnapi_shutdown(m_pSdkInstance, 1);
            }
        }

        //
        // OpenListener
        // Opens the NETMnet IPC Q Listener
        // Params:
        //  tcpPort - IP Port to be used to communicate on
        // Returns:
        //  True if opened the port ok        

        public bool OpenListener(int tcpPort)
        {
            // m_hSdk is overwritten, so calling this twice without CloseListener leaves the first
            // listener open with no handle to close it.
            m_initialised = true;
            // Incoming packets are announced by posting m_callbackMsgID to m_appHandle, so the
            // window must stay alive while the listener is open. A return of 0 means the open
            // failed.
            m_hSdk = mnapi_open_udpQlistener(m_pSdkInstance, tcpPort, m_appHandle, m_callbackMsgID);

            if (m_hSdk == 0)
            {
                return false;
            }
            return true;
        }

        //
        // CloseListener
        // Closes the existing NET Mnet IPC Listener port and releases all resources
        //
        public bool CloseListener()
        {
            if (m_hSdk != 0)
            {
                mnapi_udp_close(m_pSdkInstance, m_hSdk);
                // Reset so that a later CloseListener and the finalizer do not close the same
                // handle again.
                m_hSdk = 0;
            }
            return true;
        }

        //
        // GetListenerMessage
        // Returns the incoming UDP packet for processing as a string
        public string GetListenerMessage()
        {
            if (m_hSdk != 0)
            {
                IntPtr pText;
                string s;

                // The SDK writes the queue index of the message just read into m_listenerQindex;
                // ListenerReply passes it back, so a reply always goes to the sender of the most
                // recently fetched message.
                pText = mnapi_udpQlisten_getdata(m_pSdkInstance, m_hSdk, ref m_listenerQindex);
                // PtrToStringAnsi returns null for a null pointer, so callers can get null here,
                // not only "".
                s = Marshal.PtrToStringAnsi(pText);
                return s;
            }
            // An empty string here means no listener is open, not that no message arrived.
            return "";
        }

        //
        // ListenerReply
        // Sends a reply message to the UDP Port which sent the message
        public bool ListenerReply(string szMsg)
        {
            if (m_hSdk != 0)
            { 
                // Must follow GetListenerMessage: m_listenerQindex starts at 0 and changes only
                // when a message is fetched. The native return value is ignored, so true means
                // only that a listener handle was open.
                mnapi_udpQlisten_reply(m_pSdkInstance, m_hSdk, m_listenerQindex, szMsg);

                return true;
            }
            return false;
        }


        public static string GetLocalIPAddress()
        {
            // Returns the first IPv4 address in resolver order; IPv6 entries are skipped. On a
            // machine with several adapters the address chosen depends on that order.
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            // Loopback is returned only when the host has no IPv4 address.
            return "127.0.0.1";
        }

        public static string GetHostname()
        {
            return Dns.GetHostName();
        }

        public static int GetTime()
        {
            // Time value from the native SDK, in the same int form used by mnapi_time2str and
            // mnapi_tic2str.
            return mnapi_gettime();
        }

        //
        // fw32_checkWindow
        // Returns true if the process main window with the given handle
        // has a title starting with the search name
        //
        public static bool fw32_checkWindow(int hWnd, string asSearchName)
        {
            string title;
            string searchName = asSearchName;
            // Enumerates every process on each call, so the cost grows with the process count.
            // Processes without a window have a zero MainWindowHandle, so they match only when
            // hWnd is 0.
            Process[] processes = Process.GetProcesses();

            foreach (Process proc in processes)
            {
                if (proc.MainWindowHandle == (IntPtr)hWnd)
                {
                    title = proc.MainWindowTitle;
                    // Case-sensitive, ordinal prefix test. An empty search name matches any title
                    // of a window that is found.
                    if (title.Length >= searchName.Length && title.Substring(0, searchName.Length) == searchName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //
        // fw32_checkWindowEx
        // Returns "" if the window title starts with the search name,
        // otherwise the window title, or "hWnd Not Found" if no main window
        // has the given handle
        //
        public static string fw32_checkWindowEx(long hWnd, string asSearchName)
        {
            string title;
            string searchName = asSearchName;
            Process[] processes = Process.GetProcesses();

            foreach (Process proc in processes)
            {
                // The long handle is narrowed by the IntPtr cast; this relies on a 64-bit process,
                // which the 64-bit DLL already requires.
                if (proc.MainWindowHandle == (IntPtr)hWnd)
                {
                    title = proc.MainWindowTitle;
                    // A title shorter than the search name cannot match, so it is returned as is,
                    // the same as a mismatch.
                    if (title.Length >= searchName.Length)
                    {
                        if (title.Substring(0, searchName.Length) == searchName)
                        {
                            return "";
                        }
                        return title;
                    }
                    return title;
                }
            }
            // Sentinel returned when no process main window has this handle; callers must tell it
            // apart from a real title.
            return "hWnd Not Found";
        }

        //================================== PROPERTIES ======================

        public string Version 
        { 
            get
            {
               IntPtr pText;
                string s;

                // The version string is copied from native memory, which this code never frees.
                pText = mnapi_version();
                s = Marshal.PtrToStringAnsi(pText);
                return s;
            }
        }



        //
        // OpenMediaNet Device
        //
        // Opens a device for communication using MeadiUDP Communications
        //
        // Params:
        //      Hostname - string - IP Address or Hostname to connect to
        //      Portno - Tcp port to connect using
        //
        // Returns bool
        //
        public bool OpenMediaNET(string Hostname, int PortNo)
        {
            // Only one device per instance; a second call returns false and keeps the first host
            // and port, because m_hDevice is never reset.
            if (m_hDevice != 0)
            {
                return false;
            }

            m_hDevice = mnapi_udp_openEx(m_pSdkInstance, Hostname, PortNo);

            // A zero handle from the SDK is replaced by 1, so this method always returns true
            // after a first call. Sends do not depend on this handle; they go by m_hostname and
            // m_portNumber.
            if (m_hDevice == 0)
            {
                m_hDevice = 1;
            }
            m_hostname = Hostname;
            m_portNumber = PortNo;
            return true;
        }

        public string SendMediaNET(string szCommand, int timeOutSeconds)
        {
            // 4096-character reply buffer; the native side must not write more, including the
            // terminator.
            StringBuilder szReply = new StringBuilder(4096);

            if (m_hDevice != 0)
            {
                // The SDK return code is discarded; a timeout or failure shows up as an empty or
                // partial reply.
                mnapi_send_udpcmdEx(m_pSdkInstance, m_hostname, m_portNumber, szCommand, timeOutSeconds, szReply);

                // An empty result can mean either no reply or that no device was opened.
                return szReply.ToString();
            }
            return "";
        }

        public string SendMediaNETEx(string hostname, int portNo, string szCommand, int timeOutSeconds)
        {
            StringBuilder szReply = new StringBuilder(4096);

            // Needs no prior OpenMediaNET; sends straight to the given host and port.
            mnapi_send_udpcmdEx(m_pSdkInstance, hostname, portNo, szCommand, timeOutSeconds, szReply);

            return szReply.ToString();
        }
    }
}
