/*
 * Starts the recorder's main window and keeps a shared status block, ix_MSTinfo, in step with the
 * application's options and recording state. The constructor sets defaults and checks a required
 * font, which may install it or end the process. It then builds the form, records screen and
 * display geometry, ends leftover MST processes, opens the shared status object, loads options and
 * starts a UDP listener. wf_DVRinfo_set copies the sections chosen by a bit mask into ix_MSTinfo,
 * syncs them to shared memory and can signal readers. wf_DVRinfo_get works the other way, then
 * republishes everything through wf_DVRinfo_set(0, true).
 */
using System;
using System.Drawing;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Net.Mail;
using System.Net.NetworkInformation;
using PelnoVo.HDEncoder;

namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {
        /// <summary>
        /// Draws aMessage onto a new bitmap copied from pRefImage and makes that copy the picture
        /// box's image, so the source image is never drawn on. The text starts at x=10 and is
        /// centred on the image's middle row; for a 1920x1080 source the line is centred at y=540.
        /// </summary>
        public void drawStatusOnImage(ref Image pRefImage, ref PictureBox pRefPictureBox, int aDisplayNumber, string aMessage, bool aIsBlackBox)
        {
            // The copy is what gets drawn on and handed to the picture box, which lets one
            // template image be reused for every status update.
            Image pImage = new Bitmap(pRefImage);
            Graphics graphics = Graphics.FromImage(pImage);

            Color drawColor = System.Drawing.Color.Aqua;
            Color warnColor = System.Drawing.Color.Red;

            SolidBrush solidBrush = new SolidBrush(drawColor);
            SolidBrush warnBrush = new SolidBrush(warnColor);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            // Near alignment with Center line alignment makes the draw point the left end of the
            // text's vertical middle, so a y of Height/2 centres the line on the image.
            format.LineAlignment = StringAlignment.Center;

            // GraphicsUnit.Pixel makes 96 a size in image pixels, independent of screen DPI, so
            // the text scales with the bitmap rather than the display.
            Font fontMessage = new Font("Arial", 96, FontStyle.Italic, GraphicsUnit.Pixel);
            Font fontStatus = new Font("Arial", 12, FontStyle.Italic, GraphicsUnit.Pixel);
            Font fontTime = new Font("Arial", 24, FontStyle.Italic, GraphicsUnit.Pixel);

            Point pointStart = new Point(10, pImage.Height / 2);
            Point pointStatus = new Point(320, pImage.Height / 2);
            Point pointTime = new Point(pImage.Width - 50, 10);

            graphics.DrawString(aMessage, fontMessage, solidBrush, pointStart, format);

            // Only the Graphics is disposed here; the bitmap must stay alive because it becomes
            // the picture box's image next.
            graphics.Dispose();

            pRefPictureBox.Image = pImage;
        }
        /// <summary>
        /// Each block runs when its flag bit is set in valuesToSet, or for every block when
        /// valuesToSet is 0. The same mask goes to syncDVRToSHM, so only the chosen sections are
        /// written to shared memory. Nothing happens until the constructor has created ix_MSTinfo.
        /// </summary>
        private void wf_DVRinfo_set(int valuesToSet, bool bSendSignal)
        {
            if (ix_MSTinfo == null)
            {
                return;
            }
            // The STATUS section only marks the DVR block as valid for readers of shared memory.
            if ((valuesToSet & (int)MSTinfo.DVR_INFO_OPTIONS.STATUS) != 0 || valuesToSet == 0)
            {          
                ix_MSTinfo.bIsDvrValid = true;
            }
            if ((valuesToSet & (int)MSTinfo.DVR_INFO_OPTIONS.RECORD_TEMPLATE) != 0 || valuesToSet == 0)
            {
                // Option booleans are stored as ints in the shared block, 1 for true and 0 for
                // false; wf_DVRinfo_get maps them back by testing for 1.
                ix_MSTinfo.dwRecFileDuration = m_appOptions.gx_encoder_dvcihd.recordDuration;
                ix_MSTinfo.bRecAddDate = (m_appOptions.gx_encoder_dvcihd.recordAddDate == true ? 1 : 0);
                ix_MSTinfo.bRecAddTime = (m_appOptions.gx_encoder_dvcihd.recordAddTime == true ? 1 : 0);
                ix_MSTinfo.bRecAddFileno = (m_appOptions.gx_encoder_dvcihd.recordAddFileNumber == true ? 1 : 0);
                ix_MSTinfo.szRecPath = m_appOptions.gs_file_base;
                ix_MSTinfo.szRecTemplate = m_appOptions.gx_encoder_dvcihd.recordFileTemplate;
                // An empty override sends clip files to the base file folder. wf_DVRinfo_get
                // reverses this by clearing the override when the shared clip path equals the base
                // folder.
                if (m_appOptions.gx_encoder_dvcihd.clipPathOverride != "")
                {
                    ix_MSTinfo.szClipPath = m_appOptions.gx_encoder_dvcihd.clipPathOverride;
                }
                else
                {
                    ix_MSTinfo.szClipPath = m_appOptions.gs_file_base;
                }
                ix_MSTinfo.szClipTemplate = m_appOptions.gx_encoder_dvcihd.clipFileTemplate;
                // Stills follow the same rule as clips: a non-empty override wins, otherwise the
                // base file folder is used.
                if (m_appOptions.gx_encoder_dvcihd.stillPathOverride != "")
                {
                    ix_MSTinfo.szStillPath = m_appOptions.gx_encoder_dvcihd.stillPathOverride;
                }
                else
                {
                    ix_MSTinfo.szStillPath = m_appOptions.gs_file_base;
                }
                ix_MSTinfo.szStillTemplate = m_appOptions.gx_encoder_dvcihd.stillFileTemplate;
                // The first-file names come from the single-source filename fields.
                if (ii_captureMode != 0)
                {
                    ix_MSTinfo.szRecFirstFile = is_singleRecordFilename;
                    ix_MSTinfo.szClipFirstFile = is_singleClipFilename;
                    ix_MSTinfo.szStillFirstFile = is_singleStillFilename;
                }
                else
                {
                    ix_MSTinfo.szRecFirstFile = is_singleRecordFilename;
                    ix_MSTinfo.szClipFirstFile = is_singleClipFilename;
                    ix_MSTinfo.szStillFirstFile = is_singleStillFilename;
                }
            }
            if ((valuesToSet & (int)MSTinfo.DVR_INFO_OPTIONS.RECORDCLIP) != 0 || valuesToSet == 0)
            {
                // The active flags are copied as they are at call time, so callers must pass
                // RECORDCLIP after starting or stopping a record or clip for readers to see the
                // change.
                ix_MSTinfo.bRecState = ib_recordActive;
                ix_MSTinfo.bClipState = ib_clipActive;
            }
            if ((valuesToSet & (int)MSTinfo.DVR_INFO_OPTIONS.ENCODER_CONFIG) != 0 || valuesToSet == 0)
            {
                ix_MSTinfo.szEncoderConfig = m_appOptions.gx_encoder_dvcihd.encoderTarget;
                // The display mode is published as a count: mode 4 maps to 16, mode 2 to 4, and
                // any other value, including 0 or 1, to 1.
                if (ii_displayMode == 4)
                {
                    ix_MSTinfo.dwDisplayMode = 16;
                    ix_MSTinfo.szDisplayList = m_appOptions.gx_encoder_dvcihd.encoderIdent;
                }
                else if (ii_displayMode == 2)
                {
                    ix_MSTinfo.dwDisplayMode = 4;
                    ix_MSTinfo.szDisplayList = m_appOptions.gx_encoder_dvcihd.encoderIdent;
                }
                else
                {
                    ix_MSTinfo.dwDisplayMode = 1;
                    ix_MSTinfo.szDisplayList = m_appOptions.gx_encoder_dvcihd.encoderIdent;
                }
                // Capture mode 0 publishes one source and one encoder. Mode 1 uses m_multiNoSource
                // for both counts. Any other mode counts the devices that are present.
                if (ii_captureMode != 0)
                {
                    if (ii_captureMode == 1)
                    {
                        ix_MSTinfo.dwSourceNumber = m_multiNoSource;
                        ix_MSTinfo.dwEncoderNumber = m_multiNoSource;
                        ix_MSTinfo.szSourceList = m_appOptions.gx_encoder_dvcihd.encoderIdent;
                        ix_MSTinfo.szEncoderList = m_appOptions.gx_encoder_dvcihd.encoderIdent;
                    }
                    else
                    {
                        String iLver = "";
                        int iTestNo = 0;
                        // Builds a comma-separated list of short names for the device slots that
                        // are not null. For example, devices in slots 0 and 2 give "SD1,SD3" and a
                        // source count of 2.
                        for (int iTest = 0; iTest < (int)dvrLicense.dvrLICENCE_MAX.DVRV_SDI; ++iTest)
                        {
                            if (m_multiDevice[iTest] != null)
                            {
                                // A comma is added only once a name is already in the list, so the
                                // result has no leading or trailing separator.
                                iLver = iLver + (iTestNo > 0 ? "," : "") + m_multiSourceShortNames[iTest];
                                iTestNo++;
                            }
                        }
                        ix_MSTinfo.dwSourceNumber = iTestNo;
                        ix_MSTinfo.szSourceList = iLver;
                        // The encoder count is the number of comma-separated entries in
                        // encoderIdent, so "A,B,C" gives 3; an empty string still gives 1, because
                        // Split returns one empty element.
                        ix_MSTinfo.dwEncoderNumber = m_appOptions.gx_encoder_dvcihd.encoderIdent.Split(',').Length;
                        ix_MSTinfo.szEncoderList = m_appOptions.gx_encoder_dvcihd.encoderIdent;
                    }
                }
                else
                {
                    ix_MSTinfo.dwSourceNumber = 1;
                    ix_MSTinfo.dwEncoderNumber = 1;
                    ix_MSTinfo.szDisplayList = m_appOptions.gx_encoder_dvcihd.encoderIdent;
                    ix_MSTinfo.szSourceList = m_appOptions.gx_encoder_dvcihd.encoderIdent;
                    ix_MSTinfo.szEncoderList = m_appOptions.gx_encoder_dvcihd.encoderIdent;
                }
            }
            if ((valuesToSet & (int)MSTinfo.DVR_INFO_OPTIONS.RECORD_TIMECODE) != 0 || valuesToSet == 0)
            {
                // Times come from PelnoVoMNET.GetTime, the same clock the constructor uses for
                // il_bootTime, so these differences are in that clock's units.
                int iNowTime = PelnoVoMNET.GetTime();
                // The elapsed record timecode is the current time minus il_recStartTime while
                // il_recFileStartTime is above zero; otherwise it is published as 0.
                if (il_recFileStartTime > 0)
                {
                    ix_MSTinfo.dwRecTimecode = iNowTime - il_recStartTime;

                }
                else
                {
                    ix_MSTinfo.dwRecTimecode = 0;
                }
                ix_MSTinfo.iRecFileNo = m_appOptions.gx_encoder_dvcihd.recordFileNumber;
                ix_MSTinfo.dRecFileTimecode = id_videoTimecode;
                if (ii_captureMode != 0)
                {
                    ix_MSTinfo.szRecFilename = is_singleRecordFilename;
                    // While recording, the filename and formatted timecode are rewritten on every
                    // call and the stop flag is cleared. Once recording ends, the flag lets the
                    // blanking writes run only on the first call after the stop.
                    if (ib_recordActive == true)
                    {
                        ib_recordStopSignalled = false;
                        ix_MSTinfo.setParamValue("DVR", "recordFilename", is_singleRecordFilename);
                        ix_MSTinfo.setParamValue("DVR", "recordTimecode", fentaVex.tc2string(ix_MSTinfo.dwRecTimecode));
                    }
                    else if (ib_recordStopSignalled == false)
                    {
                        ib_recordStopSignalled = true;
                        ix_MSTinfo.setParamValue("DVR", "recordFilename", "");
                        ix_MSTinfo.setParamValue("DVR", "recordTimecode", "");
                    }
                }
                else
                {
                    ix_MSTinfo.szRecFilename = is_singleRecordFilename;
                    // The same publish-then-blank-once rule as above applies here, with the same
                    // fields and flags.
                    if (ib_recordActive == true)
                    {
                        ib_recordStopSignalled = false;
                        ix_MSTinfo.setParamValue("DVR", "recordFilename", is_singleRecordFilename);
                        ix_MSTinfo.setParamValue("DVR", "recordTimecode", fentaVex.tc2string(ix_MSTinfo.dwRecTimecode));
                    }
                    else if (ib_recordStopSignalled == false)
                    {
                        ib_recordStopSignalled = true;
                        ix_MSTinfo.setParamValue("DVR", "recordFilename", "");
                        ix_MSTinfo.setParamValue("DVR", "recordTimecode", "");
                    }
                }
            }
            if ((valuesToSet & (int)MSTinfo.DVR_INFO_OPTIONS.CLIP_TIMECODE) != 0 || valuesToSet == 0)
            {
                ix_MSTinfo.iClipFileNo = m_appOptions.gx_encoder_dvcihd.clipFileNumber;
                ix_MSTinfo.szClipFilename = is_singleClipFilename;
                ix_MSTinfo.dClipFileTimecode = id_clipTimecode;
                // Clips use ib_clipRemoteStarted as the blanked-once flag. It is cleared while a
                // clip runs and set when the empty clip filename and timecode are written after
                // the clip ends.
                if (ib_clipActive == true)
                {
                    ib_clipRemoteStarted = false;
                    ix_MSTinfo.setParamValue("DVR", "clipFilename", is_singleClipFilename);
                    ix_MSTinfo.setParamValue("DVR", "clipTimecode", fentaVex.tc2string(id_clipTimecode));
                }
                else if (ib_clipRemoteStarted == false)
                {
                    ib_clipRemoteStarted = true;
                    ix_MSTinfo.setParamValue("DVR", "clipFilename", "");
                    ix_MSTinfo.setParamValue("DVR", "clipTimecode", "");
                }
            }

            if ((valuesToSet & (int)MSTinfo.DVR_INFO_OPTIONS.STILL_TIMECODE) != 0 || valuesToSet == 0)
            {
                ix_MSTinfo.szStillFilename = is_singleStillFilename;
                ix_MSTinfo.iStillFileNo = m_appOptions.gx_encoder_dvcihd.stillFileNumber;
                // The last still filename is written on every call that selects this section, even
                // when it has not changed.
                ix_MSTinfo.setParamValue("DVR", "lastStillFilename", is_singleStillFilename);
               
            }
          
            // The sync must follow all field assignments so shared memory receives the new values.
            // The optional message then tells readers that the block has changed.
            ix_MSTinfo.syncDVRToSHM(valuesToSet);
            if (bSendSignal == true)
            {
                ix_MSTinfo.sendDvrMessage(0, 0, 1);
            }
        }

        /// <summary>
        /// Reports the result of a command by storing status, id and message, syncing only the
        /// EVENTCOMMAND section, and then sending message 323 tagged with cmdId. Syncing first
        /// means a reader woken by the message sees the new status.
        /// </summary>
        private void wf_DVRinfo_setCmdReturn(int cmdId, int rval, String msg)
        {
            if (ix_MSTinfo != null)
            {
                ix_MSTinfo.iDVRCmdStatus = rval;
                ix_MSTinfo.iDVRCmdId = cmdId;
                ix_MSTinfo.szDVRCmdMessage = msg;
                ix_MSTinfo.syncDVRToSHM((int)MSTinfo.DVR_INFO_OPTIONS.EVENTCOMMAND);
                ix_MSTinfo.sendDvrMessage(0, 323L, cmdId);
            }
        }
        /// <summary>
        /// Same sequence as wf_DVRinfo_setCmdReturn, but for events. The event type is stored in
        /// the command-id field and is sent with message 326.
        /// </summary>
        private void wf_DVRinfo_setEventReturn(int rval, String msg, int eventSetType)
        {
            if (ix_MSTinfo != null)
            {
                ix_MSTinfo.iDVRCmdStatus = rval;
                ix_MSTinfo.iDVRCmdId = eventSetType;
                ix_MSTinfo.szDVRCmdMessage = msg;
                ix_MSTinfo.syncDVRToSHM((int)MSTinfo.DVR_INFO_OPTIONS.EVENTCOMMAND);
                ix_MSTinfo.sendDvrMessage(0, 326L, eventSetType);
            }
        }

        /// <summary>
        /// Rereads the whole shared block, copies the sections chosen by the mask (or all of them
        /// for 0) into m_appOptions, and ends by republishing every section with a signal. The
        /// shared block therefore reflects how the options were taken in, such as cleared path
        /// overrides.
        /// </summary>
        private void wf_DVRinfo_get(int valuesToGet)
        {
            if (ix_MSTinfo == null)
            {
                return;
            }
            ix_MSTinfo.syncDVRFromSHM();
            // Set after syncDVRFromSHM so the reread contents cannot clear the valid flag.
            ix_MSTinfo.bIsDvrValid = true;

            if ((valuesToGet & (int)MSTinfo.DVR_INFO_OPTIONS.RECORD_TEMPLATE) != 0 || valuesToGet == 0)
            {
                m_appOptions.gx_encoder_dvcihd.recordDuration = ix_MSTinfo.dwRecFileDuration;
                // A stored value counts as true only when it is exactly 1; any other number reads
                // as false.
                m_appOptions.gx_encoder_dvcihd.recordAddDate = (ix_MSTinfo.bRecAddDate == 1 ? true : false);
                m_appOptions.gx_encoder_dvcihd.recordAddTime = (ix_MSTinfo.bRecAddTime == 1 ? true : false);
                m_appOptions.gx_encoder_dvcihd.recordAddFileNumber = (ix_MSTinfo.bRecAddFileno == 1 ? true : false);
                m_appOptions.gx_encoder_dvcihd.recordAddDate = (ix_MSTinfo.bRecAddDate == 1 ? true : false);
                m_appOptions.gx_encoder_dvcihd.recordAddDate = (ix_MSTinfo.bRecAddDate == 1 ? true : false);
                // The base folder is taken from the record path before the clip and still paths
                // are compared with it, so the comparisons use the new base. With record and clip
                // paths both D:\Media the clip override becomes empty; with a clip path of
                // E:\Clips the override becomes E:\Clips.
                m_appOptions.gs_file_base = ix_MSTinfo.szRecPath;
                m_appOptions.gx_encoder_dvcihd.recordFileTemplate = ix_MSTinfo.szRecTemplate;
                if (ix_MSTinfo.szClipPath == m_appOptions.gs_file_base)
                {
                    m_appOptions.gx_encoder_dvcihd.clipPathOverride = "";
                }
                else
                {
                    m_appOptions.gx_encoder_dvcihd.clipPathOverride = ix_MSTinfo.szClipPath;
                }
                m_appOptions.gx_encoder_dvcihd.clipFileTemplate = ix_MSTinfo.szClipTemplate;
                if (ix_MSTinfo.szStillPath == m_appOptions.gs_file_base)
                {
                    m_appOptions.gx_encoder_dvcihd.stillPathOverride = "";
                }
                else
                {
                    m_appOptions.gx_encoder_dvcihd.stillPathOverride = ix_MSTinfo.szStillPath;
                }
                m_appOptions.gx_encoder_dvcihd.stillFileTemplate = ix_MSTinfo.szStillTemplate;

            }
            // For the timecode sections only the file counters are read back; the timecodes
            // themselves stay owned by this process.
            if ((valuesToGet & (int)MSTinfo.DVR_INFO_OPTIONS.RECORD_TIMECODE) != 0 || valuesToGet == 0)
            {
                m_appOptions.gx_encoder_dvcihd.recordFileNumber = ix_MSTinfo.iRecFileNo;
            }
            if ((valuesToGet & (int)MSTinfo.DVR_INFO_OPTIONS.CLIP_TIMECODE) != 0 || valuesToGet == 0)
            {
                m_appOptions.gx_encoder_dvcihd.clipFileNumber = ix_MSTinfo.iClipFileNo;
            }
            if ((valuesToGet & (int)MSTinfo.DVR_INFO_OPTIONS.STILL_TIMECODE) != 0 || valuesToGet == 0)
            {
                m_appOptions.gx_encoder_dvcihd.stillFileNumber = ix_MSTinfo.iStillFileNo;
            }
            // Only the encoder target is read back for ENCODER_CONFIG. The display and source
            // fields are rebuilt from local state when wf_DVRinfo_set runs at the end.
            if ((valuesToGet & (int)MSTinfo.DVR_INFO_OPTIONS.ENCODER_CONFIG) != 0 || valuesToGet == 0)
            {
                m_appOptions.gx_encoder_dvcihd.encoderTarget = ix_MSTinfo.szEncoderConfig;
            }

            // Republishing with mask 0 writes every section back and signals, so the shared block
            // matches the options now in memory.
            this.wf_DVRinfo_set(0, true);
        }

        /// <summary>
        /// The order matters in this constructor. The font check can exit before the form exists.
        /// InitializeComponent must run before the designer images are read. ix_MSTinfo and
        /// m_appOptions must both exist before wf_DVRinfo_set is called, because that method reads
        /// both.
        /// </summary>
        public DVCi2HDmain()
        {
            gs_title = "DVR2 - Digital Video Recorder ";
            ix_audioDevManager = new PelnoVo.AudioDevice.AudioDeviceManager();
            is_currentAudioDevice = "";
            is_defaultAudioDevice = "";
            is_defaultAudioDeviceId = "";
            // This port is the one OpenListener listens on later in the constructor.
            il_udp_port = 1259;
            ii_gpio_heartbestFreq = 3;
            m_sBlackMagicIProDetected = "";
            m_captureSD1 = "Osprey-460e Video Device 2A";
            m_captureSD2 = "Osprey-460e Video Device 2B";
            m_captureSD3 = "Osprey-460e Video Device 2C";
            m_captureSD4 = "Osprey-460e Video Device 2D";
            m_captureSD5 = "n/a";
            m_captureSD6 = "n/a";
            m_captureSD7 = "n/a";
            m_captureSD8 = "n/a";
            m_captureHD1 = "Osprey-845e SDI-A Video Device 1";
            m_captureHD2 = "Osprey-845e SDI-B Video Device 1";
            m_captureHD3 = "Osprey-845e SDI-C Video Device 1";
            m_captureHD4 = "Osprey-845e SDI-D Video Device 1";
            m_captureHD5 = "Osprey-700 HD Video Device 1";
            m_captureHDMI1 = "n/a";
            m_captureHDMI2 = "n/a";
            m_captureHDMI3 = "n/a";
            m_captureHDMI4 = "n/a";
            m_captureIP1 = "n/a";
            m_captureIP2 = "n/a";
            m_captureIP3 = "n/a";
            m_captureIP4 = "n/a";
            m_captureIP5 = "n/a";
            m_captureIP6 = "n/a";
            m_captureIP7 = "n/a";
            m_captureIP8 = "n/a";
            m_captureIP9 = "n/a";
            m_captureIP10 = "n/a";
            m_captureIP11 = "n/a";
            m_captureIP12 = "n/a";
            m_captureSW1 = "n/a";
            m_captureSW2 = "n/a";
            m_captureSW3 = "n/a";
            m_captureSW4 = "n/a";
            m_screen_no = 1;
            m_screen_size = new Rectangle[4];
            m_screen_handle = new IntPtr[4];
            m_screen_name = new string[4];
            m_encDefaults = "V h264_qsv 1920x1080 6000000 25 veryfast A enable AAC 192000";
            m_iEncoderRetryCount = 2;
            // One video standard value per device slot, sized to match the 16 entries of
            // m_multiDevice.
            m_videoSourceStandard = new int[] { 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };
            m_singleSource = "";
            m_singleSHM = "";
            m_singleIs16x9 = true;
            m_multiSourceEncodeSlotIdent = new string[4];
            m_multiSourceEncodeSourceDevId = new int[4];
            m_multiEncoder = new dvrENC_instance[4];
            m_multiDevice = new dvrOS_instance[16];
            m_multiDeviceWindow = new IntPtr[16];
            // The 24-entry tables are indexed together by source slot: short name, device string,
            // shared memory name, aspect flag and software input. wf_DVRinfo_set takes short names
            // from this table using the m_multiDevice slot index.
            m_multiSourceShortNames = new string[] { "SD1", "SD2", "SD3", "SD4", "SD5", "SD6", "SD7", "SD8", "HD1", "HD2", "HD3", "HD4", "IP1", "IP2", "IP3", "IP4", "SW1", "SW2", "SW3", "SW4", "HDMI1", "HDMI2", "HDMI3", "HDMI4" };
            m_multiSourceDeviceString = new string[] { "SD1", "SD2", "SD3", "SD4", "SD5", "SD6", "SD7", "SD8", "HD1", "HD2", "HD3", "HD4", "IP1", "IP2", "IP3", "IP4", "SW1", "SW2", "SW3", "SW4", "HDMI1", "HDMI2", "HDMI3", "HDMI4" };
            m_multiSHM = new string[] { "NMC1SHM", "NMC2SHM", "NMC3SHM", "NMC4SHM", "NMCASHM", "NMCBSHM", "NMCCSHM", "NMCDSHM", "NMC5SHM", "NMC6SHM", "NMC7SHM", "NMC8SHM", "NMCWSHM", "NMCXSHM", "NMCYSHM", "NMCZSHM", "NMCJSHM", "NMCKSHM", "NMCLSHM", "NMCMSHM", "NMCASHM", "NMCBSHM", "NMCCSHM", "NMCDSHM" };
            m_multiIs16x9 = new bool[] { true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true };
            m_multiSWinput = new int[24];
            ii_audio_minThreshold = 63;
            ii_audio_sampleWindow = 30;
            ii_audio_sampleWindowDefault = 15;
            ib_formLoading = true;
            ib_storeShowUsed = true;
            ii_disk_heartbestFreq = 30;
            is_licKey = "00000-00000-00000-00000-00000";
            c_adhocEncodeMaxNumber = 2;
            m_adhoc_EncodeSourceDevId = new int[8];
            m_adhoc_EncodeSourceIdent = new string[8];
            m_adhoc_EncodeClipFilename = new string[8];
            m_adhoc_EncodeClipAudioFilename = new string[8];
            m_adhoc_EncodeClipTaskIds = new int[8];
            m_adhoc_EncodeRecordFilename = new string[8];
            m_adhoc_EncodeRecordAudioFilename = new string[8];
            m_adhoc_EncodeRecordTaskIds = new int[8];
            m_adhoc_Encoder = new dvrENC_instance[8];
            ii_channelRecordEncIdx = -1;
            m_multiRecordTaskIds = new int[4];
            is_singleRecordFilename = "";
            is_multiRecordFilenames = new string[4];
            is_singleRecordAudioFilename = "";
            is_multiRecordAudioFilenames = new string[4];
            ib_recPreserveTC = true;
            m_multiClipTaskIds = new int[4];
            is_singleClipFilename = "";
            is_multiClipFilenames = new string[4];
            is_singleClipAudioFilename = "";
            is_multiClipAudioFilenames = new string[4];
            m_bboxTranscode = true;
            m_multiBBoxTaskIds = new int[4];
            is_singleBBoxFilename = "";
            is_multiBBoxFilenames = new string[4];
            is_singleBBoxAudioFilename = "";
            is_multiBBoxAudioFilenames = new string[4];
            is_singleStillFilename = "";
            is_signalRemoteUdp = "";
            ib_allowAnyRemote = true;
            ix_hWnd_BBDA = IntPtr.Zero;
            ix_hWnd_typewriter = IntPtr.Zero;

            // Creating a Font with a family that is not installed falls back to a substitute
            // family, so a Name that does not match shows the font is missing. If no font is
            // missing, the choice is set to No and startup continues.
            String fontName = "Lucida Sans Typewriter";
            float fontSize = 11f;
            DialogResult fontAction;
            try
            {
                Font testFont = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Pixel);
                if (testFont.Name == fontName)
                {
                    fontAction = DialogResult.No;
                }
                else
                {
                    // Installing fonts needs administrator rights, so a run without them shows a
                    // notice and exits with code 1 before offering the choice.
                    if (IsAdministrator() == false)
                    {
                        MessageBox.Show("Your system has missing fonts.\n\nIn order to install fonts for you this application must be run as Administrator.\n\nPlease re-run as administrator or install fonts manually.", "Missing Fonts :: No Administrator Authority To Auto-Install");
                        Environment.Exit(1);
                        return;
                    }
                    fontAction = MessageBox.Show("A font that is required for this application is not installed on your machine.\nWould you like for me to try and install the font for you ?\n\nIf you would like to continue without installing press NO\n\nIf you would like to quit and check your system without proceeding press CANCEL\n\nYes(Install) No(Continue without install) Cancel(Quit now)", "MISSING FONT", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                }
            }
            catch
            {
                // Any exception while creating the test font is treated as a request to install.
                fontAction = DialogResult.Yes;
            }

            // Only Cancel (exit code 3) and Yes (install, then exit code 1) end the process; No
            // falls through and startup continues.
            switch (fontAction)
            {
                case DialogResult.Cancel:
                    Environment.Exit(3);
                    return;
                case DialogResult.Yes:
                    // The font files are read from the FONTS folder next to the executable. The
                    // process exits afterwards so the installed font is available on the next
                    // start.
                    OverlayInstallFont(fontName + " Oblique (TrueType)", Application.StartupPath + "\\FONTS\\LTYPEOBL.TTF");
                    OverlayInstallFont(fontName + " Regular (TrueType)", Application.StartupPath + "\\FONTS\\LTYPE.TTF");
                    OverlayInstallFont(fontName + " Bold (TrueType)", Application.StartupPath + "\\FONTS\\LTYPEB.TTF");
                    OverlayInstallFont(fontName + " Bold Oblique (TrueType)", Application.StartupPath + "\\FONTS\\LTYPEBO.TTF");
                    OverlayInstallFont(fontName + " Bold Oblique (TrueType)", Application.StartupPath + "\\FONTS\\LTYPEBO.TTF");
                    OverlayInstallFont(fontName + " Bold Oblique (TrueType)", Application.StartupPath + "\\FONTS\\LTYPEBO.TTF");
                    MessageBox.Show("New Fonts have been installed. You must Restart this application. \n\nNOTE: More fonts may still be required and you may have to repeat this process again.");
                    Environment.Exit(1);
                    return;
            }

            // One pop-out preview slot per device slot, all empty at start.
            iw_PopOutVideoWindow = new w_VideoPreview[16];
            for (int iWin = 0; iWin < 16; iWin++)
            {
                iw_PopOutVideoWindow[iWin] = null;
            }
            InitializeComponent();

            // These designer images are read right after InitializeComponent creates the controls,
            // and they feed the button image lists.
            ix_rec_enabled = cb_rec.Image;
            ix_rec_disabled = pb_rec_disabled.Image;
            ix_recPaused_enabled = pb_recPause.Image;
            ix_recPaused_disabled = pb_recPauseResume.Image;
            // The record button's image list order is 0 enabled, 1 disabled, 2 paused enabled and
            // 3 paused disabled. Later code picks a state by ImageIndex, and every image is scaled
            // to 111x52.
            cb_rec.ImageList = new ImageList();
            cb_rec.ImageList.ImageSize = new Size(111, 52);
            cb_rec.ImageList.Images.Add(ix_rec_enabled);
            cb_rec.ImageList.Images.Add(ix_rec_disabled);
            cb_rec.ImageList.Images.Add(ix_recPaused_enabled);
            cb_rec.ImageList.Images.Add(ix_recPaused_disabled);
            cb_rec.ImageIndex = 0;
            ix_stop_enabled = cb_stop.Image;
            ix_stop_disabled = pb_stop_disabled.Image;
            cb_stop.ImageList = new ImageList();
            cb_stop.ImageList.ImageSize = new Size(111, 52);
            cb_stop.ImageList.Images.Add(ix_stop_enabled);
            cb_stop.ImageList.Images.Add(ix_stop_disabled);
            // The stop button starts on index 1, its disabled image, while the record button
            // starts enabled.
            cb_stop.ImageIndex = 1;

            Screen[] screens = Screen.AllScreens;
            m_screen_handle[0] = PelnoVoEncoder.GetDesktopWindow();
            // The first pass fills sizes and names from Screen.AllScreens; the display pass below
            // then overwrites the sizes and handles.
            m_screen_no = screens.Length;
            Console.WriteLine("{0} DVRi#2: Primary DesktopWindowHandle hWnd={1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), PelnoVoEncoder.GetDesktopWindow().ToInt64());
            Console.WriteLine("{0} DVRi#2: Found {1} Screens", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_screen_no);
            // The screen arrays start with 4 entries and are grown when more screens or displays
            // are found.
            void fitScreenArrays()
            {
                // The arrays only grow, and Array.Resize keeps existing entries. For example, 6
                // displays grow them from 4 to 6 slots, while a later smaller count leaves the
                // extra slots in place.
                if (m_screen_no > m_screen_size.Length)
                {
                    Array.Resize(ref m_screen_size, m_screen_no);
                    Array.Resize(ref m_screen_handle, m_screen_no);
                    Array.Resize(ref m_screen_name, m_screen_no);
                }
            }
            fitScreenArrays();
            for (int iScreen = 0; iScreen < m_screen_no; iScreen++)
            {
                m_screen_size[iScreen] = new Rectangle(screens[iScreen].Bounds.Location, screens[iScreen].Bounds.Size);
                m_screen_name[iScreen] = screens[iScreen].DeviceName;
                m_screen_handle[iScreen] = IntPtr.Zero;
                Console.WriteLine("{0} DVRi#2: Screen {1}  [ NAME={2} ]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), iScreen, m_screen_name[iScreen]);
            }

            // Sizes and window handles are overwritten from the display list, and m_screen_no now
            // counts displays. Names keep their values from the screen pass, so any slot past the
            // screen count has no name.
            PelnoVoMonitor.DisplayInfoCollection displays = PelnoVoMonitor.GetDisplays();
            m_screen_no = displays.Count;
            fitScreenArrays();
            Console.WriteLine("{0} DVRi#2: Found {1} Displays", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), m_screen_no);
            for (int iDisplay = 0; iDisplay < m_screen_no; iDisplay++)
            {
                // Width and height come from the monitor edges; for example, left 1920 and right
                // 3840 give a width of 1920.
                m_screen_size[iDisplay] = new Rectangle(displays[iDisplay].MonitorArea.left, displays[iDisplay].MonitorArea.top, displays[iDisplay].MonitorArea.right - displays[iDisplay].MonitorArea.left, displays[iDisplay].MonitorArea.bottom - displays[iDisplay].MonitorArea.top);
                m_screen_handle[iDisplay] = displays[iDisplay].hWnd;
                Console.WriteLine("{0} DVRi#2: Display {1}  @[{2}x{3}] Size[{4}x{5}] hWnd={6}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), iDisplay, m_screen_size[iDisplay].Left, m_screen_size[iDisplay].Top, m_screen_size[iDisplay].Right - m_screen_size[iDisplay].Left, m_screen_size[iDisplay].Bottom - m_screen_size[iDisplay].Top, m_screen_handle[iDisplay].ToInt64());
            }

            int iKilled = 0;
            // Every running process named MST is killed before the shared status object is opened,
            // and the number killed is logged.
            Process[] processes = Process.GetProcesses();
            for (int iProc = 0; iProc < processes.Length; iProc++)
            {
                int procId = processes[iProc].Id;
                String procName = processes[iProc].ProcessName;
                if (procName == "MST")
                {
                    Console.WriteLine("MST PROCESS {0} Name={1} - ALREADY RUNNING - EXECUTING CLEAN UP", procId.ToString(), procName);
                    Process oldProcess = Process.GetProcessById(procId);
                    oldProcess.Kill();
                    iKilled++;
                }
            }
            if (iKilled > 0)
            {
                Console.WriteLine("MST KILLED {0} PROCESS", iKilled);
            }

            ix_MSTinfo = new MSTinfo();
            // When open returns false, the object loads the current contents of shared memory
            // instead.
            if (ix_MSTinfo.open("", false, this.Handle, 1085, 1259) == false)
            {
                ix_MSTinfo.syncFromSHM();
            }
            m_appOptions = new dvrOptions();
            m_appOptions.loadREG();
            m_appRemoteOptions = new dvrOptions("REMOTE");
            m_appRemoteOptions.loadREG();
            // Publishes the initial DVR sections with a fixed mask and a signal. It runs after
            // both option sets are loaded, because wf_DVRinfo_set reads m_appOptions.
            if (ix_MSTinfo.openDVR("", true, this.Handle, 1085, 1259) == true)
            {
                wf_DVRinfo_set(647680, true);
            }
            // The transcode setting from the loaded options replaces the true default set earlier.
            m_bboxTranscode = m_appOptions.bbRecordTranscodeEnable;

            // Network messages are delivered to this window under message ID 1093, and listening
            // starts on il_udp_port, set to 1259 above.
            il_window_wHnd = (int)this.Handle;
            il_window_msgID = 1093;
            ix_mnet = new PelnoVoMNET(this.Handle, il_window_msgID);
            ix_mnet.OpenListener(il_udp_port);
            il_bootTime = PelnoVoMNET.GetTime();

            ix_preview_NotConfigured = pb_notConfigured.Image;
            ix_preview_Configured = pb_ch1thumb.Image;
            ix_preview_image = pb_status.Image;
            ix_previewWait = pb_wait.Image;
            ix_previewError = pb_error.Image;
            // A custom preview or logo image is used only when the option is not empty and the
            // file exists; otherwise the designer image stays.
            if (m_appOptions.previewImage != "" && File.Exists(m_appOptions.previewImage))
            {
                ix_preview_image = Image.FromFile(m_appOptions.previewImage);
                pb_status.ImageLocation = m_appOptions.previewImage;
            }
            ix_logo_image = p_logo.Image;
            if (m_appOptions.logoImage != "" && File.Exists(m_appOptions.logoImage))
            {
                ix_logo_image = Image.FromFile(m_appOptions.logoImage);
                p_logo.ImageLocation = m_appOptions.logoImage;
                p_logo.Image = ix_logo_image;
            }
            ix_spaz_okImage = p_spaz.Image;
            ix_spaz_recImage = p_spaz_record.Image;
            ix_spaz_stopImage = p_spaz_stop.Image;
            ix_spaz_errImage = p_spaz_error.Image;
            ix_spaz_transWaitImage = p_spaz_transWait.Image;
            ix_spaz_transWait2Image = p_spaz_transWait2.Image;

            // The serial counters restart at zero. il_bootTime is read again so the encode start
            // and last-encode times share one value.
            gl_serial = 0L;
            gl_dserial = 0L;
            gl_keyserial = 0L;
            gl_keydserial = 0L;
            il_bootTime = PelnoVoMNET.GetTime();
            il_encStartTime = il_bootTime;
            il_lastEncTime = il_encStartTime;
            // The power-cycle count goes up by one and is saved on every start that gets this far.
            m_appOptions.gl_powerCycleCount++;
            m_appOptions.saveOption("gl_powerCycleCount");
            // A stored interval of 1 is replaced with a fixed default and saved.
            if (m_appOptions.gl_serviceInterval == 1L)
            {
                m_appOptions.gl_serviceInterval = 47304000L;
                m_appOptions.saveOption("gl_serviceInterval");
            }
            // A last-service time of 0 is set to this boot time and saved, so the service period
            // begins at the first start.
            if (m_appOptions.gl_lastService == 0L)
            {
                m_appOptions.gl_lastService = il_bootTime;
                m_appOptions.saveOption("gl_lastService");
            }
        }
    }
}
