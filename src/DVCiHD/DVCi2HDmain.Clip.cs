/*
 * Starts and stops clip recordings on the encoder tasks and reports recording status to remote
 * callers. cf_clipStart builds an output path from either a caller-supplied name or the configured
 * clip template. It proves the path is writable by creating and deleting a probe file, then adds a
 * clip task to the single encoder or to each selected channel of the four multi encoders,
 * depending on ii_captureMode. Start, stop and the status readers share form state: ib_clipActive,
 * ib_clipStopping, the task ids, the stored file names, the GPIO clipping flag and messages sent
 * through cf_send2DDL. The pcf_ wrappers marshal onto the UI thread when called from another
 * thread.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Text;


using PelnoVo.HDEncoder;
using PelnoVo.DVCiHD.GPIO;



namespace PelnoVo.DVCiHD
{
	/// <summary>
	/// Summary description for DVCi2HDmain.
	/// </summary>
	public partial class DVCi2HDmain : Form
	{
		#region Encoder control Methods for View support
        /// <returns>returns FALSE if not recording - includes bad path and encoder not up</returns>
        private bool cf_clipStart(String as_alternateFilename, int ai_duration, bool allowGui)
        {
            // if we're already recording a clip, do nothing
            //
            if (ib_clipActive == true)
            {
                // already recording.  do nothing.
                st_filename_Text = "ERR: CLIP: Already Recording";
                // Returning here leaves every field untouched, so the running clip keeps its task
                // id, file names and timer; only the status text changes.
                return false;
            }

            // see if we are supposed to record a single file, or multiple files
            if (this.ii_captureMode == 0)
            {
                // Some single-mode failures are not caught by the inner handlers, for example a
                // failure in the template parse or the option save. Those reach the outer catch at
                // the end of this block, which has no return. Control then falls through to
                // setTitle and the shared tail, and the method returns ib_clipActive, which that
                // catch sets to false.
                try
                {
                    // Only the caller-supplied-name branch fills this; the template branch works
                    // on is_singleClipFilename directly.
                    string ls_clip_path=null;

                    // single file mode
                    // Create file name
                    //
                    if (as_alternateFilename != "")
                    {
                        // handle an extension on the name passed in and 
                        // turn the passed in name into a usable .ts file name
                        //
                        if (as_alternateFilename.EndsWith(".mpg", StringComparison.CurrentCultureIgnoreCase) == true)
                        {
                            // Swaps a trailing .mpg for .ts, so "show.MPG" becomes "show.ts"; the
                            // test ignores case under the current culture.
                            is_singleClipFilename = as_alternateFilename.Substring(0, as_alternateFilename.Length - 4) + ".ts";
                        }
                        else if (as_alternateFilename.EndsWith(".mp4", StringComparison.CurrentCultureIgnoreCase) == true)
                        {
                            // Same swap for .mp4: "show.mp4" becomes "show.ts".
                            is_singleClipFilename = as_alternateFilename.Substring(0, as_alternateFilename.Length - 4) + ".ts";
                        }
                        else if (as_alternateFilename.EndsWith(".ts", StringComparison.CurrentCultureIgnoreCase) == false)
                        {
                            // A name with no recognised extension gets .ts appended, so "show"
                            // becomes "show.ts" and "show.avi" becomes "show.avi.ts".
                            is_singleClipFilename = as_alternateFilename + ".ts";
                        }
                        else // alreadt has a .ts extension
                        {
                            is_singleClipFilename = as_alternateFilename;
                        }

                        // expand the passed in name
                        //
                        ls_clip_path = is_singleClipFilename;
                        // Only a relative name is joined to a base folder: clipPathOverride when
                        // it is not empty, otherwise gs_file_base. A rooted name such as
                        // "D:\clips\a.ts" is kept as is. This branch does not create the base
                        // folder, so a missing folder makes the probe file below throw.
                        if (Path.IsPathRooted(ls_clip_path) == false)
                        {
                            if (m_appOptions.gx_encoder_dvcihd.clipPathOverride != "")
                            {
                                ls_clip_path = m_appOptions.gx_encoder_dvcihd.clipPathOverride + "\\" + ls_clip_path;
                            }
                            else
                            {
                                ls_clip_path = m_appOptions.gs_file_base + "\\" + ls_clip_path;
                            }
                        }

                        // parse any date/time or file date/time format options and create the absolute path to output
                        //
                        qsrPropertyBag lx_pb = new qsrPropertyBag();
                        // The bag carries the formatting options and the current clip number into
                        // fentaVex.parseTemplateEx, whose result becomes the output name.
                        lx_pb.add("numberFormat", m_appOptions.numberFormat);
                        lx_pb.add("fileDateFormat", m_appOptions.fileDateFormat);
                        lx_pb.add("fileTimeFormat", m_appOptions.fileTimeFormat);
                        // The clip number is formatted with the string query returns for
                        // numberFormat, with "000" passed as its second argument. Under a "000"
                        // format, 7 gives "007" and 1234 gives "1234".
                        lx_pb.add("fileno", m_appOptions.gx_encoder_dvcihd.clipFileNumber.ToString(lx_pb.query("numberFormat", "000")));
                        is_singleClipFilename = fentaVex.parseTemplateEx(ls_clip_path, lx_pb);


                        // The extension is checked again on the parsed result, because that result
                        // is what gets written. When fentaVex.basename returns an empty string,
                        // noname.ts and noname.wav are appended under that path. Every other
                        // branch sets the audio name to the video name with .wav in place of its
                        // extension.
                        if (fentaVex.basename(is_singleClipFilename) == "")
                        {
                            is_singleClipAudioFilename = is_singleClipFilename + "\\noname.wav";
                            is_singleClipFilename += "\\noname.ts";
                        }
                        else if (is_singleClipFilename.EndsWith(".mpg", StringComparison.CurrentCultureIgnoreCase) == true)
                        {
                            is_singleClipAudioFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length - 4) + ".wav";
                            is_singleClipFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length - 4) + ".ts";
                        }
                        else if (is_singleClipFilename.EndsWith(".mp4", StringComparison.CurrentCultureIgnoreCase) == true)
                        {
                            is_singleClipAudioFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length - 4) + ".wav";
                            is_singleClipFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length - 4) + ".ts";
                        }
                        else if (is_singleClipFilename.EndsWith(".ts", StringComparison.CurrentCultureIgnoreCase) == false)
                        {
                            is_singleClipAudioFilename = is_singleClipFilename + ".wav";
                            is_singleClipFilename += ".ts";
                        }
                        else // already has a .ts extension
                        {
                            // Length - 3 strips ".ts" exactly, so "D:\c\show.TS" gives the audio
                            // name "D:\c\show.wav".
                            is_singleClipAudioFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length - 3) + ".wav";
                        }
                        // ls_clip_path now holds the final parsed .ts path used for both the probe
                        // file and the encoder task.
                        ls_clip_path = is_singleClipFilename;
                        
                        // keep file numbers rolling
                        //
                        m_appOptions.gx_encoder_dvcihd.clipFileNumber++;
                        // The clip number is advanced and saved before the probe file and the
                        // encoder task are tried, so the counter moves on even when the start
                        // fails below.
                        m_appOptions.saveOption("clipFileNumber");
                        
                        // before we try recording, see if we have the ability to open the file.
                        // if not alert the user and return with flags indicating nothing has changed
                        // it will be as if the record button was never pressed.
                        //
                        try
                        {
                            // Creating, closing and deleting an empty file proves the folder
                            // exists and is writable. Any exception jumps to the catch below,
                            // which reports BAD-PATH and returns false before an encoder task is
                            // added.
                            FileStream lx_f = File.Create(ls_clip_path);
                            lx_f.Close();
                            File.Delete(ls_clip_path);

                            // Default task parameters: task type 0 with duration 0, and -1 for
                            // both post-roll values. The clip index is the clip number as it
                            // stands after the increment above.
                            int li_clipTask = 0;
                            int li_clipDuration = 0;
                            int li_clipIndex = this.m_appOptions.gx_encoder_dvcihd.clipFileNumber;
                            int li_postEndDuration = -1;
                            int li_voicePostRollDuration = -1;
                            string lstr_filename = ls_clip_path;
                            string lstr_pbDataFile = "";

                            // A positive ai_duration switches the task to type 1 and passes the
                            // duration through; zero or a negative value keeps type 0 and duration
                            // 0.
                            if (ai_duration > 0)
                            {
                                li_clipTask = 1;
                                li_clipDuration = ai_duration;
                            }

                            // Only recordMode 3 passes 1900 as the post-end duration; every other
                            // mode passes -1.
                            if (m_appOptions.recordMode == 3)
                            {
                                li_postEndDuration = 1900;
                            }

                            // add returns a task id. Only a value above 0 counts as started, and
                            // cf_clipStop later passes that stored id to stop.
                            m_singleClipTaskId = m_singleEncoder.add("C", li_clipTask, li_clipDuration, li_clipIndex, li_postEndDuration, li_voicePostRollDuration, lstr_filename, lstr_pbDataFile);

                            if (m_singleClipTaskId > 0)
                            {
                                // ix_encoder may be null; when present it is given the .wav name
                                // alongside the video task.
                                if (ix_encoder != null)
                                {
                                    ix_encoder.clipStart(is_singleClipAudioFilename);
                                }
                                // Setting ib_clipActive here lets the shared start-up steps after
                                // the branch run for an active clip.
                                ib_clipActive = true;
                                m_appOptions.gx_encoder_dvcihd.clipFileNumber++;
                                m_appOptions.saveOption("clipFileNumber");

                                // The media timer is enabled here; cf_clipStop disables it again
                                // only when no full recording is active.
                                mediaTimer.Enabled = true;
                            }
                            else
                            {
                                // On a rejected task the flag is reset, the message box appears
                                // only when allowGui is true, and "ecb 1010 0" is sent through
                                // cf_send2DDL before returning false.
                                ib_clipActive = false;
                                if (allowGui == true)
                                {
                                    System.Windows.Forms.MessageBox.Show("CLIP: Unable to start clip: " + is_singleClipFilename + " [" + ls_clip_path + "]", "CLIP RECORD-START BAD-PATH");
                                }
                                st_filename_Text = "ERR: CLIP: Recording Failed File=" + is_singleClipFilename;

                                cf_send2DDL("ecb 1010 0", 250);

                                return false;
                            }
                        }
                        catch (Exception e)
                        {
                            // Catches exceptions from the probe file, the add call and clipStart
                            // alike, and reports them all as a bad path.
                            if (allowGui == true)
                            {
                                System.Windows.Forms.MessageBox.Show("Unable to start clip recording: " + e.Message, "CLIP RECORD-START BAD-PATH");
                            }
                            st_filename_Text = "ERR: CLIP: Recording Failed BAD-PATH File=" + is_singleClipFilename;
                            ib_clipActive = false;

                            cf_send2DDL("ecb 1010 0", 250);
                            
                            return false;
                        }
                    }
                    else
                    {
                        // Make sure directory exists
                        //
                        String file_base = m_appOptions.gs_file_base;

                        // The template branch picks the base folder the same way as a relative
                        // caller-supplied name: clipPathOverride when it is not empty, otherwise
                        // gs_file_base.
                        if (m_appOptions.gx_encoder_dvcihd.clipPathOverride != "")
                        {
                            file_base = m_appOptions.gx_encoder_dvcihd.clipPathOverride;
                        }

                        // Any error from CreateDirectory is discarded; an unusable folder then
                        // shows up as a failure of the probe file below.
                        if (Directory.Exists(file_base) == false)
                        {
                            try
                            {
                                Directory.CreateDirectory(file_base);
                            }
                            catch
                            {
                            }
                        }

                        // construct the output file name 
                        //
                        qsrPropertyBag lx_pb = new qsrPropertyBag();
                        lx_pb.add("numberFormat", m_appOptions.numberFormat);
                        lx_pb.add("fileDateFormat", m_appOptions.fileDateFormat);
                        lx_pb.add("fileTimeFormat", m_appOptions.fileTimeFormat);
                        lx_pb.add("fileno", m_appOptions.gx_encoder_dvcihd.clipFileNumber.ToString(lx_pb.query("numberFormat", "000")));


                        // cf_makeFileTemplate("clip") supplies the file name template. It is
                        // joined to the base folder and parsed with the bag built just above.
                        String ls_cf_makeFileTemplate = cf_makeFileTemplate("clip");


                        is_singleClipFilename = fentaVex.parseTemplateEx(file_base + "\\" + ls_cf_makeFileTemplate, lx_pb);
                        // Same extension normalisation as the caller-supplied-name branch: .mpg
                        // and .mp4 become .ts, a missing extension gets .ts, and the audio name
                        // ends in .wav.
                        if (fentaVex.basename(is_singleClipFilename) == "")
                        {
                            is_singleClipAudioFilename = is_singleClipFilename + "\\noname.wav";
                            is_singleClipFilename += "\\noname.ts";
                        }
                        else if (is_singleClipFilename.EndsWith(".mpg", StringComparison.CurrentCultureIgnoreCase) == true)
                        {
                            is_singleClipAudioFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length - 4) + ".wav";
                            is_singleClipFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length - 4) + ".ts";
                        }
                        else if (is_singleClipFilename.EndsWith(".mp4", StringComparison.CurrentCultureIgnoreCase) == true)
                        {
                            is_singleClipAudioFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length - 4) + ".wav";
                            is_singleClipFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length - 4) + ".ts";
                        }
                        else if (is_singleClipFilename.EndsWith(".ts", StringComparison.CurrentCultureIgnoreCase) == false)
                        {
                            is_singleClipAudioFilename = is_singleClipFilename + ".wav";
                            is_singleClipFilename += ".ts";
                        }
                        else
                        {
                            is_singleClipAudioFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length - 3) + ".wav";
                        }
                        
                        // before we try recording, see if we have the ability to open the file.
                        // if not alert the user and return with flags indicating nothing has changed
                        // it will be as if the record button was never pressed.
                        //
                        try
                        {
                            // Here the probe has its own try. The encoder task is added outside
                            // it, so an exception from add reaches the outer catch rather than
                            // this one.
                            FileStream lx_f = File.Create(is_singleClipFilename);
                            lx_f.Close();
                            File.Delete(is_singleClipFilename);
                        }
                        catch (Exception e)
                        {
                            if (allowGui == true)
                            {
                                System.Windows.Forms.MessageBox.Show("Unable to start clip recording: " + e.Message + "::CLIP RECORD-START BAD-PATH. CLIP=" + is_singleClipFilename+" AUD="+is_singleClipAudioFilename, "CLIP START FAILED");
                            }
                            st_filename_Text = "ERR: CLIP: Recording Failed BAD-PATH File=" + is_singleClipFilename;
                            ib_clipActive = false;
                            cf_send2DDL("ecb 1010 0", 250);
                            return false;
                        }

                        // Task parameters follow the same rules as in the caller-supplied-name
                        // branch. The clip number has not been advanced yet in this branch, so
                        // li_clipIndex equals the number formatted into the file name.
                        int li_clipTask = 0;
                        int li_clipDuration = 0;
                        int li_clipIndex = this.m_appOptions.gx_encoder_dvcihd.clipFileNumber;
                        int li_postEndDuration = -1;
                        int li_voicePostRollDuration = -1;
                        string lstr_filename = is_singleClipFilename;
                        string lstr_pbDataFile = "";

                        if (ai_duration > 0)
                        {
                            li_clipTask = 1;
                            li_clipDuration = ai_duration;
                        }

                        if (m_appOptions.recordMode == 3)
                        {
                            li_postEndDuration = 1900;
                        }

                        m_singleClipTaskId = m_singleEncoder.add("C", li_clipTask, li_clipDuration, li_clipIndex, li_postEndDuration, li_voicePostRollDuration, lstr_filename, lstr_pbDataFile);

                        if (m_singleClipTaskId > 0)
                        {
                            if (ix_encoder != null)
                            {
                                ix_encoder.clipStart(is_singleClipAudioFilename);
                            }
                            ib_clipActive = true;
                            // In this branch the clip number advances and is saved only after the
                            // encoder accepts the task.
                            m_appOptions.gx_encoder_dvcihd.clipFileNumber++;
                            m_appOptions.saveOption("clipFileNumber");

                            mediaTimer.Enabled = true;
                        }
                        else
                        {
                            ib_clipActive = false;
                            if (allowGui == true)
                            {
                                System.Windows.Forms.MessageBox.Show("CLIP: Unable to start clip: " + is_singleClipFilename, "CLIP RECORD-START BAD-PATH");
                            }
                            st_filename_Text = "ERR: CLIP: Recording Failed File=" + is_singleClipFilename;

                            // GPIO
                            //
                            if (this.ix_gpio != null)
                            { 
                                // Clears the GPIO clipping flag, which the success path sets to
                                // true further down.
                                this.ix_gpio.Clipping = false;
                            }
                            
                            cf_send2DDL("ecb 1010 0", 250);

                            // The title is reset here because this return skips the setTitle call
                            // at the end of the method.
                            setTitle("");
                            return ib_clipActive;
                        }
                    }
                    // Record start is OK, prepare for start
                    //
                    il_clipLastTimecode = 0;
                    // Success steps shared by both single-file branches: the last timecode is
                    // reset and the clip button text is set to 00:00:00.
                    ib_clipActive = true;
                    cb_clip.Text = "00:00:00";
                    toolTip1.SetToolTip(this.cb_clip, "PRESS with CTRL KEY to PAUSE recording instead of STOP");
                    // il_clipStartTime is stamped from PelnoVoMNET.GetTime() only after the probe
                    // file and the add call have both succeeded.
                    il_clipStartTime = PelnoVoMNET.GetTime();

                    // GPIO
                    //
                    if (this.ix_gpio != null)
                    { 
                        this.ix_gpio.Clipping = true;
                    }

                    // The start messages carry the clip file name, while the failure paths send
                    // only "ecb 1010 0" with no name.
                    cf_send2DDL("ecb 1010 1 " + is_singleClipFilename, 250);
                    cf_send2DDL("ecb 1013 0 " + is_singleClipFilename, 250);

                    // If RECORD is not in progress, prevent a shutdown.
                    //
                    if (ib_recordActive == false)
                    {
                        // StartPreventShutdown is called only when ib_recordActive is false;
                        // cf_clipStop calls EndPreventShutdown under the same condition.
                        PelnoVoExecutionState.StartPreventShutdown(this.Handle, "RECORDING IS STILL IN PROGRESS");
                    }
                }
                catch (Exception ex)
                {
                    // Shows the message only when allowGui is true, marks the clip inactive,
                    // clears GPIO and sends "ecb 1010 0", then falls through to the shared tail.
                    if (allowGui == true)
                    {
                        System.Windows.Forms.MessageBox.Show("Unable to start clip recording: " + ex.Message);
                    }
                    st_filename_Text = "ERR: CLIP: Recording Failed File=" + is_singleClipFilename;
                    ib_clipActive = false;

                    // GPIO
                    //
                    if (this.ix_gpio != null)
                    { 
                        this.ix_gpio.Clipping = false;
                    }

                    cf_send2DDL("ecb 1010 0", 250);
                }
            }
            else
            {
                // Any non-zero ii_captureMode takes this path, which fans one clip out to up to
                // four encoders in m_multiEncoder.
                System.Console.WriteLine("{0} MultiCaptureMode", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

                // One bag serves the whole multi-channel start, so every channel file is built
                // from the same clip number.
                qsrPropertyBag lx_pb_multi = new qsrPropertyBag();
                lx_pb_multi.add("numberFormat", m_appOptions.numberFormat);
                lx_pb_multi.add("fileDateFormat", m_appOptions.fileDateFormat);
                lx_pb_multi.add("fileTimeFormat", m_appOptions.fileTimeFormat);
                lx_pb_multi.add("fileno", m_appOptions.gx_encoder_dvcihd.clipFileNumber.ToString(lx_pb_multi.query("numberFormat", "000")));

                String extn;
                String ls_clip_base;

                // A caller-supplied name is given .ts and rooted the same way as in single mode.
                // It is first passed through parseTemplateEx after the extension split below.
                if (as_alternateFilename != "")
                {
                    // handle an extension on the name passed in and 
                    // turn the passed in name into a usable .ts file name
                    //
                    if (as_alternateFilename.EndsWith(".mpg", StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        ls_clip_base = as_alternateFilename.Substring(0, as_alternateFilename.Length - 4) + ".ts";
                    }
                    else if (as_alternateFilename.EndsWith(".mp4", StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        ls_clip_base = as_alternateFilename.Substring(0, as_alternateFilename.Length - 4) + ".ts";
                    }
                    else if (as_alternateFilename.EndsWith(".ts", StringComparison.CurrentCultureIgnoreCase) == false)
                    {
                        ls_clip_base = as_alternateFilename + ".ts";
                    }
                    else // alreadt has a .ts extension
                    {
                        ls_clip_base = as_alternateFilename;
                    }

                    if (Path.IsPathRooted(ls_clip_base) == false)
                    {
                        if (m_appOptions.gx_encoder_dvcihd.clipPathOverride != "")
                        {
                            ls_clip_base = m_appOptions.gx_encoder_dvcihd.clipPathOverride + "\\" + ls_clip_base;
                        }
                        else
                        {
                            ls_clip_base = m_appOptions.gs_file_base + "\\" + ls_clip_base;
                        }
                    }
                }
                else
                {
                    // Make sure directory exists
                    //
                    String file_base = m_appOptions.gs_file_base;

                    if (m_appOptions.gx_encoder_dvcihd.clipPathOverride != "")
                    {
                        file_base = m_appOptions.gx_encoder_dvcihd.clipPathOverride;
                    }

                    if (Directory.Exists(file_base) == false)
                    {
                        try
                        {
                            Directory.CreateDirectory(file_base);
                        }
                        catch
                        {
                        }
                    }

                    // construct the output file name 
                    //
                    String ls_cf_makeFileTemplate = cf_makeFileTemplate("clip");

                    ls_clip_base = fentaVex.parseTemplateEx(file_base + "\\" + ls_cf_makeFileTemplate, lx_pb_multi);
                }

                // Splits the base into a name without extension and extn. Unlike single mode, extn
                // keeps .mpg or .mp4. For "D:\c\show.mp4" the base becomes "D:\c\show" and extn
                // ".mp4". An empty base name gets "noname" with ".mp4", and a name with no known
                // extension gets ".ts".
                if (fentaVex.basename(ls_clip_base) == "")
                {
                    ls_clip_base += "\\noname";
                    extn = ".mp4";
                }
                else if (ls_clip_base.EndsWith(".mpg", StringComparison.CurrentCultureIgnoreCase) == true)
                {
                    extn = ".mpg";
                    ls_clip_base = ls_clip_base.Substring(0, ls_clip_base.Length - 4);
                }
                else if (ls_clip_base.EndsWith(".mp4", StringComparison.CurrentCultureIgnoreCase) == true)
                {
                    extn = ".mp4";
                    ls_clip_base = ls_clip_base.Substring(0, ls_clip_base.Length - 4);
                }
                else if (ls_clip_base.EndsWith(".ts", StringComparison.CurrentCultureIgnoreCase) == true)
                {
                    extn = ".ts";
                    ls_clip_base = ls_clip_base.Substring(0, ls_clip_base.Length - 3);
                }
                else
                {
                    extn = ".ts";
                }

                // is_singleClipFilename holds the parsed base without extension or channel suffix.
                // The stop status text and pcf_getClipStatus report that name.
                is_singleClipFilename = fentaVex.parseTemplateEx(ls_clip_base, lx_pb_multi);
                // The audio name is built from the base before it is parsed, and all channels
                // share it.
                is_singleClipAudioFilename = ls_clip_base + ".wav";

                // Number of encoders that can start
                //
                int i_started = 0;
                // i_started counts channels whose probe file succeeded. cnt_selctedEncoders counts
                // open channels that are not deselected. Comparing the two detects a partial
                // start.
                int cnt_selctedEncoders = 0;
                // Holds each channel's .ts probe path; the entry stays empty for skipped or failed
                // channels.
                String[] ls_clip_path_multi = new String[4];

                // first all the channel paths
                //
                for (int i = 0; i < 4; i++)
                {
                    // Make sure directory exists and create a test file for each channel
                    //
                    ls_clip_path_multi[i] = "";
                    // Both name arrays are cleared for every slot first. A closed, deselected or
                    // failing channel is left with an empty file name, which the task loop below
                    // reads as a skip.
                    this.is_multiClipFilenames[i] = "";
                    this.is_multiClipAudioFilenames[i] = "";
                    if (m_multiEncoder[i] != null && m_multiEncoder[i].isOpen() == 1)
                    {
                        // A channel is deselected only when its sourceToken is not empty and
                        // appears in recordDeSelectionList. A deselected channel counts neither as
                        // selected nor as started.
                        if (m_multiEncoder[i].sourceToken != "" && m_appOptions.recordDeSelectionList.Contains(m_multiEncoder[i].sourceToken))
                        {
                            System.Console.WriteLine("{0} CLIP CH{1}={2} DeSelected", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), i, m_multiEncoder[i].sourceToken);
                            continue;
                        }
                        else
                        {
                            cnt_selctedEncoders++;
                        }

                        // parse the relative path
                        //
                        ls_clip_base = fentaVex.parseTemplateEx(ls_clip_base, lx_pb_multi);
                        // The base is parsed again for each channel, and each file is that base,
                        // then channelName("-", i), then extn.
                        this.is_multiClipFilenames[i] = ls_clip_base + m_appOptions.channelName("-",i) + extn;
                        this.is_multiClipAudioFilenames[i] = is_singleClipAudioFilename;

                        // The probe uses the .ts form of the channel name, even when extn is .mp4
                        // or .mpg.
                        ls_clip_path_multi[i] = ls_clip_base + m_appOptions.channelName("-", i) + ".ts";

                        try
                        {
                            FileStream lx_f = File.Create(ls_clip_path_multi[i]);
                            lx_f.Close();
                            File.Delete(ls_clip_path_multi[i]);
                            i_started++;
                        }
                        catch (Exception le)
                        {
                            // A failed probe empties the channel's file name, so no task is added
                            // for it. The error is written directly to st_filename.Text and does
                            // not stop the other channels.
                            st_filename.Text = "ERR: CLIP: BAD-PATH File=" + this.is_multiClipFilenames[i] + " : " + le.Message;
                            this.is_multiClipFilenames[i] = "";
                            ls_clip_path_multi[i] = "";
                        }
                    }
                }
                // If no channel is writable, the start aborts before any task is added and before
                // the clip number changes.
                if (i_started == 0)
                {
                    if (allowGui == true)
                    {
                        System.Windows.Forms.MessageBox.Show("CLIP RECORD-START FAILED - CHECK PATHS", "CLIP START FAILED");
                    }
                    st_filename_Text = "ERR: CLIP START Failed CHECK PATHS";
                    ib_clipActive = false;
                    cf_send2DDL("ecb 1010 0", 250);
                    return false;
                }
                // A partial set of channels only leaves an error text; the start continues with
                // the channels that passed.
                if (i_started != cnt_selctedEncoders)
                {
                    st_filename_Text = "ERR: CLIP: Some Recordings Failed CHECK PATHS";
                }

                // then all the tasks
                //
                i_started = 0;
                // i_started is reused to count tasks the encoders accepted. A slot with an empty
                // name gets task id 0, which cf_clipStop treats as nothing to stop.
                for (int j = 0; j < 4; j++)
                {
                    if (this.is_multiClipFilenames[j] == "")
                    {
                        m_multiClipTaskIds[j] = 0;
                    }
                    else
                    {
                        System.Console.WriteLine("{0} ADD {1} {2} {3}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), j, this.is_multiClipFilenames[j], this.is_multiClipAudioFilenames[j]);

                        try
                        {
                            int li_clipTask = 0;
                            int li_clipDuration = 0;
                            int li_clipIndex = this.m_appOptions.gx_encoder_dvcihd.clipFileNumber;
                            int li_postEndDuration = -1;
                            int li_voicePostRollDuration = -1;
                            string lstr_filename = this.is_multiClipFilenames[j];
                            string lstr_pbDataFile = "";

                            if (ai_duration > 0)
                            {
                                li_clipTask = 1;
                                li_clipDuration = ai_duration;
                            }

                            if (m_appOptions.recordMode == 3)
                            {
                                li_postEndDuration = 1900;
                            }

                            // An id of 0 or less is simply not counted; only an exception empties
                            // the slot's file name and zeroes its id.
                            m_multiClipTaskIds[j] = m_multiEncoder[j].add("C", li_clipTask, li_clipDuration, li_clipIndex, li_postEndDuration, li_voicePostRollDuration, lstr_filename, lstr_pbDataFile);

                            if (m_multiClipTaskIds[j] > 0)
                            { 
                                i_started++;
                            }
                        }
                        catch (Exception)
                        {
                            st_filename_Text = "ERR: CLIP START Failed File="+this.is_multiClipFilenames[j];
                            this.is_multiClipFilenames[j] = "";
                            m_multiClipTaskIds[j] = 0;
                        }
                    }
                }

                // If no encoder accepted a task, the clip stays inactive, GPIO is cleared and the
                // clip number is not advanced.
                if (i_started == 0)
                {
                    ib_clipActive = false;
                    st_filename_Text = "ERR: CLIP START : ALL Failed";

                    // GPIO
                    //
                    if (this.ix_gpio != null)
                    { 
                        this.ix_gpio.Clipping = false;
                    }
                    
                    cf_send2DDL("ecb 1010 0", 250);
                    return false;
                }
                if (i_started != cnt_selctedEncoders)
                {
                    st_filename_Text = "WARN CLIP START : NotAllStarted";
                }

                // The audio side starts once for all channels, using the shared .wav name.
                if (ix_encoder != null)
                {
                    ix_encoder.clipStart(is_singleClipAudioFilename);
                }

                // The clip number advances once per multi-channel start, not once per channel.
                m_appOptions.gx_encoder_dvcihd.clipFileNumber++;
                m_appOptions.saveOption("clipFileNumber");

                // Record start is OK, prepare for start
                //
                il_clipLastTimecode = 0;
                ib_clipActive = true;
                cb_clip.Text = "00:00:00";
                toolTip1.SetToolTip(this.cb_clip, "PRESS with CTRL KEY to PAUSE recording instead of STOP");
                il_clipStartTime = PelnoVoMNET.GetTime();

                // start the media display timer
                //
                mediaTimer.Enabled = true;

                // GPIO
                //
                if (this.ix_gpio != null)
                { 
                    this.ix_gpio.Clipping = true;
                }
                
                // Start messages go out for each slot that still has a file name, in channel order
                // 0 to 3.
                for (int i = 0; i < 4; i++)
                {
                    if (is_multiClipFilenames[i] != "")
                    {
                        cf_send2DDL("ecb 1010 1 " + is_multiClipFilenames[i], 250);
                        cf_send2DDL("ecb 1013 0 " + is_multiClipFilenames[i], 250);
                    }
                }
                
                // If RECORD is not in progress, prevent a shutdown.
                //
                if (ib_recordActive == false)
                {
                    PelnoVoExecutionState.StartPreventShutdown(this.Handle, "RECORDING IS STILL IN PROGRESS");
                }
            }

            // Only paths that do not return early reach these steps. cf_clipStop calls
            // wf_DVRinfo_set with the same arguments.
            setTitle("");
            wf_DVRinfo_set(73728, true);

            // Send OSD Log Start if I am recording and the enableMSTlog flag is true
            //
            if (ib_clipActive && m_appOptions.enableMSTlog)
            {
                // The overlay log opens only when the clip actually became active and enableMSTlog
                // is set. The stop side sends log.close whenever enableMSTlog is set.
                cf_send2overlay("log.open", 2);
            }

			// Returns ib_clipActive, so a single-mode exception caught by the outer handler yields
			// false.
			return ib_clipActive;
        }


        /// <summary>
        /// Worker thread sync with main thread -- force calling cf_clipStop from main thread
        /// </summary>
        /// <returns></returns>
        public bool pcf_clipStop()
        {
            // Check if the Main UI is not created or accessible, i.e. when my Minimized GUI is simulating such behavior
            // then call from the Main UI thread so that we have access to the GUI components such as the message boxes
            if (this.InvokeRequired == true)
            {
                // Control.Invoke runs cf_clipStop on the thread that owns the form and blocks
                // until it returns. allowGui is passed as false so no message box is raised. The
                // boxed result is cast back to bool.
                return (bool)this.Invoke(new cf_clipStopDelegate(cf_clipStop), new object[] { false });
            }
            else
                return cf_clipStop(false);
        }
        /// <summary>
        /// Stop Clip/Media Record 
        /// </summary>
        /// <param name="allowGui"></param>
        private bool cf_clipStop(bool allowGui)
        {
            // ib_clipStopping holds 0 or a GetTime stamp from the first stage of a delayed stop.
            // That lets a second call through while a two-stage stop is pending, even though
            // ib_clipActive is already false.
            if (ib_clipActive == false && ib_clipStopping == 0)
            {
                st_filename_Text = "ERR: CLIP: Not Recording";
                return false;
            }

            bool lb_rc=false;

            int this_stopDuration;
            // recordMode 0 always stops at once. In other modes the first call passes 2000 and
            // stamps ib_clipStopping, and the next call, seeing the stamp, passes 0 and clears it.
            // For example, with recordMode 3, call one sends stop(id, 2000) and call two sends
            // stop(id, 0).
            if (m_appOptions.recordMode == 0)
            {
                this_stopDuration = 0;
                ib_clipStopping = 0;
            }
            else
            {
                if (ib_clipStopping == 0)
                {
                    this_stopDuration = 2000;
                    ib_clipStopping = PelnoVoMNET.GetTime();
                }
                else
                {
                    this_stopDuration = 0;
                    ib_clipStopping = 0;
                }
            }
            

            // continued from above ...
            //
            if (this.ii_captureMode != 0)
            {
                // ad becomes true when any open multi encoder still holds a task id above 0.
                bool ad = false;
                for (int i = 0; i < 4; i++)
                {
                    if (m_multiEncoder[i] != null && m_multiEncoder[i].isOpen() == 1 && m_multiClipTaskIds[i] > 0)
                    {
                        ad = true;
                        break;
                    }
                }
                if (ad == false)
                {
                    // already stopped.  return to normal state
                    //
                    st_filename_Text = "ERR: CLIP: Not Recording";
                    // With no task found, the clip flag and the pending-stop stamp are reset, so
                    // the next start is not blocked by the check in cf_clipStart.
                    ib_clipActive = false;
                    ib_clipStopping = 0;

                    if (allowGui == true)
                    {
                        DialogResult iResult = System.Windows.Forms.MessageBox.Show(
                            "You are not currently recording a clip.\n\nPlease start clip before trying to stop", "CLIP NOT ACTIVE",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                    lb_rc = false;
                }
                else if (ib_previewActive == true)
                {
                    // signal stop
                    //
                    for (int i = 0; i < 4; i++)
                    {
                        // stop goes only to channels that are open and hold a task id; the ids
                        // themselves are not cleared here.
                        if (m_multiEncoder[i] != null && m_multiEncoder[i].isOpen() == 1 && m_multiClipTaskIds[i] > 0)
                        {
                            m_multiEncoder[i].stop(m_multiClipTaskIds[i], this_stopDuration);
                        }
                    }
                    // ib_clipActive drops to false on the first stage too. The button and status
                    // text change only when the stop duration is 0.
                    ib_clipActive = false;
                    if (this_stopDuration == 0)
                    {
                        st_filename_Text = "CLIP: [" + is_singleClipFilename + "] Stopping";
                        cb_clip.Text = "CLIP";
                        toolTip1.SetToolTip(this.cb_clip, "PRESS to start CLIP recording");
                    }

                    // GPIO
                    //
                    if (this.ix_gpio != null)
                    { 
                        this.ix_gpio.Clipping = false;
                    }
                    
                    for (int i = 0; i < 4; i++)
                    {
                        if (is_multiClipFilenames[i] != "")
                        {
                            // The stop messages go to every slot with a file name, whether or not
                            // that channel's task id is above 0.
                            cf_send2DDL("ecb 1009 1 " + is_multiClipFilenames[i], 250);
                            cf_send2DDL("ecb 1011 1 " + is_multiClipFilenames[i], 250);
                        }
                    }

                    // If Not Recording, stop the media timer
                    //
                    if (ib_recordActive == false)
                    {
                        // The timer and the shutdown block are released only when no full
                        // recording is active, mirroring the check made at clip start.
                        mediaTimer.Enabled = false;
                        // Stop what needed to prevent a shutdown.
                        //
                        PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                    }
                    lb_rc = true;
                }
                else
                {
                    // Without ib_previewActive the stop is refused, and ib_clipActive and the task
                    // ids are left as they were.
                    st_filename_Text = "ERR: CLIP: Encoder is not initialised";
                    if (allowGui == true)
                    {
                        System.Windows.Forms.MessageBox.Show("Encoder is not initialised - Can't Stop Clip");
                    }
                    lb_rc = false;
                }
            }
            else if (m_singleClipTaskId <= 0)
            {
                // already stopped.  return to normal state
                st_filename_Text = "ERR: CLIP: Not Recording : NoTaskID";
                // A single-mode task id of 0 or less means no task is held; the message box
                // appears only when allowGui is true.
                if (allowGui == true)
                {
                    DialogResult iResult = System.Windows.Forms.MessageBox.Show(
                        "You are not currently recording a clip.\n\nPlease start clip before trying to stop", "CLIP NOT ACTIVE",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                lb_rc = false;
            }
            else if (ib_previewActive == true)
            {
                // signal stop
                m_singleEncoder.stop(m_singleClipTaskId, this_stopDuration);
                // Same two-stage handling as multi mode; m_singleClipTaskId itself is kept.
                ib_clipActive = false;
                if (this_stopDuration == 0)
                {
                    st_filename_Text = "CLIP: [" + is_singleClipFilename + "] Stopping";
                    cb_clip.Text = "CLIP";
                    toolTip1.SetToolTip(this.cb_clip, "PRESS to start CLIP recording");
                }

                // GPIO
                //
                if (this.ix_gpio != null)
                { 
                    this.ix_gpio.Clipping = false;
                }
                
                // The stop messages name is_singleClipFilename, the path stored when the clip
                // started.
                cf_send2DDL("ecb 1009 1 " + is_singleClipFilename, 250);
                cf_send2DDL("ecb 1011 1 " + is_singleClipFilename, 250);

                // If Not Recording, stop the media timer
                //
                if (ib_recordActive == false)
                {
                    mediaTimer.Enabled = false;
                    // Stop what needed to prevent a shutdown.
                    //
                    PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                }
                lb_rc = true;
            }
            else
            {
                st_filename_Text = "ERR: CLIP: Encoder is not initialised";
                if (allowGui == true)
                {
                    System.Windows.Forms.MessageBox.Show("Encoder is not initialised - Can't Stop Clip");
                }
                lb_rc = false;
            }

            // Send OSD Log Stop if the enableMSTlog flag is true
            //
            wf_DVRinfo_set(73728, true);
            // This tail runs for every outcome past the first check, including refused stops, so
            // log.close is sent whenever enableMSTlog is set.
            if (m_appOptions.enableMSTlog)
            {
                cf_send2overlay("log.close", 2);
            }

            return lb_rc;
        }

        #region RTE Methods for RTE Support

        /// <summary>
        /// return the most recent clip file name and timecode if recording otherwise empty string and 0.0
        /// </summary>
        /// <param name="clipFile"></param>
        /// <param name="clipTC"></param>
        /// <returns>True if Clip is in progress else false</returns>
        public bool pcf_getClipStatus(out String clipFile, out double clipTC)
        {
            // Reads the fields directly with no thread marshalling. In multi mode the reported
            // name is the shared base without channel suffix or extension.
            if (ib_clipActive == false)
            {
                clipFile = "";
                clipTC = 0.0;
                return false;
            }
            else
            {
                clipFile = this.is_singleClipFilename;
                clipTC = id_clipTimecode;
                return true;
            }
        }
        /// <summary>
        /// return the most recent record file name and timecode if recording otherwise empty string and 0.0
        /// </summary>
        /// <param name="recFile"></param>
        /// <param name="recTC"></param>
        /// <returns>True if Recording is in progress else false</returns>
        public bool pcf_getRecStatus(out String recFile, out double recTC)
        {
            // Mirrors pcf_getClipStatus for the full recording, using ib_recordActive,
            // is_singleRecordFilename and id_videoTimecode.
            if (ib_recordActive == false)
            {
                recFile = "";
                recTC = 0.0;
                return false;
            }
            else
            {
                recFile = this.is_singleRecordFilename;
                recTC = id_videoTimecode;
                return true;
            }
        }

        public String pcf_getStatus(bool writeHtml)
        {
            // Same Invoke pattern as pcf_clipStop, so the status string is built on the thread
            // that owns the form.
            if (this.InvokeRequired == true)
            {
                return (string)this.Invoke(new cf_getStatusDelegate(cf_getStatus), new object[] { writeHtml });
            }
            else
            {
                return cf_getStatus(writeHtml);
            }
        }
        private String cf_getStatus(bool writeHtml)
        {
            String	status;

            double	id_percent;

            // The 1.0 factor forces double division, so 250 remaining of 1000 gives 25.00 rather
            // than 0. A capacity of zero or less reports 0 instead of dividing.
            if( id_store_capacity > 0 ) {
                id_percent = ((1.0*id_store_remaining)/id_store_capacity)*(100.0);
            } else {
                id_percent = 0;
            }

            String machine = PelnoVoMNET.GetHostname();
            String ip = PelnoVoMNET.GetLocalIPAddress();

            // writeHtml selects HTML table rows or comma-separated key=value pairs; both forms
            // carry the same keys in the same order.
            if (writeHtml == true)
            {
                status = "<table width=100%>";
            }
            else
            {
                status = "";
            }

            // The comparison lowercases videoEncoder, so both "MJPEG" and "mjpeg" take this branch
            // and report ENCtype as MJPEG.
            if (m_appOptions.gx_encoder_dvcihd.videoEncoder.ToLower() == "mjpeg")
            {
                if (writeHtml == true)
                {
                    status += "<tr><td width=25%>ENCclass</td><td>DVR2</td></tr>"+"<tr><td width=25%>ENCtype</td><td>MJPEG</td></tr>"+"<tr><td width=25%>ENCname</td><td>"+machine+"</td></tr>"+"<tr><td width=25%>ENCip</td><td>"+ip+"</td></tr>"+"<tr><td width=25%>ENCversion</td><td>"+this.m_appOptions.gs_module_version+"</td></tr>";
                }
                else
                {
                    status += "ENCclass=DVCiHD,"+"ENCtype=MJPEG,"+"ENCname="+machine+",ENCip="+ip+",ENCversion="+this.m_appOptions.gs_module_version+",";
                }
            }
            else
            {
                if (writeHtml == true)
                {
                    status += "<tr><td width=25%>ENCclass</td><td>DVR2</td></tr>"+"<tr><td width=25%>ENCtype</td><td>"+this.m_appOptions.gx_encoder_dvcihd.videoEncoder+"</td></tr>"+"<tr><td width=25%>ENCname</td><td>"+machine+"</td></tr>"+"<tr><td width=25%>ENCip</td><td>"+ip+"</td></tr>"+"<tr><td width=25%>ENCversion</td><td>"+this.m_appOptions.gs_module_version+"</td></tr>";
                }
                else
                {
                    status += "ENCclass=DVR2,"+"ENCtype="+this.m_appOptions.gx_encoder_dvcihd.videoEncoder+",ENCname="+machine+",ENCip="+ip+",ENCversion="+this.m_appOptions.gs_module_version+",";
                }
            }

            if (writeHtml == true)
            {
                status += "<tr><td width=25%>ENCfileType</td><td>"+this.m_appOptions.gx_encoder_dvcihd.outputFileType+"</td></tr>";
                status += "<tr><td width=25%>ENCavailTypes</td><td>mp4,mpg,ts</td></tr>";
            }
            else
            {
                status += "ENCfileType="+this.m_appOptions.gx_encoder_dvcihd.outputFileType+",";
                status += "ENCavailTypes=mp4 mpg ts,";
            }

            // ENCstate is -4 when preview is inactive, 2 when preview and a full recording are
            // both active, and 1 when only preview is active. recTC and recFILE are filled only in
            // state 2.
            if (ib_previewActive == false)
            {
                if (writeHtml == true)
                {
                    status += "<tr><td width=25%>ENCstate</td><td>-4</td></tr>"+"<tr><td width=25%>segDuration</td><td>"+this.m_appOptions.gx_encoder_dvcihd.recordDuration+"</td></tr>"+"<tr><td width=25%>recTC</td><td>0.0</td></tr>"+"<tr><td width=25%>recFILE</td><td>n/a</td></tr>"+"<tr><td width=25%>storePercent</td><td>"+id_percent.ToString("F2")+"</td></tr>";
                }
                else
                {
                    status += "ENCstate=-4,"+"segDuration="+this.m_appOptions.gx_encoder_dvcihd.recordDuration+",recTC=0.0,recFILE=n/a,"+"storePercent="+id_percent.ToString("F2")+",";
                }
            }
            else
            {
                if (ib_recordActive == true)
                {
                    if (writeHtml == true)
                    {
                        status += "<tr><td width=25%>ENCstate</td><td>2</td></tr>"+"<tr><td width=25%>segDuration</td><td>"+this.m_appOptions.gx_encoder_dvcihd.recordDuration+"</td></tr>"+"<tr><td width=25%>recTC</td><td>"+this.id_videoTimecode.ToString("F2")+"</td></tr>"+"<tr><td width=25%>recFILE</td><td>"+this.is_singleRecordFilename+"</td></tr>"+"<tr><td width=25%>storePercent</td><td>"+id_percent.ToString("F2")+"</td></tr>";
                    }
                    else
                    {
                        status += "ENCstate=2,"+"segDuration="+this.m_appOptions.gx_encoder_dvcihd.recordDuration+",recTC="+this.id_videoTimecode.ToString("F2")+",recFILE="+this.is_singleRecordFilename+",storePercent="+id_percent.ToString("F2")+",";
                    }
                }
                else
                {
                    if (writeHtml == true)
                    {
                        status += "<tr><td width=25%>ENCstate</td><td>1</td></tr>"+"<tr><td width=25%>segDuration</td><td>"+this.m_appOptions.gx_encoder_dvcihd.recordDuration+"</td></tr>"+"<tr><td width=25%>recTC</td><td>0.0</td></tr>"+"<tr><td width=25%>recFILE</td><td>n/a</td></tr>"+"<tr><td width=25%>storePercent</td><td>"+id_percent.ToString("F2")+"</td></tr>";
                    }
                    else
                    {
                        status += "ENCstate=1,"+"segDuration="+this.m_appOptions.gx_encoder_dvcihd.recordDuration+",recTC=0.0,recFILE=n/a,"+"storePercent="+id_percent.ToString("F2")+",";
                    }
                }
            }

            // The clip fields come from is_singleClipFilename and id_clipTimecode, printed with
            // the default ToString rather than F2.
            if (ib_clipActive == true)
            {
                if (writeHtml == true)
                {
                    status += "<tr><td width=25%>clipTC</td><td>"+this.id_clipTimecode.ToString()+"</td></tr>"+"<tr><td width=25%>clipFILE</td><td>"+this.is_singleClipFilename+"</td></tr>";
                }
                else
                {
                    status += "clipTC="+this.id_clipTimecode.ToString()+",clipFILE="+this.is_singleClipFilename+",";
                }
            }
            else if (writeHtml == true)
            {
                status += "<tr><td width=25%>clipTC</td><td>0.0</td></tr><tr><td width=25%>clipFILE</td><td>N/A</td></tr>";
            }
            else
            {
                status += "clipTC=0.0,clipFILE=n/a,";
            }

            // The reported image size is fixed at 1920x1080; the display size comes from the first
            // entry of m_screen_size.
            int imageWidth = 1920;
            int imageHeight = 1080;

            int screenWidth = m_screen_size[0].Width;
            int screenHeight = m_screen_size[0].Height;

            if (writeHtml == true)
            {
                status += "<tr><td>imageSize</td><td>"+imageWidth.ToString()+"x"+imageHeight.ToString()+"</td></tr>"+"<tr><td>displaySize</td><td>"+screenWidth.ToString()+"x"+screenHeight.ToString()+"</td></tr>";
            }
            else
            {
                // The text form ends without a trailing comma, since displaySize is the last pair.
                status += "imageSize="+imageWidth.ToString()+"x"+imageHeight.ToString()+",displaySize="+screenWidth.ToString()+"x"+screenHeight.ToString();
            }
            
            if (writeHtml == true)
            {
                status += "</table>";
            }

            return status;
        }
		#endregion RTE Methods

		#endregion Encoder control Methods for View support

        
    }
}
