/*
 * The form's periodic housekeeping and its encoder callbacks keep the window in step with the
 * encoder, the helper processes and the audio devices. housekeeper_Tick works through numbered
 * sections on each tick: a one-time startup change, a deferred highlight clear, encoder reconnect
 * retries, checks on the ix_MST and ix_BBDA processes with their button layouts, a disk heartbeat
 * that also saves usage hours, audio device change warnings and flashing while paused. The
 * callback methods can be called from the encoder on another thread, so each one re-runs itself on
 * the UI thread through Invoke before touching controls. Some state is shared between the two
 * halves: the stream STARTED callback sets ib_previewActive, which turns on hour counting in the
 * timer, and il_recStartTime is set when recording starts and used at stop or error to credit
 * record time.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;
using PelnoVo.HDEncoder;
using PelnoVo.DVCiHD.GPIO;

namespace PelnoVo.DVCiHD {
  public partial class DVCi2HDmain : System.Windows.Forms.Form {

    #region Housekeeping Timer
    /// <summary>
    /// Runs once per housekeeper tick and goes through its sections in a fixed order. Several
    /// sections switch a control on alternate ticks, so their flash rate depends on the tick
    /// interval. Section 1 sets that interval to 2000 ms on every tick.
    /// </summary>
    void housekeeper_Tick ( object sender, EventArgs e ) {

      #region 1. Get rid of AspectRatio CheckBox & Change ControlGroup Text
      // An interval of 15000 marks the first tick after that value was set, and only on that tick
      // is the aspect checkbox hidden and the group caption set. Both branches leave the interval
      // at 2000. Later ticks never repeat this step, and any other interval set elsewhere is
      // replaced here.
      if ( housekeeper.Interval == 15000 ) {
        cbx_aspect.Visible = false;
        this.gb_controls.Text = "CONTROLS";
        housekeeper.Interval = 2000; // Back to 2000 for the above tick operations.
      } else { // Always make sure we are in 2000 as the default
        housekeeper.Interval = 2000;
      }
      #endregion

      #region 2.0 Selected Encoder Highlight Clear
      // We are doing this as a dirty flag so as not to hold up the immediate encoder return in these calls.
      if ( m_bAutoClear_SelectedEncoderHighlight == true ) {
        // The flag is cleared before the call, so the highlight is cleared once for each time the
        // flag is raised, not on every tick.
        m_bAutoClear_SelectedEncoderHighlight = false;
        cf_selectedEncoder_highlight ( false );
      }
      #endregion

      #region 2.1 ENCODER OPEN RETRY
      // The retry flag is cleared on every tick it is found set, even when no retries remain. For
      // example, with m_iEncoderRetryCount at 2, the next two flagged ticks each reconnect and
      // bring the count down to 0. A third flagged tick only clears the flag.
      if ( m_bEncoderOpenRetry == true ) {
        m_bEncoderOpenRetry = false;
        if ( m_iEncoderRetryCount > 0 ) {
          m_iEncoderRetryCount--;
          // A nonzero ii_captureMode chooses the multi reconnect path, and zero chooses the single
          // one.
          if ( ii_captureMode != 0 ) {
            DVCiHDmain_MultiReConnect ();
          } else {
            DVCiHDmain_ReConnect ();
          }
        }
      }
      #endregion

      #region 2.2 MST HOUSEKEEPING && Video Capture Button Setting For Dual/2Overlay/Default.
      if ( ix_MST != null ) {
        /* 1.1 APS Inited From MST */
        if ( ix_MST.HasExited == true ) {
          // Once the process has exited, the reference is dropped and its info is marked invalid,
          // and the main window is brought to the front. The button layout below still runs on
          // this same tick, because it sits inside this block and does not check ix_MST again.
          ix_MST = null;
          ix_MSTinfo.bIsValid = false;
          PelnoVoWindowControl.SetForegroundWindow ( this.Handle );
          Console.WriteLine ( "MST : Exit detected in housekeeper" );
        }
        /* 2.0 MST/BBDA multi-video button cycling */
        if ( btn_typewriter_open.Visible == true ) {
          // In dual output mode no more than two buttons are shown. Button 2 is made visible, and
          // buttons 3 and 4 are hidden whenever they are found showing.
          if ( ib_MST_isDualOutput == true ) {                 /* Cycle DVR, MST, BBDA */
            if ( btn_typewriter2_open.Visible == false ) {     /* DVR, MST */
              btn_typewriter_open.Text = "OVERLAY";
              btn_typewriter2_open.Visible = true;
              btn_typewriter3_open.Visible = false;
              btn_typewriter4_open.Visible = false;
              btn_typewriter_open.Width = 88;
            } else if ( btn_typewriter3_open.Visible == true ) { /* DVR, MST, BBDA */
              btn_typewriter_open.Text = "OVERLAY";
              btn_typewriter3_open.Visible = false;
              btn_typewriter4_open.Visible = false;
              btn_typewriter_open.Width = 88;

            }
          } else if ( ib_MST_allowMultiOverlay == true ) {    /* cycle through MSTs */
            if ( isSecondaryOverlayRunning () == true ) {
              if ( btn_typewriter2_open.Visible == false ) {
                /* 2 BUTTONS: DVR & MST2 */
                btn_typewriter_open.Text = "OVERLAY";
                btn_typewriter2_open.Visible = true;
                btn_typewriter_open.Width = 88;
                if ( isThirdOverlayRunning () == true ) {
                  if ( btn_typewriter3_open.Visible == false ) { // btn_typewriter2_open.Visible == true
                    /* 3 BUTTONS: DVR & MST2 + MST3*/
                    btn_typewriter_open.Text = "OVERLAY";
                    btn_typewriter3_open.Visible = true;
                    btn_typewriter_open.Width = 65;
                    if ( isFourthOverlayRunning () == true ) {
                      if ( btn_typewriter4_open.Visible == false ) {
                        /* 4 BUTTONS: DVR & MST2 + MST3 + MST4 */
                        btn_typewriter_open.Text = "OVL";
                        btn_typewriter4_open.Visible = true;
                        btn_typewriter_open.Width = 42;
                      }
                    } else {
                      if ( btn_typewriter4_open.Visible == true ) {
                        btn_typewriter4_open.Visible = false;
                        btn_typewriter_open.Width = 65;
                        btn_typewriter_open.Text = "OVERLAY";
                      }
                    }
                  } else {
                    /* btn_typewriter3_open.Visible == true */
                    /* 3 BUTTONS: Circle DVR & MST2 + MST3*/
                    if ( isFourthOverlayRunning () == true ) {
                      if ( btn_typewriter4_open.Visible == false ) {
                        /* 4 BUTTONS: DVR & MST2 + MST3 + MST4 */
                        btn_typewriter_open.Text = "OVL";
                        btn_typewriter4_open.Visible = true;
                        btn_typewriter_open.Width = 42;
                      }
                    } else {
                      if ( btn_typewriter4_open.Visible == true ) {
                        btn_typewriter4_open.Visible = false;
                        btn_typewriter_open.Width = 65;
                        btn_typewriter_open.Text = "OVERLAY";
                      }
                    }
                  }
                } else { // if ( isThirdOverlayRunning () == true )
                  // When the third overlay is not running, buttons 3 and 4 are dropped together
                  // and the two-button width is restored.
                  if ( btn_typewriter3_open.Visible == true ) {
                    btn_typewriter_open.Text = "OVERLAY";
                    btn_typewriter3_open.Visible = false;
                    btn_typewriter4_open.Visible = false;
                    btn_typewriter_open.Width = 88;
                  }
                }
              } else { /* if ( btn_typewriter2_open.Visible == false ) */
                /* DVR & MST2 already shown */
                if ( isThirdOverlayRunning () == true ) {
                  /* Cycle = DVR & MST2 */
                  if ( btn_typewriter3_open.Visible == false ) {
                    /*  DVR & MST2 + MST3 */
                    btn_typewriter_open.Text = "OVERLAY";
                    btn_typewriter3_open.Visible = true;
                    btn_typewriter_open.Width = 65;
                    if ( isFourthOverlayRunning () == true ) {
                      if ( btn_typewriter4_open.Visible == false ) {
                        /* DVR & MST2 + MST3 + MST4 */
                        btn_typewriter_open.Text = "OVL";
                        btn_typewriter4_open.Visible = true;
                        btn_typewriter_open.Width = 42;
                      }
                    } else {
                      if ( btn_typewriter4_open.Visible == true ) {
                        /* Back to  DVR & MST2 + MST3 */
                        btn_typewriter4_open.Visible = false;
                        btn_typewriter_open.Width = 65;
                        btn_typewriter_open.Text = "OVERLAY";
                      }
                    }
                  } else {
                    /* if ( btn_typewriter3_open.Visible == true ) == true */
                    /* currently showing DVR & MST2 + MST3 --- now toggle through [+MST 4] */
                    if ( isFourthOverlayRunning () == true ) {
                      if ( btn_typewriter4_open.Visible == false ) {
                        /* To: DVR & MST2 + MST3 + MST4 */
                        btn_typewriter_open.Text = "OVL";
                        btn_typewriter4_open.Visible = true;
                        btn_typewriter_open.Width = 42;
                      }
                    } else {
                      if ( btn_typewriter4_open.Visible == true ) {
                        /* Back to  DVR & MST2 + MST3 */
                        btn_typewriter4_open.Visible = false;
                        btn_typewriter_open.Width = 65;
                        btn_typewriter_open.Text = "OVERLAY";
                      }
                    }
                  }
                } else { // if ( isThirdOverlayRunning () == true )
                  if ( btn_typewriter3_open.Visible == true ) {
                    btn_typewriter_open.Text = "OVERLAY";
                    btn_typewriter3_open.Visible = false;
                    btn_typewriter4_open.Visible = false;
                    btn_typewriter_open.Width = 88;
                  }
                }
              }
            } else { // if ( isSecondaryOverlayRunning () == false )
              // When the second overlay stops, the layout falls back to the single full-width
              // button and all extra buttons are hidden.
              if ( btn_typewriter2_open.Visible == true ) {
                btn_typewriter_open.Text = "OVERLAY";
                btn_typewriter2_open.Visible = false;
                btn_typewriter3_open.Visible = false;
                btn_typewriter4_open.Visible = false;
                btn_typewriter_open.Width = 111;
              }
            }
          } else {                                             /* Simple BTN0<->BTN1 */
            // With neither dual output nor multi overlay, only the first button is used, and its
            // full width is restored if extra buttons were left showing.
            if ( btn_typewriter2_open.Visible == true ) {
              btn_typewriter_open.Text = "OVERLAY";
              btn_typewriter2_open.Visible = false;
              btn_typewriter3_open.Visible = false;
              btn_typewriter4_open.Visible = false;
              btn_typewriter_open.Width = 111;
            }
          }
        }
      }
      #endregion

      #region 2.3 BBDA HOUSEKEEPING && Screen Setting For Blackbox/Regular.
      if ( ix_BBDA != null ) {
        // If the process has exited, the reference is dropped and startDeleteAgent(false, true) is
        // called. While the process is running and ii_BBDAstatus is 0, two messages are sent on
        // every tick.
        if ( ix_BBDA.HasExited == true ) { /* Did Agent Self-Destruct? */
          ix_BBDA = null;
          startDeleteAgent ( false, true );
        } else if ( ii_BBDAstatus == 0 ) {
          cf_send2deleteAgent ( 20, 0 );    /* Quick Test sent on 5s without AGENT interaction */
          cf_send2deleteAgent ( WM_GETTEXTLENGTH, 0 );
        }
        // With blackbox recording enabled, gb_inputSelect.Visible decides which controls are used.
        // When it is visible, the small setup button and small indicator are shown; otherwise the
        // regular ones are.
        if ( m_appOptions.gb_bboxRecordEnable == true ) {     /* BLACKBOX ENABLED */
          /* Flip-Flop The Screen BUTTON Here */
          if ( gb_inputSelect.Visible == true ) {             /* VideoMaster */
            if ( cb_setup.Visible == true ) {                 /* Switch to New SetupButton */
              cb_setup.Visible = false;
              this.cbx_bboxActive.Visible = false;      /* we have a custom image */
              cb_setupSmall.Visible = true;
            }
            /* Normal Pannel */
            if ( cbx_bboxActiveSmall.Visible == false ) {                     /* Check If Setup Button Active */
              cbx_bboxActiveSmall.Visible = true;
            }
            // While ib_bboxActive is set the indicator stays on image 0. Otherwise it moves
            // forward one image per tick through 1 to Count-1 and wraps back to 1, never 0. For
            // example, with Count 4 it shows 1, 2, 3, 1, 2. An index left at 0 when recording ends
            // moves to 1 on the next tick.
            if ( ib_bboxActive == true ) {                    /* stay static to show we are recording */
              if ( cbx_bboxActiveSmall.ImageIndex != 0 )
                cbx_bboxActiveSmall.ImageIndex = 0;
            } else {
              /* Dont WASTE time incrementing the last image while recording so that its instand update on presart. */
              if ( cbx_bboxActiveSmall.ImageIndex == ( ( cbx_bboxActiveSmall.ImageList.Images.Count ) - 1 ) ) {
                cbx_bboxActiveSmall.ImageIndex = 1;
              } else
                cbx_bboxActiveSmall.ImageIndex++;
            }
          } else {
            if ( cb_setup.Visible == false ) {                  /* Switch back to SetupButton */
              cb_setupSmall.Visible = false;
              cbx_bboxActiveSmall.Visible = false;
              cb_setup.Visible = true;
            }
            /* Regular Pannel */
            if ( cbx_bboxActive.Visible == false ) {                     /* Check If Setup Button NOT Active */
              cbx_bboxActive.Visible = true;
            }
            // The regular indicator is animated the same way as the small one: image 0 is held
            // while recording, and otherwise it cycles through 1 to Count-1.
            if ( ib_bboxActive == true ) {                   /* stay static to show we are recording */
              if ( cbx_bboxActive.ImageIndex != 0 )
                cbx_bboxActive.ImageIndex = 0;
            } else {
              /* Dont WASTE time incrementing the last image while recording so that its instand update on presart. */
              if ( cbx_bboxActive.ImageIndex == ( ( cbx_bboxActive.ImageList.Images.Count ) - 1 ) ) {
                cbx_bboxActive.ImageIndex = 1;
              } else
                cbx_bboxActive.ImageIndex++;
            }
          }
        } else {                              /* BLACKBOX DISABLED BUT NOMINALLY ACTIVE */
          // With the process running but the blackbox option off, the regular setup button comes
          // back and the regular indicator is hidden.
          if ( cb_setup.Visible == false ) {                  /* Switch back to SetupButton */
            cb_setupSmall.Visible = false;
            cbx_bboxActiveSmall.Visible = false;
            cb_setup.Visible = true;
          }
          if ( cbx_bboxActive.Visible == true ) {
            cbx_bboxActive.Visible = false;
          }
        }
      } else {
        // With no ix_BBDA process, the regular setup button is restored, and the indicator is
        // hidden unless ib_isDedicatedBlackBox is set.
        if ( cb_setup.Visible == false ) {                  /* Switch back to SetupButton */
          cb_setupSmall.Visible = false;
          cbx_bboxActiveSmall.Visible = false;
          cb_setup.Visible = true;
        }
        if ( cbx_bboxActive.Visible == true && ib_isDedicatedBlackBox == false ) {
          cbx_bboxActive.Visible = false;
        }
      }
      #endregion

      #region 2.4 Disk Heartbeat
      // This counter counts ticks down, and the work below runs only on the tick where it reaches
      // zero or less.
      ii_disk_heartbeatTic--;
      if ( ii_disk_heartbeatTic <= 0 ) {
        // The counter is reloaded with ii_disk_heartbestFreq divided by the interval in whole
        // seconds, plus one. Section 1 has already set the interval to 2000, so the divisor here
        // is always 2. For example, a value of 20 gives 20/2+1 = 11 ticks, about 22 s. A value of
        // 0 or 1 gives 1, so the work runs on every tick.
        ii_disk_heartbeatTic = ( ii_disk_heartbestFreq / ( housekeeper.Interval / 1000 ) ) + 1;         /* ref disk reading every 20s */

        #region 2.4.0 BBDA WC Background Heartbeat Force Update [20sec]
        // This extra ping is sent on every heartbeat while the process reference exists, whatever
        // ii_BBDAstatus is.
        if ( ix_BBDA != null )
          cf_send2deleteAgent ( WM_GETTEXTLENGTH, 0 );   /* ANOTHER AGENT PING TO Keep WORKING */
        #endregion

        cf_diskUpdate ();

        #region 2.4.2 Update Usage Hours
        // Hours are counted only while ib_previewActive is set. When the clock has moved more than
        // 1800 past il_lastEncTime, a fixed 30 is added to both counters, each is saved, and the
        // baseline moves to now. A gap of 5000 still adds only 30, and a gap of 1800 or less
        // carries over to a later heartbeat.
        if ( ib_previewActive == true ) {
          int il_timeSinceEncStart = PelnoVoMNET.GetTime ();
          if ( ( il_timeSinceEncStart - il_lastEncTime ) > 1800 ) {
            m_appOptions.gl_powerOnHours += 30;    /* if machine was off, dont detract the diff */
            m_appOptions.saveOption ( "gl_powerOnHours" );

            m_appOptions.gl_encodeHours += 30;    /* if machine was off, dont detract the diff */
            m_appOptions.saveOption ( "gl_encodeHours" );
            il_lastEncTime = il_timeSinceEncStart;
          }

          // The il_lastTimeSync baseline moves to now once more than 300 has passed since it was
          // last set; nothing else is done here.
          if ( ( il_timeSinceEncStart - il_lastTimeSync ) > 300 ) {
            /* sync manager time only every 300s */
            il_lastTimeSync = il_timeSinceEncStart;
          }
        }
        #endregion
      }
      #endregion

      #region 2.5 AUDIO STATE SNAPPERS [Check for Audio State Change - AudioUnplug Detect
      // The encoder's isAudioActive is compared with the cached ib_audioActive. A difference is
      // treated as a transition and handled once; after that the cache matches, and later ticks
      // take the else branch.
      if ( ix_encoder != null ) {
        if ( ix_encoder.isAudioActive != ib_audioActive ) {
          ib_audioActive = ix_encoder.isAudioActive;
          if ( ib_audioActive == true ) {
            this.btn_noAudioInput.Visible = false;
            this.btn_noAudioInput.Text = "NO AUDIO INPUT";
            // Reading the default record device name may throw, and in that case "N/A" is stored.
            // The current device is then set equal to the default, so the no-change branch sees no
            // difference until the default changes.
            try {
              is_defaultAudioDevice = ix_audioDevManager.DefaultRecordDeviceName;
            } catch {
              is_defaultAudioDevice = "N/A";
            }
            is_currentAudioDevice = is_defaultAudioDevice;
            // An empty id is replaced with "ACTIVE" so that the later checks, which need both the
            // name and the id to be non-empty, can pass.
            if ( is_defaultAudioDeviceId == "" ) {
              is_defaultAudioDeviceId = "ACTIVE";
            }
            Console.WriteLine ( DateTime.Now.ToString ( "yyyy-MM-dd HH:mm:ss.fff" ) + " AUDIO STATE-CHG(Inactive->Active) CUR[" + is_currentAudioDevice + "]." );
          } else {
            this.btn_noAudioInput.Text = "NO AUDIO INPUT";
            this.btn_noAudioInput.Visible = true;
            // When the default differs from the current device, the banner reports a new source;
            // when they match, it reports the device as unplugged. In both cases it shows "NO
            // AUDIO SOURCE AVAILABLE" if the name or the id is empty.
            if ( is_defaultAudioDevice != is_currentAudioDevice ) {
              if ( is_defaultAudioDevice != "" && is_defaultAudioDeviceId != "" ) {
                st_audioDefaultChanged_Text = "NEW AUDIO SOURCE : " + is_defaultAudioDevice;
              } else {
                st_audioDefaultChanged_Text = "NO AUDIO SOURCE AVAILABLE";
              }
            } else {
              if ( is_defaultAudioDevice != "" && is_defaultAudioDeviceId != "" ) {
                st_audioDefaultChanged_Text = "AUDIO UNPLUGGED : " + is_defaultAudioDevice;
              } else {
                st_audioDefaultChanged_Text = "NO AUDIO SOURCE AVAILABLE";
              }
            }
            Console.WriteLine ( DateTime.Now.ToString ( "yyyy-MM-dd HH:mm:ss.fff" ) + " AUDIO STATE-CHG(Active->InActive) CUR[" + is_currentAudioDevice +
              "] DEF[" + is_defaultAudioDevice + "] EVENT " + st_audioDefaultChanged_Text + "." );
            st_audioDefaultChanged_Visible = true;
            is_currentAudioDevice = "";               // This to allow it to find the default the next time around and trigger a bar again.
          }
          // The title is refreshed only on a transition, in either direction.
          setTitle ( "" );
        } else { /* CHECK IF DEFAULT IS DIFFERENT --- */
          if ( ib_audioActive == true ) {
            // While audio stays active, a current device that differs from the default means the
            // default has changed since audio came up. The first such tick raises the banner and
            // the "USE NEW AUDIO SOURCE" button. Later ticks switch the button text between "PRESS
            // TO SELECT" and "NEW AUDIO SOURCE", so it flashes once per tick.
            if ( ( is_currentAudioDevice != is_defaultAudioDevice ) ) {
              if ( st_audioDefaultChanged_Visible == false ) {
                this.btn_noAudioInput.Text = "USE NEW AUDIO SOURCE";
                this.btn_noAudioInput.Visible = true;
                if ( is_defaultAudioDevice != "" && is_defaultAudioDeviceId != "" ) {
                  st_audioDefaultChanged_Text = "NEW AUDIO SOURCE : " + is_defaultAudioDevice;
                } else {
                  st_audioDefaultChanged_Text = "NO AUDIO SOURCE AVAILABLE";
                }
                st_audioDefaultChanged_Visible = true;
                Console.WriteLine ( DateTime.Now.ToString ( "yyyy-MM-dd HH:mm:ss.fff" ) + " AUDIO DEFAULT-CHG(NEW) CUR[" +
                  is_currentAudioDevice + "] NEW[" + is_defaultAudioDevice + "]" );
              } else {
                if ( is_defaultAudioDevice != "" && is_defaultAudioDeviceId != "" ) {
                  if ( ( this.btn_noAudioInput.Text != "PRESS TO SELECT" ) ) {
                    this.btn_noAudioInput.Text = "PRESS TO SELECT";
                  } else {
                    this.btn_noAudioInput.Text = "NEW AUDIO SOURCE";
                  }
                  st_audioDefaultChanged_Text = "NEW AUDIO SOURCE : " + is_defaultAudioDevice;
                } else {
                  st_audioDefaultChanged_Text = "NO AUDIO SOURCE AVAILABLE";
                }
              }
            } else {    // This hides the warning when the USE AUDIO SOURCE is selected and CUR == NEW
              // Once the current device and the default match again, a raised banner is cleared
              // and the button goes back to its hidden "NO AUDIO INPUT" state.
              if ( st_audioDefaultChanged_Visible == true ) {
                this.btn_noAudioInput.Text = "NO AUDIO INPUT";
                this.btn_noAudioInput.Visible = false;
                st_audioDefaultChanged_Visible = false;
                st_audioDefaultChanged_Text = "";
                Console.WriteLine ( DateTime.Now.ToString ( "yyyy-MM-dd HH:mm:ss.fff" ) + " AUDIO STATE-CHG(CLEARED) CUR[" + is_currentAudioDevice + "]" );
              }
            }
          } else {
            // While audio stays inactive, the first tick raises the banner. The button is shown
            // only when both the default name and the id are non-empty.
            if ( st_audioDefaultChanged_Visible == false ) {
              if ( is_defaultAudioDevice != "" && is_defaultAudioDeviceId != "" ) {
                st_audioDefaultChanged_Text = "NEW AUDIO SOURCE : " + is_defaultAudioDevice;
                st_audioDefaultChanged_Visible = true;
                this.btn_noAudioInput.Text = "NEW AUDIO INPUT";
                this.btn_noAudioInput.Visible = true;
                Console.WriteLine ( DateTime.Now.ToString ( "yyyy-MM-dd HH:mm:ss.fff" ) + " AUDIO INPUT-CHG(Inactive) NEW[" +
                  is_defaultAudioDevice + "] CUR[" + is_currentAudioDevice + "]" );
              } else {
                st_audioDefaultChanged_Text = "NO AUDIO SOURCE AVAILABLE";
                st_audioDefaultChanged_Visible = true;
                this.btn_noAudioInput.Text = "NO AUDIO INPUT";
                this.btn_noAudioInput.Visible = false;
                Console.WriteLine ( DateTime.Now.ToString ( "yyyy-MM-dd HH:mm:ss.fff" ) + " AUDIO INPUT-CHG(Inactive) NO SOURCE CUR[" + is_currentAudioDevice + "]" );
              }
            } else { // FLASH FOR PLUG/UNPLUG AUDIO DETECT !!!
              // With the banner already raised, a hidden button reappears once a default name and
              // id exist. A shown button switches its text on every tick, and it is hidden again
              // if the default is lost.
              if ( this.btn_noAudioInput.Visible == false ) {
                if ( is_defaultAudioDevice != "" && is_defaultAudioDeviceId != "" ) {
                  st_audioDefaultChanged_Text = "NEW AUDIO SOURCE : " + is_defaultAudioDevice;
                  this.btn_noAudioInput.Text = "NEW AUDIO INPUT";
                  this.btn_noAudioInput.Visible = true;
                  Console.WriteLine ( DateTime.Now.ToString ( "yyyy-MM-dd HH:mm:ss.fff" ) + " AUDIO INPUT-DETECTED(Inactive) NEW[" +
                    is_defaultAudioDevice + "] CUR[" + is_currentAudioDevice + "]" );
                }
              } else {
                if ( is_defaultAudioDevice != "" && is_defaultAudioDeviceId != "" ) {
                  if ( ( this.btn_noAudioInput.Text != "PRESS TO SELECT" ) ) {
                    this.btn_noAudioInput.Text = "PRESS TO SELECT";
                  } else {
                    this.btn_noAudioInput.Text = "NEW AUDIO SOURCE";
                  }
                  st_audioDefaultChanged_Text = "NEW AUDIO SOURCE : " + is_defaultAudioDevice;
                } else {
                  st_audioDefaultChanged_Text = "NO AUDIO SOURCE AVAILABLE";
                  this.btn_noAudioInput.Text = "NO AUDIO INPUT";
                  this.btn_noAudioInput.Visible = false;
                  Console.WriteLine ( DateTime.Now.ToString ( "yyyy-MM-dd HH:mm:ss.fff" ) + " AUDIO INPUT-LOST(Inactive) CUR[" + is_currentAudioDevice + "]" );
                }
              }
            }
          }
        }
      } else {
        // With no encoder, the banner is kept visible and its text is built from the default
        // device, with bracketed wording.
        if ( is_defaultAudioDevice != "" && is_defaultAudioDeviceId != "" ) {
          st_audioDefaultChanged_Text = "[AUDIO SOURCE: ]" + is_defaultAudioDevice;
        } else {
          st_audioDefaultChanged_Text = "[NO AUDIO SOURCE AVAILABLE]";
        }
        st_audioDefaultChanged_Visible = true;
      }
      #endregion

      #region 2.6 FLASHIN REC BUTTON WHEN IN PAUSE
      // While the option is on, each paused button switches its text color between black and
      // yellow on every tick, and an unpaused button is set back to black. With the option off,
      // both are set to black. Because the switch tests for Black, any other color goes to Black
      // first.
      if ( m_appOptions.recordFlashInPause == true ) {
        if ( ib_recordPaused == true ) {
          if ( cb_rec.ForeColor == Color.Black ) {
            cb_rec.ForeColor = Color.Yellow;
          } else {
            cb_rec.ForeColor = Color.Black;
          }
        } else {
          if ( cb_rec.ForeColor != Color.Black )
            cb_rec.ForeColor = Color.Black;
        }
        if ( ib_clipPaused == true ) {
          if ( cb_clip.ForeColor == Color.Black ) {
            cb_clip.ForeColor = Color.Yellow;
          } else {
            cb_clip.ForeColor = Color.Black;
          }
        } else {
          if ( cb_clip.ForeColor != Color.Black )
            cb_clip.ForeColor = Color.Black;
        }
      } else {
        if ( cb_rec.ForeColor != Color.Black )
          cb_rec.ForeColor = Color.Black;
        if ( cb_clip.ForeColor != Color.Black )
          cb_clip.ForeColor = Color.Black;
      }
      #endregion
    }
    #endregion

    #region AsynchFunctionCalls
    /* 12.0 CALLBACK FUNCTIONS OUT OF THE ENCODER DLL */
    private void updateRecTimecode ( UInt64 timecode, UInt64 startTimecode ) {
      // The encoder can call this from another thread. Invoke runs it again on the UI thread with
      // the same arguments and blocks the caller until that call returns. The return stops the
      // body from running a second time on the calling thread.
      if ( this.InvokeRequired ) {
        this.Invoke ( new updateRecTimecodeDelegate ( updateRecTimecode ),
          new object[] { timecode, startTimecode } );
        return;
      }
      // The difference is divided by 10,000,000 to give a double. For example, 45,000,000 minus
      // 15,000,000 gives 3.0. The int cast truncates, so 3.9 becomes 3, and a message is sent only
      // when this whole value changes.
      id_videoTimecode = ( timecode - startTimecode ) / 10000000.0;
      int il_currentTimecode = ( int ) id_videoTimecode;
      if ( il_recLastTimecode != il_currentTimecode ) {
        il_recLastTimecode = il_currentTimecode;
        /* 12.1 Update IF diff : UPDATE FOR OTHER AGENTS TO UPDATE CLIENT IF IN USE */
        /* Signals: REC/STOP/FILENAME xx:xx:xx - (hh:mm:ss from ndf) */
        cf_send2DDL ( "ecb 13 " + il_currentTimecode.ToString () +
          " " + is_singleRecordFilename, 250 );
      }
    }

    private void updateClipTimecode ( UInt64 timecode, UInt64 startTimecode ) {
      if ( this.InvokeRequired ) {
        this.Invoke ( new updateClipTimecodeDelegate ( updateClipTimecode ),
          new object[] { timecode, startTimecode } );
        return;
      }
      // id_clipTimecode only moves while a clip is active. Otherwise the button keeps showing the
      // last value held, formatted by fentaVex.tc2string.
      if ( ib_clipActive == true ) {
        id_clipTimecode = ( timecode - startTimecode ) / 10000000.0;
      }
      this.cb_clip.Text = fentaVex.tc2string ( id_clipTimecode );

      // The same whole-value check used for the record timecode limits how often this is sent. It
      // uses code 1013 and the clip filename.
      int il_currentTimecode = ( int ) id_clipTimecode;
      if ( il_clipLastTimecode != il_currentTimecode ) {
        il_clipLastTimecode = il_currentTimecode;
        /* Signals: CLIP xx:xx:xx (hh:mm:ss from ndf) */
        cf_send2DDL ( "ecb 1013 " + il_currentTimecode.ToString () +
          " " + is_singleClipFilename, 250 );
      }
    }

    /// <summary>
    /// Notifications are handled by subsystem first and then by state. A state that is not listed
    /// for its subsystem does nothing, and stateValue is used only for the still error text.
    /// </summary>
    private void updateEncoderStateCallback ( string stateSubSystem, string stateValue,
        PelnoVoEncoderSystem encSystem, PelnoVoEncoderState encState ) {
      if ( this.InvokeRequired ) {
        this.Invoke ( new PelnoVoStateCallback ( updateEncoderStateCallback ),
          new object[] { stateSubSystem, stateValue, encSystem, encState } );
        return;
      }
      switch ( encSystem ) {
        case PelnoVoEncoderSystem.HDENC_SYSTEM_CONNECTION:
          switch ( encState ) {
            case PelnoVoEncoderState.HDENC_STATE_ERROR:
              // A connection error only enables t_encShutdown. Anything further happens in that
              // timer's own handler.
              t_encShutdown.Enabled = true;
              break;

            case PelnoVoEncoderState.HDENC_STATE_OK:
              // The full-screen option decides the status bar's fate. When it is on, the bar is
              // created once, its store click is wired to st_store_Click, and it is shown. When it
              // is off, the handler is removed and the bar is force-closed and set to null.
              // Removing the handler with a new delegate works because delegates compare equal by
              // target and method. The stream STARTED and RESTARTED states repeat this same block.
              if ( m_appOptions.useFullScreen == true ) {
                if ( m_FS_StatusBar == null ) {
                  m_FS_StatusBar = new FS_statusBar ( m_appOptions.gb_vu_show, m_appOptions.gb_vu_analogFS );
                  m_FS_StatusBar.storeClickEvent += new FS_storeClickEvent ( this.st_store_Click );
                  m_FS_StatusBar.Show ();
                  m_FS_StatusBar.BringToFront (); /* Insurance */
                } else {
                  m_FS_StatusBar.BringToFront (); /* Insurance */
                }
                this.BringToFront (); /* Insurance */
              } else {
                if ( m_FS_StatusBar != null ) {
                  m_FS_StatusBar.storeClickEvent -= new FS_storeClickEvent ( this.st_store_Click );
                  m_FS_StatusBar.ForceClose ();
                  m_FS_StatusBar = null;
                }
              }
              break;
          }
          break;

        case PelnoVoEncoderSystem.HDENC_SYSTEM_STREAM:
          switch ( encState ) {
            case PelnoVoEncoderState.HDENC_STATE_STARTED:
              // The timecode display is reset and the idle state is entered, with the stop button
              // disabled. ib_previewActive is set here, and that turns on usage-hour counting in
              // the heartbeat.
              st_timecode_ForeColor = Color.Lime;
              st_timecode_BackColor = Color.Black;
              st_timecode_Text = "00:00:00:00";
              st_filename_Text = "Ready. [Idle]";
              cb_stop.Enabled = false;
              cb_stop.ImageIndex = 1;
              cb_rec.ImageIndex = 0;
              ib_previewActive = true;
              pb_status.Image = ix_preview_image;
              p_spaz.Image = ix_spaz_stopImage;
              setTitle ( "" );
              if ( m_appOptions.useFullScreen == true ) {
                if ( m_FS_StatusBar == null ) {
                  m_FS_StatusBar = new FS_statusBar ( m_appOptions.gb_vu_show, m_appOptions.gb_vu_analogFS );
                  m_FS_StatusBar.storeClickEvent += new FS_storeClickEvent ( this.st_store_Click );
                  m_FS_StatusBar.Show ();
                  m_FS_StatusBar.BringToFront (); /* Insurance */
                } else {
                  m_FS_StatusBar.BringToFront (); /* Insurance */
                }
                this.BringToFront (); /* Insurance */
              } else {
                if ( m_FS_StatusBar != null ) {
                  m_FS_StatusBar.storeClickEvent -= new FS_storeClickEvent ( this.st_store_Click );
                  m_FS_StatusBar.ForceClose ();
                  m_FS_StatusBar = null;
                }
              }
              break;

            case PelnoVoEncoderState.HDENC_STATE_RESTARTED:
              // A restart resets only the timecode display and the full-screen bar. The buttons,
              // the filename text and ib_previewActive are left as they are.
              st_timecode_ForeColor = Color.Lime;
              st_timecode_BackColor = Color.Black;
              st_timecode_Text = "00:00:00:00";

              if ( m_appOptions.useFullScreen == true ) {
                if ( m_FS_StatusBar == null ) {
                  m_FS_StatusBar = new FS_statusBar ( m_appOptions.gb_vu_show, m_appOptions.gb_vu_analogFS );
                  m_FS_StatusBar.storeClickEvent += new FS_storeClickEvent ( this.st_store_Click );
                  m_FS_StatusBar.Show ();
                  m_FS_StatusBar.BringToFront (); /* Insurance */
                } else {
                  m_FS_StatusBar.BringToFront (); /* Insurance */
                }
                this.BringToFront (); /* Insurance */
              } else {
                if ( m_FS_StatusBar != null ) {
                  m_FS_StatusBar.storeClickEvent -= new FS_storeClickEvent ( this.st_store_Click );
                  m_FS_StatusBar.ForceClose ();
                  m_FS_StatusBar = null;
                }
              }
              break;
          }
          break;

        case PelnoVoEncoderSystem.HDENC_SYSTEM_CLIP:
          switch ( encState ) {
            // The clip states are accepted with no action, which keeps them from reaching the
            // default case's message box.
            case PelnoVoEncoderState.HDENC_STATE_OK:
              break;

            case PelnoVoEncoderState.HDENC_STATE_ERROR:
              break;

            case PelnoVoEncoderState.HDENC_STATE_STARTED:
              break;

            case PelnoVoEncoderState.HDENC_STATE_STOPPED:
              break;
          }
          break;

        case PelnoVoEncoderSystem.HDENC_SYSTEM_STILL:
          switch ( encState ) {
            case PelnoVoEncoderState.HDENC_STATE_ERROR:
              // The stateValue passed by the encoder is placed in the status text.
              st_filename_Text = "Still FAILED : '" + stateValue + "' : CheckPaths";
              break;

            case PelnoVoEncoderState.HDENC_STATE_OK:
              break;
          }
          break;

        case PelnoVoEncoderSystem.HDENC_SYSTEM_RECORD:
          switch ( encState ) {

            /** DONT PUT FILENAME ACK HERE -> RECORD STOP = NO FILENAME **/
            case PelnoVoEncoderState.HDENC_STATE_STARTED:
              st_filename_Text = "Record. [" + is_singleRecordFilename + "]";
              // The stop button is enabled in both cases. The record button's image becomes 1 only
              // when pausing is not allowed, and it stays at 0 when pausing is allowed.
              if ( ib_recordPauseAllowed == false ) {
                cb_stop.Enabled = true;
                cb_stop.ImageIndex = 0;
                cb_rec.ImageIndex = 1;
              } else {
                cb_stop.Enabled = true;
                cb_stop.ImageIndex = 0;
                cb_rec.ImageIndex = 0;
              }
              // il_recStartTime, set here, is the base for crediting record hours at stop or
              // error, and the video timecode restarts from 0.
              mediaTimer.Enabled = true;
              ib_recordActive = true;
              il_recStartTime = PelnoVoMNET.GetTime ();
              id_videoTimecode = 0.0;
              p_spaz.Image = ix_spaz_recImage;
              setTitle ( "" );

              if ( ix_gpio != null ) {
                ix_gpio.Recording = true;
              }
              // Dedicated app handler for now to not disblupt the bbox control flows across all products
              if ( il_signalRemote != 0 ) {
                // These remote messages are sent only when il_signalRemote is nonzero: code 12
                // with the filename, then code 10, each passed 250.
                cf_send2DDL ( "ecb 12 1 " + is_singleRecordFilename, 250 );
                cf_send2DDL ( "ecb 10 0", 250 );
              }
              break;

            case PelnoVoEncoderState.HDENC_STATE_RESTARTED:
              if ( il_signalRemote != 0 ) {
                // A restart sends code 9 and then code 10 with the filename. It also resets
                // il_recStartTime, so the hours credited at a later stop count only from this
                // restart.
                cf_send2DDL ( "ecb 9 0 " + is_singleRecordFilename, 250 );
              }
              st_filename_Text = "Ready. [Record NextFile " + is_singleRecordFilename + "]";
              if ( il_signalRemote != 0 ) {
                cf_send2DDL ( "ecb 10 0 " + is_singleRecordFilename, 250 );
              }
              il_recStartTime = PelnoVoMNET.GetTime (); // reset offset
              id_videoTimecode = 0.0;
              break;

            case PelnoVoEncoderState.HDENC_STATE_STOPPED:
              st_filename_Text = "Ready. [Record Stopped " + is_singleRecordFilename + "]";

              if ( ix_gpio != null ) {
                ix_gpio.Recording = false;
              }
              mediaTimer.Enabled = false;
              ib_recordActive = false;
              // After a stop while paused, the stop button stays enabled with image 0. Without a
              // pause, it is disabled with image 1.
              if ( ib_recordPaused == false ) {
                cb_stop.Enabled = false;
                cb_stop.ImageIndex = 1;
                cb_rec.ImageIndex = 0;
              } else {
                cb_stop.Enabled = true;
                cb_stop.ImageIndex = 0;
                cb_rec.ImageIndex = 0;
              }
              p_spaz.Image = ix_spaz_stopImage;
              // Time is credited only from a set start time and when more than 60 has passed,
              // using integer division by 60. For example, 150 gives 2.
              if ( il_recStartTime != 0 && PelnoVoMNET.GetTime () - il_recStartTime > 60 ) {
                m_appOptions.gl_recordHours += ( PelnoVoMNET.GetTime () - il_recStartTime ) / 60;
                m_appOptions.saveOption ( "gl_recordHours" );
              }
              // Zeroing the start time means a later stop or error with no new start credits
              // nothing, because of the nonzero check above.
              il_recStartTime = 0;
              // When remote signalling is on, a stop sends code 9 and then code 11 with the
              // filename.
              if ( il_signalRemote != 0 ) {
                cf_send2DDL ( "ecb 9 0 " + is_singleRecordFilename, 250 );
                cf_send2DDL ( "ecb 11 0 " + is_singleRecordFilename, 250 );
              }
              break;

            case PelnoVoEncoderState.HDENC_STATE_ERROR:
              // Error handling follows the stop path with two differences: the stop button is
              // disabled whether or not recording is paused, and no remote messages are sent.
              st_filename_Text = "Ready. [ERR - RECORD FAILED !]";
              mediaTimer.Enabled = false;
              ib_recordActive = false;
              if ( ix_gpio != null ) {
                ix_gpio.Recording = false;
              }
              cb_stop.Enabled = false;
              cb_stop.ImageIndex = 1;
              cb_rec.ImageIndex = 0;
              // Hours are credited the same way as at stop: only from a nonzero start time, only
              // after more than 60 has passed, and by integer division by 60.
              if ( il_recStartTime != 0 && PelnoVoMNET.GetTime () - il_recStartTime > 60 ) {
                m_appOptions.gl_recordHours += ( PelnoVoMNET.GetTime () - il_recStartTime ) / 60;
                m_appOptions.saveOption ( "gl_recordHours" );
              }
              il_recStartTime = 0;
              break;
          }
          break;

        default:
          // Any subsystem not listed above shows a message box on the UI thread, which blocks
          // further handling there until it is closed.
          MessageBox.Show ( "Callback System " + encSystem + " Value " + encState );
          break;
      }
    }

    /// <summary>
    /// This uses the same Invoke pattern as the other callbacks. Of its arguments, only
    /// StatusMessage is applied, and it becomes the filename status text.
    /// </summary>
    public void guiStateCallback ( string StatusMessage,
      bool bConnected, bool bStreaming, bool bRecordActive, bool bClipActive ) {
      if ( this.InvokeRequired ) {
        this.Invoke ( new guiStateCallbackDeligate ( guiStateCallback ),
          new object[] { StatusMessage, bConnected, bStreaming, bRecordActive, bClipActive } );
        return;

      }
      st_filename_Text = StatusMessage;
    }

    #endregion

  }
}
