/*
 * Drives capture and recording for the main form. openCapture and closeCapture create, open, close
 * and shut down a capture device through a ref parameter, and report each step as text. cf_record
 * and cf_stop start and stop recording either on up to four per-channel encoders (indices 0 to 3,
 * when ii_captureMode is non-zero) or on one single encoder. Recording state lives in shared
 * fields such as ib_recordActive, il_recStartTime, the task ids and the record filenames:
 * cf_record fills them, and cf_stop or the stop-before-restart step in cf_record uses them. Each
 * public pcf_ method marshals onto the UI thread with Invoke before calling its cf_ counterpart.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using PelnoVoIPCCU;


namespace PelnoVo.DVCiHD
{
	public partial class DVCi2HDmain : Form
	{
		/// <summary>
		/// Creates the device when the ref is null, then opens it and returns an accumulated status
		/// string. The caller's variable is set to null whenever init or open fails, so a null ref
		/// afterwards means there is no usable device. A SetOverlay failure is only reported and
		/// does not stop the open, so a result can read "SetOverlay failedOpen OK name\r\n". An
		/// already-created device skips init and goes straight to open.
		/// </summary>
		string openCapture(int channel, int callbackMsgId, ref dvrOS_instance a_device, string sVideoDeviceName, string sVideoFormat, string vColourSpace, string shmName, int ringSize, IntPtr hWnd, bool bOverlayEnable)
        {
            string rstr = "";
            // Always passed empty to open; nothing in this method assigns it.
            string sVidCaptureDeviceName = "";

            if (a_device == null)
            {
                // The new instance is bound to this form's Handle and the caller's callbackMsgId;
                // the overlay is set only when init succeeds.
                a_device = new dvrOS_instance(Handle, callbackMsgId);
                if (a_device.init())
                {
                    if (!a_device.SetOverlay(bOverlayEnable))
                     {
                         rstr += "SetOverlay failed";
                     }
                }
                else
                {
                    // Discarding the instance makes the later checks skip card selection and open,
                    // so the result is just "Init failed".
                    a_device = null;
                    rstr += "Init failed";
                }
            }
       
            // The detected card string is applied before open, and only when a device exists and
            // the string is non-empty.
            if (a_device != null && m_sBlackMagicIProDetected != "")
            {
                a_device.setCardBeforeOpen(m_sBlackMagicIProDetected);
            }

            if (a_device != null)
            {
                if (a_device.open(channel, sVideoDeviceName, sVideoFormat, vColourSpace, shmName, ringSize, sVidCaptureDeviceName, hWnd, false))
                {
                    rstr += "Open OK "+shmName+"\r\n";
                }
                else
                {
                    // A failed open shuts the device down and clears the caller's reference, so
                    // the next openCapture call starts again from init.
                    a_device.shutdown();
                    a_device = null;
                    
                    rstr += "Open failed "+shmName+"\r\n";
                }
            }

            return rstr;
        }
        
        
        /// <summary>
        /// Closes and then shuts down the device, appending one status token per step to a string
        /// that starts with "CAPT: ". A null device returns "CAPT: notInit : ", and a device that
        /// is not open returns "CAPT: notOpen : " without a shutdown. The caller's reference is
        /// cleared only when shutdown returns 0. For example, close()=0 and shutdown()=3 gives
        /// "CAPT: close()=OK : shutdown()=ERR 3 : " and leaves the device set.
        /// </summary>
        string closeCapture(ref dvrOS_instance m_device)
        {
            string rstr = "CAPT: ";
            if (m_device == null)
            {
                rstr += "notInit : ";
                return rstr;
            }

            int result;
            if (m_device.isOpen())
            {
                result = m_device.close();
                if (result != 0)
                    rstr = rstr + "close()=ERR : " + result + " : ";
                else
                    rstr += "close()=OK : ";
            }
            else
            {
                rstr += "notOpen : ";
                return rstr;
            }
            // Reached only after close was attempted on an open device, whether or not close
            // succeeded.
            result = m_device.shutdown();
            if (result == 0)
            {
                m_device = null;
                rstr += "shutdown()=OK : ";
                return rstr;
            }

            rstr = rstr + "shutdown()=ERR " + result + " : ";
            return rstr;
        }
        
        
		
		/// <summary>
        /// Start Recording
        /// </summary>
        /// <param name="as_alternateFilename">record filename</param>
        public bool pcf_record(string as_alternateFilename)
        {
            // When called from another thread this marshals onto the UI thread and reports the
            // result cf_record actually returned.
            if (InvokeRequired)
            {
                return (bool)this.Invoke(new cf_recordDelegate(cf_record), new object[] { as_alternateFilename });
            }
            return cf_record(as_alternateFilename);
        }

        /// <summary>
        /// internal version called with invoke/delegate above
        /// </summary>
        /// <param name="as_alternateFilename">record filename</param>
        bool cf_record(string as_alternateFilename)
		{
			// Stop time used when a running recording is stopped before a new one starts; it is 0
			// here, while cf_stop computes its own value.
			int li_stopTime = 0;
			bool lb_newFile;
			int li_channel;
			int li_chcount;
            qsrPropertyBag lx_envars;
			string ls_recfilename;
			string ls_recfiletemplate;
            // One encoder template per channel, index 0 to 3. An entry stays empty for channels
            // that are closed, deselected or failed the write probe.
            string[] lsa_baseFilename = new string[4];

			int li_count;
			int li_selected;
			int li_channelIndex;
			System.IO.FileStream lx_file;

            int i;
            int li_duration;
            int li_filenumber;
            int li_postroll;
            int li_trimfront;
            string ls_recInDir;

            string ls_fileext;

            // A non-zero ii_captureMode selects the multi-channel path. That path records each
            // open encoder in m_multiEncoder to its own file and returns before the single-encoder
            // path below.
            if (ii_captureMode != 0)
            {
                DateTime dt = DateTime.Now;
                Console.WriteLine("{0} MultiCaptureMode",dt.ToString("yyyy-MM-dd HH:mm:ss.fff"));

                lb_newFile = true;
                // An active recording is stopped, and its hours are accounted, before the new one
                // is set up, so the filename slots and task ids can be reused.
                if (ib_recordActive)
                {
                    Console.WriteLine("RECORD: stopping current recording before Starting new");

                    for (li_channel = 0; li_channel < 4; li_channel++)
                    {
                        if (m_multiEncoder[li_channel] != null && m_multiEncoder[li_channel].isOpen() == 1)
                        {
                            m_multiEncoder[li_channel].stop(m_multiRecordTaskIds[li_channel], li_stopTime);
                            m_multiEncoder[li_channel].delete(m_multiRecordTaskIds[li_channel]);

                            // lb_newFile ends true only for the last open channel. With channels 0
                            // and 2 open, stopping 0 finds 2 still open and passes false; stopping
                            // 2 finds none after it and passes true.
                            lb_newFile = true;
                            for (li_chcount = li_channel + 1; li_chcount < 4; li_chcount++)
                            {
                                if (m_multiEncoder[li_chcount] != null && m_multiEncoder[li_chcount].isOpen() == 1)
                                {
                                    lb_newFile = false;
                                    break;
                                }
                            }

                            if (ix_encoder != null)
                            {
                                ix_encoder.recordMultiStop(m_appOptions.transcodeEnable, true, lb_newFile, is_multiRecordFilenames[li_channel], is_multiRecordAudioFilenames[li_channel], m_appOptions.gx_encoder_dvcihd.outputFileType);
                            }
                            // Clearing the audio name and task id frees the channel. The video
                            // filename is left and is reset when the new names are built below.
                            is_multiRecordAudioFilenames[li_channel] = "";
                            m_multiRecordTaskIds[li_channel] = 0;
                        }
                    }

                    ib_recordActive = false;
                    // The GetTime difference divided by 60 with integer division is added to
                    // gl_recordHours and saved. A difference of 150 adds 2, and the remainder is
                    // dropped.
                    li_filenumber = (PelnoVoMNET.GetTime() - il_recStartTime) / 60;
                    m_appOptions.gl_recordHours += li_filenumber;
                    m_appOptions.saveOption("gl_recordHours");
                    id_videoTimecode = 0;
                    il_recStartTime = 0;
                    il_recFileStartTime = 0;
                    cb_stop.Enabled = false;
                    cb_stop.ImageIndex = 1;
                    cb_rec.ImageIndex = 0;
                    // The media timer and shutdown block are left in place while a clip is active.
                    if (!ib_clipActive) mediaTimer.Enabled = false;
                    if (!ib_clipActive) PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                }

                id_videoTimecode = 0;
                // Template variables for filename expansion. numberFormat is added first so ssnno
                // and fileno can be formatted with it, with "000" as the fallback argument; file
                // number 7 under "000" gives "007".
                lx_envars = new qsrPropertyBag();
                lx_envars.add("numberFormat", m_appOptions.numberFormat);
                lx_envars.add("fileDateFormat", m_appOptions.fileDateFormat);
                lx_envars.add("fileTimeFormat", m_appOptions.fileTimeFormat);
                lx_envars.add("ssnno", m_appOptions.gx_encoder_dvcihd.recordFileNumber.ToString(lx_envars.query("numberFormat", "000")));
                lx_envars.add("fileno", m_appOptions.gx_encoder_dvcihd.recordFileNumber.ToString(lx_envars.query("numberFormat", "000")));

                // A relative alternate name is placed under gs_file_base. It is used as both the
                // name and the template, without template expansion.
                if (as_alternateFilename != "")
                {
                    ls_recfilename = as_alternateFilename;
                    ls_recfiletemplate = as_alternateFilename;
                    if (!System.IO.Path.IsPathRooted(ls_recfilename))
                    {
                        ls_recfilename = m_appOptions.gs_file_base + "\\" + ls_recfilename;
                        ls_recfiletemplate = ls_recfilename;
                    }
                }
                else
                {
                    // Without an alternate name, the template comes from
                    // cf_makeFileTemplate("record") under gs_file_base and is expanded with
                    // lx_envars. ls_recfiletemplate keeps the unexpanded form for the encoder.
                    ls_recInDir = m_appOptions.gs_file_base;

                    // if given a relative dir for this option, then tack it onto the base dir.
                    ls_recfiletemplate = ls_recInDir + (ls_recInDir != "" ? "\\" : "") + cf_makeFileTemplate("record");

                    // Directory creation failures are swallowed here; an unusable path shows up
                    // later in the per-channel write probe.
                    if (!System.IO.Directory.Exists(ls_recInDir))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(ls_recInDir);
                        }
                        catch
                        {
                        }
                    }

                    ls_recfilename = fentaVex.parseTemplateEx(ls_recfiletemplate, lx_envars);
                }

                // The extension is split off so a channel suffix can go before it:
                // "D:\rec\show.mp4" gives base "D:\rec\show" and ext ".mp4", and the template is
                // trimmed by the same length. Any other extension keeps the full name and uses
                // ".ts", so "show.mov" is followed by the suffix and ".ts".
                if (fentaVex.basename(ls_recfilename) == "")
                {
                    ls_fileext = ".mp4";
                    // A name with no base part gets a noname file inside it; the template gets a
                    // file-number placeholder, while the concrete name starts at 000.
                    ls_recfiletemplate = ls_recfilename + "\\noname-${fileno:Z3}";
                    ls_recfilename += "\\noname-000";
                }
                else if (ls_recfilename.EndsWith(".mpg", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    ls_fileext = ".mpg";
                    ls_recfilename = ls_recfilename.Substring(0, ls_recfilename.Length - 4);
                    ls_recfiletemplate = ls_recfiletemplate.Substring(0, ls_recfiletemplate.Length - 4);
                }
                else if (ls_recfilename.EndsWith(".mp4", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    ls_fileext = ".mp4";
                    ls_recfilename = ls_recfilename.Substring(0, ls_recfilename.Length - 4);
                    ls_recfiletemplate = ls_recfiletemplate.Substring(0, ls_recfiletemplate.Length - 4);
                }
                else if (ls_recfilename.EndsWith(".ts", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    ls_fileext = ".ts";
                    ls_recfilename = ls_recfilename.Substring(0, ls_recfilename.Length - 3);
                    ls_recfiletemplate = ls_recfiletemplate.Substring(0, ls_recfiletemplate.Length - 3);
                }
                else
                {
                    ls_fileext = ".ts";
                }

                // The single filename and a shared .wav name are also set in this mode, so every
                // selected channel records against the same audio file.
                is_singleRecordFilename = ls_recfilename;
                is_singleRecordAudioFilename = ls_recfilename + ".wav";

                li_count = 0;
                li_selected = 0;
                // Each slot is reset first so stale names from an earlier recording never reach
                // the add loop below.
                for (li_channelIndex = 0; li_channelIndex < 4; li_channelIndex++)
                {
                    lsa_baseFilename[li_channelIndex] = "";
                    is_multiRecordFilenames[li_channelIndex] = "";
                    is_multiRecordAudioFilenames[li_channelIndex] = "";
                    if (m_multiEncoder[li_channelIndex] != null && m_multiEncoder[li_channelIndex].isOpen() == 1)
                    {
                        // A channel whose non-empty sourceToken appears in recordDeSelectionList
                        // is skipped and is not counted in li_selected.
                        if (m_multiEncoder[li_channelIndex].sourceToken != "" && m_appOptions.recordDeSelectionList.Contains(m_multiEncoder[li_channelIndex].sourceToken))
                        {
                            Console.WriteLine("{0} RECORD CH{1}={2} DeSelected", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), li_channelIndex, m_multiEncoder[li_channelIndex].sourceToken);
                        }
                        else
                        {
                            li_selected++;
                            // The encoder template always ends in ".ts", while the output name
                            // keeps ls_fileext.
                            lsa_baseFilename[li_channelIndex] = ls_recfiletemplate + m_appOptions.channelName("-", li_channelIndex) + ".ts";
                            is_multiRecordFilenames[li_channelIndex] = ls_recfilename + m_appOptions.channelName("-", li_channelIndex) + ls_fileext;
                            is_multiRecordAudioFilenames[li_channelIndex] = is_singleRecordAudioFilename;

                            // check that the record file can be created
                            try
                            {
                                lx_file = System.IO.File.Create(is_multiRecordFilenames[li_channelIndex]);
                                lx_file.Close();
                                System.IO.File.Delete(is_multiRecordFilenames[li_channelIndex]);
                                li_count++;
                            }
                            catch (Exception ex)
                            {
                                st_filename.Text = "ERR: CLIP: BAD-PATH File=" + is_multiRecordFilenames[li_channelIndex] + " : " + ex.Message;
                                is_multiRecordFilenames[li_channelIndex] = "";
                                lsa_baseFilename[li_channelIndex] = "";
                            }
                        }
                    }
                }

                // With no writable channel, the start is abandoned and false is returned. li_count
                // below li_selected only sets a warning and continues with the channels that
                // passed.
                if (li_count == 0)
                {
                    st_filename_Text = "ERR: RECORD START Failed CHECK PATHS";
                    ib_recordActive = false;
                    cf_send2DDL("ecb 1010 0", 250);
                    return false;
                }
                if (li_count != li_selected)
                {
                    st_filename_Text = "ERR: RECORD: Some Recordings Failed CHECK PATHS";
                }

                li_count = 0;
                // Only channels with a surviving filename get an encoder task. A task id above 0
                // counts as started, and an exception on one channel does not stop the others.
                for (i = 0; i < 4; i++)
                {
                    if (is_multiRecordFilenames[i] != "")
                    {
                        Console.WriteLine("{0} ADD#{1} T({2}) as {3} audio {4} ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), i, lsa_baseFilename[i], is_multiRecordFilenames[i], is_multiRecordAudioFilenames[i]);
                        try
                        {
                            li_trimfront = 0;
                            li_duration = m_appOptions.gx_encoder_dvcihd.recordDuration;
                            li_filenumber = m_appOptions.gx_encoder_dvcihd.recordFileNumber;
                            // Postroll is 1900 in recordMode 3 and -1 otherwise; the value is
                            // passed to the encoder unchanged.
                            li_postroll = -1;
                            if (m_appOptions.recordMode == 3)
                                li_postroll = 1900;

                            m_multiRecordTaskIds[i] = m_multiEncoder[i].add("R", li_trimfront, li_duration, li_filenumber, li_postroll, -1, lsa_baseFilename[i], is_multiRecordFilenames[i]);
                            if (m_multiRecordTaskIds[i] > 0)
                                li_count++;
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("{0} ERR#{1} T({2}) F({3}) err={4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), i, lsa_baseFilename[i], is_multiRecordFilenames[i], e.Message);
                            st_filename_Text = "ERR: RECORD START Failed File=" + is_multiRecordFilenames[i];
                        }
                    }
                }

                // If no task started, the UI, GPIO output and title are put back to the idle state
                // and false is returned.
                if (li_count == 0)
                {
                    if (ix_gpio != null) ix_gpio.Recording = false;

                    id_videoTimecode = 0;
                    cb_stop.Enabled = false;
                    cb_stop.ImageIndex = 1;
                    cb_rec.ImageIndex = 0;
                    ib_recordActive = false;
                    st_filename_Text = "ERR: RECORD START : ALL Failed";
                    p_spaz.Image = ix_spaz_errImage;
                    setTitle("");
                    return ib_recordActive;
                }
                if (li_count != li_selected)
                {
                    st_filename_Text = "WARN RECORD START : Not All Channels Started";
                }

                // From here the recording counts as started even if some channels failed, and
                // ix_encoder gets the shared audio filename.
                ib_recordActive = true;
                if (ix_encoder != null)
                {
                    ix_encoder.recordStart(is_singleRecordAudioFilename);
                }

                cb_stop.Enabled = true;
                cb_stop.ImageIndex = 0;
                cb_rec.ImageIndex = 1;

                // The start time feeds the hours calculation in cf_stop and in the restart step.
                il_recStartTime = PelnoVoMNET.GetTime();
                il_recFileStartTime = il_recStartTime;

                ib_recordActive = true;
                p_spaz.Image = ix_spaz_recImage;

                mediaTimer.Enabled = true;

                if (ix_gpio != null) ix_gpio.Recording = true;
                // The shutdown block is only requested when no clip is active.
                if (!ib_clipActive) PelnoVoExecutionState.StartPreventShutdown(this.Handle, "RECORDING IS STILL IN PROGRESS");

                setTitle("");

                // The same status update that the single path and cf_stop make before returning.
                wf_DVRinfo_set(40960, true);

                // With enableMSTlog set, the overlay log is opened for the new recording; cf_stop
                // sends the matching log.close.
                if (ib_recordActive && m_appOptions.enableMSTlog)
                {
                    cf_send2overlay("log.open", 1);
                }

                return ib_recordActive;
            }

            // if the encoder is not setup, then cannot record so quit now
            if (m_singleEncoder == null)
                return false;

            // Single-encoder path. Any exception while stopping or starting lands in the catch
            // below, which shows a message box and resets the UI to idle.
            try
            {
                // Restart on one encoder: stop and delete the running task, hand the finished
                // files to ix_encoder, and account hours as in the multi path.
                if (ib_recordActive)
                {
                    Console.WriteLine("RECORD: stopping current recording before Starting new");

                    m_singleEncoder.stop(m_singleRecordTaskId, li_stopTime);
                    m_singleEncoder.delete(m_singleRecordTaskId);
                    if (ix_encoder != null)
                    {
                        ix_encoder.recordStop(m_appOptions.transcodeEnable, is_singleRecordFilename, is_singleRecordAudioFilename, m_appOptions.gx_encoder_dvcihd.outputFileType);
                    }
                    m_singleRecordTaskId = 0;

                    ib_recordActive = false;
                    li_filenumber = (PelnoVoMNET.GetTime() - il_recStartTime) / 60;
                    m_appOptions.gl_recordHours += li_filenumber;
                    m_appOptions.saveOption("gl_recordHours");
                    id_videoTimecode = 0;
                    il_recStartTime = 0;
                    il_recFileStartTime = 0;
                    cb_stop.Enabled = false;
                    cb_stop.ImageIndex = 1;
                    cb_rec.ImageIndex = 0;
                    if (!ib_clipActive) mediaTimer.Enabled = false;

                    // Here the shutdown block is ended whether or not a clip is active.
                    PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                }
				 
                id_videoTimecode = 0;
                
                // When alternative filename given, we do not use the normal method of naming the
                // capture file from the record template.
                if (as_alternateFilename != "")
                {
                    // Any extension other than .ts is normalised to .ts: "clip.avi" becomes
                    // "clip.ts" and "clip" becomes "clip.ts"; .mpg and .asf are replaced the same
                    // way.
                    lx_envars = new qsrPropertyBag();
                    ls_recfilename = as_alternateFilename;
                    if (!System.IO.Path.IsPathRooted(ls_recfilename))
                    {
                        ls_recfilename = m_appOptions.gs_file_base+"\\"+ls_recfilename;
                    }

                    if (ls_recfilename.EndsWith(".mpg", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        ls_recfilename=ls_recfilename.Substring(0,ls_recfilename.Length-4)+".ts";
                    }
                    else if (ls_recfilename.EndsWith(".asf", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        ls_recfilename = ls_recfilename.Substring(0, ls_recfilename.Length - 4) + ".ts";
                    }
                    else if (ls_recfilename.EndsWith(".avi", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        ls_recfilename = ls_recfilename.Substring(0, ls_recfilename.Length - 4) + ".ts";
                    }
                    else if (!ls_recfilename.EndsWith(".ts", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        ls_recfilename += ".ts";
                    }

                    lx_envars.add("numberFormat", m_appOptions.numberFormat);
                    lx_envars.add("fileDateFormat", m_appOptions.fileDateFormat);
                    lx_envars.add("fileTimeFormat", m_appOptions.fileTimeFormat);
                    lx_envars.add("ssnno", m_appOptions.gx_encoder_dvcihd.recordFileNumber.ToString(lx_envars.query("numberFormat", "000")));
                    // In single mode fileno is formatted from 0, while recordFileNumber feeds only
                    // ssnno.
                    lx_envars.add("fileno", 0.ToString(lx_envars.query("numberFormat", "000")));

                    // The alternate filename is fully enumerated at this point
                    is_singleRecordFilename = fentaVex.parseTemplateEx(ls_recfilename,lx_envars);
                    Console.WriteLine("{0} RECORD: {1} -> {2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),ls_recfilename,is_singleRecordFilename);
                    // After expansion, a result with no base part gets noname.ts inside it, and a
                    // name not ending in ".ts" (a case-sensitive check) gets ".ts" appended before
                    // the .wav name is derived.
                    if (fentaVex.basename(is_singleRecordFilename) == "")
                    {
                        is_singleRecordFilename += "\\noname.ts";
                    }
                    else if (!is_singleRecordFilename.EndsWith(".ts"))
                    {
                        is_singleRecordFilename += ".ts";
                        Console.WriteLine("{0} RECORD: ADD TS {1}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),is_singleRecordFilename );
                    }
                    else
                    {
                        Console.WriteLine("{0} RECORD: FILE-OK {1}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),is_singleRecordFilename );
                    }

                    // The audio name replaces the last three characters with ".wav", so
                    // "D:\rec\clip.ts" gives "D:\rec\clip.wav".
                    is_singleRecordAudioFilename = is_singleRecordFilename.Substring(0, is_singleRecordFilename.Length - 3) + ".wav";
                    Console.WriteLine("{0} RECORD: AUDIOFILE {1}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),is_singleRecordAudioFilename);

                    li_trimfront = 0;
                    li_duration = m_appOptions.gx_encoder_dvcihd.recordDuration;
                    li_filenumber = m_appOptions.gx_encoder_dvcihd.recordFileNumber;
                    li_postroll = -1;
                    if (m_appOptions.recordMode == 3)
                        li_postroll = 1900;

                    // The encoder gets the unexpanded ls_recfilename and an empty output name.
                    // is_singleRecordFilename holds the expanded name that recordStop and the DDL
                    // messages in cf_stop use. A task id of 0 or less resets the UI and returns
                    // false.
                    if ((m_singleRecordTaskId = m_singleEncoder.add("R", li_trimfront, li_duration, li_filenumber, li_postroll, -1, ls_recfilename, "")) > 0)
                    {
                        ib_recordActive = true;
                    }
                    else
                    {
                        ib_recordActive = false;
                        id_videoTimecode = 0;
                        cb_stop.Enabled = false;
                        cb_stop.ImageIndex = 1;
                        cb_rec.ImageIndex = 0;
                        ib_recordActive = false;
                        p_spaz.Image = ix_spaz_errImage;
                        setTitle("");
                        return ib_recordActive;
                    }
                }
                else
                {
                    // In this branch a directory that cannot be created aborts the start with an
                    // error message, unlike the multi path.
                    ls_recInDir = m_appOptions.gs_file_base;
                    if (!System.IO.Directory.Exists(ls_recInDir))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(ls_recInDir);
                        }
                        catch (Exception ex)
                        {
                            ib_recordActive = false;
                            st_filename_Text = "ERR: Unable to REC to '" + ls_recInDir + "' : " + ex.Message;
                            id_videoTimecode = 0;
                            cb_stop.Enabled = false;
                            cb_stop.ImageIndex = 1;
                            cb_rec.ImageIndex = 0;
                            ib_recordActive = false;
                            p_spaz.Image = ix_spaz_errImage;
                            setTitle("");
                            return false;
                        }
                    }

                    lx_envars = new qsrPropertyBag();
                    lx_envars.add("numberFormat", m_appOptions.numberFormat);
                    lx_envars.add("fileDateFormat", m_appOptions.fileDateFormat);
                    lx_envars.add("fileTimeFormat", m_appOptions.fileTimeFormat);
                    lx_envars.add("ssnno", m_appOptions.gx_encoder_dvcihd.recordFileNumber.ToString(lx_envars.query("numberFormat", "000")));
                    lx_envars.add("fileno", 0.ToString(lx_envars.query("numberFormat", "000")));

                    // An empty base directory leaves the template relative. The extension is then
                    // normalised to .ts, as for the alternate name.
                    if (ls_recInDir != "")
                        ls_recfilename = ls_recInDir + "\\" + cf_makeFileTemplate("record");
                    else
                        ls_recfilename = cf_makeFileTemplate("record");

                    if (ls_recfilename.EndsWith(".mpg", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        ls_recfilename = ls_recfilename.Substring(0, ls_recfilename.Length - 4) + ".ts";
                    }
                    else if (ls_recfilename.EndsWith(".asf", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        ls_recfilename = ls_recfilename.Substring(0, ls_recfilename.Length - 4) + ".ts";
                    }
                    else if (ls_recfilename.EndsWith(".avi", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        ls_recfilename = ls_recfilename.Substring(0, ls_recfilename.Length - 4) + ".ts";
                    }
                    else if (!ls_recfilename.EndsWith(".ts", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        ls_recfilename += ".ts";
                    }

                    is_singleRecordFilename = fentaVex.parseTemplateEx(ls_recfilename, lx_envars);
                    // The .wav name below replaces the last three characters of the expanded name.
                    if (fentaVex.basename(is_singleRecordFilename) == "")
                    {
                        is_singleRecordFilename += "\\noname.ts";
                    }

                    is_singleRecordAudioFilename = is_singleRecordFilename.Substring(0, is_singleRecordFilename.Length - 3) + ".wav";
                    Console.WriteLine("{0} RECORD: AUTOFILE V={1} A={2}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),is_singleRecordFilename,is_singleRecordAudioFilename);

                    li_trimfront = 0;
                    li_duration = m_appOptions.gx_encoder_dvcihd.recordDuration;
                    li_filenumber = m_appOptions.gx_encoder_dvcihd.recordFileNumber;
                    li_postroll = -1;
                    if (m_appOptions.recordMode == 3)
                        li_postroll = 1900;

                    // Same task parameters as the alternate-name branch; the status line reports
                    // the unexpanded template on success or failure.
                    if ((m_singleRecordTaskId = m_singleEncoder.add("R", li_trimfront, li_duration, li_filenumber, li_postroll, -1, ls_recfilename, "")) > 0)
                    {
                        ib_recordActive = true;
                        st_filename_Text = "RECORD: Starting '" + ls_recfilename + "'";
                    }
                    else
                    {
                        ib_recordActive = false;
                        st_filename_Text = "RECORD: Failed '" + ls_recfilename + "'";
                        id_videoTimecode = 0;
                        cb_stop.Enabled = false;
                        cb_stop.ImageIndex = 1;
                        cb_rec.ImageIndex = 0;
                        ib_recordActive = false;
                        p_spaz.Image = ix_spaz_errImage;
                        setTitle("");
                        return ib_recordActive;
                    }
                }

                // Reached only after a task was added; the controls, start time, timer and
                // shutdown block are set as in the multi path.
                cb_stop.Enabled = true;
                cb_stop.ImageIndex = 0;
                cb_rec.ImageIndex = 1;

                il_recStartTime = PelnoVoMNET.GetTime();
                il_recFileStartTime = il_recStartTime;

                ib_recordActive = true;
                p_spaz.Image = ix_spaz_recImage;

                mediaTimer.Enabled = true;

                if (!ib_clipActive) PelnoVoExecutionState.StartPreventShutdown(this.Handle, "RECORDING IS STILL IN PROGRESS");
            }
            catch (Exception error)
            {
                // Errors from either branch end here. ib_recordActive is forced false, so the
                // method returns false.
                MessageBox.Show(this, "Unable to start/stop recording: " + error.Message);

                id_videoTimecode = 0;
                cb_stop.Enabled = false;
                cb_stop.ImageIndex = 1;
                cb_rec.ImageIndex = 0;
                ib_recordActive = false;
                p_spaz.Image = ix_spaz_errImage;
            }

            // Shared tail for a started recording and for the caught-error case: the title and
            // status update are refreshed, and the overlay log opens only if recording is active.
            setTitle("");

            wf_DVRinfo_set(40960, true);
					
            if (ib_recordActive && m_appOptions.enableMSTlog)
            {
                cf_send2overlay("log.open", 1);
            }

            return ib_recordActive;
		}
		
		
		/// <summary>
        /// Stop Recording
        /// </summary>
        public bool pcf_stop()
        {
            // A call marshalled from another thread reports the result cf_stop returned.
            if (InvokeRequired)
            {
                return (bool)this.Invoke(new cf_stopDelegate(cf_stop), new object[] { });
            }
            return cf_stop();
        }

        /// <summary>
        /// internal version called with invoke/delegate above
        /// </summary>
        bool cf_stop()
		{
            // Returns false when no recording is active and no delayed stop is pending in
            // ib_recordStopping.
            if (!ib_recordActive && ib_recordStopping == 0)
                return false;

            int li_stopTime;
            // The first stop outside recordMode 0 asks the encoders for a 2000 stop time and
            // stores the current GetTime in ib_recordStopping. A second call while that is
            // non-zero, or any call in recordMode 0, stops with 0 and clears it.
            if(m_appOptions.recordMode == 0 || ib_recordStopping != 0) // Passive mode ignores TD (temporary secondary setting)
            {
        	    li_stopTime = 0;
                ib_recordStopping = 0;
            }
            else
            {
        	    li_stopTime = 2000;
                ib_recordStopping = PelnoVoMNET.GetTime();
			}

            st_filename_Text = "Wait. [Record Stopping...] ";
            setTitle("");

            if (ii_captureMode != 0)
            {
                #region multiCapture
                int li_count;

                // Only open encoders get stop; the tasks are stopped but not deleted, and their
                // ids are left as they are.
                for (li_count = 0; li_count < 4; li_count++)
                {
                    if (m_multiEncoder[li_count] != null && m_multiEncoder[li_count].isOpen() == 1)
                    {
                        m_multiEncoder[li_count].stop(m_multiRecordTaskIds[li_count], li_stopTime);
                    }
                }

                ib_recordActive = false;
                // Hours are only added when a start time is known, so a call with il_recStartTime
                // at 0 adds nothing.
                long ll_recHours = il_recStartTime != 0 ? (PelnoVoMNET.GetTime() - il_recStartTime) / 60 : 0;
                m_appOptions.gl_recordHours += ll_recHours;
                m_appOptions.saveOption("gl_recordHours");
                // With ib_recPreserveTC set, the timecode and start time are kept, so the next
                // hours calculation counts from the earlier start.
                if(!ib_recPreserveTC) {
                  id_videoTimecode = 0;
                  il_recStartTime = 0;
                }

                // The record controls are reset only in recordMode 0; other modes leave them as
                // they are.
                if (m_appOptions.recordMode == 0)
                {
                    cb_stop.Enabled = false;
                    cb_stop.ImageIndex = 1;
                    cb_rec.ImageIndex = 0;
                }

                p_spaz.Image = ix_spaz_stopImage;

                if (!ib_clipActive) mediaTimer.Enabled = false;

                // Both messages name is_singleRecordFilename in either capture mode. In multi mode
                // it is the base name without a channel suffix or extension.
                cf_send2DDL("ecb 9 0 "+is_singleRecordFilename, 250);  // if response time greater than 6 frame end of record will not flag
                cf_send2DDL("ecb 11 0 "+is_singleRecordFilename, 250);  // if response time greater than 6 frame end of record will not flag

                setTitle("");

                if (!ib_clipActive) PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                #endregion
            }
            else
            {
                #region singleCapture
                // Single mode stops only m_singleRecordTaskId; the task is not deleted here.
                m_singleEncoder.stop(m_singleRecordTaskId, li_stopTime);

                ib_recordActive = false;
                long ll_recHours = il_recStartTime != 0 ? (PelnoVoMNET.GetTime() - il_recStartTime) / 60 : 0;
                m_appOptions.gl_recordHours += ll_recHours;
                m_appOptions.saveOption("gl_recordHours");
                if(!ib_recPreserveTC) {
                  id_videoTimecode = 0;
                  il_recStartTime = 0;
                }

                if (m_appOptions.recordMode == 0)
                {
                    cb_stop.Enabled = false;
                    cb_stop.ImageIndex = 1;
                    cb_rec.ImageIndex = 0;
                }

                p_spaz.Image = ix_spaz_stopImage;

                if (!ib_clipActive) mediaTimer.Enabled = false;

                cf_send2DDL("ecb 9 0 "+is_singleRecordFilename, 250);  // if response time greater than 6 frame end of record will not flag
                cf_send2DDL("ecb 11 0 "+is_singleRecordFilename, 250);  // if response time greater than 6 frame end of record will not flag

                setTitle("");

                if (!ib_clipActive) PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                #endregion
            }

            // The same status update and, with enableMSTlog, the overlay log.close are sent for
            // both modes. The method returns true once a stop was issued.
            wf_DVRinfo_set(40960, true);

            if (m_appOptions.enableMSTlog)
            {
                cf_send2overlay("log.close", 1);
            }

            return true;
        }
		
		
		
		 /// <summary>
        ///  Fetch the last status message
        /// </summary>
        public string pcf_getMessage()
        {
            // Marshals onto the UI thread when needed and returns the current text of the
            // st_filename control.
            if (InvokeRequired)
            {
                return (string)this.Invoke(new cf_getMessageDelegate(cf_getMessage), new object[] { });
            }
            return cf_getMessage();
        }

		/// <summary>
        /// internal version called with invoke/delegate above
        /// </summary>
        string cf_getMessage()
		{
			return st_filename.Text;
		}
		
		 /// <summary>
        /// Set a miscellaneous option
        /// </summary>
        public string pcf_setOption(string as_optionName, string as_optionValue)
        {
            // Cross-thread callers block until cf_setOption has run on the UI thread, then get its
            // result string.
            if (InvokeRequired)
            {
                return (string)this.Invoke(new cf_setOptionDelegate(cf_setOption), new object[] { as_optionName, as_optionValue });
            }
            return cf_setOption(as_optionName, as_optionValue);
        }
        
        
        /// <summary>
        /// internal version called with invoke/delegate above
        /// </summary>
        string cf_setOption(string as_optionName, string as_optionValue)
		{
			// saveAs is matched case-insensitively: "MPG" gives "mpg", "ts" gives "ts", and any
			// other value, including an empty one, falls back to "mp4". The stored type is
			// returned.
			switch(as_optionName)
			{
                case "saveAs" :
                    if (as_optionValue.ToLower() == "mpg")
                        m_appOptions.gx_encoder_dvcihd.outputFileType = "mpg";
                    else if (as_optionValue.ToLower() == "ts")
                        m_appOptions.gx_encoder_dvcihd.outputFileType = "ts";
                    else
                        m_appOptions.gx_encoder_dvcihd.outputFileType = "mp4";
                    return m_appOptions.gx_encoder_dvcihd.outputFileType;
			}


            // Other names go to wf_udpset_parse with m_appOptions by reference. A result
            // containing "ERROR unknown" becomes "ERR"; other results pass through unchanged.
            string s = wf_udpset_parse(ref m_appOptions, as_optionName, as_optionValue, true);
            if (s.Contains("ERROR unknown"))
            {
                s = "ERR";
            }
            return s;
		}
		
		
		/// <summary>
        ///  Get miscellaneous option
        /// </summary>
        public string pcf_getOption(string as_optionName)
        {
            if (InvokeRequired)
            {
                return (string)this.Invoke(new cf_getOptionDelegate(cf_getOption), new object[] { as_optionName });
            }
            return cf_getOption(as_optionName);
        }
        
        
        /// <summary>
        /// internal version called with invoke/delegate above
        /// </summary>
        string cf_getOption(string as_optionName)
        {
            // saveAs reads the stored output type directly. Other names go to wf_udpget_parse with
            // an empty value, and a result containing "ERR unknown" becomes "ERR".
            switch(as_optionName)
			{
			case "saveAs" :
				return m_appOptions.gx_encoder_dvcihd.outputFileType;
			}

           string s = wf_udpget_parse(ref m_appOptions, as_optionName, "", true);
           if (s.Contains("ERR unknown"))
           {
               return "ERR";
           }
           return s;
		}
		
		
		/// <summary>
        /// Get a still frame
        /// </summary>
        /// <param name="as_alternativeFilename">Custom filename to save the image to</param>
        public bool pcf_still(string as_alternativeFilename,string as_format)
        {
            // Marshals onto the UI thread with both the filename and the format, and returns the
            // bool from cf_still.
            if (InvokeRequired)
            {
                return (bool)this.Invoke(new cf_stillDelegate(cf_still), new object[] { as_alternativeFilename, as_format });
            }
            return cf_still(as_alternativeFilename, as_format);
        }
	}
}
