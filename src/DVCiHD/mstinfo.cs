/*
 * Wraps the native dngMSTsdk.dll API so managed code can share three kinds of data through a named
 * shared-memory area: inspection-event display settings, DVR configuration and state, and
 * provider/parameter data. One MSTinfo instance holds the SDK handle in m_hSdk, and open or
 * openDVR must succeed first, because most wrappers return false, zero, empty or -1 while that
 * handle is zero. The public fields form a local mirror. syncFromSHM and syncDVRFromSHM copy
 * shared values into them, and syncToSHM and syncDVRToSHM push selected groups back, chosen by
 * MSTSET/DVRSET bit masks. The signal_ methods pair a shared-memory write with a window message,
 * and getDVRstill fetches a live image through its own entry point.
 */
using System;
using System.Linq;
using System.Text;

using System.Runtime.InteropServices;
using System.Security;

using System.IO;
using System.Media;
using System.Drawing;
using System.Drawing.Imaging;

using Microsoft.Win32;

// Media Link SDK calls
// Message
namespace PelnoVo.DVCiHD
{
    /// <summary>
    /// Each instance holds one SDK handle and one mirror of the shared values. Callers change the
    /// public fields and then call the matching sync method, so a field change stays local until it
    /// is synced.
    /// </summary>
    public class MSTinfo
    {
        // if c++ no specific alignment ...
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_Exists", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_Exists(String pShmToken);

        /// <summary>
        /// Returns the handle that open and openDVR store in m_hSdk; both treat IntPtr.Zero as a
        /// failed open. The int flag is 1 for master and 0 otherwise, and openDVR passes
        /// IntPtr.Zero and 0 for the window and message id.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_Open", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr dngMST_Open(String pShmToken, int bOpenAsMaster, IntPtr hWnd, int msgId);

        /// <summary>
        /// Called only from close, after closeDVR, with the handle that dngMST_Open returned.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_Close", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_Close(IntPtr pInstance);

        /// <summary>
        /// setMsgInfo treats a return of exactly 1 as success; bMaster 1 or 0 selects which side's
        /// window record is written.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setHWnd", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_setHWnd(IntPtr pInstance, int bMaster, IntPtr hWnd, int msgId, int userData);

        /// <summary>
        /// The three refs are filled by the native side; getMsgInfo only reports whether the return
        /// was exactly 1.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getHWnd", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getHWnd(IntPtr pInstance, int bMaster, ref IntPtr hWnd, ref int msgId, ref int userData);

        /// <summary>
        /// wParam and lParam are marshalled as 64-bit values on every platform; sendMessage treats
        /// any nonzero return as sent.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_sendWndMsg", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_sendWndMsg(IntPtr pInstance, int bMaster, Int64 wParam, Int64 lParam);

        /// <summary>
        /// syncFromSHM compares this result against exactly 1, so any other value reads as not
        /// valid.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getIsValid", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getIsValid(IntPtr pInstance);

        /// <summary>
        /// Fills the caller's three StringBuilders for event, label and comment; syncFromSHM gives
        /// each a capacity of MSTSET_TRIGGER, which is 256 characters.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getAll", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getAll(IntPtr pInstance, ref int bEnabled, ref int bShowDate, ref int bShowEvent, ref int bShowLabel, ref int bShowComment, ref int iEventDisplayMs, ref int bEventIsShowing, ref Int64 iEventDisplayedAt, StringBuilder szEvent, StringBuilder szLabel, StringBuilder szComment);

        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getSettings", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getSettings(IntPtr pInstance, ref int bEnabled, ref int bShowDate, ref int bShowEvent, ref int bShowLabel, ref int bShowComment, ref int iEventDisplayMs);

        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getEvent", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getEvent(IntPtr pInstance, ref int bEventIsShowing, ref Int64 bEventShownAt, StringBuilder szEvent, StringBuilder szLabel, StringBuilder szComment);

        /// <summary>
        /// syncToSHM calls this with 1 or 0 from bIsValid, and only when the MSTSET_ISVALID bit is
        /// set in its mask.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setIsValid", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_setIsValid(IntPtr pInstance, int bIsValid);

        /// <summary>
        /// Writes every MSTinfo value in one call. syncToSHM uses it for MSTSET_ALL, which is also
        /// what open pushes when it opens as master.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setAll", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        //                                                                   1     2            3            4            5            6            7                 8               9           10         11
        private static extern int dngMST_setAll(IntPtr pInstance, int bEnabled, int bShowDate, int bShowEvent, int bShowLabel, int bShowComment, int iEventDisplayMs, int bEventIsShowing, Int64 iEventDisplayedAt, String szEvent, String szLabel, String szComment);

        /// <summary>
        /// syncToSHM uses this when any display-flag bit or MSTSET_EVENTDURATION is set; it also
        /// carries bEnabled, although no MSTSET bit is named for it.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setSettings", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_setSettings(IntPtr pInstance, int bEnabled, int bShowDate, int bShowEvent, int bShowLabel, int bShowComment, int iEventDisplayMs);

        /// <summary>
        /// The first int is the showing count: syncToSHM sends 0 when no event is showing,
        /// otherwise iEventShowRemaining, or 1 if that count is 0.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setEvent", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_setEvent(IntPtr pInstance, int bEventIsShowing, Int64 bEventShownAt, String szEvent, String szLabel, String szComment);

        /////////////////////////
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_OpenDVR", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr              dngMST_OpenDVR(IntPtr pInstance, String dvrUrl, int bOpenAsMaster, IntPtr hWnd, int msgId, int ipPortNumber);

        /// <summary>
        /// Takes the master flag the DVR link was opened with; closeDVR passes m_bDVRIsMaster
        /// before it resets that field.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_CloseDVR", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_CloseDVR(IntPtr pInstance, int bCloseAsMaster );

        /// <summary>
        /// Only a return of exactly 1 sets bIsDvrValid in syncDVRFromSHM.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getDVRIsValid", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getDVRIsValid(IntPtr pInstance);

        /// <summary>
        /// Arguments run capture, encoder, display; syncDVRFromSHM maps the capture pair onto
        /// dwSourceNumber and szSourceList.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getDVRConfig", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getDVRConfig(IntPtr pInstance, ref int dwCaptureNumber, StringBuilder sbCaptureConfig, ref int dwEncoderNumber, StringBuilder sbEncoderConfig, ref int dwDisplayMode, StringBuilder sbDisplayList);

        /// <summary>
        /// The int caps how much text goes into the StringBuilder; both callers pass 512, which
        /// equals the builder's capacity. getDVREncoderConfig treats a positive return as success.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getDVREncoderConfig", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getDVREncoderConfig(IntPtr pInstance, StringBuilder sbEncoderConfig, int dwMaxLength);

        /// <summary>
        /// Four ints come first, then nine StringBuilders in rec, clip, still order, each as path,
        /// template, first file; syncDVRFromSHM passes 512-capacity builders for all nine.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getDVRSettings", CallingConvention = CallingConvention.Cdecl)]
        //                                                    1             2             3             4             5          6           7           8          9            10          11          12         13
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getDVRSettings( IntPtr pInstance, ref int dwRecFileDuration, ref int bRecAddDate, ref int bRecAddTime, ref int bRecAddFileno, StringBuilder sbRecPath, StringBuilder sbRecTemplate, StringBuilder sbRecFirstFile, StringBuilder sbClipPath, StringBuilder sbClipTemplate, StringBuilder sbClipFirstFile, StringBuilder sbStillPath, StringBuilder sbStillTemplate, StringBuilder sbStillFirstFile);

        /// <summary>
        /// Rec and clip state come back as ints, which syncDVRFromSHM turns into bools; the still
        /// part is only a file number and one filename.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getDVRState", CallingConvention = CallingConvention.Cdecl)]
        //                                                  1            2            3            4             5          6             7        8          9           10           11
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getDVRState(IntPtr pInstance, ref int    bRecState, ref int iRecFileNo, ref int dwRecTimecode, StringBuilder sbRecFilename, ref double dRecFileTimecode, ref int  bClipState, ref int iClipFileNo, StringBuilder sbClipFilename, ref double dClipFileTimecode, ref int  iStillFileNo, StringBuilder sbStillFile);
 
        /// <summary>
        /// Read by syncDVRFromSHM and getDVRCommandRval into 512-capacity builders; the id and
        /// status come back through the refs.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getDVRCmdReturn", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getDVRCmdReturn(IntPtr pInstance, ref int iCommandId, ref int iCommandStatus, StringBuilder sbReturnMessage);

        /// <summary>
        /// getDVRInspectionEvent copies out the name and comment strings only when this returns a
        /// positive value.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getDVRInspectionEvent", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getDVRInspectionEvent(IntPtr pInstance, ref int iTimeRemainingMs, ref Int64 lTimeShown, ref int iDisplayMs, ref int bShowEvent, StringBuilder sbEventName, ref int bShowComment, StringBuilder sbEventComment);

        /// <summary>
        /// closeDVR writes 0 here when this side was DVR master; syncDVRToSHM writes the value of
        /// bIsDvrValid.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setDVRIsValid", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_setDVRIsValid(IntPtr pInstance, int bIsValid);

        /// <summary>
        /// syncDVRToSHM always passes 1 for bSetMode.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setDVRConfig", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_setDVRConfig(IntPtr pInstance, int dwCaptureNumber, String szCaptureConfig, int dwEncoderNumber, String szEncoderConfig, int bSetMode, int dwDisplayMode, String szDisplayList);

        /// <summary>
        /// Called by setDVREncoderConfig, and by the DVRSET_DVRCONFIG branch of syncDVRToSHM right
        /// after dngMST_setDVRConfig.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setDVREncoderConfig", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_setDVREncoderConfig(IntPtr pInstance, String szEncoderConfig);

        /// <summary>
        /// The argument order matches dngMST_getDVRSettings, so the same fields feed both
        /// directions.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setDVRSettings", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
    //                                                1           2           3           4           5            6           7           8           9            10          11          12          13
       private static extern int dngMST_setDVRSettings( IntPtr pInstance, int dwRecFileDuration, int bRecAddDate, int bRecAddTime, int bRecAddFileno, String sbRecPath, String sbRecTemplate, String sbRecFirstFile, String sbClipPath, String sbClipTemplate, String sbClipFirstFile, String sbStillPath, String sbStillTemplate, String sbStillFirstFile);

        /// <summary>
        /// Takes the same values as dngMST_getDVRState, but by value; syncDVRToSHM converts
        /// bRecState and bClipState to 1 or 0 first.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setDVRState", CallingConvention = CallingConvention.Cdecl)]
    //                                              1       2        3            4            5            6            7         8            9            10            11               12
       [SuppressUnmanagedCodeSecurity]
       private static extern int dngMST_setDVRState( IntPtr pInstance, int bRecState, int iRecFileNo, int dwRecTimecode, String sbRecFilename, double dRecFileTimecode, int bClipState, int iClipFileNo, String sbClipFilename, double dClipFileTimecode, int iStillFileNo, String sbStillFile);

        /// <summary>
        /// setDVRCommandRval calls this directly, and syncDVRToSHM calls it for DVRSET_CMD_RETURN,
        /// which the signal_ methods request.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setDVRCmdReturn", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_setDVRCmdReturn(IntPtr pInstance, int iCommandId, int iCommandStatus, String sbReturnMessage);

        /// <summary>
        /// Same success rule as dngMST_setHWnd (a return of 1), but it writes the DVR link's window
        /// record.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setDVRHWnd", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_setDVRHWnd(IntPtr pInstance, int bMaster, IntPtr hWnd, int msgId, int userData);

        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_getDVRHWnd", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_getDVRHWnd(IntPtr pInstance, int bMaster, ref IntPtr hWnd, ref int msgId, ref int userData);

        /// <summary>
        /// sendDvrMessage wraps this call, and every signal_ method reaches it through
        /// sendDvrMessage with bMaster 0.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_sendDVRWndMsg", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_sendDVRWndMsg(IntPtr pInstance, int bMaster, Int64 wParam, Int64 lParam);

        /// <summary>
        /// setDVRInspectionEvent always passes 1 for bSignalDVR.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_setDVRInspectionEvent", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_setDVRInspectionEvent(IntPtr pInstance, int iDuration, Int64 lTimeShown, int iDisplayMs, int bShowEvent, String sbEventName, int bShowEventComment, String sbEventComment, int bSignalDVR);

        /// <summary>
        /// clrDVRInspectionEvent passes 1 for bSignalDVR and counts only a positive return as
        /// success.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_clrDVRInspectionEvent", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_clrDVRInspectionEvent(IntPtr pInstance, int bSignalDVR);

        [DllImport("dngMSTsdk.dll", EntryPoint = "dngDVR_Open", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr dngDVR_Open(String pDVRurl, int bOpenAsMaster);

        [DllImport("dngMSTsdk.dll", EntryPoint = "dngDVR_Close", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngDVR_Close(IntPtr pInstance);

        /// <summary>
        /// Takes no SDK handle, so getDVRstill does not depend on open. It fills the caller's
        /// unmanaged buffer up to bufferMaxSz, and getDVRstill treats a positive return as the
        /// number of bytes written.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngDVR_getLiveImage", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngDVR_getLiveImage(String szSource, IntPtr pBuffer, int bufferMaxSz, String szImageFormat);

        /// <summary>
        /// Both addProvider overloads pass 0 parameters and an empty list; the array overload uses
        /// the return as the new provider id and treats 0 as failure.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_registerProvider", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_registerProvider(IntPtr hSdk, String ProvidereName, int nParams, String pParamList);

        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_getProviderId", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_getProviderId(IntPtr hSdk, String ProvidereName);

        /// <summary>
        /// The issue-number wrappers pass providerId 0 and identify the provider by name.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_getProviderIssueNumber", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_getProviderIssueNumber(IntPtr hSdk, int providerId, String ProvidereName);
        
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_setProviderIssueNumber", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_setProviderIssueNumber(IntPtr hSdk, int providerId, String ProvidereName, int issueNumber, int bResetAllParams);

        /// <summary>
        /// Provider wrappers pass 512 here and give the builder a capacity of 512; a positive
        /// return is taken as a non-empty list.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_listProviders", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_listProviders(IntPtr hSdk, int maxListSize, StringBuilder pProviderList);

        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_unRegisterProvider", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_unRegisterProvider(IntPtr hSdk, int providerId, String ProvidereName);

        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_registerParams", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_registerParams(IntPtr hSdk, int providerId, String ProvidereName, int nParams, String pParamList);

        /// <summary>
        /// The array overload of addProvider passes its fresh providerId and an empty name;
        /// addParam passes id 0 and the provider name.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_registerParam", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_registerParam(IntPtr hSdk, int providerId, String ProvidereName, String pParam, String pValue);
        
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_getParamId", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_getParamId(IntPtr hSdk, int providerId, String ProvidereName, String pParamName);
 
        /// <summary>
        /// The parameter is chosen either by paramId with an empty name or by name with paramId 0;
        /// both callers pass a maxSize equal to the builder's capacity.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_getParamValue", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_getParamValue(IntPtr hSdk, int providerId, String ProvidereName, int paramId, String pParamName, int maxSize, StringBuilder pValue);

        /// <summary>
        /// getParamList and getParamListAsArray pass 2048 here and also use 2048 as the builder
        /// capacity.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_listParams", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_listParams(IntPtr hSdk, int providerId, String ProvidereName, int maxParamListSize, StringBuilder pParamList);
        
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_getParamIssueNumber", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_getParamIssueNumber(IntPtr hSdk, int providerId, String ProvidereName, int paramId, String paramName);
        
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_setParamIssueNumber", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_setParamIssueNumber(IntPtr hSdk, int providerId, String ProvidereName, int paramId, String paramName, int issueNumber);

        /// <summary>
        /// getUpdatedParamList and its array form pass the caller's issue number through, with a
        /// 2048 buffer.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_listUpdatedParams", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_listUpdatedParams(IntPtr hSdk, int providerId, String ProvidereName, int lastIssueNumber, int maxParamListSize, StringBuilder pParamList);

        /// <summary>
        /// Returns the ids packed one per character in the builder; getUpdatedParamIdListAsArray
        /// turns each character into an int with Convert.ToInt32.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_listUpdatedParamsById", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_listUpdatedParamsById(IntPtr hSdk, int providerId, String ProvidereName, int lastIssueNumber, int maxParamListSize, StringBuilder ParamIdList);

        /// <summary>
        /// Both setParamValue overloads call this with providerId 0; the id overload truncates long
        /// values first.
        /// </summary>
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_updateParam", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_updateParam(IntPtr hSdk, int providerId, String ProvidereName, int paramId, String pParamName, String pParamValue);
 
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_unRegisterParam", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_unRegisterParam(IntPtr hSdk, int providerId, String ProvidereName, int paramId, String pParamName);
 
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_unRegisterParams", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_unRegisterParams(IntPtr hSdk, int providerId, String ProvidereName, int nParams, String pParamList);
        
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_registerOverlay", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_registerOverlay(IntPtr hSdk, String pOverlayName, String pOverlayDefinition);

        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_listOverlays", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_listOverlays(IntPtr hSdk, int maxSize, StringBuilder pList);
 
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_getOverlayDefinition", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_getOverlayDefinition(IntPtr hSdk, String pOverlayName, int maxSize, StringBuilder pDefinition);
 
        [DllImport("dngMSTsdk.dll", EntryPoint = "dngMST_TPS_unRegisterOverlay", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int dngMST_TPS_unRegisterOverlay(IntPtr hSdk, String pOverlayName);
         // END SDK C++ CALLS
        /////////////////////////
        // INITIALISE AND SYNC TO SHM
        /////////////////////////
        public MSTinfo()
        {
            // Sets defaults only. No native call happens until open or openDVR, so both handles
            // stay zero and every method that checks m_hSdk returns its not-open result.
            m_bInitialised = false;
            // Default mode; openDVR overwrites it from the prefix of the name it is given.
            m_ConnectionMode = connectionMode_e.SHM;

            m_bDVRisOpen = false;

            m_hSdk = IntPtr.Zero;

            // FLAGS
            bIsValid = false;
            // Kept as 0/1 ints because m_bDVRIsMaster goes straight to dngMST_CloseDVR as the
            // master flag.
            m_bDVRIsMaster = 0;
            m_bIsMaster = 0;

            // SHM DATA
            bEnabled = false;
            bShowDate = false;
            bShowEvent = false;
              bShowLabel = false;
              bShowComment = false;
            bEventIsShowing = false;
            // These defaults matter: a master open calls syncToSHM(MSTSET_ALL) right away, so a
            // fresh instance publishes exactly these texts and flags.
            szEvent = "DefaultEvent";
            szLabel = "DefaultLabel";
            szComment = "NoComment";
            // 1000 ms is the event display time a fresh master publishes in its first sync.
            iEventDisplayMs = 1000;
            lEventDisplayedAt = 0;

            bIsDvrValid = false;
            iDVRCmdStatus = 0;
            szDVRCmdMessage = "";
            dwDisplayMode = 0;
            szDisplayList = "";
            dwSourceNumber = 0;
            szSourceList = "";
            dwEncoderNumber = 0;
            szEncoderList = "";
            szEncoderConfig = "";
            // 300 is the dwRecFileDuration that a fresh DVR master publishes when openDVR runs
            // syncDVRToSHM(MSTSET_ALL).
            dwRecFileDuration = 300;
            bRecAddDate = 0;
            bRecAddTime = 0;
            bRecAddFileno = 0;    
            szRecPath = "";
            szRecTemplate = "";
            szRecFirstFile = "";
            szClipPath = "";
            szClipTemplate = "";
            szClipFirstFile = "";
            szStillPath = "";
            szStillTemplate = "";
            szStillFirstFile = "";
            bRecState = false;
            iRecFileNo = 0;
            dwRecTimecode = 0;
            szRecFilename = "";
            dRecFileTimecode = 0.0;
            bClipState = false;
            iClipFileNo = 0;    
            szClipFilename ="";
            dClipFileTimecode = 0.0;
            iStillFileNo = 0;
            szStillFilename = "";
        }

        /// <summary>
        /// Runs on the finalizer thread and calls close, which makes native close calls for any
        /// handle still open. If close was already called, m_bInitialised is false and this does
        /// nothing.
        /// </summary>
        ~MSTinfo()
        {
            close();
        }

        /// <summary>
        /// Message codes sent as wParam through sendDvrMessage; signal_DVRCmdReturn sends
        /// DNG_CB_DVR_STATUS and signal_DVREventReturn sends DNG_CB_DVR_SETEVENT. DNG_CB_TIC and
        /// DNG_CB_SYNC are both 0, so a receiver cannot tell them apart by code alone.
        /// </summary>
        public struct MSTcallbackType
        {
            // CALLBACK DEFINTIONS
            // Commands from TWRITER
            public const int DNG_CB_QUIT                    = 666;  // quit
            public const int DNG_CB_TIC                     = 0;    // tic
            public const int DNG_CB_SYNC                    = 0;    // sync
            // Commands ro TWRITER                                  
            public const int DNG_CB_SHOW_MAIN               = 1;
            public const int DNG_CB_HIDE_MAIN               = 2;
            public const int DNG_CB_SHOW_TWRITER            = 3;
            public const int DNG_CB_HIDE_TWRITER            = 4;
            public const int DNG_CB_SHOW_SETUP              = 5;
            public const int DNG_CB_HIDE_SETUP              = 6;
            public const int DNG_CB_ATTACH                  = 7;
            public const int DNG_CB_DETACH                  = 8;
            public const int DNG_CB_SETTEXT                 = 9;
            public const int DNG_CB_CLRTEXT                 = 10;
            public const int DNG_CB_CLRALL                  = 11;
            public const int DNG_CB_CLEARSCREEN             = 12;
            public const int DNG_CB_SHOW_TWRITER2           = 13;
            public const int DNG_CB_HIDE_TWRITER2           = 14;
            public const int DNG_CB_ENABLE_LOG              = 15;
            public const int DNG_CB_DISABLE_LOG             = 16;
            // Commands *FROM* TWRITER
            // Opening and closing main TWRITER display
            public const int DNG_CB_TW_OPENED               = 100;  // opened
            /// <summary>
            /// TW codes start at 100 and TW2 codes at 110 with the same offsets, so each TW2 code
            /// is its TW code plus 10, e.g. OVLSIZE 101 becomes 111 and CLOSED 109 becomes 119.
            /// </summary>
            public const int DNG_CB_TW_OVLSIZE              = 101;  // overlaysize
            public const int DNG_CB_TW_MINIMISED            = 107;  // minimised
            public const int DNG_CB_TW_CLOSE                = 108;  // closed
            public const int DNG_CB_TW_CLOSED               = 109;  // closed
            // Opening and closing TWRITER2 display     
            public const int DNG_CB_TW2_OPENED              = 110;  // opened
            public const int DNG_CB_TW2_OVLSIZE             = 111;  // overlaysize
            public const int DNG_CB_TW2_MINIMISED           = 117;  // minimised
            public const int DNG_CB_TW2_CLOSE               = 118;  // closed
            public const int DNG_CB_TW2_CLOSED              = 119;  // closed
            // Other commands
            public const int DNG_CB_TW_KEYPRESS             = 200;  // key
            public const int DNG_CB_TW_FUNCKEY              = 201;
            public const int DNG_CB_TW_CTRLKEY              = 202;
            public const int DNG_CB_TW_CURSORKEY            = 203;
            public const int DNG_CB_TW_GOTOXY               = 210;  // gotoxy
            public const int DNG_CB_TW_HIGHLIGHTXY          = 211;  // highlight location
            public const int DNG_CB_TW_HIGHLIGHTSIZE        = 212;  // highlight size
            public const int DNG_CB_TW_SHOWDATE             = 220;  // show date
            public const int DNG_CB_TW_SHOWEVENT            = 221;  // show event comment
            public const int DNG_CB_TW_SETVALUE             = 222;  // set value (qualified var)
            // DVR COMMANDS
            public const int DNG_CB_DVR_REC                 = 300;
            /// <summary>
            /// DVR codes start at 300; DNG_CB_DVR_STATUS (323) and DNG_CB_DVR_SETEVENT (326) are
            /// the two this class sends itself.
            /// </summary>
            public const int DNG_CB_DVR_CLIP                = 301;
            public const int DNG_CB_DVR_STILL               = 302;
            public const int DNG_CB_DVR_PREVIEW             = 310;
            public const int DNG_CB_DVR_SETVALUE            = 322;
            public const int DNG_CB_DVR_STATUS              = 323;   // status of last DVR command
            public const int DNG_CB_DVR_GETCONFIG           = 324;
            public const int DNG_CB_DVR_SETCONFIG           = 325;
            public const int DNG_CB_DVR_SETEVENT            = 326;
        }

        /// <summary>
        /// openDVR picks the mode from the name prefix. Only SHM goes on to open a DVR link; UDP
        /// and TCP end in NotImplementedException.
        /// </summary>
        public enum connectionMode_e
        {
            SHM = 0,
            UDP = 1,
            TCP = 2
        }

        // Device Inspection Info (stored in own SHM area under /MSTinfo)
        public const int MSTSET_ALL = 0;
        /// <summary>
        /// Every MSTSET value above 0 is a single bit, so callers OR them together. MSTSET_ALL is 0
        /// and is tested by equality, not by AND. Example: MSTSET_EVENT | MSTSET_SHOWDATE = 9 makes
        /// syncToSHM call both dngMST_setEvent and dngMST_setSettings.
        /// </summary>
        public const int MSTSET_EVENT = 1;
        public const int MSTSET_LABEL = 2;
        public const int MSTSET_COMMENT = 4;
        public const int MSTSET_SHOWDATE = 8;
        public const int MSTSET_SHOWEVENT = 16;
        public const int MSTSET_SHOWLABEL = 32;
        public const int MSTSET_SHOWCOMMENT = 64;
        public const int MSTSET_EVENTDURATION = 128;
        /// <summary>
        /// MSTSET_TRIGGER (256) also serves as the text-buffer capacity in syncFromSHM, and
        /// MSTSET_EVENTCANCEL (1024) as the buffer capacity in getParamValue by name, so changing
        /// either value changes those sizes too.
        /// </summary>
        public const int MSTSET_TRIGGER = 256;
        /// <summary>
        /// Equal to DVRSET_ISVALID (512), so syncDVRToSHM reacts to either name with its validity
        /// write.
        /// </summary>
        public const int MSTSET_ISVALID = 512;
        public const int MSTSET_EVENTCANCEL = 1024; //must be power of 2
        public const int MSTSET_EVENTSHOWNAT = 2048;    // MSTSET is up go to 2M
        public const int MSTSET_EVENTSHOWING = 4096;
        /// <summary>
        /// MSTSET_DVRSTATES and MSTSET_DVRINFO share their values with DVRSET_DVRSTATES and
        /// DVRSET_DVRINFO.
        /// </summary>
        public const int MSTSET_DVRSTATES = 8192;
        public const int MSTSET_DVRINFO = 16384;

        // DVR event info signaling (stored in own SHM area under /$SHMTOKEN) SAME AS MSTSET TO SIMPLIFY C++
        public const int DVRSET_ALL = 0;
        /// <summary>
        /// DVRSET reuses the MSTSET values where the two overlap and adds bits from 32768 upward.
        /// DVRSET_ALL, like MSTSET_ALL, is 0 and makes syncDVRToSHM write every group.
        /// </summary>
        public const int DVRSET_ISVALID = 512;
        public const int DVRSET_DVRSTATES = 8192;
        public const int DVRSET_DVRINFO = 16384;
        public const int DVRSET_DVRRECINFO = 32768;
        public const int DVRSET_DVRCLIPINFO = 65536;
        public const int DVRSET_DVRSTILLINFO = 131072;
        public const int DVRSET_CMD_RETURN = 262144;
        public const int DVRSET_DVRCONFIG = 524288;
        public const int DVRSET_SHOWEVENT = 1048576;
        /// <summary>
        /// MSTSET_MAX is 2^21, one bit above DVRSET_SHOWEVENT (2^20), the highest flag defined
        /// here.
        /// </summary>
        public const int MSTSET_MAX = 2097152;

        /// <summary>
        /// The groups of DVR state that DVCi2HDmain.wf_DVRinfo_set publishes, as DVRSET bits.
        /// </summary>
        public enum DVR_INFO_OPTIONS
        {
            /// <summary>
            /// Each option is a DVRSET value, so casting it to int gives a mask that syncDVRToSHM
            /// understands. RECORDCLIP and CLIP_TIMECODE are both DVRSET_DVRCLIPINFO (65536), so
            /// they are the same enum value.
            /// </summary>
            STATUS = DVRSET_DVRSTATES,
            RECORD_TEMPLATE = DVRSET_DVRINFO,
            RECORD_TIMECODE = DVRSET_DVRRECINFO,
            RECORDCLIP = DVRSET_DVRCLIPINFO,
            CLIP_TIMECODE = DVRSET_DVRCLIPINFO,
            STILL_TIMECODE = DVRSET_DVRSTILLINFO,
            EVENTCOMMAND = DVRSET_CMD_RETURN,
            /// <summary>
            /// ENCODER_CONFIG selects the syncDVRToSHM branch that writes both the DVR config and
            /// the encoder config.
            /// </summary>
            ENCODER_CONFIG = DVRSET_DVRCONFIG,
        }

        // nominally defined in dngMSTsdk dngMSTprovider.h, provider data structure
        public const int MST_MAXPROVIDER_TPS    = 4 ;
        /// <summary>
        /// MST_MAXPROVIDER_PARAMNAME (64) limits provider name length in both addProvider
        /// overloads; MST_MAXPROVIDER_PARAMLEN (496) limits value length in setParamValue by id.
        /// </summary>
        public const int MST_MAXPROVIDER_PARAMS = 64;
        public const int MST_MAXPROVIDER_PARAMNAME  = 64;
        public const int MST_MAXPROVIDER_PARAMLEN   = 496;

        /// <summary>
        /// Set only after dngMST_Open succeeds and cleared by close; isOpen needs it to be true and
        /// m_hSdk to be nonzero.
        /// </summary>
        private bool m_bInitialised; // denotes that we were initialised and want to be synched
        /// <summary>
        /// 1 when open opened the area as master; openDVR sets it to 0 when it opens the area
        /// itself.
        /// </summary>
        private int m_bIsMaster;

        /// <summary>
        /// Master flag of the DVR link. It is passed to dngMST_CloseDVR, and closeDVR uses it to
        /// decide whether to clear DVR validity.
        /// </summary>
        private int m_bDVRIsMaster;

        /// <summary>
        /// syncToSHM writes this only when MSTSET_ISVALID is in the mask; the MSTSET_ALL path calls
        /// setAll, which does not carry validity.
        /// </summary>
        public bool bIsValid;
        
        public bool bEnabled;
        public bool bShowDate;
        public bool bShowEvent;
        public bool bShowLabel;
        public bool bShowComment;
        /// <summary>
        /// This flag and iEventShowRemaining come from one native int: any positive value means an
        /// event is showing, and the raw value is kept in iEventShowRemaining.
        /// </summary>
        public bool bEventIsShowing;
        /// <summary>
        /// On push, a showing event with a count of 0 is sent as 1 so it still reads as showing.
        /// For example, true with 0 sends 1, true with 5 sends 5, and false sends 0.
        /// </summary>
        public int iEventShowRemaining;
        public string szEvent;
        public string szLabel;
        public string szComment;
        /// <summary>
        /// iEventDisplayMs and lEventDisplayedAt are passed by ref straight into dngMST_getAll, so
        /// syncFromSHM overwrites them without the conversion the bool flags go through.
        /// </summary>
        public int    iEventDisplayMs;
        public Int64 lEventDisplayedAt;
        /// <summary>
        /// openDVR sets this from the name prefix; open leaves it unchanged.
        /// </summary>
        public connectionMode_e m_ConnectionMode;

        /// <summary>
        /// True from a successful dngMST_OpenDVR until closeDVR; close checks it so the DVR link is
        /// closed before the SDK handle.
        /// </summary>
        public bool m_bDVRisOpen;

        /// <summary>
        /// Read from dngMST_getDVRIsValid (true only on 1) and written by syncDVRToSHM; closeDVR
        /// clears it when this side is DVR master.
        /// </summary>
        public bool bIsDvrValid;
        public int dwDisplayMode;
        public string szDisplayList;
        /// <summary>
        /// dwSourceNumber and szSourceList travel as the capture number and capture config in the
        /// native DVR config calls.
        /// </summary>
        public int dwSourceNumber;
        public string szSourceList;
        public int dwEncoderNumber;
        public string szEncoderList;
        public string szEncoderConfig;
        /// <summary>
        /// These three hold the last command return. signal_DVREventReturn stores an event-set type
        /// in iDVRCmdId in place of a command id.
        /// </summary>
        public int iDVRCmdStatus;
        public int iDVRCmdId;
        public string szDVRCmdMessage;
        /// <summary>
        /// The rec, clip and still settings are read by ref or through 512-capacity builders in
        /// syncDVRFromSHM, and written in the settings branch of syncDVRToSHM.
        /// </summary>
        public int    dwRecFileDuration;
        /// <summary>
        /// These stay 0/1 ints and pass to and from the native calls without conversion.
        /// </summary>
        public int    bRecAddTime;
        public int    bRecAddDate;
        public int    bRecAddFileno;    
        public string szRecPath;
        public string szRecTemplate;
        public string szRecFirstFile;
        public string szClipPath;
        public string szClipTemplate;
        public string szClipFirstFile;
        public string szStillPath;
        public string szStillTemplate;
        public string szStillFirstFile;
        /// <summary>
        /// Bools here but ints in shared memory: any nonzero value read becomes true, and true is
        /// written as 1.
        /// </summary>
        public bool   bRecState;
        public int    iRecFileNo;
        public int    dwRecTimecode;
        public string szRecFilename;
        public double dRecFileTimecode;
        public bool   bClipState;
        public int    iClipFileNo;
        public string szClipFilename;
        public double dClipFileTimecode;
        public int    iStillFileNo;
        public string szStillFilename;

        ///////////////////////////
        private IntPtr m_hSdk = IntPtr.Zero;
        /// <summary>
        /// Set by dngMST_OpenDVR and checked for zero in openDVR; the DVR calls in this class take
        /// m_hSdk as their handle.
        /// </summary>
        private IntPtr m_hDVR = IntPtr.Zero;

        /// <summary>
        /// Default area name. A nonempty name given to open, or to openDVR after its prefix is
        /// removed, replaces it and is kept for later opens.
        /// </summary>
        private string m_shmName = "MSTinfo";

        /////////////////////////////
        /// API WRAPPER FUNCTIONS, sync with SHM by issuing appropriate "to/from" command
        //////////////////////////////

        //////////////////
        //  Open MSTInfo MEMORY handler.
        // calls dngMST_Open(szShmToken, bOpenAsMaster, hCallbackWnd, callbackMsgId);
        public bool open(String shmName, bool bOpenAsMaster, IntPtr hWnd, int msgId, int userData)
        {
            int iMasterFlag = 0;
            if (bOpenAsMaster)
            {
                iMasterFlag = 1;
            }

            // A repeat call returns true at once, so a different name or master flag has no effect
            // until close runs.
            if ( m_bInitialised )
            {
                return true;        // if we are already open, say yes!
            }

            // An empty name keeps the current m_shmName, which is "MSTinfo" on a new instance.
            if (shmName != "")
            {
                m_shmName = shmName;
            }

            // If this returns zero, m_bInitialised stays false and a later open can retry.
            m_hSdk = dngMST_Open(m_shmName, iMasterFlag, hWnd, msgId);  //call C API to open
            if (m_hSdk == IntPtr.Zero)
            {
                return false;                   // Open failed
            }
            // Marked initialised before syncing, because the sync methods go through isOpen and
            // would do nothing otherwise.
            m_bInitialised = true;              // Open succeeded
            // A master overwrites the shared values with its current fields, which are the
            // constructor defaults on a fresh instance; a non-master copies the shared values into
            // its fields instead.
            if (bOpenAsMaster)
            {
                // if we are master, push full settings to SHM as a start
                syncToSHM(MSTSET_ALL);
            }
            else
            {
                // otherwise synch from SHM and set up a watch
                syncFromSHM();
            }
            // Recorded after the sync, so it reflects the flag of the open that actually ran.
            m_bIsMaster = iMasterFlag;
            return true;                        // may have reset stuff in caller
        }

        // Open MSTInfo DVR INFO and CONFIG handler - opens SHM area as above but just uses data area to pass DVR INFO and CONFIGURATION
        // calls dngMST_Open(szShmToken, bOpenAsMaster, hCallbackWnd, callbackMsgId); - same SHM

        public bool openDVR(String shmName, bool bOpenAsMaster, IntPtr hWnd, int msgId, int userData)
        {
            int iMasterFlag = 0;
            if (bOpenAsMaster)
            {
                iMasterFlag = 1;
            }

            // The prefix test ignores case and strips four characters: "TCP:cam1" gives TCP mode
            // and the name "cam1". A name with no known prefix is used whole in SHM mode.
            if (shmName != "")
            {
                // The prefix is tested on the shmName argument, and the stripped name is taken
                // from the argument.
                if (shmName.ToLower().StartsWith("shm:"))
                {
                    m_ConnectionMode = connectionMode_e.SHM;
                    m_shmName = shmName.Substring(4);
                }

                else if (shmName.ToLower().StartsWith("tcp:"))
                {
                    m_ConnectionMode = connectionMode_e.TCP;
                    m_shmName = shmName.Substring(4);
                }

                else if (shmName.ToLower().StartsWith("udp:"))
                {
                    m_ConnectionMode = connectionMode_e.UDP;
                    m_shmName = shmName.Substring(4);
                }

                else
                {
                    m_ConnectionMode = connectionMode_e.SHM;
                    m_shmName = shmName;
                }
            }
            else
            {
                // An empty name keeps the m_shmName set before.
                m_ConnectionMode = connectionMode_e.SHM;
            }

            // If open has not run, the area is opened here as non-master with no callback window,
            // so the DVR link has a handle to attach to. If open already ran, its handle and
            // master flag are kept.
            if (!m_bInitialised)
            {
                // SHM is not open yet so lets open that area too!
                m_hSdk = dngMST_Open(m_shmName, 0, IntPtr.Zero, 0);  //call C API to open
                if (m_hSdk == IntPtr.Zero)
                {
                    return false;                   // Open failed
                }
                m_bInitialised = true;              // Open succeeded
                m_bIsMaster = 0;                    // SHM settings will be opneed as non-master
                syncFromSHM();
            }


            // The mode is set before the area opens, so a tcp: or udp: name throws only after the
            // MSTinfo area may already be open and initialised.
            if (m_ConnectionMode == connectionMode_e.SHM)
            {
                // Gets the existing SDK handle and an empty URL; the window, message id and
                // userData go to this call, unlike in open.
                m_hDVR = dngMST_OpenDVR(m_hSdk, "", iMasterFlag, hWnd, msgId, userData);                // this always uses the known SHM area
                if (m_hDVR == IntPtr.Zero)
                {
                    return false;                   // Open failed
                }
                m_bDVRisOpen = true;
                // As in open, a master publishes and a non-master reads. With MSTSET_ALL, every
                // branch of syncDVRToSHM runs, including validity and the command return.
                if (bOpenAsMaster)
                {
                    // if we are master, push full settings to SHM as a start
                    syncDVRToSHM(MSTSET_ALL); 
                }
                else
                {
                    // otherwise synch from SHM
                    syncDVRFromSHM();
                }
                m_bDVRIsMaster = iMasterFlag;
                return true;                        // may have reset stuff in caller
            }
            else
            {
                throw new NotImplementedException("OpenDVR Remote not implemented");
            }
        }

        // query is the SHM handler for MSTinfo open?
        public bool isOpen()
        {
            // Both conditions are checked: m_bInitialised is only set once dngMST_Open has
            // returned a nonzero handle, and close clears the flag and the handle together.
            if (m_bInitialised && (m_hSdk != (IntPtr)0))
            {
                return true;
            }
            return false;
        }

        // close DVR - keep SHM open
        public bool closeDVR()
        {
            // Every path returns true, so callers cannot tell from the result whether a link was
            // actually closed.
            if (m_bInitialised)
            {
                if (m_hSdk != (IntPtr)0)
                {
                    if (m_bDVRisOpen)
                    {
                        // The native close gets the master flag before it is reset below.
                        dngMST_CloseDVR(m_hSdk, m_bDVRIsMaster);
                        // Only a DVR master clears validity, both in bIsDvrValid and in shared
                        // memory; a non-master leaves the shared value as it is.
                        if (m_bDVRIsMaster != 0)
                        {
                             // signal its no longer valid
                            bIsDvrValid = false;
                            dngMST_setDVRIsValid(m_hSdk, 0);
                        }
                        m_bDVRisOpen = false;
                        m_bDVRIsMaster = 0;
                        return true;
                    }
                    // was no open
                    return true;
                }
                // SHM or DVR was not open but we ere initialised
                return true;
            }
            return true; // was not open at all?
        }

        // close the MST SHM (will close DVR if still open)
        public bool close()
        {
            // Closes the DVR link first through closeDVR, which needs m_hSdk, and only then
            // releases the SDK handle.
            if (m_bInitialised)
            {
                if (m_hSdk != (IntPtr)0)
                {
                    if (m_bDVRisOpen)
                    {
                        closeDVR();
                    }
                    dngMST_Close(m_hSdk);
                }
                // Reset even if m_hSdk was already zero, so isOpen reports false and open can run
                // again.
                m_bInitialised = false;
                m_hSdk = (IntPtr)0;
                return true;
            }
            return true; // was not open at all?
        }

        public bool setMsgInfo(bool bMaster, IntPtr hWnd, int msgId, int userData)
        {
            // Checks only the handle, not m_bInitialised; success is a native return of exactly 1.
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            int ret = dngMST_setHWnd(m_hSdk, bMaster?1:0, hWnd, msgId, userData);

            if (ret == 1)
            {
                return true;
            }

            return false;
        }

        public bool getMsgInfo(bool bMaster, ref IntPtr hWnd, ref int msgId, ref int userData)
        {
            // When the handle is zero the ref arguments keep the caller's values, because the
            // native call is skipped.
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            int ret = dngMST_getHWnd(m_hSdk, bMaster ? 1 : 0, ref hWnd, ref msgId, ref userData);

            if (ret == 1)
            {
                return true;
            }

            return false;
        }

        public bool sendMessage( int bSendToMaster, Int64 wParam, Int64 lParam)
        {
            // bSendToMaster is passed through as the caller's int; any nonzero native return
            // counts as sent.
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (dngMST_sendWndMsg(m_hSdk, bSendToMaster, wParam, lParam) != 0)
            {
                return true;
            }

            return false;
        }

        // re-sync ourselves from the settbaleSHM values
        public bool syncFromSHM()
        {
            // Returns false if never opened; otherwise it refreshes every MSTinfo field, with
            // validity read first and everything else from one dngMST_getAll call.
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (isOpen())
            {
                // Validity comes from its own call, because dngMST_getAll does not return it.
                bIsValid = (dngMST_getIsValid(m_hSdk) == 1) ? true : false;

                // Each text builder has a capacity of MSTSET_TRIGGER, 256 characters.
                StringBuilder event_sb  = new StringBuilder(MSTSET_TRIGGER);
                StringBuilder label_sb  = new StringBuilder(MSTSET_TRIGGER);
                StringBuilder comment_sb = new StringBuilder(MSTSET_TRIGGER);

                // Flags come back as ints and become true only on exactly 1, except
                // bxEventIsShowing, where any positive value counts.
                int bxEnabled = 0;
                int bxShowDate = 0;
                int bxShowEvent = 0;
                int bxShowLabel = 0;
                int bxShowComment = 0;
                int bxEventIsShowing = 0;

                dngMST_getAll(m_hSdk, ref bxEnabled, ref bxShowDate, ref bxShowEvent, ref bxShowLabel, ref bxShowComment, ref iEventDisplayMs, ref bxEventIsShowing, ref lEventDisplayedAt, event_sb, label_sb, comment_sb);
                // The try covers only the conversions and string copies; an exception there is
                // swallowed, and the fields already assigned keep their new values.
                try
                {
                    bEnabled = (bxEnabled == 1) ? true : false;
                    bShowDate = (bxShowDate == 1) ? true : false;
                    bShowEvent = (bxShowEvent == 1) ? true : false;
                    bShowLabel = (bxShowLabel == 1) ? true : false;
                    bShowComment = (bxShowComment == 1) ? true : false;
                    // Example: bxEventIsShowing 3 gives bEventIsShowing true and
                    // iEventShowRemaining 3. A value of 0 or less gives false, and the raw value
                    // is still copied.
                    bEventIsShowing = (bxEventIsShowing > 0) ? true : false;
                    iEventShowRemaining = bxEventIsShowing;
                    szEvent = event_sb.ToString();
                    szLabel = label_sb.ToString();
                    szComment = comment_sb.ToString();
                }
                catch
                {
                }
                return true;
            }
            return false;
        }

        // "syncValuesToSync" is a bit combination of MSTSET_xxxx. if MSTSET_ALL it is a settings writ
        public bool syncToSHM(int shmValuesToSync)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (isOpen())
            {
                // MSTSET_ALL (0) writes everything except validity in one setAll call and returns
                // at once; pass MSTSET_ISVALID on its own to publish bIsValid.
                if (shmValuesToSync == MSTSET_ALL)
                {
                    dngMST_setAll(m_hSdk, bEnabled ? 1 : 0, bShowDate ? 1 : 0, bShowEvent ? 1 : 0, bShowLabel ? 1 : 0, bShowComment ? 1 : 0, iEventDisplayMs, bEventIsShowing ? (iEventShowRemaining == 0 ? 1 : iEventShowRemaining) : 0, lEventDisplayedAt, szEvent, szLabel, szComment);
                    return true;
                }

                // For a nonzero mask, each group is tested separately, so one mask can lead to up
                // to three native writes: validity, then event, then settings.
                if ((shmValuesToSync & MSTSET_ISVALID) != 0)
                {
                    dngMST_setIsValid(m_hSdk, bIsValid ? 1 : 0);
                }

                // Any one of these bits rewrites the whole event: showing count, time shown,
                // event, label and comment together.
                if ((shmValuesToSync & (MSTSET_EVENT | MSTSET_LABEL | MSTSET_COMMENT | MSTSET_EVENTSHOWNAT | MSTSET_EVENTSHOWING)) != 0)
                {
                    dngMST_setEvent(m_hSdk, bEventIsShowing ? (iEventShowRemaining == 0 ? 1 : iEventShowRemaining) : 0, lEventDisplayedAt, szEvent, szLabel, szComment);
                }

                // Any display-flag bit or MSTSET_EVENTDURATION rewrites all settings, bEnabled
                // included. Bits outside every group, such as MSTSET_TRIGGER or
                // MSTSET_EVENTCANCEL, cause no write, yet the method still returns true.
                if ((shmValuesToSync & (MSTSET_SHOWDATE | MSTSET_SHOWEVENT | MSTSET_SHOWLABEL | MSTSET_SHOWCOMMENT | MSTSET_EVENTDURATION)) != 0)
                {
                    dngMST_setSettings(m_hSdk, bEnabled ? 1 : 0, bShowDate ? 1 : 0, bShowEvent ? 1 : 0, bShowLabel ? 1 : 0, bShowComment ? 1 : 0, iEventDisplayMs);
                }
                return true;
            }
            return false;
        }

        //////////////////////
        // DVR Methods
        /////////////////////

        public bool syncDVRFromSHM()
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (isOpen())
            {
                // Validity is read on its own, and only a return of exactly 1 counts as valid.
                bIsDvrValid = (dngMST_getDVRIsValid(m_hSdk) == 1) ? true : false;

                // All twelve path, template and filename builders have a capacity of 512.
                StringBuilder recPath_sb = new StringBuilder(512);
                StringBuilder recTemplate_sb = new StringBuilder(512);
                StringBuilder recFirst_sb = new StringBuilder(512);
                StringBuilder clipPath_sb = new StringBuilder(512);
                StringBuilder clipTemplate_sb = new StringBuilder(512);
                StringBuilder clipFirst_sb = new StringBuilder(512);
                StringBuilder stillPath_sb = new StringBuilder(512);
                StringBuilder stillTemplate_sb = new StringBuilder(512);
                StringBuilder stillFirst_sb = new StringBuilder(512);
                StringBuilder recFilename_sb = new StringBuilder(512);
                StringBuilder clipFilename_sb = new StringBuilder(512);
                StringBuilder stillFilename_sb = new StringBuilder(512);

                // first get our state variables 
                dngMST_getDVRSettings(m_hSdk, ref dwRecFileDuration, ref bRecAddDate, ref bRecAddTime, ref bRecAddFileno, recPath_sb, recTemplate_sb, recFirst_sb, clipPath_sb, clipTemplate_sb, clipFirst_sb, stillPath_sb, stillTemplate_sb, stillFirst_sb);

                // Rec and clip state arrive as ints and are converted below, where any nonzero
                // value is true; the other numbers are passed by ref and overwritten directly.
                int bRecStateRX = 0;
                int bClipStateRX = 0;

                dngMST_getDVRState(m_hSdk, ref bRecStateRX, ref iRecFileNo, ref dwRecTimecode, recFilename_sb, ref dRecFileTimecode, ref bClipStateRX, ref iClipFileNo, clipFilename_sb, ref dClipFileTimecode, ref iStillFileNo, stillFilename_sb);
                // An exception while converting or copying strings is swallowed, and the fields
                // assigned before it keep their new values.
                try
                {
                    bRecState = (bRecStateRX == 0) ? false : true;
                    bClipState = (bClipStateRX == 0) ? false : true;
                    szRecPath = recPath_sb.ToString();
                    szRecTemplate = recTemplate_sb.ToString();
                    szRecFirstFile = recFirst_sb.ToString();
                    szClipPath = clipPath_sb.ToString();
                    szClipTemplate = clipTemplate_sb.ToString();
                    szClipFirstFile = clipFirst_sb.ToString();
                    szStillPath = stillPath_sb.ToString();
                    szStillTemplate = stillTemplate_sb.ToString();
                    szStillFirstFile = stillFirst_sb.ToString();
                    szRecFilename = recFilename_sb.ToString();
                    szClipFilename = clipFilename_sb.ToString();
                    szStillFilename = stillFilename_sb.ToString();
                }
                catch
                {
                }

                // now get the last command returns information
                StringBuilder pMsg = new StringBuilder(512);
                // The command id, status and message are reread on every sync, even when no new
                // command has run.
                dngMST_getDVRCmdReturn(m_hSdk, ref iDVRCmdId, ref iDVRCmdStatus, pMsg);
                szDVRCmdMessage = pMsg.ToString();

                // lastly get the configuration information
                StringBuilder sbDisplayList = new StringBuilder(512);
                StringBuilder sbSourceList = new StringBuilder(512);
                StringBuilder sbEncoderList = new StringBuilder(512);
                // Capture values land in dwSourceNumber and szSourceList; all three lists use
                // 512-capacity builders.
                dngMST_getDVRConfig(m_hSdk, ref dwSourceNumber, sbSourceList, ref dwEncoderNumber, sbEncoderList, ref dwDisplayMode, sbDisplayList);
                try
                {
                    szSourceList = sbSourceList.ToString();
                    szEncoderList = sbEncoderList.ToString();
                    szDisplayList = sbDisplayList.ToString(); 
                }
                catch
                {
                }

                // get the encoder list fitted (may be slow since talks ot the DVR - 140ms!)
                StringBuilder sbEncoderConfig = new StringBuilder(512);
                // Read last with a 512-character limit. Its return value is not checked here,
                // unlike in getDVREncoderConfig, so whatever the builder holds is copied.
                dngMST_getDVREncoderConfig(m_hSdk, sbEncoderConfig, 512);
                try
                {
                    szEncoderConfig = sbEncoderConfig.ToString();
                }
                catch
                {
                }

                // Returns true whenever the area is open, whatever the native calls returned.
                return true;
            }
            return false;
        }

       public bool syncDVRToSHM(int shmValuesToSync)   // "syncValuesToSync" is a bit combination of MSTSET_xxxx / DVRSET_xxxx. Used for writing to SHM from DVR. If MSTSET_ALL then everything is synced
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (isOpen())
            {
                // Both bools are converted to 1 or 0 once, before any branch uses them.
                int bRecStateTX = bRecState ? 1 : 0;
                int bClipStateTX = bClipState ? 1 : 0;
        
                // Unlike syncToSHM, MSTSET_ALL does not return early here. It makes all five
                // branches run in order: validity, command return, config, state, settings. For a
                // mask, DVRSET_CMD_RETURN | DVRSET_DVRSTATES = 270336 runs only the command-return
                // and state writes.
                if (((shmValuesToSync & MSTSET_ISVALID) != 0) || (shmValuesToSync == MSTSET_ALL))
                {
                    dngMST_setDVRIsValid(m_hSdk, bIsDvrValid ? 1 : 0 );
                }

                if (((shmValuesToSync & DVRSET_CMD_RETURN) != 0) || (shmValuesToSync == MSTSET_ALL))
                {
                    dngMST_setDVRCmdReturn(m_hSdk, iDVRCmdId, iDVRCmdStatus, szDVRCmdMessage);
                }

                // The config write passes 1 as bSetMode and is followed by the encoder config
                // write.
                if (((shmValuesToSync & DVRSET_DVRCONFIG) != 0) || (shmValuesToSync == MSTSET_ALL))
                {
                    dngMST_setDVRConfig(m_hSdk, dwSourceNumber, szSourceList, dwEncoderNumber, szEncoderList, 1, dwDisplayMode, szDisplayList);
                    dngMST_setDVREncoderConfig(m_hSdk, szEncoderConfig );
                }

                // State is written for the clip, record or state bits. DVRSET_DVRSTILLINFO alone
                // does not rewrite state, even though the still file number and name are part of
                // it.
                if (((shmValuesToSync & (DVRSET_DVRCLIPINFO | DVRSET_DVRRECINFO | DVRSET_DVRSTATES)) != 0) || (shmValuesToSync == MSTSET_ALL))
                {
                    dngMST_setDVRState(m_hSdk, bRecStateTX, iRecFileNo, dwRecTimecode, szRecFilename, dRecFileTimecode, bClipStateTX, iClipFileNo, szClipFilename, dClipFileTimecode, iStillFileNo, szStillFilename);
                }

                // Settings are written for DVRSET_DVRINFO and the rec, clip and still info bits,
                // so DVRSET_DVRRECINFO or DVRSET_DVRCLIPINFO triggers both the state write and the
                // settings write.
                if (((shmValuesToSync & (DVRSET_DVRINFO | DVRSET_DVRRECINFO | DVRSET_DVRCLIPINFO | DVRSET_DVRSTILLINFO)) != 0) || (shmValuesToSync == MSTSET_ALL))
                {
                    //                              1         2       3       4       5        6        7       8       9        10       11      12          13
                    dngMST_setDVRSettings(m_hSdk, dwRecFileDuration, bRecAddDate, bRecAddTime, bRecAddFileno, szRecPath, szRecTemplate, szRecFirstFile, szClipPath, szClipTemplate , szClipFirstFile , szStillPath, szStillTemplate, szStillFirstFile);
                }
                // Returns true after the writes without checking any native result.
                return true;
            }
            return false;
        }


        public bool setDVREncoderConfig(String a_szEncoderConfig)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (isOpen())
            {
                // The mirror is updated before the native write, so szEncoderConfig changes even
                // if that write fails.
                szEncoderConfig = a_szEncoderConfig;
                dngMST_setDVREncoderConfig(m_hSdk, a_szEncoderConfig);
                return true;
            }
            return false;

        }

        // call to interrogate the DVR now for its data


        public bool getDVREncoderConfig(ref String a_szEncoderConfig)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (isOpen())
            {
                StringBuilder sbEncoderConfig = new StringBuilder(512);
                // Only a positive return updates szEncoderConfig and the caller's string;
                // otherwise the method still returns true and leaves both as they were.
                if (dngMST_getDVREncoderConfig(m_hSdk, sbEncoderConfig, 512) > 0)
                {
                    szEncoderConfig = sbEncoderConfig.ToString();
                    a_szEncoderConfig = szEncoderConfig;
                }
                return true;
            }
            return false;

        }

       // signal that we want the DVR to put up a warning message, any zero or null value params are not written to the corresponding variable
        public bool setDVRInspectionEvent(int aiTimeRemainingMs, Int64 alTimeShown, int aiShowDuration, int aiShowEvent, String aszEventName, int aiShowComment, String aszEventComment)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (isOpen())
            {
                // Arguments pass through unchanged with bSignalDVR 1, and nothing is stored in
                // this class's fields; the result is true only for a positive native return.
                if (dngMST_setDVRInspectionEvent(m_hSdk, aiTimeRemainingMs, alTimeShown, aiShowDuration, aiShowEvent, aszEventName, aiShowComment, aszEventComment, 1) > 0)
                {
                    return true;
                }
                return false;
            }
            return false; 
        }

        // signal that we want the DVR to clear its event display
        public bool clrDVRInspectionEvent()
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (isOpen())
            {
                // Only a positive native return counts as cleared.
                if (dngMST_clrDVRInspectionEvent(m_hSdk, 1) > 0)
                {
                    return true;
                }
                return false;
            }
            return false; 
        }

        public bool getDVRInspectionEvent(ref int aiTimeRemainingMs, ref Int64 alTimeShown, ref int aiDisplayMs, ref int aiShowEvent, ref String aszEventName, ref int aiShowComment, ref String aszEventComment)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (isOpen())
            {
                StringBuilder sbEventName = new StringBuilder(512);
                StringBuilder sbEventComment = new StringBuilder(512);

                // The numeric refs go straight to the native call, but the two strings are copied
                // out only on a positive return, which is also the only case that returns true.
                if (dngMST_getDVRInspectionEvent(m_hSdk, ref aiTimeRemainingMs, ref alTimeShown, ref aiDisplayMs, ref aiShowEvent, sbEventName, ref aiShowComment, sbEventComment) > 0)
                {
                    aszEventName = sbEventName.ToString();
                    aszEventComment = sbEventComment.ToString();
                    return true;
                }
                return false;
            }
            return false;
        }


        public bool setDVRCommandRval(int iCommandId, int iCommandStatus, String szCommandMessage)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            if (isOpen())
            {
                // Stores the values in the mirror fields and writes them directly. Unlike
                // signal_DVRCmdReturn, it sends no window message.
                iDVRCmdId = iCommandId;
                iDVRCmdStatus = iCommandStatus;
                szDVRCmdMessage = szCommandMessage;

                dngMST_setDVRCmdReturn(m_hSdk, iCommandId, iCommandStatus, szCommandMessage);
                return true;
            }
            return false;
        }

        public int getDVRCommandRval(ref int iCommandId, ref int iCommandStatus, ref String szCommandMessage)
        {
            // Returns an int status rather than a bool: -1 when never opened, 0 when not open, and
            // 1 after a read.
            if (m_hSdk == IntPtr.Zero)
            {
                return -1;
            }

            if (isOpen())
            {
                StringBuilder sbCommandMessage = new StringBuilder(512);

                dngMST_getDVRCmdReturn(m_hSdk, ref iCommandId, ref iCommandStatus, sbCommandMessage);
                
                // The result goes both into the caller's refs and into the mirror fields, so a
                // later syncDVRToSHM republishes the same values.
                szCommandMessage = sbCommandMessage.ToString();
                iDVRCmdId = iCommandId;
                iDVRCmdStatus = iCommandStatus;
                szDVRCmdMessage = szCommandMessage;
                return 1;
            }
            return 0;
        }

        // Message Passed to specific Window on the C/C++ side
        public bool setDvrMsgInfo(bool bMaster, IntPtr hWnd, int msgId, int userData)
        {
            // Same rules as setMsgInfo, but for the DVR link's window record.
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            int ret = dngMST_setDVRHWnd(m_hSdk, bMaster ? 1 : 0, hWnd, msgId, userData);

            if (ret == 1)
            {
                return true;
            }

            return false;
        }

        public bool getDvrMsgInfo(bool bMaster, ref IntPtr hWnd, ref int msgId, ref int userData)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            int ret = dngMST_getDVRHWnd(m_hSdk, bMaster ? 1 : 0, ref hWnd, ref msgId, ref userData);

            if (ret == 1)
            {
                return true;
            }

            return false;
        }

        public bool sendDvrMessage( int bSendToMaster, Int64 wParam, Int64 lParam)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }

            // Any nonzero native return counts as sent; the signal_ methods ignore this result.
            if (dngMST_sendDVRWndMsg(m_hSdk, bSendToMaster, wParam, lParam) != 0)
            {
                return true;
            }

            return false;
        }

        public bool signal_DVRCmdReturn(int cmdId, int rval, String msg)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }
            // Order matters: the return is written to shared memory before the message goes out,
            // so a receiver that reads on DNG_CB_DVR_STATUS sees the new values. lParam carries
            // cmdId so the receiver can match the return to its command.
            iDVRCmdStatus = rval;
            iDVRCmdId = cmdId;
            szDVRCmdMessage = msg;
            syncDVRToSHM(DVRSET_CMD_RETURN);
            // send message 
            sendDvrMessage(0, MSTcallbackType.DNG_CB_DVR_STATUS, cmdId);

            // Returns true even if the sync or the send failed.
            return true;
        }

        public bool signal_DVREventReturn(int rval, String msg, int eventSetType)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }
            // Uses the same command-return slot, storing eventSetType as the id, then sends
            // DNG_CB_DVR_SETEVENT with eventSetType in lParam.
            iDVRCmdStatus = rval;
            iDVRCmdId = eventSetType;
            szDVRCmdMessage = msg;
            syncDVRToSHM(DVRSET_CMD_RETURN);
            // send message 
            sendDvrMessage(0, MSTcallbackType.DNG_CB_DVR_SETEVENT, eventSetType);

            return true;
        }

        public bool signal_DVRClient_Event( Int64 wParam, Int64 lParam)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return false;
            }


            // Passes the caller's wParam as the message code with bSendToMaster 0, and writes
            // nothing to shared memory first.
            sendDvrMessage(0, wParam, lParam);

            return true;
        }


        /// <summary>
        /// Static and independent of the SDK handle. It draws the whole source onto a new bitmap of
        /// exactly width by height, so aspect ratio is not kept: a 1920x1080 image asked at 640x640
        /// is scaled by 1/3 across and about 0.59 down.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            // Copies the source DPI so the result reports the same resolution.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy replaces destination pixels, alpha included, instead of blending them
                // with the blank new bitmap.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    // TileFlipXY mirrors edge pixels during bicubic sampling, so the border is not
                    // blended with the empty area outside the source image.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        // sourceIdent blank means the default source on encoder0...
        public Image getDVRstill(String sourceIdent, int imageWidth, int imageHeight, String imageFormat)
        {
            // Resizes only when both width and height are nonzero; a zero in either returns the
            // image at its decoded size.
            Boolean wantResize = false;

            if ((imageWidth != 0) && (imageHeight != 0))
            {
                wantResize = true;
            }

            int res = 0;
            // A fixed buffer of 1920 * 1080 * 3 + 1024 = 6,221,824 bytes, also passed to the
            // native call as the maximum.
            const int bufsz = 1920 * 1080 * 3 + 1024;

            // Unmanaged memory that must be freed on both branches below; each branch calls
            // FreeHGlobal once.
            IntPtr pBuf = Marshal.AllocHGlobal(bufsz);
            res = dngDVR_getLiveImage(sourceIdent, pBuf, bufsz, imageFormat);

            if (res > 0)
            {
                // Copies exactly res bytes, the count the native call returned, into a managed
                // array.
                byte[] buf = new byte[res];

                Marshal.Copy(pBuf, buf, 0, res);

                // Freed right after the copy and before decoding, so an exception while decoding
                // cannot leave the buffer allocated.
                Marshal.FreeHGlobal(pBuf);

                // The stream is disposed when this block exits, so the returned image is always a
                // copy that no longer depends on the stream.
                using (var ms = new MemoryStream())
                {
                    ms.Write(buf, 0, buf.Length);
                    ms.Seek(0, SeekOrigin.Begin);
                    // A Bitmap built on a stream needs that stream to stay open, so both branches
                    // return a separately built bitmap.
                    if (!wantResize)
                    {
                        // Image from Memory
                        using (Bitmap src = new Bitmap(ms))
                        {
                            return new Bitmap(src);
                        }
                    }
                    else
                    {
                        // Image from Memory
                        Bitmap bm = new Bitmap(ms);

                        // ResizeImage draws into a new bitmap, so the returned image does not
                        // depend on ms.
                        Bitmap out_bm= ResizeImage(bm, imageWidth, imageHeight);
                        return out_bm;

                    }
                }
            }
            else
            {
                // free any pBuf first
                Marshal.FreeHGlobal(pBuf);

                // Null means the native call returned 0 or less; callers must check for it.
                return null;
            }
        }

        /////////////////////////
        //// Media Link Public Methods, C# wrappers using the Media Link API calls - SDK FUNCTIONS
        //// operate on ALL current parameters, not a subset - allow setting to a string. Public exposure of provider data

        /////////////////////////


        //////////////////////////////////////////////
        /// API LIST OPERATIONS
        ////////////////////////////////////////////

        public string getProviderList()
        {
            // Convert string to anything else goes via Encoding, .Net strings are UTF-16 
            // list all providers ...

            if (m_hSdk == IntPtr.Zero)
            {
                return ""; // not open
            }

            // The builder capacity of 512 matches the maximum size passed to the native call.
            StringBuilder pList = new StringBuilder( 512 );
            // A positive return counts as a non-empty list. The newline-separated text has each \n
            // turned into \r\n for display.
            int numParams = dngMST_TPS_listProviders(m_hSdk, 512, pList);
            if (numParams > 0)
            {
                return pList.ToString().Replace("\n", "\r\n");
            }
            return "";
        }

        public string[] getProviderListAsArray()
        {
            // Convert string to anything else goes via Encoding, .Net strings are UTF-16 
            // list all providers ...

            if (m_hSdk == IntPtr.Zero)
            {
                return new string[0]; // not open
            }

            StringBuilder pList = new StringBuilder(512);
            int numParams = dngMST_TPS_listProviders(m_hSdk, 512, pList);
            if (numParams > 0)
            {
                // Split keeps empty entries, so a trailing newline gives a final empty string,
                // unlike getParamListAsArray, which removes them.
                return pList.ToString().Split(new char[] { '\n' });
            }
            return new string[0];
        }


        public string getParamList(String provider)
        {
            // Convert string to anything else goes via Encoding, .Net strings are UTF-16 
            // list all params for this provider ... list is \n separated params, ordered by paramId, position in list is "provider-0 paramId"

            if (m_hSdk == IntPtr.Zero)
            {
                return "";  // not open
            }

            StringBuilder pList = new StringBuilder(2048);
            // Passes providerId 0 and identifies the provider by name, with a 2048-character
            // buffer.
            int numParams = dngMST_TPS_listParams(m_hSdk, 0, provider, 2048, pList);
            if (numParams > 0)
            {
                return pList.ToString().Replace("\n", "\r\n");
            }
            return "";
        }

        public string[] getParamListAsArray(String provider, string namePrefix = "")
        {
            // as list params but returns an array.. each item is of the form [provider]-[paramid] to support a generic use

            if (m_hSdk == IntPtr.Zero)
            {
                return new string[0];  // not open
            }

            StringBuilder pList = new StringBuilder(2048);
            int numParams = dngMST_TPS_listParams(m_hSdk, 0, provider, 2048, pList);
            if (numParams > 0)
            {
                // Empty lines are dropped before any prefix is added, so a trailing newline adds
                // no entry.
                string[] paramArray = pList.ToString().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries) ;
                if (namePrefix == "")
                {
                    return paramArray;
                }

                // Each entry is prefixed in place: with namePrefix "cam-", the entry "gain"
                // becomes "cam-gain".
                for (int i = 0; i < paramArray.Length; i++)
                {
                    paramArray[i] = namePrefix + paramArray[i];
                }
                return paramArray;

             }

            return new string[0];
        }

        public string getUpdatedParamList(String provider, int issueNumber)
        {
            // Convert string to anything else goes via Encoding, .Net strings are UTF-16 
            // list Updated Params for this provider newer than SURN -> pass in zero to get all the params

            if (m_hSdk == IntPtr.Zero)
            {
                return "";  // not open
            }

            StringBuilder pList = new StringBuilder(2048);
            // Same 2048-character buffer and \r\n conversion as getParamList, but listed through
            // the updated-params call with the caller's issue number.
            int numParams = dngMST_TPS_listUpdatedParams(m_hSdk, 0, provider, issueNumber, 2048, pList);
            if (numParams > 0)
            {
                // replace \n with \r\n pairs so the list reads as lines
                return pList.ToString().Replace("\n", "\r\n");
            }
            return "";
        }

        public string[] getUpdatedParamListAsArray(String provider, int issueNumber)
        {
            // as list params but returns an array.. each item is of the form [provider]-[paramid] to support a generic use

            if (m_hSdk == IntPtr.Zero)
            {
                return new string[0];  // not open
            }

            StringBuilder pList = new StringBuilder(2048);
            int numParams = dngMST_TPS_listUpdatedParams(m_hSdk, 0, provider, issueNumber, 2048, pList);
            if (numParams > 0)
            {
                // Empty lines are removed, so the array length can be smaller than the native
                // count.
                string[] paramArray = pList.ToString().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                return paramArray;
            }
            return new string[0];
        }


        public int[] getUpdatedParamIdListAsArray(String provider, int issueNumber)
        {
            // as list updated params params but returns an array of Ids so we can make the correct calls to getParamValue
            if (m_hSdk == IntPtr.Zero)
            {
                return new int[0];  // not open
            }

            StringBuilder pList = new StringBuilder(2048);
            int numParams = dngMST_TPS_listUpdatedParamsById(m_hSdk, 0, provider, issueNumber, 2048, pList);
            // Accepts counts from 1 to 63 only; 0, a negative value, or 64 and above give an empty
            // array.
            if ((numParams > 0) && (numParams < 64))
            {
                // Ids are decoded one per character: each of the first numParams characters
                // becomes an int from its UTF-16 code, so a character with code 5 gives id 5.
                char[] pListChars = pList.ToString().ToCharArray();
                int[] pListInts = new int[numParams];

                for (int i = 0; i < numParams; i++)
                {
                    /// ints are first 64 chars in ASCII
                    pListInts[i] = Convert.ToInt32(pListChars[i]); 
                }

                return pListInts;
            }

            return new int[0];
        }



        /////////////////////////////////////
        /// PARAM METHODS

        public string getParamValue(String provider, String param)
        {
            // Convert string to anything else goes via Encoding, .Net strings are UTF-16

            if (m_hSdk == IntPtr.Zero)
            {
                return ""; // not open
            }

            // Capacity and max size both use MSTSET_EVENTCANCEL, 1024, twice the 512 used by the
            // id overload.
            StringBuilder pValue = new StringBuilder(MSTSET_EVENTCANCEL);
            // paramId 0 with a name selects by name. Only a positive return yields the value, so
            // an empty result means either an empty value or a failed lookup.
            if (dngMST_TPS_getParamValue(m_hSdk, 0, provider, 0, param, MSTSET_EVENTCANCEL, pValue) > 0)
            {
                return pValue.ToString();
            }
            return "";
        }

        public string getParamValue(String provider, int paramId)
        {
            // Convert string to anything else goes via Encoding, .Net strings are UTF-16

            if (m_hSdk == IntPtr.Zero)
            {
                return ""; // not open
            }

            StringBuilder pValue = new StringBuilder(512);
            // Selects by id with an empty name, and follows the same empty-on-failure rule.
            if (dngMST_TPS_getParamValue(m_hSdk, 0, provider, paramId, "", 512, pValue) > 0)
            {
                return pValue.ToString();
            }
            return "";
        }

        public int setParamValue(String provider, String param, String value )
        {
 
            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            // The value is passed untruncated, unlike in the id overload; the result is the native
            // return, or 0 when not open.
            return dngMST_TPS_updateParam(m_hSdk, 0, provider, 0, param, value);
        }

        public int setParamValue(String provider, int paramId, String value)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            // Values longer than MST_MAXPROVIDER_PARAMLEN (496) are cut to 495 characters by
            // Substring(0, 496 - 1); a value of exactly 496 characters is not longer and passes
            // whole.
            if (value.Length > MST_MAXPROVIDER_PARAMLEN)
            {
                return dngMST_TPS_updateParam(m_hSdk, 0, provider, paramId, "", value.Substring(0,( (MST_MAXPROVIDER_PARAMLEN)-1)));
            }

            else
            {
                return dngMST_TPS_updateParam(m_hSdk, 0, provider, paramId, "", value);
            }

        }

  

        /////////////////////////////////////////////////////////
        /// PROVIDER METHODS


        public int addProvider(String provider)
        {
          
            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            // Names over 64 characters return 0, the same result as not open; a name of exactly 64
            // characters is allowed.
            if (provider.Length > MST_MAXPROVIDER_PARAMNAME)
            {
                return 0;
            }

            // Registers the provider with no parameters and returns the native result, which the
            // array overload treats as the provider id.
            return dngMST_TPS_registerProvider(m_hSdk, provider, 0, "");
          
        }

        public int addProvider(String provider, String [] paramList, String [] paramValue, int nParams = 0)
        {
           // nParams exists for C++ code compatiblity only - the C++ code actually uses paramList for a \n delimited list of params 
            int providerId = 0;
            int nRegisteredParams = 0;

            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            if (provider.Length > MST_MAXPROVIDER_PARAMNAME)
            {
                return 0;
            }

            // The arrays pair up by index, so mismatched lengths return 0 before anything is
            // registered.
            if (paramList.Length != paramValue.Length)
            {
                return 0;
            }

            // An id of 0 means registration failed and gives -1, which callers can tell apart from
            // the 0 of a rejected call. Otherwise the result is a count: 3 names of which 2
            // register gives 2.
            if ((providerId = dngMST_TPS_registerProvider(m_hSdk, provider, 0, "")) != 0)
            {
                // added it so lets register its params

                nRegisteredParams = 0;

                // Each parameter is registered by the new id with an empty provider name. Failures
                // are skipped, not undone, so the count can be below paramList.Length.
                for (int i = 0; i < paramList.Length; i++)
                {
                    // now get each param NAME and register it...
                    if (dngMST_TPS_registerParam(m_hSdk, providerId, "", paramList[i], paramValue[i]) > 0)
                    {
                        nRegisteredParams++;
                    }
                }
              
               return nRegisteredParams;

            }

            return -1;
           
        }


        public int getProviderIssueNumber(String provider)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            // Returns 0 when not open, so a 0 result alone does not show the provider's issue
            // number.
            return (dngMST_TPS_getProviderIssueNumber(m_hSdk, 0, provider)); 
        }
        
        public int setProviderIssueNumber(String provider, int issueNumber, int bResetParams = 0)
        {
         
            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            // bResetParams defaults to 0 and is passed through as the native bResetAllParams flag.
            return (dngMST_TPS_setProviderIssueNumber(m_hSdk, 0, provider, issueNumber, bResetParams)); 
      
        }

        ///////////////////////////
        ///  PARAM ISSUE NUMBER

        public int getParamIssueNumber(String provider, String paramName)
        {

            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            // By-name form with paramId 0; the int overload passes the id with an empty name
            // instead.
            return (dngMST_TPS_getParamIssueNumber(m_hSdk, 0, provider, 0, paramName));

        }

        public int getParamIssueNumber(String provider, int paramId)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            return (dngMST_TPS_getParamIssueNumber(m_hSdk, 0, provider, paramId, ""));
        }

        /// <summary>
        /// Both setParamIssueNumber overloads follow the getters' rule: either a name with paramId
        /// 0, or an id with an empty name.
        /// </summary>
        public int setParamIssueNumber(String provider, String paramName, int issueNumber)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            return (dngMST_TPS_setParamIssueNumber(m_hSdk, 0, provider, 0, paramName, issueNumber));
        }

        public int setParamIssueNumber(String provider, int paramId,  int issueNumber)
        {
            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            return (dngMST_TPS_setParamIssueNumber(m_hSdk, 0, provider, paramId, "", issueNumber));
        }
        

        public int removeProvider(String provider)
        {
         
            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            // Unregisters by name with providerId 0; returns 0 when not open.
            return dngMST_TPS_unRegisterProvider(m_hSdk, 0, provider);
           
        }

        public int addParam(String provider, String param, String value = "")
        {

            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            // value defaults to empty, which registers the parameter with no initial value; the
            // result is the native return, or 0 if not open.
            return dngMST_TPS_registerParam(m_hSdk, 0, provider, param, value);

        }

        public int removeParam(String provider, String param)
        {

            if (m_hSdk == IntPtr.Zero)
            {
                return 0; // not open
            }

            // Removes by name with paramId 0 and returns the native result.
            return dngMST_TPS_unRegisterParam(m_hSdk, 0, provider, 0, param);

        }

    }

}
