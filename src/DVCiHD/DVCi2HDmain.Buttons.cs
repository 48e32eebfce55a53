/*
 * Click handlers and a timer on the main form drive recording, clip segment bookkeeping and the
 * on-screen timecodes. The record and stop handlers read a set of flags (active, stopping, paused,
 * resumed, pause-ending) to decide whether a press starts, pauses, resumes, finishes or abandons a
 * recording. They then reset the button text, images, enabled state and tooltips to match. The
 * clip methods append each recorded segment to a resume-media object that is saved to disk, and
 * finishing hands that object to the encoder and starts the transcode timer. The media timer
 * advances each running timecode by a fixed step per tick and periodically resyncs it with a clock
 * reading; each click handler returns focus to gb_controls.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using PelnoVo.AudioDevice;
using PelnoVo;
using System.Xml.Serialization;
using NAudio.Wave;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using PelnoVo.DVCiHD;
using PelnoVo.HDEncoder;

namespace PelnoVo.DVCiHD {
  public partial class DVCi2HDmain : Form {
    /*
     * RECORD
     */

    private void cb_rec_Click(object sender, EventArgs e) {
      // One button serves as start, pause and resume. A nonzero stopping counter blocks it;
      // inactive and paused resumes; inactive and not paused starts a new recording after a
      // license check. An active recording pauses only when ib_recordPauseAllowed is set, and
      // otherwise the press changes nothing but focus.
      if(ib_recordStopping != 0) {
        MessageBox.Show(
          "Recording is in the process of stopping\n"+
          "\n"+
          "Please wait or press STOP again to force an immediate STOP."
          , "RECORD STOPPING"
          , MessageBoxButtons.OK
          , MessageBoxIcon.Asterisk
          , MessageBoxDefaultButton.Button1
        );
        return;
      }
      if(!ib_recordActive) { // trigger for record GOOD
        if(ib_recordPaused) {
          // On a successful resume the button becomes PAUSE and stop is enabled. On failure the
          // paused state is dropped and both buttons return to the start-new-recording layout.
          if(cf_recordResume("")) {
            ib_recordPauseEnding = true;
            cb_rec.Text = "PAUSE";
            cb_rec.Enabled = true;
            cb_rec.ImageIndex = 0;
            cb_stop.Enabled = true;
            cb_stop.ImageIndex = 0;
            toolTip1.SetToolTip(cb_rec, "PRESS TO PAUSE RECORDING");
            toolTip1.SetToolTip(cb_stop, "PRESS TO FINISH/END RECORDING, CTRL-PRESS TO DISCARD ALL RECORDING");
          }
          else {
            ib_recordPaused = false;
            ib_recordPauseEnding = false;
            cb_rec.Text = "REC";
            cb_rec.Enabled = true;
            cb_rec.ImageIndex = 0;
            cb_stop.Enabled = false;
            cb_stop.ImageIndex = 1;
            toolTip1.SetToolTip(cb_rec, "PRESS TO START NEW RECORDING");
            toolTip1.SetToolTip(cb_stop, "PRESS TO STOP RECORDING");
          }
        }
        else {
          // Clearing ib_recordResumed before a fresh start makes cb_stop_Click take its ending
          // branch instead of its pause-with-ending branch.
          ib_recordResumed = false;
          ib_recordPauseEnding = false;
          PelnoVoLicense ix_license = new PelnoVoLicense();
          // Any one of the five features returning 1 is enough; the || chain stops at the first
          // one that passes, so later features are not checked.
          if(1 == ix_license.cf_checkLicense(ref m_licenseInfo, "RECORD", false) ||
              1 == ix_license.cf_checkLicense(ref m_licenseInfo, "COABIS", false) ||
              1 == ix_license.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) ||
              1 == ix_license.cf_checkLicense(ref m_licenseInfo, "DDL", false) ||
              1 == ix_license.cf_checkLicense(ref m_licenseInfo, "DDLR", false)

              ) {
            // If pausing is not allowed, the rec button is not relabelled here after a successful
            // start.
            if(cf_record("")) { // start of recording
              if(ib_recordPauseAllowed) {
                cb_rec.Text = "PAUSE";
                cb_rec.Enabled = true;
                cb_rec.ImageIndex = 0;
                toolTip1.SetToolTip(cb_rec, "PRESS TO PAUSE RECORDING");
                toolTip1.SetToolTip(cb_stop, "PRESS TO FINISH/END RECORDING, CTRL-PRESS TO DISCARD ALL RECORDING");
              }
            }
            else {
              toolTip1.SetToolTip(cb_rec, "PRESS TO RECORD");
              toolTip1.SetToolTip(cb_stop, "PRESS TO STOP");
            }
          }
          else {
            MessageBox.Show(
              "This option is not currently activated.\n"+
              "\n"+
              "Please check your licensing."
              , "LICENSE ACTIVATION REQUIRED"
              , MessageBoxButtons.OK
              , MessageBoxIcon.Hand
              , MessageBoxDefaultButton.Button1
            );
          }
        } // not paused
      }
      else if(ib_recordPauseAllowed) {  // trigger for pause GOOD
        ib_recordPauseEnding = false;
        // The pause-ending flag is cleared before pausing, so this pause is not marked as the last
        // segment.
        if(cf_recordPause()) {
          cb_rec.Text = "RESUME";
          cb_rec.Enabled = true;
          cb_rec.ImageIndex = 0;
          cb_stop.Enabled = true;
          cb_stop.ImageIndex = 0;
          toolTip1.SetToolTip(cb_rec, "PRESS TO RESUME RECORDING");
          toolTip1.SetToolTip(cb_stop, "PRESS TO FINISH/END RECORDING, CTRL-PRESS TO DISCARD ALL RECORDING");
        }
        else {
          toolTip1.SetToolTip(cb_rec, "PRESS TO START NEW RECORDING");
          toolTip1.SetToolTip(cb_stop, "PRESS TO STOP RECORDING");
        }
      } // pausable
      gb_controls.Focus();
    } // rec

    /// <summary>
    /// States are tested in order: active or stopping ends or pauses the recording; paused without
    /// Ctrl finishes it; paused with Ctrl abandons it after confirmation; anything else only resets
    /// the buttons.
    /// </summary>
    private void cb_stop_Click(object sender, EventArgs e) { // stop button clicked by user
      if(ib_recordActive || ib_recordStopping != 0) { // trigger for stop and end GOOD
        // A segment that came from a resume is paused with the ending flag set and
        // cf_recordPause(true), not stopped, and the stop button is disabled.
        if(ib_recordResumed) {  // current is a resume so pause it and then combine together
          ib_recordPauseEnding = true;
          cf_recordPause(true);
          cb_rec.Text = "REC";
          cb_stop.Enabled = false;
          cb_stop.ImageIndex = 1;
        }
        else {
          // Buttons are reset here only in the pausable case; without pause permission they are
          // left as they were before cf_stop.
          cf_stop(); // okay we really have to end this one - resume or not
          if(ib_recordPauseAllowed) {
            toolTip1.SetToolTip(cb_rec, "PRESS TO START NEW RECORDING");
            toolTip1.SetToolTip(cb_stop, "PRESS TO STOP RECORDING");
            cb_rec.Text = "REC";
            cb_rec.Enabled = true;
            cb_rec.ImageIndex = 0;
            cb_stop.Enabled = false;
            cb_stop.ImageIndex = 1;
          }
        }
      }
      else if(ib_recordPaused && ModifierKeys != Keys.Control) {  // trigger for finish resume and stop GOOD
        if(ix_recordResumeMedia != null) {
          // With fewer than two entries in the resume media, only the pause file is deleted; two
          // or more go to cf_recordFinish.
          if(ix_recordResumeMedia.count() < 2)
            ix_recordResumeMedia.deletePauseFile();
          else cf_recordFinish();
        }
        ib_recordPaused = false; // make sure we can't resume
        ib_recordPauseEnding = false;
        ix_recordResumeMedia = null;
        cb_rec.Text = "REC";
        cb_rec.Enabled = true;
        cb_rec.ImageIndex = 0;
        cb_stop.Enabled = false;
        cb_stop.ImageIndex = 1;
        toolTip1.SetToolTip(cb_rec, "PRESS TO START NEW RECORDING");
        toolTip1.SetToolTip(cb_stop, "PRESS TO STOP RECORDING");
      }
      else if(ib_recordPaused && ModifierKeys == Keys.Control) {   // abandon
        // The default button is Cancel (Button2), so pressing Enter does not discard the segments.
        if(MessageBox.Show(
          "You are about to abandon all recording segments!\n"+
          "\n"+
          "This can not be undone and all recorded segments will be lost\n"+
          "\n"+
          "Press OK to continue"
          , "WARNING: ABANDON RECORDINGS"
          , MessageBoxButtons.OKCancel
          , MessageBoxIcon.Hand
          , MessageBoxDefaultButton.Button2
        ) == DialogResult.OK) {
          ib_recordPaused = false; // make sure we can't resume
          ib_recordPauseEnding = false;
          if(ix_recordResumeMedia != null) {
            // Dropping the reference after deleteAll leaves the next stop or rec press without a
            // resume object.
            ix_recordResumeMedia.deleteAll();; // delete all the recordings made so far
            ix_recordResumeMedia = null;
           }
          cb_rec.Text = "REC";
          cb_rec.Enabled = true;
          cb_rec.ImageIndex = 0;
          cb_stop.Enabled = false;
          cb_stop.ImageIndex = 1;
          toolTip1.SetToolTip(cb_rec, "PRESS TO START NEW RECORDING");
          toolTip1.SetToolTip(cb_stop, "PRESS TO STOP RECORDING");
        }
      }
      else { // cleaning up the left over after done
        // This branch only resets the controls; no recording method is called.
        cb_rec.Text = "REC";  // slightly different from above - above also confirms finishing paused setups
        cb_rec.Enabled = true;
        cb_rec.ImageIndex = 0;
        cb_stop.Enabled = false;
        cb_stop.ImageIndex = 1;
        toolTip1.SetToolTip(cb_rec, "PRESS TO START NEW RECORDING");
        toolTip1.SetToolTip(cb_stop, "PRESS TO STOP RECORDING");
      }
      gb_controls.Focus();
    }

    private void cb_still_Click(object sender, EventArgs e) {
      // Output format comes from the configured still save-as setting; an empty string is passed
      // as the first argument.
      cf_still("", m_appOptions.gx_encoder_dvcihd.stillSaveAs);
      gb_controls.Focus();
    }

    /*
     * CLIP
     */
    private bool cf_resumeFile_addCurrentClip() {
      // Adds the current clip segment to the resume record, creating it on first use and saving
      // after each call; the method returns true in every path. The resume file name is derived
      // from is_singleClipFilename: "clip.ts" becomes "clip.cpi", and "clip.mp4" becomes
      // "clip.mp4.cpi".
      if(ix_clipResumeMedia == null) { // check if someone forget to add filename
        String resumeFilename;
        if(is_singleClipFilename.EndsWith(".ts")) resumeFilename = is_singleClipFilename.Substring(0, is_singleClipFilename.Length-3) + ".cpi";
        else                                     resumeFilename = is_singleClipFilename+".cpi";
        ix_clipResumeMedia = new MediaResume.sMediaResume(resumeFilename);
        ix_clipResumeMedia.mediaType = m_appOptions.gx_encoder_dvcihd.outputFileType;
      }
      // A resumed clip already has its entry, so only its timecode is updated rather than adding a
      // new segment.
      if(ib_clipResumed) {
        ix_clipResumeMedia.update(id_clipTimecode);
      }
      else if(ii_captureMode == 0) {  // when recording non-multi, we record segments to final destination, otherwise record to _segment then combine
        String is_tmp = is_singleClipFilename;
        // The recorded extension is swapped for the configured output type; with type mp4,
        // "clip.ts" becomes "clip.mp4" and "clip.avi" becomes "clip.avi.mp4".
        if(is_tmp.EndsWith(".ts"))       is_tmp = is_tmp.Substring(0, is_tmp.Length-3) + "."+m_appOptions.gx_encoder_dvcihd.outputFileType;
        else if(is_tmp.EndsWith(".mpg")) is_tmp = is_tmp.Substring(0, is_tmp.Length-4) + "."+m_appOptions.gx_encoder_dvcihd.outputFileType;
        else if(is_tmp.EndsWith(".mp4")) is_tmp = is_tmp.Substring(0, is_tmp.Length-4) + "."+m_appOptions.gx_encoder_dvcihd.outputFileType;
        else                             is_tmp = is_tmp + "."+m_appOptions.gx_encoder_dvcihd.outputFileType;
        ix_clipResumeMedia.add(1, new String[] { is_tmp }, "", id_clipTimecode);
      }
      else {
        // Multi-source mode adds one entry with one file name per source; is_multiRecordFilenames
        // needs at least m_multiNoSource entries.
        String[] filenames = new String[m_multiNoSource];
        for(int i=0; i<m_multiNoSource; i++) {
          String tmp = is_multiRecordFilenames[i];
          if(tmp.EndsWith(".ts"))       tmp = tmp.Substring(0, tmp.Length-3) + "."+m_appOptions.gx_encoder_dvcihd.outputFileType;
          else if(tmp.EndsWith(".mpg")) tmp = tmp.Substring(0, tmp.Length-4) + "."+m_appOptions.gx_encoder_dvcihd.outputFileType;
          else if(tmp.EndsWith(".mp4")) tmp = tmp.Substring(0, tmp.Length-4) + "."+m_appOptions.gx_encoder_dvcihd.outputFileType;
          else                          tmp = tmp + "."+m_appOptions.gx_encoder_dvcihd.outputFileType;
          filenames[i] = tmp;
        }
        ix_clipResumeMedia.add(m_multiNoSource, filenames, "", id_clipTimecode);
      }
      // Saving after each add or update keeps the file on disk matching the in-memory segment
      // list.
      ix_clipResumeMedia.save();
      return true;
    }
    
    /// <summary>
    /// Records the segment before stopping the clip, and only when pausing is allowed.
    /// ib_clipPaused is set again after cf_clipStop, so it is true on return whatever the stop did.
    /// The return value tells whether a segment was kept.
    /// </summary>
    private bool cf_clipPause(bool bSignalEnding = false) {
      if(ib_clipPauseAllowed) {
        ib_clipPaused       = true;
        cf_resumeFile_addCurrentClip();
        cf_clipStop(false);
        ib_clipPaused       = true;
        ib_clipResumed      = false;
        return true;
      }
      else {
        ib_clipPaused       = true;
        ib_clipResumed      = false;
        cf_clipStop(false);
        return false;
      }
    }
    /// <summary>
    /// The clip is restarted first, and its segment is added only if the start succeeded. A failed
    /// start discards the resume object. Without pause permission the clip is still started, but
    /// the method returns false and no segment is tracked.
    /// </summary>
    private bool cf_clipResume(string as_alternateFilename) {
      if(ib_clipPauseAllowed) {
        if(cf_clipStart(as_alternateFilename, 0, false)) {  // well did the resume work?
          cf_resumeFile_addCurrentClip();
          ib_clipResumed      = true;
          ib_clipPaused       = false;
          return true;
        }
        else {
          ix_clipResumeMedia  = null;
          ib_clipPaused       = false;
          ib_clipResumed      = false;
          return false;
        }
      }
      else {
        ix_clipResumeMedia    = null;
        ib_clipPaused         = false;
        ib_clipResumed        = false;
        cf_clipStart(as_alternateFilename, 0, false);
        return false;
      }
    }
    
    private bool cf_clipFinish(MediaResume.sMediaResume ax_MediaResume=null) {  // we assume the stop has already been triggered
      // With no argument the method recurses once on ix_clipResumeMedia, which is non-null by
      // then, so it cannot recurse further.
      if(ax_MediaResume == null) {
        if(ix_clipResumeMedia == null)
          return false;
        return cf_clipFinish(ix_clipResumeMedia);
      }
      else {
        // The encoder receives the whole segment list and output type; enabling timerTranscodeQ
        // and setting m_bTranscoding mark the transcode as pending. Without an encoder only the
        // flags are cleared, and the method returns false.
        if(ix_encoder != null) {
          ix_encoder.recordPauseStop(ax_MediaResume, m_appOptions.gx_encoder_dvcihd.outputFileType);
          timerTranscodeQ.Enabled = true;
          m_bTranscoding = true;
          ib_clipPaused = false;
          ib_clipResumed = false;
          return true;
        }
        ib_clipPaused         = false;
        ib_clipResumed        = false;
        return false;
      }
    }

    public void FS_st_store_Clicked() {
      // Toggles which store figure is shown, then cf_diskUpdate redraws with the new mode.
      ib_storeShowUsed = !ib_storeShowUsed;
      cf_diskUpdate();
      gb_controls.Focus();
    }

    private void st_store_Click(object sender, EventArgs e) { // toggle store mode back and forth
      FS_st_store_Clicked();
      gb_controls.Focus();
    }
    private void st_debug_Click(object sender, EventArgs e) {
      gb_controls.Focus();
      // Clicking the debug label hides it; p_spaz_Click is the toggle that shows it again.
      st_debug.Visible = false;
    }
    private void p_logo_Click(object sender, EventArgs e) {
      gb_controls.Focus();
      // Connects only while no preview is running: mode 0 uses the single connect, mode 1 the
      // multi connect, and any other value connects all.
      if(!ib_previewActive) {
        if(m_appOptions.captureMode == 0)
          DVCiHDmain_Connect();
        else if(m_appOptions.captureMode == 1)
          DVCiHDmain_MultiConnect();
        else
          DVCiHDmain_MultiConnectAll();
      } // otherwise who cares we'll wait
    }
    private void p_spaz_Click(object sender, EventArgs e) {
      // Flips the debug label's visibility on each click.
      if(!st_debug.Visible) {
        st_debug.Visible = true;
      }
      else {
        st_debug.Visible = false;
      }
      gb_controls.Focus();
    }

    private void mediaTimer_Tick(object p_sender, EventArgs e) {
      // new timecode method
      int       ll_cur;

      // The counter counts down from 10, so the full update with a clock read runs on every
      // eleventh tick, and only the step increment runs on the ten ticks between.
      if(--ii_mediaTic < 0) {
        ll_cur = PelnoVoMNET.GetTime();
        ii_mediaTic = 10;
        /*
         * record
         */
        if(ib_recordActive) {
          // Resync happens only when the integer part drifts. For example, elapsed 12 with a
          // timecode of 11.96 resets it to 12 and then steps it to 12.04, while a timecode of 12.5
          // is kept and becomes 12.54.
          int ll_elapsed = ll_cur - il_recFileStartTime;
          if(ll_elapsed != (int)id_videoTimecode) {
            id_videoTimecode = (double)ll_elapsed;
          }

          id_videoTimecode += 1*0.04;
          st_timecode_Text = fentaVex.tc2string(id_videoTimecode);
        }
        if(ib_clipActive) {
          int ll_elapsed = ll_cur - il_clipStartTime;
          if(ll_elapsed != (int)id_clipTimecode) {
            id_clipTimecode = (double)ll_elapsed;
          }

          id_clipTimecode += 1*0.04;
          cb_clip.Text = fentaVex.tc2string(id_clipTimecode);
        }
        if(ib_bboxActive) {
          int ll_elapsed = ll_cur - il_BBoxStartTime;
          if(ll_elapsed != (int) id_BBoxTimecode) {
            id_BBoxTimecode = (double)ll_elapsed;
          }
          id_BBoxTimecode += 1*0.04;
        }
        /*
         * important ones only first
         */
        if(ix_MSTinfo != null) {
          // Stays 0 until il_recFileStartTime is positive; once it is, the value is measured from
          // il_recStartTime, not from the file start.
          ix_MSTinfo.dwRecTimecode = (il_recFileStartTime > 0) ? (ll_cur-il_recStartTime) : 0;
          ix_MSTinfo.dRecFileTimecode = id_videoTimecode;
          ix_MSTinfo.dClipFileTimecode = id_clipTimecode;
          // Every sixth periodic update passes true to wf_DVRinfo_set; the other five pass false.
          if(--ii_mediaTicTCUpdate < 0) {
            ii_mediaTicTCUpdate = 5;
            wf_DVRinfo_set(98304, true);
          }
          else {
            wf_DVRinfo_set(98304, false);
          }
        }
      }   // completed periodic update, just do time updates
      else {
        /*
         * record
         */
        if(ib_recordActive) {
          // Between resyncs each timecode only advances by the fixed 0.04 step, so any drift
          // builds up until the next periodic update corrects it.
          id_videoTimecode += 1*0.04;
          st_timecode_Text = fentaVex.tc2string(id_videoTimecode);
        }
        if(ib_clipActive) {
          id_clipTimecode += 1*0.04;
          cb_clip.Text = fentaVex.tc2string(id_clipTimecode);
        }
        if(ib_bboxActive) {
          id_BBoxTimecode += 1*0.04;
        }
      }
    }
  }  // class
}  // ns
