/*
 * Handles status notifications from the capture encoders and keeps the form's record, clip and
 * BBox state in step with them. cf_encCallback takes a 1-based encoder id, an event code in
 * wParam, and either a task id or an error code in lParam. In single capture mode each event is
 * matched against m_singleEncoder and the three m_single*TaskId fields; in any other mode it is
 * matched against index encId - 1 of the m_multi* arrays. A matched task is queried through
 * getInfo for its filename, file number and duration, and a companion .wav name is derived from
 * that filename to drive ix_encoder's audio start and stop calls. Buttons, status text, title,
 * GPIO, remote messages and storage status are then updated. Task ids are set to 0 once their task
 * completes, stops or fails, so later events for that id no longer match anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Net.Sockets;
using System.Management;
using System.Net.NetworkInformation;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using NAudio.Wave;
using PelnoVo;
using PelnoVo.DVCiHD;

namespace PelnoVo.DVCiHD
{ 
	public partial class DVCi2HDmain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Dispatches one encoder notification. Events in the 100 range report task lifecycle
        /// steps: start, file open, file close, stop and completion. Events in the 1000 range
        /// report task failures. Event 3 is an encoder-level fault. The whole body sits in one try,
        /// so a failure such as an out-of-range channel index, a too-short filename in Substring,
        /// or a null encoder reference is logged by the catch at the end. Any state changed before
        /// the failure stays changed and the method returns normally.
        /// </summary>
        private void cf_encCallback(int encId, int wParam, int lParam)
        {
            // Converts the 1-based encoder id to the 0-based channel index used by every m_multi*
            // and is_multi* array; encId 1 addresses index 0, encId 4 index 3. In single mode the
            // index is used only in the fatal-error message box, so no array bounds apply there.
            int iChannel = encId - 1;

            // One handler covers every case. An exception in any branch skips the remaining steps
            // of that branch, for example a later setTitle or remote message, but never escapes
            // this method.
            try
            {
                // Show callback statistics message
                switch (wParam)
                {
                    // Event 3 carries an error code in lParam, not a task id. The code is written
                    // to st_debug first, so it stays on screen whichever path is taken below,
                    // including the fatal one.
                    case 3: // encoder error
                        st_debug.Text = "CB" + encId.ToString() + " ENC ERROR @ " + wParam.ToString() + " : " + lParam.ToString();
                        // A zero code never reaches the fatal path. With retries left it requests
                        // an encoder reopen; with none left it leaves only the debug text. In both
                        // cases the break below skips the isInError step at the end of this case.
                        if (lParam == 0)
                        {
                            // A positive m_iEncoderRetryCount allows a retry. This handler only
                            // sets m_bEncoderOpenRetry and shortens the housekeeper interval;
                            // reopening the encoder is left to code that reads that flag.
                            if (m_iEncoderRetryCount > 0)
                            {
                                m_bEncoderOpenRetry = true;
                                housekeeper.Interval = 20;
                            }
                            // Leaving the switch here means a zero-code fault does not mark any
                            // encoder object as in error.
                            break;
                        }
                        else
                        {
                            // Same retry rule as for a zero code. When retries have run out, a
                            // nonzero code is treated as a hardware fault that ends the
                            // application.
                            if (m_iEncoderRetryCount > 0)
                            {
                                m_bEncoderOpenRetry = true;
                                housekeeper.Interval = 20;
                            }
                            else
                            {
                                // The message shows the 0-based channel index rather than encId,
                                // so a fault on encoder 1 reads ENCODER = 0.
                                MessageBox.Show("HARDWARE FAULT DETECTED\n\n" + "ENCODER = " + iChannel.ToString() + " ERR = " + lParam.ToString() + " Opps", "FATAL ENCODER ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                // Application.Exit returns to its caller, so execution continues
                                // to the isInError call below before the form closes.
                                Application.Exit();
                            }
                        }
                        // Every nonzero-code path ends here. The faulting channel's encoder
                        // object, or the single encoder, is told it is in error; a slot that was
                        // never created is skipped.
                        if (ii_captureMode != CaptureModes.CAPTURE_SINGLE)
                        {
                            if (m_multiEncoder[iChannel] != null)
                                m_multiEncoder[iChannel].isInError();
                        }
                        else
                        {
                            if (m_singleEncoder != null)
                                m_singleEncoder.isInError();
                        }
                        break;

                    // Events 0, 1, 2 and 101 are accepted silently, with no log line and no state
                    // change.
                    case 0:
                    case 1:
                    case 2:
                    case 101:
                        break;

                    // Any event code not listed is logged with a millisecond timestamp and
                    // otherwise ignored. Its position before case 100 has no effect, because
                    // switch labels match by value and not by order.
                    default:
                        Console.WriteLine("{0} cf_encCallback: W={1} L={2}", DateTime.Now.ToString(("yyyy-MM-dd HH:mm:ss.fff")), wParam, lParam);
                        break;

                    // Event 100 only forgets the finished task by setting its id to 0, so later
                    // events carrying that id match nothing. Unlike the stop and write-error
                    // paths, it calls no delete on the encoder and changes no flag or control. Ids
                    // are tested in record, clip, BBox order and only the first match is cleared.
                    case 100: // task complete
                        if (ii_captureMode != CaptureModes.CAPTURE_SINGLE)
                        {
                            // With no encoder object on this channel, no task can belong to it, so
                            // the event is dropped before any id comparison.
                            if (m_multiEncoder[iChannel] == null)
                                break;
                            // An lParam of 0 matches the first slot that is already 0 and writes 0
                            // back into it, so a zero task id changes nothing.
                            if (lParam == m_multiRecordTaskIds[iChannel])
                            {
                                m_multiRecordTaskIds[iChannel] = 0;
                            }
                            else
                                if (lParam == m_multiClipTaskIds[iChannel])
                            {
                                m_multiClipTaskIds[iChannel] = 0;
                            }
                            else
                                if (lParam == m_multiBBoxTaskIds[iChannel])
                            {
                                m_multiBBoxTaskIds[iChannel] = 0;
                            }
                        }
                        else
                        {
                            // Single mode needs no encoder check because nothing is called on
                            // m_singleEncoder in this case.
                            if (lParam == m_singleRecordTaskId)
                            {
                                m_singleRecordTaskId = 0;
                            }
                            else
                                if (lParam == m_singleClipTaskId)
                            {
                                m_singleClipTaskId = 0;
                            }
                            else
                                if (lParam == m_singleBBoxTaskId)
                            {
                                m_singleBBoxTaskId = 0;
                            }
                        }
                        break;

                    // Event 102 marks the start of a task. It is logged first, then matched
                    // against this channel's record, clip and BBox ids. In multi mode an unmatched
                    // id is ignored silently; in single mode it is logged as RogueTask.
                    case 102: // record start
                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_RECORDSTART " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        if (ii_captureMode != CaptureModes.CAPTURE_SINGLE)
                        {
                            // Record start in multi mode. getInfo fills taskInfo by reference and
                            // only a non-negative result is trusted. On failure the previously
                            // stored filename is shown with #000, and no resume, file-number or
                            // audio update is made.
                            if (lParam == m_multiRecordTaskIds[iChannel])
                            {
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                if (m_multiEncoder[iChannel].getInfo(m_multiRecordTaskIds[iChannel], ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    // The channel's current video filename is kept here. It is
                                    // later read for status text, remote messages and the
                                    // file-closed audio stop.
                                    this.is_multiRecordFilenames[iChannel] = eFN;
                                    this.st_filename_Text = "RECORD: [" + eFN + "] #" + taskInfo.currentFileNumber + " Recording";
                                    if (ix_recordResumeMedia != null)
                                    {
                                        // Multi-mode record start passes the task's own
                                        // currentFileDuration and the channel index to the resume
                                        // tracker, whereas single mode passes id_videoTimecode and
                                        // channel 0.
                                        ix_recordResumeMedia.update(eFN, taskInfo.currentFileDuration, iChannel);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : RECSTART.ResumeUpdate.update (" + eFN + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    // With trackRecordFileNo set, the stored record file number is
                                    // moved one past the file now being written: file #5 stores 6.
                                    // The stop handler later stores the current number without the
                                    // +1, so the saved value depends on which event ran last.
                                    if (m_appOptions.trackRecordFileNo)
                                    {
                                        m_appOptions.gx_encoder_dvcihd.recordFileNumber = taskInfo.currentFileNumber + 1;
                                    }
                                    try
                                    {
                                        // Derives the audio name by cutting off as many trailing
                                        // characters as the string from channelName("-.ts",
                                        // iChannel) has, then appending .wav. Channels whose video
                                        // names reduce to the same stem get the same audio name;
                                        // case 105 relies on this to find channels sharing one
                                        // audio file. A filename shorter than that suffix makes
                                        // Substring throw, and the local catch logs it as
                                        // AudioReStart Failed.
                                        is_singleRecordAudioFilename = eFN.Substring(0, eFN.Length - m_appOptions.channelName("-.ts", iChannel).Length) + ".wav";
                                        // The shared is_singleRecordAudioFilename is overwritten
                                        // by whichever channel started last, and the per-channel
                                        // entry is also set. Case 105 compares against both.
                                        is_multiRecordAudioFilenames[iChannel] = is_singleRecordAudioFilename;
                                        // recordStart is called once for each channel that starts,
                                        // each time with that channel's derived name. With
                                        // ix_encoder null, no audio is started and the OK line is
                                        // still logged.
                                        if (this.ix_encoder != null) this.ix_encoder.recordStart(this.is_singleRecordAudioFilename);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_RECORDSTART AudioReStart OK (" + this.is_singleRecordAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    catch
                                    {
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_RECORDSTART AudioReStart Failed (" + this.is_singleRecordAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }

                                }
                                else
                                {
                                    st_filename_Text = "RECORD: [" + is_multiRecordFilenames[iChannel] + "] #000 Recording";
                                }
                                // The two branches differ only in the record button image: 1 when
                                // pausing is not allowed, 0 when it is. Stop is enabled and shows
                                // image 0 either way.
                                if (ib_recordPauseAllowed == false)
                                {
                                    cb_stop.Enabled = true;
                                    cb_stop.ImageIndex = 0;
                                    cb_rec.ImageIndex = 1;
                                }
                                else
                                {
                                    cb_stop.Enabled = true;
                                    cb_stop.ImageIndex = 0;
                                    cb_rec.ImageIndex = 0;
                                }
                                // The rest of record start updates shared indicators: the status
                                // image, the title, the GPIO Recording output and a storage status
                                // refresh. If il_signalRemote is nonzero, two ecb messages carry
                                // this channel's filename.
                                p_spaz.Image = ix_spaz_recImage;
                                setTitle("");
                                // drive the GPIO recorder status
                                if (ix_gpio != null) ix_gpio.Recording = true;
                                // force a storage device status update
                                wf_DVRinfo_set(DBT_DEVICEARRIVAL, true);
                                // remote controller screen
                                if (il_signalRemote != 0)
                                {
                                    // Messages 12 and 10 go out in this order with the same
                                    // filename. ecb 10 is sent again on each record file open, and
                                    // ecb 9 on file close.
                                    cf_send2DDL("ecb 12 1 " + is_multiRecordFilenames[iChannel], 250);
                                    cf_send2DDL("ecb 10 0 " + is_multiRecordFilenames[iChannel], 250);
                                }
                            }
                            else
                                if (lParam == m_multiClipTaskIds[iChannel])
                            {
                                // Clip start only refreshes the status text with the name already
                                // held for this channel. The clip filename itself is captured in
                                // the file-opened case, not here.
                                this.st_filename_Text = "CLIP: [" + this.is_multiClipFilenames[iChannel] + "] Recording";
                                setTitle("");
                            }
                            else
                                if (lParam == m_multiBBoxTaskIds[iChannel])
                            {
                                // BBox start follows the same getInfo, filename and audio steps as
                                // record start. It has no resume tracker, file-number tracking,
                                // button, GPIO, storage or remote updates, and it starts audio
                                // through bboxStart instead of recordStart.
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();

                                if (m_multiEncoder[iChannel].getInfo(m_multiBBoxTaskIds[iChannel], ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);

                                    this.is_multiBBoxFilenames[iChannel] = eFN;
                                    this.st_filename_Text = "BBOX: [" + eFN + "] #" + taskInfo.currentFileNumber + " Recording";

                                    try
                                    {
                                        // Uses the same suffix-length rule as record. Both the
                                        // shared is_singleBBoxAudioFilename and this channel's
                                        // entry receive the result.
                                        is_singleBBoxAudioFilename = eFN.Substring(0, eFN.Length - m_appOptions.channelName("-.ts", iChannel).Length) + ".wav";
                                        is_multiBBoxAudioFilenames[iChannel] = is_singleBBoxAudioFilename;
                                        if (this.ix_encoder != null) this.ix_encoder.bboxStart(this.is_singleBBoxAudioFilename);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_BBOXSTART AudioReStart OK (" + this.is_singleBBoxAudioFilename + ") V=" + is_multiBBoxFilenames[iChannel] + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    catch
                                    {
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_BBOXSTART AudioReStart Failed (" + this.is_singleBBoxAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }

                                }
                                else
                                {
                                    // #??? marks a failed getInfo on the BBox path, where the
                                    // record path shows #000.
                                    st_filename_Text = "BBOX: [" + is_multiBBoxFilenames[iChannel] + "] #??? Recording";
                                }
                                setTitle("");
                            }
                            // Ends multi-mode handling of event 102. The single-mode matching
                            // below is not inside an else, so without this break control would
                            // continue into it.
                            break;
                        }
                        // Single-mode record start. The task id is compared with the three
                        // single-mode fields in record, clip, BBox order.
                        if (lParam == this.m_singleRecordTaskId)
                        {
                            dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                            if (this.m_singleEncoder.getInfo(this.m_singleRecordTaskId, ref taskInfo) >= 0)
                            {
                                string eFN = dvrENC_instance.GetString(taskInfo.filename);
                                this.is_singleRecordFilename = eFN;
                                
                                this.st_filename_Text = "RECORD: [" + this.is_singleRecordFilename + "] #" + taskInfo.currentFileNumber + " Recording";

                                if (ix_recordResumeMedia != null)
                                {
                                    // Single mode passes the running id_videoTimecode, which the
                                    // file-opened case resets to 0, and always channel 0 to the
                                    // resume tracker.
                                    ix_recordResumeMedia.update(eFN, id_videoTimecode, 0);
                                    Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : RECSTART.ResumeUpdate.update (" + eFN + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                }

                                // Same file-number rule as multi mode: one past the file being
                                // written.
                                if (m_appOptions.trackRecordFileNo)
                                {
                                    m_appOptions.gx_encoder_dvcihd.recordFileNumber = taskInfo.currentFileNumber + 1;
                                }

                                try
                                {
                                    // Single mode cuts exactly three characters before appending
                                    // .wav, so "take01.ts" becomes "take01.wav". A stored name
                                    // shorter than three characters makes Substring throw, which
                                    // the local catch logs.
                                    this.is_singleRecordAudioFilename = this.is_singleRecordFilename.Substring(0, this.is_singleRecordFilename.Length - 3) + ".wav";
                                    if (this.ix_encoder != null) this.ix_encoder.recordStart(this.is_singleRecordAudioFilename);
                                    Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_RECORDSTART AudioReStart OK (" + this.is_singleRecordAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                }
                                catch
                                {
                                    Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_RECORDSTART AudioReStart Failed (" + this.is_singleRecordAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                }

                            }
                            else
                            {
                                this.st_filename_Text = "RECORD: [" + this.is_singleRecordFilename + "] #000 Recording";
                            }
                            // Same button rule as multi mode: only the record image depends on
                            // whether pausing is allowed.
                            if (this.ib_recordPauseAllowed == false)
                            {
                                this.cb_stop.Enabled = true;
                                this.cb_stop.ImageIndex = 0;
                                this.cb_rec.ImageIndex = 1;
                            }
                            else
                            {
                                this.cb_stop.Enabled = true;
                                this.cb_stop.ImageIndex = 0;
                                this.cb_rec.ImageIndex = 0;
                            }
                            this.p_spaz.Image = this.ix_spaz_recImage;
                            setTitle("");
                            // drive the GPIO recorder status
                            if (this.ix_gpio != null) this.ix_gpio.Recording = true;
                            // force a storage devide status update
                            wf_DVRinfo_set(DBT_DEVICEARRIVAL, true);
                            // remote controller screen
                            if (il_signalRemote != 0)
                            {
                                cf_send2DDL("ecb 12 1 " + this.is_singleRecordFilename, 250);
                                cf_send2DDL("ecb 10 0 " + this.is_singleRecordFilename, 250);
                            }
                        }
                        else
                            if (lParam == this.m_singleClipTaskId)
                        {
                            // As in multi mode, clip start only re-shows the clip filename
                            // captured when the clip file was opened.
                            this.st_filename_Text = "CLIP: [" + this.is_singleClipFilename + "] Recording";
                            setTitle("");
                        }
                        else
                            if (lParam == this.m_singleBBoxTaskId)
                        {
                            // Single-mode BBox start reads the task's filename, shows it with the
                            // file number, then starts BBox audio under a derived .wav name.
                            dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                            if (this.m_singleEncoder.getInfo(this.m_singleBBoxTaskId, ref taskInfo) >= 0)
                            {
                                string eFN = dvrENC_instance.GetString(taskInfo.filename);
                                this.is_singleBBoxFilename = eFN;
                                this.st_filename_Text = "BBOX: [" + this.is_singleBBoxFilename + "] #" + taskInfo.currentFileNumber + " Recording";

                                // Here the audio name is derived before the try. A name shorter
                                // than three characters throws to the method-wide catch, which
                                // also skips the setTitle below. Only bboxStart and its log line
                                // are covered by the local catch.
                                this.is_singleBBoxAudioFilename = this.is_singleBBoxFilename.Substring(0, this.is_singleBBoxFilename.Length - 3) + ".wav";
                                try
                                {
                                    if (this.ix_encoder != null) this.ix_encoder.bboxStart(this.is_singleBBoxAudioFilename);
                                    Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_BBOXSTART AudioReStart OK (" + this.is_singleBBoxAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                }
                                catch
                                {
                                    Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_BBOXSTART AudioReStart Failed (" + this.is_singleBBoxAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                }

                            }
                            else
                            {
                                // When getInfo fails, the log line still shows the previous BBox
                                // audio name and the status text uses #???.
                                Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_BBOXSTART AudioReStart NoTaskInfo (" + this.is_singleBBoxAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                this.st_filename_Text = "BBOX: [" + this.is_singleBBoxFilename + "] #??? Recording";
                            }
                            setTitle("");
                        }
                        else
                        {
                            // A task id matching none of the single-mode fields is logged as
                            // RogueTask and has no other effect.
                            Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_RECORDSTART RogueTask " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        }
                            break;

                    // Event 103 ends a task. It reports the final file number and duration,
                    // deletes the task on its encoder and sets its id to 0. Once nothing of that
                    // kind remains active, it resets the related flags and controls.
                    case 103: // record stop
                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_RECORDSTOP " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        if (ii_captureMode != CaptureModes.CAPTURE_SINGLE)
                        {
                            if (lParam == m_multiRecordTaskIds[iChannel])
                            {
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                // On failure the stored channel filename is shown with #0 @ 0
                                // instead of live task data.
                                if (m_multiEncoder[iChannel].getInfo(m_multiRecordTaskIds[iChannel], ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    // Stop stores currentFileNumber itself, while start stored
                                    // currentFileNumber + 1.
                                    if (m_appOptions.trackRecordFileNo)
                                    {
                                        m_appOptions.gx_encoder_dvcihd.recordFileNumber = taskInfo.currentFileNumber;
                                    }
                                    // The media timer stops only when no clip is running, so a
                                    // clip recorded alongside keeps its timer. Both branches set
                                    // the same status text.
                                    if (!ib_clipActive)
                                    {
                                        this.st_filename_Text = "RECORD: Stopped. [" + eFN + "] #" + taskInfo.currentFileNumber + " @ " + taskInfo.currentFileDuration;
                                        this.mediaTimer.Enabled = false;
                                    }
                                    else
                                    {
                                        this.st_filename_Text = "RECORD: Stopped. [" + eFN + "] #" + taskInfo.currentFileNumber + " @ " + taskInfo.currentFileDuration;
                                    }
                                }
                                else
                                {
                                    if (!ib_clipActive)
                                    {
                                        this.st_filename_Text = "RECORD: Stopped. [" + this.is_multiRecordFilenames[iChannel] + "] #0 @ 0";
                                        this.mediaTimer.Enabled = false;
                                    }
                                    else
                                    {
                                        this.st_filename_Text = "RECORD: Stopped. [" + this.is_multiRecordFilenames[iChannel] + "] #0 @ 0";
                                    }
                                }
                                // The task is released on the encoder before its id is set to 0.
                                // delete needs the id still held in the array, so these two lines
                                // cannot swap.
                                m_multiEncoder[iChannel].delete(m_multiRecordTaskIds[iChannel]); // release it
                                m_multiRecordTaskIds[iChannel] = 0; // and forget it

                                // Ensure all channels are done
                                if (cf_recordActive() == false)
                                {
                                    // Reached only when cf_recordActive reports no record task
                                    // left, which it is asked after this channel's id was set to
                                    // 0. The global record state is reset here. If the recording
                                    // was paused, stop stays enabled so the pause can still be
                                    // ended from the button.
                                    ib_recordActive = false;
                                    if (ib_recordPaused == false)
                                    {
                                        this.cb_stop.Enabled = false;
                                        this.cb_stop.ImageIndex = 1;
                                        this.cb_rec.ImageIndex = 0;
                                    }
                                    else
                                    {
                                        this.cb_stop.Enabled = true;
                                        this.cb_stop.ImageIndex = 0;
                                        this.cb_rec.ImageIndex = 0;
                                    }
                                    // ib_recordStopping is reset to 0 together with
                                    // ib_recordActive, so a later stop request starts from a clean
                                    // state.
                                    ib_recordStopping = 0;
                                    p_spaz.Image = ix_spaz_stopImage;
                                    // Shutdown prevention ends only if no clip still needs it. The
                                    // clip paths apply the mirror rule using ib_recordActive.
                                    if (ib_clipActive == false)
                                    {
                                        PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                                    }
                                    setTitle("");
                                }
                                // force a storage devide status update
                                wf_DVRinfo_set(8192, true);
                            }
                            else
                                if (lParam == m_multiClipTaskIds[iChannel])
                            {
                                // Clip stop prefers the task's filename and falls back to the
                                // stored clip name when getInfo fails. The duration shown in that
                                // case is whatever taskInfo holds after the failed call.
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                String eFN = "";
                                if (m_multiEncoder[iChannel].getInfo(m_multiClipTaskIds[iChannel], ref taskInfo) >= 0)
                                {
                                    eFN = dvrENC_instance.GetString(taskInfo.filename);
                                }
                                else
                                {
                                    eFN = this.is_multiClipFilenames[iChannel];
                                }
                                this.st_filename_Text = "CLIP: Stopped. [" + eFN + "] @ " + taskInfo.currentFileDuration;
                                m_multiEncoder[iChannel].delete(m_multiClipTaskIds[iChannel]); // release it
                                m_multiClipTaskIds[iChannel] = 0; // and forget it
                                // Clip flags and the clip button are reset only when cf_clipActive
                                // reports no clip task left on any channel; a channel whose clip
                                // is still running keeps them as they are.
                                if (cf_clipActive() == false)
                                {
                                    ib_clipActive = false;
                                    ib_clipStopping = 0;
                                    // adjust pause button UI to reflect normal state
                                    if (ib_clipPaused)
                                    {
                                        // A paused clip keeps the PAUSED caption and the resume
                                        // tooltip. Otherwise the button returns to its start-clip
                                        // caption and tooltip.
                                        cb_clip.Text = "PAUSED";
                                        toolTip1.SetToolTip(this.cb_clip, "PRESS to RESUME paused recording. PRESS with CTRL KEY to END CLIP NOW");
                                    }
                                    else
                                    {
                                        cb_clip.Text = "CLIP";
                                        toolTip1.SetToolTip(this.cb_clip, "PRESS to START CLIP recording");
                                    }
                                    if (ib_recordActive == false)
                                    {
                                        PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                                    }
                                    setTitle("");
                                }
                                // These two ecb messages go out on every clip stop, whether or not
                                // il_signalRemote is set, unlike the record messages.
                                cf_send2DDL("ecb 1009 1 " + eFN, 250);
                                cf_send2DDL("ecb 1011 1 " + eFN, 250);
                                // force a storage devide status update
                                wf_DVRinfo_set(8192, true);
                            }
                            else
                                if (lParam == m_multiBBoxTaskIds[iChannel])
                            {
                                // BBox stop in multi mode updates the status text and clears
                                // ib_bboxActive once no BBox task is left. The media timer stops
                                // only when neither a clip nor a recording is active. BBox audio
                                // is stopped in the file-closed case instead.
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                if (m_multiEncoder[iChannel].getInfo(m_multiBBoxTaskIds[iChannel], ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    if (!ib_clipActive && !ib_recordActive)
                                    {
                                        this.st_filename_Text = "BBOX: Stopped. [" + eFN + "] #" + taskInfo.currentFileNumber + " @ " + taskInfo.currentFileDuration;
                                        this.mediaTimer.Enabled = false;
                                    }
                                    else
                                    {
                                        this.st_filename_Text = "BBOX: Stopped. [" + eFN + "] #" + taskInfo.currentFileNumber + " @ " + taskInfo.currentFileDuration;
                                    }
                                }
                                else
                                {
                                    if (!ib_clipActive && !ib_recordActive)
                                    {
                                        this.st_filename_Text = "BBOX: Stopped. [" + this.is_multiBBoxFilenames[iChannel] + "] #0 @ 0";
                                        this.mediaTimer.Enabled = false;
                                    }
                                    else
                                    {
                                        this.st_filename_Text = "BBOX: Stopped. [" + this.is_multiBBoxFilenames[iChannel] + "] #0 @ 0";
                                    }
                                }
                                m_multiEncoder[iChannel].delete(m_multiBBoxTaskIds[iChannel]); // release it
                                m_multiBBoxTaskIds[iChannel] = 0; // and forget it
                                // cf_bboxActive is asked after this channel's id was set to 0, so
                                // this channel no longer counts as active.
                                if (cf_bboxActive() == false)
                                {
                                    ib_bboxActive = false;
                                    setTitle("");
                                }
                            }
                        }
                        else // (ii_captureMode == CAPTURE_SINGLE)
                        {

                            // Single-mode record stop clears the GPIO Recording output before
                            // reading task info. Record state is then reset directly, without a
                            // cf_recordActive check, because only one encoder exists.
                            if (lParam == this.m_singleRecordTaskId)
                            {

                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                if (ix_gpio != null) ix_gpio.Recording = false;
                                // Same reporting as in multi mode, with the single stored filename
                                // as fallback.
                                if (this.m_singleEncoder.getInfo(this.m_singleRecordTaskId, ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    if (m_appOptions.trackRecordFileNo)
                                    {
                                        m_appOptions.gx_encoder_dvcihd.recordFileNumber = taskInfo.currentFileNumber;
                                    }
                                    if (!ib_clipActive)
                                    {
                                        this.st_filename_Text = "RECORD: Stopped. [" + eFN + "] #" + taskInfo.currentFileNumber + " @ " + taskInfo.currentFileDuration;
                                        this.mediaTimer.Enabled = false;
                                    }
                                    else
                                    {
                                        this.st_filename_Text = "RECORD: Stopped. [" + eFN + "] #" + taskInfo.currentFileNumber + " @ " + taskInfo.currentFileDuration;
                                    }
                                }
                                else
                                {
                                    if (!ib_clipActive)
                                    {
                                        this.st_filename_Text = "RECORD: Stopped. [" + this.is_singleRecordFilename + "] #0 @ 0";
                                        this.mediaTimer.Enabled = false;
                                    }
                                    else
                                    {
                                        this.st_filename_Text = "RECORD: Stopped. [" + this.is_singleRecordFilename + "] #0 @ 0";
                                    }
                                }
                                // Released first, then forgotten, so delete still receives the
                                // live id.
                                this.m_singleEncoder.delete(this.m_singleRecordTaskId); // release it
                                this.m_singleRecordTaskId = 0; // and forget it
                                ib_recordActive = false;
                                ib_recordStopping = 0;
                                // Same button rule as in multi mode: a paused recording keeps stop
                                // enabled.
                                if (this.ib_recordPaused == false)
                                {
                                    this.cb_stop.Enabled = false;
                                    this.cb_stop.ImageIndex = 1;
                                    this.cb_rec.ImageIndex = 0;
                                }
                                else
                                {
                                    this.cb_stop.Enabled = true;
                                    this.cb_stop.ImageIndex = 0;
                                    this.cb_rec.ImageIndex = 0;
                                }
                                p_spaz.Image = ix_spaz_stopImage;
                                // Shutdown prevention stays in place while a clip is active.
                                if (ib_clipActive == false)
                                {
                                    PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                                }
                                setTitle("");
                                // remote controller screen
                                if (il_signalRemote != 0)
                                {
                                    // Single-mode stop sends ecb 9 and ecb 11; multi-mode stop
                                    // sends neither, and multi-mode file close sends ecb 9.
                                    cf_send2DDL("ecb 9 0 " + this.is_singleRecordFilename, 250);
                                    cf_send2DDL("ecb 11 0 " + this.is_singleRecordFilename, 250);
                                }
                                // force a storage devide status update
                                wf_DVRinfo_set(8192, true);
                            }
                            else
                                if (lParam == this.m_singleClipTaskId)
                            {

                                // Single-mode clip stop mirrors multi mode: the task's filename is
                                // preferred, and the stored clip name is the fallback.
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                String eFN = "";

                                if (this.m_singleEncoder.getInfo(this.m_singleClipTaskId, ref taskInfo) >= 0)
                                {
                                    eFN = dvrENC_instance.GetString(taskInfo.filename);
                                }
                                else
                                {
                                    eFN = this.is_singleClipFilename;
                                }

                                this.st_filename_Text = "CLIP: Stopped. [" + eFN + "] @ " + taskInfo.currentFileDuration;
                                this.m_singleEncoder.delete(this.m_singleClipTaskId); // release it
                                this.m_singleClipTaskId = 0; // and forget it
                                // With one encoder the clip is known to be over, so the clip flags
                                // are cleared without a cf_clipActive check.
                                ib_clipActive = false;
                                ib_clipStopping = 0;

                                // adjust button UI to reflect normal state
                                if (ib_clipPaused)
                                {
                                    cb_clip.Text = "PAUSED";
                                    toolTip1.SetToolTip(this.cb_clip, "PRESS to RESUME paused recording. PRESS with CTRL KEY to END CLIP NOW");
                                }
                                else
                                {
                                    cb_clip.Text = "CLIP";
                                    toolTip1.SetToolTip(this.cb_clip, "PRESS to START CLIP recording");
                                }
                                // Shutdown prevention stays in place while a recording is active.
                                if (ib_recordActive == false)
                                {
                                    PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                                }
                                // remote controller screen
                                cf_send2DDL("ecb 1009 1 " + eFN, 250);
                                // The clip ecb messages are sent without checking il_signalRemote,
                                // as in multi mode.
                                cf_send2DDL("ecb 1011 1 " + eFN, 250);
                                setTitle("");
                                // force a storage devide status update
                                wf_DVRinfo_set(8192, true);
                            }
                            else
                                if (lParam == this.m_singleBBoxTaskId)
                            {
                                // Single-mode BBox stop also stops the BBox audio here and may
                                // queue transcoding. bboxStop is called again from the file-closed
                                // case for this task.
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                if (this.m_singleEncoder.getInfo(this.m_singleBBoxTaskId, ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    // An empty task filename is replaced by a marked fallback: the
                                    // stored BBox name prefixed with (NoTaskFilename), or
                                    // (NoFilenameAvailable) when that name is empty too. The
                                    // fallback is used only for display and logging.
                                    if (eFN == "")
                                    {
                                        if (is_singleBBoxFilename != "")
                                            eFN = "(NoTaskFilename)" + is_singleBBoxFilename;
                                        else
                                            eFN = "(NoFilenameAvailable)";
                                    }

                                    // The media timer stops only when neither a clip nor a
                                    // recording still needs it. Both branches show and log the
                                    // same text.
                                    if (!ib_clipActive && !ib_recordActive)
                                    {
                                        this.st_filename_Text = "BBOX: Stopped. [" + eFN + "] #" + taskInfo.currentFileNumber + " @ " + taskInfo.currentFileDuration;
                                        this.mediaTimer.Enabled = false;
                                        Console.WriteLine("BBOX: Stopped. [" + eFN + "] #" + taskInfo.currentFileNumber + " @ " + taskInfo.currentFileDuration);
                                    }
                                    else
                                    {
                                        this.st_filename_Text = "BBOX: Stopped. [" + eFN + "] #" + taskInfo.currentFileNumber + " @ " + taskInfo.currentFileDuration;
                                        Console.WriteLine("BBOX: Stopped. [" + eFN + "] #" + taskInfo.currentFileNumber + " @ " + taskInfo.currentFileDuration);
                                    }
                                }
                                else
                                {
                                    // #? @ 0 marks missing task info on this path.
                                    if (!ib_clipActive && !ib_recordActive)
                                    {
                                        this.st_filename_Text = "BBOX: Stopped. [" + this.is_singleBBoxFilename + "] #? @ 0";
                                        this.mediaTimer.Enabled = false;
                                        Console.WriteLine("BBOX: Stopped. [" + this.is_singleBBoxFilename + "] #? @ 0");
                                    }
                                    else
                                    {
                                        this.st_filename_Text = "BBOX: Stopped. [" + this.is_singleBBoxFilename + "] #? @ 0";
                                        Console.WriteLine("BBOX: Stopped. [" + this.is_singleBBoxFilename + "] #? @ 0");
                                    }
                                }
                                // signal the AudioWriter to flush and save last audio segment
                                if (this.ix_encoder != null)
                                {
                                    // bboxStop receives the transcode flag and the names stored at
                                    // start and file open, not eFN. Transcoding is queued only
                                    // when m_bboxTranscode is set.
                                    this.ix_encoder.bboxStop(m_bboxTranscode, is_singleBBoxFilename, is_singleBBoxAudioFilename, m_appOptions.gx_encoder_dvcihd.outputFileType);
                                    if (m_bboxTranscode)
                                    {
                                        this.timerTranscodeQ.Enabled = true;
                                        m_bTranscoding = true;
                                    }
                                }
                                // The task is released after the audio stop and before its id is
                                // set to 0.
                                this.m_singleEncoder.delete(this.m_singleBBoxTaskId); // release it
                                this.m_singleBBoxTaskId = 0; // and forget it
                                ib_bboxActive = false;
                                setTitle("");
                            }
                        }
                        break;

                    // Event 104 reports that a task opened an output file. The filename is
                    // re-read, timing counters are reset where noted, and audio is restarted under
                    // a name derived from the new file.
                    case 104: // file opened
                        if (ii_captureMode != CaptureModes.CAPTURE_SINGLE)
                        {
                            if (lParam == m_multiRecordTaskIds[iChannel])
                            {
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                // Only channel 0 resets the record start time and video timecode,
                                // so channel 0 is the timing reference. File opens on other
                                // channels leave both running.
                                if (iChannel == 0)
                                {
                                    il_recFileStartTime = PelnoVoMNET.GetTime();
                                    id_videoTimecode = 0;
                                }
                                if (m_multiEncoder[iChannel].getInfo(m_multiRecordTaskIds[iChannel], ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    this.is_multiRecordFilenames[iChannel] = eFN;

                                    this.st_filename_Text = "RECORD: [" + is_multiRecordFilenames[iChannel] + "] #" + taskInfo.currentFileNumber + " Recording";
                                    if (ix_recordResumeMedia != null)
                                    {
                                        // For channel 0 the timecode passed is the 0 just set; for
                                        // other channels it is whatever id_videoTimecode has
                                        // reached.
                                        ix_recordResumeMedia.update(eFN, id_videoTimecode, iChannel);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : FNUPD= (" + eFN + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    // The audio name is derived outside the try here. A too-short
                                    // filename throws to the method-wide catch, which skips
                                    // setTitle and the remote message.
                                    is_singleRecordAudioFilename = is_multiRecordFilenames[iChannel].Substring(0, is_multiRecordFilenames[iChannel].Length - m_appOptions.channelName("-.ts", iChannel).Length) + ".wav";
                                    is_multiRecordAudioFilenames[iChannel] = is_singleRecordAudioFilename;
                                    try
                                    {
                                        if (ix_encoder != null) ix_encoder.recordStart(is_singleRecordAudioFilename);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_FILEOPEN (" + this.is_singleRecordAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    catch
                                    {
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_FILEOPEN AUDIO-OPEN **FAILED** " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                }
                                else
                                {
                                    // Without task info only st_debug records the failure. Stored
                                    // names and audio are left unchanged.
                                    this.st_debug.Text = "REC : DNG_WRITER_FILEOPEN # no info";
                                }
                                setTitle("");
                                // remote controller screen
                                if (il_signalRemote != 0)
                                {
                                    // On each record file open the remote receives ecb 10 with the
                                    // new channel filename.
                                    cf_send2DDL("ecb 10 0 " + this.is_multiRecordFilenames[iChannel], 250);
                                }
                            }
                            else
                                if (lParam == m_multiClipTaskIds[iChannel])
                            {
                                // Clip file open stores the clip filename that clip start and clip
                                // stop later show, and updates the clip resume tracker. No clip
                                // audio is started here.
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                if (m_multiEncoder[iChannel].getInfo(m_multiClipTaskIds[iChannel], ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    this.is_multiClipFilenames[iChannel] = eFN;
                                    // As for record, only channel 0 resets the clip timecode. Here
                                    // the reset happens only after getInfo succeeds.
                                    if (iChannel == 0)
                                    {
                                        id_clipTimecode = 0;
                                    }
                                    if (ix_clipResumeMedia != null)
                                    {
                                        ix_clipResumeMedia.update(eFN, id_clipTimecode, iChannel);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : FNUPD= (" + eFN + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    this.st_filename_Text = "CLIP: [" + eFN + "] Recording";
                                }
                                else
                                {
                                    this.st_debug.Text = "CLIP : DNG_WRITER_FILEOPEN # no info";
                                }
                            }
                            else
                                if (lParam == m_multiBBoxTaskIds[iChannel])
                            {
                                // BBox file open follows record file open: channel 0 resets the
                                // BBox start time and timecode, and each channel stores its
                                // filename and restarts BBox audio.
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                if (iChannel == 0)
                                {
                                    il_BBoxFileStartTime = PelnoVoMNET.GetTime();
                                    id_BBoxTimecode = 0;
                                }
                                if (m_multiEncoder[iChannel].getInfo(m_multiBBoxTaskIds[iChannel], ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    this.is_multiBBoxFilenames[iChannel] = eFN;
                                    this.st_filename_Text = "BBOX: [" + is_multiBBoxFilenames[iChannel] + "] #" + taskInfo.currentFileNumber + " Recording";
                                    // Same suffix-length rule as record, and it is also outside
                                    // the try, so a too-short name ends in the method-wide catch.
                                    is_singleBBoxAudioFilename = is_multiBBoxFilenames[iChannel].Substring(0, is_multiBBoxFilenames[iChannel].Length - m_appOptions.channelName("-.ts", iChannel).Length) + ".wav";
                                    is_multiBBoxAudioFilenames[iChannel] = is_singleBBoxAudioFilename; 
                                    try
                                    {
                                        if (ix_encoder != null) ix_encoder.bboxStart(this.is_singleBBoxAudioFilename);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_BBOXFILEOPEN (" + this.is_singleBBoxAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    catch
                                    {
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_BBOXFILEOPEN AUDIO-OPEN **FAILED** " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                }
                                else
                                {
                                    this.st_debug.Text = "BBOX : DNG_WRITER_FILEOPEN # no info";
                                }
                                setTitle("");
                            }
                        }
                        else // (ii_captureMode == CAPTURE_SINGLE)
                        {
                            if (lParam == m_singleRecordTaskId)
                            {

                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                // Single mode resets the record start time and timecode on every
                                // record file open, before asking for task info.
                                il_recFileStartTime = PelnoVoMNET.GetTime();
                                id_videoTimecode = 0;
                                if (m_singleEncoder.getInfo(m_singleRecordTaskId, ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    this.is_singleRecordFilename = eFN;
                                    this.st_filename_Text = "RECORD: [" + this.is_singleRecordFilename + "] #" + taskInfo.currentFileNumber + " Recording";
                                    if (ix_recordResumeMedia != null)
                                    {
                                        ix_recordResumeMedia.update(eFN, id_videoTimecode, 0);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : ix_recordResumeMedia.update (" + eFN + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    // remote controller screen
                                    if (il_signalRemote != 0)
                                    {
                                        // The remote message is sent before the audio restart, so
                                        // a failed restart does not suppress it.
                                        cf_send2DDL("ecb 10 0 " + this.is_singleRecordFilename, 250);
                                    }
                                    try
                                    {
                                        // Three characters are cut before .wav is appended; a
                                        // Substring failure is caught locally here.
                                        this.is_singleRecordAudioFilename = this.is_singleRecordFilename.Substring(0, this.is_singleRecordFilename.Length - 3) + ".wav";
                                        if (this.ix_encoder != null) this.ix_encoder.recordStart(this.is_singleRecordAudioFilename);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_FILEOPEN (" + this.is_singleRecordAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    catch
                                    {
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_FILEOPEN AUDIO-OPEN **FAILED** " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }

                                }
                                else
                                {
                                    this.st_debug.Text = "REC : DNG_WRITER_FILEOPEN # no info";
                                }
                                // setTitle and the storage refresh run whether or not getInfo
                                // succeeded.
                                setTitle("");
                                // force a storage devide status update
                                wf_DVRinfo_set(DBT_DEVICEARRIVAL, true);
                            }
                            else
                                if (lParam == this.m_singleClipTaskId)
                            {
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                if (this.m_singleEncoder.getInfo(this.m_singleClipTaskId, ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    this.is_singleClipFilename = eFN;
                                    // Unlike the record timecode, the clip timecode is reset only
                                    // when task info is available.
                                    this.id_clipTimecode = 0;
                                    if (ix_clipResumeMedia != null)
                                    {
                                        ix_clipResumeMedia.update(eFN, id_clipTimecode, 0);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : ix_clipResumeMedia.update (" + eFN + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    this.st_filename_Text = "CLIP: [" + this.is_singleClipFilename + "] Recording";
                                }
                                else
                                {
                                    this.st_debug.Text = "CLIP : DNG_WRITER_FILEOPEN # no info";
                                }
                                // [ No DDL needed ]
                                // force a storage devide status update
                                wf_DVRinfo_set(65536, true);
                            }
                                else
                                    if (lParam == this.m_singleBBoxTaskId)
                            {
                                dvrENC_instance.dvrENC_task_t taskInfo = new dvrENC_instance.dvrENC_task_t();
                                // Single-mode BBox file open resets the BBox start time and
                                // timecode before asking for task info.
                                il_BBoxFileStartTime = PelnoVoMNET.GetTime();
                                id_BBoxTimecode = 0;
                                if (this.m_singleEncoder.getInfo(this.m_singleBBoxTaskId, ref taskInfo) >= 0)
                                {
                                    String eFN = dvrENC_instance.GetString(taskInfo.filename);
                                    this.is_singleBBoxFilename = eFN;
                                    this.st_filename_Text = "BBOX: [" + this.is_singleBBoxFilename + "] #" + taskInfo.currentFileNumber + " Recording";
                                    try
                                    {
                                        // Derived inside the try here, unlike the single-mode BBox
                                        // start path, so a too-short name is logged as AUDIO-OPEN
                                        // **FAILED**.
                                        this.is_singleBBoxAudioFilename = this.is_singleBBoxFilename.Substring(0, this.is_singleBBoxFilename.Length - 3) + ".wav";
                                        if (this.ix_encoder != null) this.ix_encoder.bboxStart(this.is_singleBBoxAudioFilename);
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_BBOXFILEOPEN (" + this.is_singleBBoxAudioFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                    catch
                                    {
                                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_BBOXFILEOPEN AUDIO-OPEN **FAILED** " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    }
                                }
                                else
                                {
                                    // The log keeps the previous BBox filename for reference,
                                    // since no new one is known.
                                    Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_BBOXFILEOPEN NoInfo (was " + this.is_singleBBoxFilename + ") " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                                    this.st_debug.Text = "BBOX : DNG_WRITER_FILEOPEN # no info";
                                }
                                setTitle("");
                            }
                        }
                        break;

                    // Event 105 reports that a task closed a file; its work is on the audio side.
                    // The matching audio file is stopped through ix_encoder and transcoding is
                    // queued. In multi mode several channels can share one audio file, so
                    // bAllChans tracks whether this channel is the last one using it.
                    case 105: // file closed
                        Console.WriteLine("CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_FILECLOSE " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                        if (ii_captureMode != CaptureModes.CAPTURE_SINGLE)
                        {
                            // bAllChans starts true and becomes false when any channel still holds
                            // the same audio name after this channel's entry has been cleared.
                            Boolean bAllChans = true ;
                            if (lParam == m_multiRecordTaskIds[iChannel])
                            {
                                // The channel's audio name is captured and cleared before the
                                // scan, so this channel does not count itself. If the entry was
                                // already empty, the cleared entry still matches the empty cAudFn.
                                String cAudFn = is_multiRecordAudioFilenames[iChannel];
                                is_multiRecordAudioFilenames[iChannel] = "";
                                if (this.ix_encoder != null)
                                {
                                    // Visits indexes 0 to 3, so m_multiEncoder and the audio-name
                                    // arrays need at least four entries. Each channel still
                                    // writing the same audio file gets endSegment and sets
                                    // bAllChans false. If channels 0 and 1 share "show.wav" and
                                    // channel 0 closes first, channel 1 gets endSegment and
                                    // bAllChans is false. When channel 1 closes afterwards, no
                                    // match remains and bAllChans stays true.
                                    for (int i = 0; i < 4; i++)
                                    {
                                        if (m_multiEncoder[i] != null)
                                        {
                                            if (is_multiRecordAudioFilenames[i] == cAudFn)
                                            {
                                                m_multiEncoder[i].endSegment(m_multiRecordTaskIds[i]);
                                                bAllChans = false;
                                            }
                                        }
                                    }

                                    // The second argument of recordMultiStop is true only when
                                    // cAudFn equals the shared single audio name. That name is
                                    // cleared first, so a later channel closing the same file
                                    // passes false.
                                    if (is_singleRecordAudioFilename == cAudFn)
                                    {
                                        is_singleRecordAudioFilename = "";
                                        this.ix_encoder.recordMultiStop(m_appOptions.transcodeEnable, true, bAllChans, this.is_multiRecordFilenames[iChannel], cAudFn, m_appOptions.gx_encoder_dvcihd.outputFileType);
                                    }
                                    else
                                    {
                                        this.ix_encoder.recordMultiStop(m_appOptions.transcodeEnable, false, bAllChans, this.is_multiRecordFilenames[iChannel], cAudFn, m_appOptions.gx_encoder_dvcihd.outputFileType);
                                    }
                                    // do a recordFinish now if we are pausing ...
                                    if (bAllChans && ib_recordPauseAllowed && ib_recordPauseEnding)
                                    {
                                        // The pause-ending finish runs only on the last channel
                                        // (bAllChans), and only with pausing allowed and a pause
                                        // end requested. It clears the request, calls
                                        // cf_recordFinish, drops the resume tracker and re-enables
                                        // the record button.
                                        ib_recordPauseEnding = false;
                                        this.cf_recordFinish(null);
                                        this.ix_recordResumeMedia = null;
                                        this.cb_rec.Enabled = true;
                                        this.cb_rec.ImageIndex = 0;
                                    }
                                    // Transcoding is queued on every record file close regardless
                                    // of m_appOptions.transcodeEnable; that flag is passed to
                                    // recordMultiStop instead.
                                    this.timerTranscodeQ.Enabled = true;
                                    m_bTranscoding = true;

                                    // remote controller screen
                                    if (il_signalRemote != 0)
                                    {
                                        // The remote gets ecb 9 from each channel that closes a
                                        // record file.
                                        cf_send2DDL("ecb 9 0 " + this.is_multiRecordFilenames[iChannel], 250);
                                    }
                                }
                            }
                            else
                                if (lParam == m_multiClipTaskIds[iChannel])
                            {
                                // Clip close follows the record pattern: capture and clear this
                                // channel's clip audio name, then look for other channels sharing
                                // it.
                                String cAudFn = is_multiClipAudioFilenames[iChannel];
                                is_multiClipAudioFilenames[iChannel] = "";
                                if (this.ix_encoder != null)
                                {
                                    // The clip scan stops at the first other channel with the same
                                    // audio name. Unlike the record and BBox scans, it calls no
                                    // endSegment.
                                    for (int i = 0; i < 4; i++)
                                    {
                                        if (m_multiEncoder[i] != null)
                                        {
                                            if (is_multiClipAudioFilenames[i] == cAudFn)
                                            {
                                                bAllChans = false;
                                                break;
                                            }
                                        }
                                    }
                                    // clipMultiStop has no first-channel argument. It receives the
                                    // transcode flag, bAllChans and both names.
                                    this.ix_encoder.clipMultiStop(m_appOptions.transcodeEnable, bAllChans, this.is_multiClipFilenames[iChannel], cAudFn, m_appOptions.gx_encoder_dvcihd.outputFileType);
                                    // finish the clip now if we are pausing ...
                                    if (bAllChans && ib_clipPauseAllowed && ib_clipPauseEnding)
                                    {
                                        // The clip pause-ending finish mirrors the record one, on
                                        // the last channel only, but has no button to re-enable.
                                        ib_clipPauseEnding = false;
                                        this.cf_clipFinish(null);
                                        this.ix_clipResumeMedia = null;
                                    }
                                    this.timerTranscodeQ.Enabled = true;
                                    m_bTranscoding = true;
                                }
                            }
                            else
                                if (lParam == m_multiBBoxTaskIds[iChannel])
                            {
                                // BBox close follows the record pattern, including endSegment for
                                // each channel still sharing the audio file.
                                String cAudFn = is_multiBBoxAudioFilenames[iChannel];
                                is_multiBBoxAudioFilenames[iChannel] = "";
                                if (this.ix_encoder != null)
                                {
                                    for (int i = 0; i < 4; i++)
                                    {
                                        if (m_multiEncoder[i] != null)
                                        {
                                            if (is_multiBBoxAudioFilenames[i] == cAudFn)
                                            {
                                                m_multiEncoder[i].endSegment(m_multiBBoxTaskIds[i]);
                                                bAllChans = false;
                                            }
                                        }
                                    }

                                    // if its the main channel, stop it now
                                    if (is_singleBBoxAudioFilename == cAudFn)
                                    {
                                        // The shared BBox audio name is cleared when it matches,
                                        // so only the first channel closing that file passes true
                                        // to bboxMultiStop.
                                        is_singleBBoxAudioFilename = "";
                                        this.ix_encoder.bboxMultiStop(m_bboxTranscode, true, bAllChans, this.is_multiBBoxFilenames[iChannel], cAudFn, m_appOptions.gx_encoder_dvcihd.outputFileType);
                                        Console.WriteLine("BB - Stop First Done");
                                    }
                                    else
                                    {
                                        this.ix_encoder.bboxMultiStop(m_bboxTranscode, false, bAllChans, this.is_multiBBoxFilenames[iChannel], cAudFn, m_appOptions.gx_encoder_dvcihd.outputFileType);
                                    }
                                    // transcode the BBox files
                                    if (m_bboxTranscode)
                                    {
                                        // Unlike record and clip, BBox transcoding is queued only
                                        // when m_bboxTranscode is set.
                                        this.timerTranscodeQ.Enabled = true;
                                        m_bTranscoding = true;
                                    }

                                }
                            }
                        }
                        else  // (ii_captureMode == CAPTURE_SINGLE)
                        {
                            // Single-mode file close has no sharing to check. It stops the one
                            // audio file for the task and queues transcoding.
                            if (lParam == this.m_singleRecordTaskId)
                            {
                                // signal the AudioWriter to flush and save last audio segment
                                if (this.ix_encoder != null)
                                {
                                    // recordStop receives the video and audio names stored by the
                                    // start and file-open cases.
                                    this.ix_encoder.recordStop(m_appOptions.transcodeEnable, this.is_singleRecordFilename, this.is_singleRecordAudioFilename, m_appOptions.gx_encoder_dvcihd.outputFileType);
                                    this.timerTranscodeQ.Enabled = true;
                                    m_bTranscoding = true;
                                    // finish the record now if we are pausing ...
                                    if (ib_recordPauseAllowed && ib_recordPauseEnding)
                                    {
                                        // With pausing allowed and a pause end requested, the
                                        // recording is finished here and the record button is
                                        // re-enabled.
                                        ib_recordPauseEnding = false;
                                        this.cf_recordFinish(null);
                                        this.ix_recordResumeMedia = null;
                                        this.cb_rec.Enabled = true;
                                        this.cb_rec.ImageIndex = 0;
                                    }
                                    
                                }
                                // remote controller screen
                                if (il_signalRemote != 0)
                                {
                                    // ecb 9 is sent even when ix_encoder is null, because this
                                    // check sits outside the audio block.
                                    cf_send2DDL("ecb 9 0 " + this.is_singleRecordFilename, 250);
                                }
                            }
                            else
                                if (lParam == this.m_singleClipTaskId)
                            {
                                if (this.ix_encoder != null)
                                {
                                    // Clip close stops the clip audio with the stored clip names
                                    // and queues transcoding; a requested pause end finishes the
                                    // clip.
                                    this.ix_encoder.clipStop(m_appOptions.transcodeEnable, this.is_singleClipFilename, this.is_singleClipAudioFilename, m_appOptions.gx_encoder_dvcihd.outputFileType);
                                    this.timerTranscodeQ.Enabled = true;
                                    m_bTranscoding = true;
                                    // finish the clip now if we are pausing ...
                                    if (ib_clipPauseAllowed && ib_clipPauseEnding)
                                    {
                                        ib_clipPauseEnding = false;
                                        this.cf_clipFinish(null);
                                        this.ix_clipResumeMedia = null;
                                    }

                                }
                                // no DDL change needed
                            }
                            else
                                if (lParam == this.m_singleBBoxTaskId)
                            {
                                if (this.ix_encoder != null)
                                {
                                    // Single-mode BBox close stops BBox audio with the transcode
                                    // flag; the stop event for this task calls bboxStop as well.
                                    this.ix_encoder.bboxStop(m_bboxTranscode, this.is_singleBBoxFilename, this.is_singleBBoxAudioFilename, m_appOptions.gx_encoder_dvcihd.outputFileType);
                                    if (m_bboxTranscode)
                                    {
                                        this.timerTranscodeQ.Enabled = true;
                                        m_bTranscoding = true;
                                    }
                                }
                            }
                        }
                        break;

                    // Events 1000 and 1001 only forget the matching task id. The task is not
                    // deleted on the encoder, and the active flags, buttons and media timer stay
                    // as they are. In multi mode the channel's encoder must also exist.
                    case 1000: // record error
                        st_debug.Text = "CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_RECORDERROR";
                        if (ii_captureMode != CaptureModes.CAPTURE_SINGLE)
                        {
                            if (m_multiEncoder[iChannel] != null)
                            {
                                if (lParam == m_multiRecordTaskIds[iChannel])
                                {
                                    m_multiRecordTaskIds[iChannel] = 0; // and forget it
                                }
                                else
                                    if (lParam == m_multiClipTaskIds[iChannel])
                                {
                                    m_multiClipTaskIds[iChannel] = 0; // and forget it
                                }
                                else
                                    if (lParam == m_multiBBoxTaskIds[iChannel])
                                {
                                    m_multiBBoxTaskIds[iChannel] = 0; // and forget it
                                }
                            }
                        }
                        else  // (ii_captureMode == CAPTURE_SINGLE)
                        {
                            if (lParam == this.m_singleRecordTaskId)
                            {
                                this.m_singleRecordTaskId = 0; // and forget it
                            }
                            else
                                if (lParam == this.m_singleClipTaskId)
                            {
                                this.m_singleClipTaskId = 0; // and forget it
                            }
                            else
                                if (lParam == this.m_singleBBoxTaskId)
                            {
                                this.m_singleBBoxTaskId = 0; // and forget it
                            }
                        }
                        break;

                    // Handled exactly like event 1000, apart from the debug text.
                    case 1001: // file open error
                        st_debug.Text = "CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_FILEOPENERROR";
                        if (ii_captureMode != CaptureModes.CAPTURE_SINGLE)
                        {
                            if (m_multiEncoder[iChannel] != null)
                            {
                                if (lParam == m_multiRecordTaskIds[iChannel])
                                {
                                    m_multiRecordTaskIds[iChannel] = 0; // and forget it
                                }
                                else
                                    if (lParam == m_multiClipTaskIds[iChannel])
                                {
                                    m_multiClipTaskIds[iChannel] = 0; // and forget it
                                }
                                else
                                    if (lParam == m_multiBBoxTaskIds[iChannel])
                                {
                                    m_multiBBoxTaskIds[iChannel] = 0; // and forget it
                                }
                            }
                        }
                        else  // (ii_captureMode == CAPTURE_SINGLE)
                        {
                            if (lParam == this.m_singleRecordTaskId)
                            {
                                this.m_singleRecordTaskId = 0; // and forget it
                            }
                            else
                                if (lParam == this.m_singleClipTaskId)
                            {
                                this.m_singleClipTaskId = 0; // and forget it
                            }
                            else
                                if (lParam == this.m_singleBBoxTaskId)
                            {
                                this.m_singleBBoxTaskId = 0; // and forget it
                            }
                        }
                        break;

                    // Event 1002 ends the task much as a normal stop does: the task is deleted,
                    // its id set to 0 and the related state reset. No task info, resume,
                    // file-number, audio or remote updates are made, except a BBox audio stop in
                    // single mode.
                    case 1002: // file write error
                        st_debug.Text = "CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_FILEWRITEERROR";
                        if (ii_captureMode != CaptureModes.CAPTURE_SINGLE)
                        {
                            if (m_multiEncoder[iChannel] != null)
                            {
                                if (lParam == m_multiRecordTaskIds[iChannel])
                                {
                                    // The media timer stops only when no clip keeps it in use.
                                    if (ib_clipActive == false) mediaTimer.Enabled = false;
                                    st_filename_Text = "RECORD: WRITE ERROR : Stopped. [" + this.is_multiRecordFilenames[iChannel] + "]";
                                    m_multiEncoder[iChannel].delete(m_multiRecordTaskIds[iChannel]); // release it
                                    m_multiRecordTaskIds[iChannel] = 0; // and forget it
                                    // Record state is reset only after the last channel's record
                                    // task has gone, as in the stop path.
                                    if (cf_recordActive() == false)
                                    {
                                        ib_recordActive = false;
                                        if (ib_recordPaused == false)
                                        {
                                            this.cb_stop.Enabled = false;
                                            this.cb_stop.ImageIndex = 1;
                                            this.cb_rec.ImageIndex = 0;
                                        }
                                        else
                                        {
                                            this.cb_stop.Enabled = true;
                                            this.cb_stop.ImageIndex = 0;
                                            this.cb_rec.ImageIndex = 0;
                                        }
                                        p_spaz.Image = ix_spaz_stopImage;
                                        if (ib_clipActive == false)
                                        {
                                            PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                                        }
                                        setTitle("");
                                    }
                                }
                                else
                                    if (lParam == m_multiClipTaskIds[iChannel])
                                {
                                    st_filename_Text = "CLIP: WRITE ERROR : Stopped. [" + this.is_multiClipFilenames[iChannel] + "]";
                                    m_multiEncoder[iChannel].delete(m_multiClipTaskIds[iChannel]); // release it
                                    m_multiClipTaskIds[iChannel] = 0; // and forget it
                                    // Clip state is reset once no clip task remains; shutdown
                                    // prevention ends only if no recording is active.
                                    if (cf_clipActive() == false)
                                    {
                                        ib_clipActive = false;
                                        if (ib_recordActive == false)
                                        {
                                            PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                                        }
                                        setTitle("");
                                    }
                                }
                                else
                                    if (lParam == m_multiBBoxTaskIds[iChannel])
                                {
                                    st_filename_Text = "BBOX: WRITE ERROR : Stopped. [" + this.is_multiBBoxFilenames[iChannel] + "]";
                                    m_multiEncoder[iChannel].delete(m_multiBBoxTaskIds[iChannel]); // release it
                                    m_multiBBoxTaskIds[iChannel] = 0; // and forget it
                                    // ib_bboxActive is cleared once cf_bboxActive reports no BBox
                                    // task on any channel.
                                    if (cf_bboxActive() == false)
                                    {
                                        ib_bboxActive = false;
                                        setTitle("");
                                    }
                                }
                            }
                        }
                        else  // (ii_captureMode == CAPTURE_SINGLE)
                        {
                            if (lParam == this.m_singleRecordTaskId)
                            {
                                // Single-mode record write error resets record state directly, as
                                // the single-mode stop does.
                                if (this.ib_clipActive == false) this.mediaTimer.Enabled = false;
                                this.st_filename_Text = "RECORD: WRITE ERROR : Stopped. [" + this.is_singleRecordFilename + "]";
                                this.m_singleEncoder.delete(this.m_singleRecordTaskId); // release it
                                this.m_singleRecordTaskId = 0; // and forget it
                                this.ib_recordActive = false;
                                if (this.ib_recordPaused == false)
                                {
                                    this.cb_stop.Enabled = false;
                                    this.cb_stop.ImageIndex = 1;
                                    this.cb_rec.ImageIndex = 0;
                                }
                                else
                                {
                                    this.cb_stop.Enabled = true;
                                    this.cb_stop.ImageIndex = 0;
                                    this.cb_rec.ImageIndex = 0;
                                }
                                p_spaz.Image = ix_spaz_stopImage;
                                if (this.ib_clipActive == false)
                                {
                                    PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                                }
                                setTitle("");
                            }
                            else
                                if (lParam == this.m_singleClipTaskId)
                            {
                                // For a clip the condition is reversed: the timer stays on while a
                                // recording is active.
                                if (this.ib_recordActive == false) this.mediaTimer.Enabled = false;
                                this.st_filename_Text = "CLIP: WRITE ERROR : Stopped. [" + this.is_singleClipFilename + "]";
                                this.m_singleEncoder.delete(this.m_singleClipTaskId); // release it
                                this.m_singleClipTaskId = 0; // and forget it
                                this.ib_clipActive = false;
                                if (this.ib_recordActive == false)
                                {
                                    PelnoVoExecutionState.EndPreventShutdown(this.Handle);
                                }
                                setTitle("");
                            }
                            else
                                if (lParam == this.m_singleBBoxTaskId)
                            {
                                // BBox stops the media timer only when neither a clip nor a
                                // recording is active. It stops BBox audio with transcoding off
                                // before the task is released.
                                if (this.ib_clipActive == false && this.ib_recordActive == false) this.mediaTimer.Enabled = false;
                                this.st_filename_Text = "BBOX: WRITE ERROR : Stopped. [" + this.is_singleBBoxFilename + "]";
                                if (this.ix_encoder != null)
                                {
                                    this.ix_encoder.bboxStop(false, this.is_singleBBoxFilename, this.is_singleBBoxAudioFilename, m_appOptions.gx_encoder_dvcihd.outputFileType);
                                }
                                this.m_singleEncoder.delete(this.m_singleBBoxTaskId); // release it
                                this.m_singleBBoxTaskId = 0; // and forget it
                                ib_bboxActive = false;
                            }
                        }
                        break;

                }
            }
            catch (Exception e)
            {
                // Logs the encoder id, lParam, wParam, exception message and a timestamp. The
                // exception is not rethrown, so the caller sees a normal return.
                Console.WriteLine("CB TRAPERROR E=" + encId.ToString() + " L=" + lParam.ToString() + " W=" + wParam.ToString() + " M=" + e.Message + " T=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }
        }
    }
}
