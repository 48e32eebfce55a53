/*
 * Interprets one text command from the network listener held in ix_mnet and answers it through
 * ix_mnet.ListenerReply. cf_udpCallback reads the message and takes its first word as the command.
 * It then checks that at least one remote-control license is present and dispatches through one
 * large switch. The branches query or change recording, clip, still, preview, overlay and
 * configuration state held in fields of the form. Settings commands read and write m_appOptions
 * unless isolatedRemote is set; in that case they use the separate m_appRemoteOptions copy, and
 * registry saves keep the two copies in step when isolation is off. Each branch takes its
 * arguments from the text left in ls_string after the words consumed before it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PelnoVo.DVCiHD
{
    using System.IO;
    using NAudio.Wave;

    public partial class DVCi2HDmain : System.Windows.Forms.Form
    {
		
		/// <summary>
		/// Handles one pending listener message; wParam and lParam are not read in this body. The
		/// message text comes from ix_mnet rather than from the parameters, so each call consumes
		/// whatever GetListenerMessage returns at that moment. The locals declared here are scratch
		/// values shared by all branches of the switch, with ls_reply holding the text most
		/// branches send at their end.
		/// </summary>
		private void cf_udpCallback(int wParam, int lParam) {
				// A new license checker for each message. Every cf_checkLicense call below passes
				// m_licenseInfo by ref and treats a return of 1 as licensed, and anything else as
				// not licensed.
				PelnoVoLicense l_license = new PelnoVoLicense();
				String ls_string;
				String ls_argument;
				int i, li_found;
				String ls_reply = "";
				int li_rVal;
				long ll_hwnd;
				double ld_percent;
				String ls_host;
				String ls_ip;
				string ls_remoteOptions_outputFile;
				string ls_optvalue = "";
				string ls_optname = "";
				bool isremotelegal;
				long ll_time;
				long ll_enc_posd;
				String ls_fileState;
				String ls_encState;
				String ls_dserialLock;
				String ls_serialLock;
		
				String LMsg;
		
				// The raw command line, for example "get store_path" or "ovl set label.value=Bow".
				// It is logged with a millisecond timestamp so that requests can be matched with
				// the replies and other console output that follow.
				ls_string = ix_mnet.GetListenerMessage();
				Console.WriteLine("{0} cf_udpCallback: {1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ls_string);
		            
				// The code relies on f_getarg1 returning the leading word and leaving the rest in
				// ls_string. That first word selects the command and the remainder is the argument
				// text for the branches below. For example, "lamp 128" gives ls_argument "lamp"
				// and ls_string "128".
				ls_argument = fentaVex.f_getarg1(ref ls_string);
	
				// Gate for all remote control: the message is refused unless at least one of
				// COABIS, IMREMOTE, REMOTE, DDL or DDLR checks as 1. The command word has already
				// been taken off, but nothing is changed before this early return.
				if (l_license.cf_checkLicense(ref m_licenseInfo, "COABIS", false) != 1 &&
					l_license.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) != 1 &&
					l_license.cf_checkLicense(ref m_licenseInfo, "REMOTE", false) != 1 &&
					l_license.cf_checkLicense(ref m_licenseInfo, "DDL", false) != 1 &&
					l_license.cf_checkLicense(ref m_licenseInfo, "DDLR", false) != 1) {
					
					ix_mnet.ListenerReply("CINSP: ERR remote control is not available. Check product license.");
					return;
				}
				// isremotelegal selects the option set that settings commands touch. True sends
				// reads and writes to m_appOptions. False, set when isolatedRemote is on, sends
				// them to m_appRemoteOptions, so remote changes leave the main configuration
				// alone.
				isremotelegal = true;
				if (m_appOptions.isolatedRemote == true) {
					isremotelegal = false;
				} else {
					isremotelegal = true;
				}
				// This is the main command interpretter
		        switch (ls_argument.ToLower()) 
		        {
		            // signal: "?", an empty argument, or an il_previewRemote of 0 only reports
		            // where signal notifications go. A target can therefore be set only while
		            // preview is under remote control. A target is either a UDP host and port, or
		            // a window handle and message id.
		            case "signal":
			            if (ls_string=="?" || ls_string=="" || il_previewRemote == 0) {
				            // il_signalRemote holds either the UDP port or the message id. A zero
				            // il_signalRemoteHwnd tells the report that the target is UDP, and a
				            // non-zero one that it is a window.
				            if (il_signalRemote != 0) {
					            if (il_signalRemoteHwnd == 0) {
						            ls_reply = "CINSP: signal is REMOTE Udp=" + is_signalRemoteUdp + " Port=" + il_signalRemote;
					            } else {
						            ls_reply = "CINSP: signal is REMOTE hWnd=" + il_signalRemoteHwnd + " MsgID=" + il_signalRemote;
					            }
				            } else {
					            ls_reply = "CINSP: signal is OFF";
				            }
			            } else {
				            // Setting a target: the next word is "udp" for a UDP target. Otherwise
				            // that word is the message id and the remainder is the window handle.
				            ls_argument = fentaVex.f_getarg1(ref ls_string);
				            if (ls_argument == "udp") {
					            // Example "signal udp 5000 hostA": the port word gives 5000 and
					            // the remainder "hostA" becomes is_signalRemoteUdp. A port that
					            // fails to parse becomes 0, and later queries then report the
					            // signal as OFF.
					            ls_argument = fentaVex.f_getarg1(ref ls_string);
					            try {
                                    il_signalRemote = Convert.ToInt32(ls_argument);
                                } catch {
						            il_signalRemote = 0;
					            }
					            is_signalRemoteUdp = ls_string;
					            ls_reply = "CINSP: signal is REMOTE Udp=" + is_signalRemoteUdp + " Port=" + il_signalRemote;
				            } else {
                                // A single word with nothing after it, such as "signal off",
                                // clears both target fields. Any one word does this, because only
                                // an empty remainder is tested.
                                if (ls_string == "") {
						            il_signalRemote = 0;
						            il_signalRemoteHwnd = 0;
						            ls_reply = "CINSP: signal is OFF";
					            } else {
						            // Example "signal 1025 66000": message id 1025 and window
						            // handle 66000. Either number that fails to parse becomes 0.
						            try {
                                        il_signalRemote = Convert.ToInt32(ls_argument);
						            } catch {
							            il_signalRemote = 0;
						            }
						            try {
							            il_signalRemoteHwnd = Convert.ToInt64(ls_string);
						            } catch {
							            il_signalRemoteHwnd = 0;
						            }
						            // fw32_checkWindowEx returns an empty string when it accepts
						            // the handle. Its non-empty text is kept in ls_reply and
						            // quoted in the failure reply. When ib_allowAnyRemote is set,
						            // the result of the check is ignored. A rejected handle clears
						            // both target fields, so no notifications are sent to it.
						            if ((ls_reply = PelnoVoMNET.fw32_checkWindowEx(il_signalRemoteHwnd, "PelnoVo Marine Digital Dive Log")) == "" || ib_allowAnyRemote) {
							            ls_reply = "CINSP: signal is REMOTE hWnd=" + il_signalRemoteHwnd + " MsgID=" + il_signalRemote;
						            } else {
							            ls_reply = "CINSP: signal is OFF : Bad Window Handle " + il_signalRemoteHwnd + " [" +ls_reply+ "]";
							            il_signalRemote = 0;
							            il_signalRemoteHwnd = 0;
						            }
					            }
				            }
			            }
			            ix_mnet.ListenerReply(ls_reply);
			            break;

		            // preview: "?" reports the remote window handle, or the handle of the local
		            // status control. "emulate" marks remote control with il_previewRemote = 1
		            // without attaching a window. A non-zero handle attaches the video of the
		            // capture device to that window. A 0 or unparsable value releases remote
		            // control.
		            case "preview":
			            if (ls_string == "?") {
				            if (il_previewRemote != 0) {
					            ls_reply = "CINSP: preview is REMOTE " + il_previewRemote;
				            } else {
					            ls_reply = "CINSP: preview is LOCAL " + pb_status.Handle;
				            }
			            } else if (ls_string=="emulate") {
				            // 1 is the emulate marker. The release branch below treats 0 and 1 as
				            // having no attached window, so it does not try to close one.
				            il_previewRemote = 1;
				            st_filename_Text = "REMOTE CONTROL SET EMULATE";
				            ls_reply = "CINSP: set preview REMOTE OK"; 		                		                
			            } else {
				            try {
					            // An unparsable handle becomes 0, so it falls through to the
					            // release branch and not to an error reply.
					            ll_hwnd = Convert.ToInt64(ls_string);
				            } catch {
					            ll_hwnd = 0;
				            }
				            // Attaching and releasing both need an active preview. Without one the
				            // reply is FAILED and signal notifications are turned off.
				            if (ib_previewActive == true) {
					            if (ll_hwnd != 0) {
						            // The result of the window check is kept in ls_ip only for the
						            // failure text. An empty result, or ib_allowAnyRemote, accepts
						            // the handle.
						            if ((ls_ip = PelnoVoMNET.fw32_checkWindowEx(ll_hwnd, "PelnoVo Marine Digital Dive Log")) == "" || ib_allowAnyRemote) {
							            // The channel and il_previewRemote are both set to 0
							            // before the checks. The range test, the pop-out window
							            // test and the device lookups below therefore all use
							            // channel 0. il_previewRemote takes the handle only after
							            // a device has been confirmed open.
							            il_previewRemoteChannel = 0;
							            il_previewRemote = 0;
							            if (il_previewRemoteChannel >= 0 && il_previewRemoteChannel < 16) {
								            // A non-null entry in iw_PopOutVideoWindow means that
								            // the channel's video is shown in a separate window.
								            // Remote preview is refused for that channel.
								            if(iw_PopOutVideoWindow[il_previewRemoteChannel] == null) {
									            ls_reply = "CINSP: set preview REMOTE OK"; 
									            st_filename_Text = "REMOTE CONTROL ACTIVATED ["+ll_hwnd+"]";
    									
									            // A non-zero captureMode uses the per-channel
									            // multi-device arrays, and 0 uses the single device.
									            // In both paths the device is redirected only when
									            // it exists and isOpen() is true; otherwise a FAILED
									            // reply names the reason.
									            if (m_appOptions.captureMode != 0) {
										            if (m_multiDevice[il_previewRemote] != null) {
											            if (m_multiDevice[il_previewRemote].isOpen()) {
												            // Storing the handle in il_previewRemote marks
												            // remote preview as active. setWindow gives the
												            // device the remote window, and drawStatusOnImage
												            // writes a notice onto the local status image
												            // instead of video. The form is minimised when
												            // minimiseOnRemote is set.
												            il_previewRemote = ll_hwnd;
												            m_multiDeviceWindow[il_previewRemoteChannel] = (System.IntPtr) il_previewRemote;
												            m_multiDevice[il_previewRemoteChannel].setWindow(m_multiDeviceWindow[il_previewRemoteChannel]);
												            pb_status.Image = ix_preview_image;
                                                            drawStatusOnImage(ref ix_preview_image, ref pb_status, 0, "Displayed on DDL",true);
                                                            st_ddlRemote.Text = "DDL MODE ACTIVE";
                                                            if (m_appOptions.minimiseOnRemote) {
                                                                WindowState = FormWindowState.Minimized;
                                                            }
                                                            Console.WriteLine("DDL-REMOTE: OPEN CH[{0}] OK", il_previewRemoteChannel);
                                                        }
                                                        else{
                                                            ls_reply = "CINSP: set preview FAILED : channel not open";
                                                            st_filename_Text = "REMOTE CONTROL FAILED ["+ll_hwnd+"]";
                                                            Console.WriteLine("DDL-REMOTE: ERR CH[{0}] device not open", il_previewRemoteChannel);
                                                        }
                                                    }
                                                    else{
                                                        ls_reply = "CINSP: set preview FAILED : no such device";
                                                        st_filename_Text = "REMOTE CONTROL FAILED ["+ll_hwnd+"]";
                                                        Console.WriteLine("DDL-REMOTE: ERR CH[{0}] no device", il_previewRemoteChannel);
                                                    }
                                                } else {
										            // Single-device path: the same steps as the multi
										            // path, with m_singleDeviceWindow holding the remote
										            // handle.
										            if (m_singleDevice != null) {
											            if (m_singleDevice.isOpen()) {
												            il_previewRemote = ll_hwnd;
												            m_singleDeviceWindow = (System.IntPtr) il_previewRemote;
												            m_singleDevice.setWindow(m_singleDeviceWindow);
												            pb_status.Image = ix_preview_image;
                                                            drawStatusOnImage(ref ix_preview_image, ref pb_status, 0, "Displayed on DDL", true);
                                                            st_ddlRemote.Text = "DDL MODE ACTIVE";
                                                            Console.WriteLine("DDL-REMOTE: OPEN CH[{0}] OK", il_previewRemoteChannel);
                                                            if (m_appOptions.minimiseOnRemote) {
                                                                WindowState = FormWindowState.Minimized;
                                                            }
                                                        }
											            else {
												            ls_reply = "CINSP: set preview FAILED : channel not open";
												            st_filename_Text = "REMOTE CONTROL FAILED ["+ll_hwnd+"]";
												            Console.WriteLine("DDL-REMOTE: ERR CH[{0}] device not open", il_previewRemoteChannel);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ls_reply = "CINSP: set preview FAILED : channel not open";
                                                        st_filename_Text = "REMOTE CONTROL FAILED ["+ll_hwnd+"]";
                                                        Console.WriteLine("DDL-REMOTE: ERR CH[{0}] no device", il_previewRemoteChannel);
                                                    }
                                                }
                                            } else {
                                                // Reached when the channel's video is in a pop-out
                                                // window. Nothing is redirected, and the status line
                                                // shows that the request was vetoed.
                                                Console.WriteLine("DDL-REMOTE: DDL set preview ERR CH[{0}] WindowAlready Open", il_previewRemoteChannel);
									            st_filename_Text = "REMOTE CONTROL VETOD ["+ll_hwnd+"]";
									            ls_reply = "CINSP: set preview FAILED : can not preview undocked window";
								            }
							            } else {
								            Console.WriteLine("DDL-REMOTE: ERR OPEN CH[{0}] out of range", il_previewRemoteChannel);
								            st_filename_Text = "REMOTE CONTROL INVALID CHANNEL ["+il_previewRemoteChannel+"]";
								            il_previewRemoteChannel = 0;
								            ls_reply = "CINSP: set preview FAILED : invalid channel selected";
							            }
						            } else {
							            // The window check rejected the handle. The remote preview
							            // fields are left as they were.
							            ls_reply = "CINSP: set preview FAILED";
							            st_filename_Text = "REMOTE CONTROL FAILED ["+ll_hwnd+" : "+ls_ip+"]";
						            }
					            } else {
						            // Release: the values 0 and 1 mean no window was ever handed
						            // to a device, so only the flags are cleared. Any other value
						            // is a real handle, so wf_videoWindowClose closes the
						            // channel's video window before the fields are reset. Signal
						            // notifications are turned off in both cases.
						            if (il_previewRemote == 1 || il_previewRemote == 0) {
								            il_previewRemote = 0;
								            il_signalRemote = 0;
						            } else {
							            wf_videoWindowClose(null, il_previewRemoteChannel);
							            il_previewRemote = 0;
							            il_previewRemoteChannel = 0;
							            il_signalRemote = 0;
						            }
						            ls_reply = "CINSP: set preview LOCAL OK";
						            st_filename_Text = "REMOTE CONTROL RELEASED";
						            // Undoes the minimise done on attach when minimiseOnRemote is
						            // set, and marks the remote mode as available again.
						            if (m_appOptions.minimiseOnRemote) {
							            WindowState = FormWindowState.Normal;
						            }
                                    st_ddlRemote.Text = "DDL MODE AVAILABLE";
                                }
                            } else {
					            // Preview is not active: signal notifications are also turned off,
					            // and the status line records why the request failed.
					            ls_reply = "CINSP: set preview FAILED";
					            il_signalRemote = 0;
					            st_filename_Text = "REMOTE CONTROL FAILED [previewNotActive]";
				            }
			            }
			            ix_mnet.ListenerReply(ls_reply);
			            break;

		            // status: the state is -4 when preview is off, 2 while recording, and 1 when
		            // previewing without recording; tc is the video timecode only while recording.
		            // store is the percentage of storage remaining. For example, 250 remaining of
		            // 1000 capacity gives 100*250/1000 = "25.00". A capacity of 0 or less reports
		            // 0.00 instead of dividing.
		            case "status":
			            if (id_store_capacity > 0) {
				            ld_percent = 100.0 * id_store_remaining / id_store_capacity;
			            } else {
				            ld_percent = 0.0;
			            }
			            if (ib_previewActive == false) {
				            ls_reply = "CINSP: STATUS state=-4 tc=0.0 store="+ld_percent.ToString("F2");
			            } else if (ib_recordActive == true) {
				            ls_reply = "CINSP: STATUS state=2 tc="+id_videoTimecode.ToString("F2")+" store="+ld_percent.ToString("F2");
			            } else {
				            ls_reply = "CINSP: STATUS state=1 tc=0.0 store="+ld_percent.ToString("F2");
			            }
			            ix_mnet.ListenerReply(ls_reply);
                        break;

                    // hello / h: builds one line that identifies the unit and its state. It holds
                    // the host, the local IP, fixed fields, the module version and the two
                    // serials. Each serial is tagged L when it equals its key serial and U
                    // otherwise. Then come the boot time and current time, and fixed UDP, NAV and
                    // TCP fields around the file and encoder states. The fields are separated by
                    // spaces and their order is fixed.
                    case "hello":
                    case "h":
			            ls_fileState = "CL[]";
			            ls_encState = "CLOSED[]";
			            ls_dserialLock = "U";
			            ls_serialLock = "U";
			            ll_time = PelnoVoMNET.GetTime();
			            ls_host = PelnoVoMNET.GetHostname();
			            ls_ip = PelnoVoMNET.GetLocalIPAddress();
			            if (gl_dserial == gl_keydserial) {
				            ls_dserialLock = "L";
			            }
			            if (gl_serial == gl_keyserial) {
				            ls_serialLock = "L";
			            }
			            // The encoder state is the time since il_encStartTime formatted by
			            // tc2string, plus the encoder name and video bitrate, with "mpeg2" shown
			            // as MPG2. It is reported while recording or previewing. The file state
			            // carries the record filename only while recording. With neither active,
			            // the encoder is reported as CLOSED[ERR].
			            if (ib_recordActive) {
				            ls_fileState = "OK[OK "+is_singleRecordFilename+"]";
				            if (m_appOptions.gx_encoder_dvcihd.videoEncoder.ToLower() == "mpeg2") {
					            ls_encState = fentaVex.tc2string(ll_time - il_encStartTime)+"[ENC MPG2 V="+m_appOptions.gx_encoder_dvcihd.videoBitrate+"]";
				            } else {
					            ls_encState = fentaVex.tc2string(ll_time - il_encStartTime)+"[ENC "+m_appOptions.gx_encoder_dvcihd.videoEncoder+" V="+m_appOptions.gx_encoder_dvcihd.videoBitrate+"]";
				            }
			            } else if (ib_previewActive) {
				            ls_fileState = "CL[]";
				            if (m_appOptions.gx_encoder_dvcihd.videoEncoder.ToLower() == "mpeg2") {
					            ls_encState = fentaVex.tc2string(ll_time - il_encStartTime)+"[ENC MPG2 V="+m_appOptions.gx_encoder_dvcihd.videoBitrate+"]";
				            } else {
					            ls_encState = fentaVex.tc2string(ll_time - il_encStartTime)+"[ENC "+m_appOptions.gx_encoder_dvcihd.videoEncoder+" V="+m_appOptions.gx_encoder_dvcihd.videoBitrate+"]";
				            }
			            } else {
				            ls_fileState = "CL[]";
				            ls_encState = "CLOSED[ERR]";
			            }
			            ls_reply = ls_host+" "+ls_ip+" 1259 E 1 0 DMRi2 "+m_appOptions.gs_module_version
				            +" "+gl_dserial+"-"+ls_dserialLock
				            +" "+gl_serial+"-"+ls_serialLock
				            +" "+il_bootTime
				            +" "+ll_time
				            +" UDP=CL(CLOSED),FILE="+ls_fileState
				            +",NAV=PA[],TCP=CL[],ENC="+ls_encState;
			            ix_mnet.ListenerReply(ls_reply);
                        break;

                    // smart: reports the persistent counters from m_appOptions plus POSD. POSD is
                    // the difference between GetTime() now and il_encStartTime, in the same units
                    // as GetTime.
                    case "smart":
			            ll_time = PelnoVoMNET.GetTime();
			            ll_enc_posd = ll_time - il_encStartTime;
			            ix_mnet.ListenerReply(
				            "SMART: POH="+m_appOptions.gl_powerOnHours.ToString()
				            +" PCC="+m_appOptions.gl_powerCycleCount.ToString()
				            +" EH="+m_appOptions.gl_encodeHours.ToString()
				            +" RH="+m_appOptions.gl_recordHours.ToString()
				            +" POSD="+ll_enc_posd.ToString());
			            break;

                    case "version":
			            ix_mnet.ListenerReply("CINSP: Version "+m_appOptions.gs_module_version);
			            break;

		            // service: gl_serviceInterval is divided by 3600 and then by 24, so 15552000
		            // gives 180 days. The next-service date is the last service time plus the
		            // interval, and both dates are formatted by time2datestr.
		            case "service":
			            ix_mnet.ListenerReply(
				            "CINSP: Service Interval = "+(m_appOptions.gl_serviceInterval/3600/24).ToString()
				            +" days : LastService on "+ PelnoVoESDK.time2datestr(m_appOptions.gl_lastService)
				            +" NextService due "+PelnoVoESDK.time2datestr(m_appOptions.gl_lastService+m_appOptions.gl_serviceInterval));
			            break;

		            // serial: the plain serial number, without the L/U lock tag that hello adds.
		            case "serial":
			            ls_string = gl_serial.ToString();
			            ix_mnet.ListenerReply("CINSP: Serial = "+ls_string);
			            break;

                    // a: a nested command in which only "license" is recognised. The match is
                    // case-sensitive, because this inner switch does not lower-case the word.
                    case "a":  // test mnet only this is backwards compatible
                        ls_argument = fentaVex.f_getarg1(ref ls_string);
                        switch(ls_argument)
		            {
                    case "license":
                            ls_argument = fentaVex.f_getarg1(ref ls_string);
                            // "a license test" replies with the stored key text and returns at
                            // once, without the status report.
                            if (ls_argument == "test") {
                                ix_mnet.ListenerReply("SLICENSE: test "+is_licKey);
                                return;
                            }
                            // Each flag records whether its named license checks as 1. The report
                            // combines some of them: Record shows yes with RECORD or with
                            // COABIS/IMREMOTE, and DDL shows yes with DDL or DDLR.
                            bool lb_r = (l_license.cf_checkLicense(ref m_licenseInfo, "RECORD", false) == 1 ? true : false);
                            bool lb_c = (l_license.cf_checkLicense(ref m_licenseInfo, "CLIP", false) == 1 ? true : false);
                            bool lb_i = (l_license.cf_checkLicense(ref m_licenseInfo, "COABIS", false) == 1 || 
                                        l_license.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) == 1 ? true : false);
                            bool lb_d = (l_license.cf_checkLicense(ref m_licenseInfo, "DDL", false) == 1 ? true : false);
                            bool lb_p = (l_license.cf_checkLicense(ref m_licenseInfo, "DDLR", false) == 1 ? true : false);
                            bool lb_e = (l_license.cf_checkLicense(ref m_licenseInfo, "REMOTE", false) == 1 ? true : false);
                            bool lb_o = (l_license.cf_checkLicense(ref m_licenseInfo, "OVERLAY", false) == 1 ? true : false);
                            bool lb_g = (l_license.cf_checkLicense(ref m_licenseInfo, "GPIO", false) == 1 ? true : false);
                            bool lb_h = (l_license.cf_checkLicense(ref m_licenseInfo, "HD", false) == 1 ? true : false);
                            bool lb_q = (l_license.cf_checkLicense(ref m_licenseInfo, "SD4C", false) == 1 ? true : false);
                            bool lb_m = (l_license.cf_checkLicense(ref m_licenseInfo, "HD4C", false) == 1 ? true : false);
                            bool lb_b = (l_license.cf_checkLicense(ref m_licenseInfo, "BLACKBOX", false) == 1 ? true : false);
                            bool lb_v = (l_license.cf_checkLicense(ref m_licenseInfo, "MONITOR", false) == 1 ? true : false);
                            // Without BASE, only the unit identity is reported, as UNLICENSED.
                            // With BASE, the full list of features follows. The lines are joined
                            // with CRLF into a single reply.
                            if (l_license.cf_checkLicense(ref m_licenseInfo, "BASE", false) != 1 )
                            {
                                LMsg = "SLICENSE: status UNLICENSED [Issued By PelnoVo Marine Ltd]\r\n";
                                LMsg += "        Unit Serial = "+m_licenseInfo.unitSerial+"\r\n";
                                LMsg += "        Unit Model  = "+m_licenseInfo.unitModel+"\r\n";
                                LMsg += "        DateOfManuf = "+m_licenseInfo.unitDateOfManufacture+"\r\n";
                                ix_mnet.ListenerReply(LMsg);
                            }else{
                                LMsg = "SLICENSE: status OK [Issued By PelnoVo Marine Ltd]\r\n";
                                LMsg += "        Unit Serial = "+m_licenseInfo.unitSerial+"\r\n";
                                LMsg += "        Unit Model  = "+m_licenseInfo.unitModel+"\r\n";
                                LMsg += "        DateOfManuf = "+m_licenseInfo.unitDateOfManufacture+"\r\n";
                                LMsg += "        SD Enabled  = yes\r\n";
                                LMsg += "        HD Enabled  = "+(lb_h?"yes":"no")+"\r\n";
                                LMsg += "        Record      = "+((lb_r || lb_i)?"yes":"no")+"\r\n";
                                LMsg += "        Clip        = "+((lb_c || lb_i)?"yes":"no")+"\r\n";
                                LMsg += "        IMremote    = "+(lb_i?"yes":"no")+"\r\n";
                                LMsg += "        DDL         = "+((lb_d || lb_p)?"yes":"no")+"\r\n";
                                LMsg += "        Remote      = "+(lb_e?"yes":"no")+"\r\n";
                                LMsg += "        Overlay     = "+(lb_o?"yes":"no")+"\r\n";
                                LMsg += "        GPIO        = "+(lb_g?"yes":"no")+"\r\n";
                                LMsg += "        4CH SD      = "+(lb_m?"yes":"no")+"\r\n";
                                LMsg += "        4CH HD      = "+(lb_q?"yes":"no")+"\r\n";
                                LMsg += "        BlackBox    = "+(lb_b?"yes":"no")+"\r\n";
                                LMsg += "        Monitor     = "+(lb_v?"yes":"no")+"\r\n";
                                ix_mnet.ListenerReply(LMsg);
                            }
                            break;
                        default:
                            ix_mnet.ListenerReply("CINSP: command <"+ls_argument+"> not found");
                            break;
                        }	                        
                        break;

                    case "help":
                        ix_mnet.ListenerReply("CINSP: Help not available");
                        break;

                    // osd: settings for the on-screen overlay held in m_appOptions. A change sets
                    // overlayDirty, plus overlayImageDirty for logo changes, and then calls
                    // DVCiHDmain_ReConnect so the encoder picks it up. Requests that change
                    // nothing reply without reconnecting.
                    case "osd":
    			        ls_argument = fentaVex.f_getarg1(ref ls_string);
    		            switch (ls_argument.ToLower()) {
                            case "on":
				                if (!m_appOptions.overlayEnable) {
					                m_appOptions.overlayEnable = true;
					                m_appOptions.overlayDirty = true;
					                DVCiHDmain_ReConnect();
					                ix_mnet.ListenerReply("CINSP: osd on : OSD has been turned on");
				                } else {
					                ix_mnet.ListenerReply("CINSP: osd on : OSD is already turned on");
				                }
    			                break;

                            case "off":
				                if (m_appOptions.overlayEnable) {
					                m_appOptions.overlayEnable = false;
					                m_appOptions.overlayDirty = true;
					                DVCiHDmain_ReConnect();
					                ix_mnet.ListenerReply("CINSP: osd off : OSD has been turned off");
				                } else {
					                ix_mnet.ListenerReply("CINSP: osd off : OSD is already turned off");
				                }
    			                break;

                            // osd image: "off" disables the logo if it is enabled, and "on"
                            // enables the stored logo name. Any other text, including empty text,
                            // becomes the new logo name and enables it.
                            case "image":
                                if (ls_string == "off") {
					                if (m_appOptions.overlayAddLogo == true) {
						                m_appOptions.overlayDirty = true;
						                m_appOptions.overlayAddLogo = false;
						                DVCiHDmain_ReConnect();
						                ix_mnet.ListenerReply("CINSP: osd image off : OSD image has been turned off");
					                } else {
						                ix_mnet.ListenerReply("CINSP: osd image off : OSD image is already turned off");
					                }
				                } else if (ls_string == "on") {
					                m_appOptions.overlayAddLogo = true;
					                m_appOptions.overlayImageDirty = true;
					                m_appOptions.overlayDirty = true;
					                DVCiHDmain_ReConnect();
					                ix_mnet.ListenerReply("CINSP: osd image on = '"+m_appOptions.overlayLogoName+"'");
				                } else {
					                m_appOptions.overlayAddLogo = true;
					                m_appOptions.overlayLogoName = ls_string;
					                m_appOptions.overlayImageDirty = true;
					                m_appOptions.overlayDirty = true;
					                DVCiHDmain_ReConnect();
					                ix_mnet.ListenerReply("CINSP: osd image on = '"+ls_string+"'");
				                }
    			                break;

                            // osd imageposition X Y: X is the next word and Y is the remainder. A
                            // bad X leaves both values unchanged, and a bad Y keeps the new X. In
                            // every case the dirty flags are set and ReConnect runs. For example,
                            // "osd imageposition 20 abc" stores X=20, replies with the Y error,
                            // and still reconnects.
                            case "imageposition":
    			                try {
					                ls_argument = fentaVex.f_getarg1(ref ls_string);
					                m_appOptions.overlayLogoX = Convert.ToInt32(ls_argument);
					                try {
						                m_appOptions.overlayLogoY = Convert.ToInt32(ls_string);
						                ix_mnet.ListenerReply("CINSP: osd imagePosition X="+m_appOptions.overlayLogoX+" Y="+m_appOptions.overlayLogoY);
					                } catch {
						                ix_mnet.ListenerReply("CINSP: osd ERR imagePosition could not set Y value");
					                }
				                } catch {
					                ix_mnet.ListenerReply("CINSP: osd ERR imagePosition could not set X value");
				                }
				                m_appOptions.overlayImageDirty = true;
				                m_appOptions.overlayDirty = true;
				                DVCiHDmain_ReConnect();
    			                break;

    			            // The help text lists the osd subcommands and is sent as one reply
    			            // with LF line breaks.
    			            case "help":
    				            ls_argument = ("CINSP: osd commands\n"+
					                       "osd on/off              : turn on or off the OSD\n"+
					                       "osd image <image>       : draw Logo\n"+
					                       "osd image off           : turn off Logo (restart required)\n"+
					                       "osd image on            : turn on Logo (restart required)\n"+
					                       "osd imageposition X Y   : change position of Logo (restart required)\n"+
					                       "osd text DynamicText    : change the real-time text (no restart needed)\n"+
					                       "osd statictext Text     : change the static text (restart required)\n"+
					                       "osd position top/bottom : position of text overlay on screen\n");
				                ix_mnet.ListenerReply(ls_argument);
    			                break;

                            // osd text: the text is stored as overlayTextDynamic and drawn by
                            // cf_setOverlayText. Text that begins with "@" is drawn as given.
                            // Otherwise, when overlayTextPosition begins with "@", that position
                            // is put in front: position "@P" with text "depth" draws "@Pdepth".
                            // The reply echoes the text whether cf_setOverlayText succeeds or
                            // fails.
                            case "text":
					            m_appOptions.overlayTextDynamic = ls_string;
					            if(ls_string.Length > 0) {
						            if (ls_string.StartsWith("@")) {
							            if (cf_setOverlayText(ls_string,-1,-1)) {
								            ix_mnet.ListenerReply("CINSP: osd text='"+ls_string+"'");
							            } else {
								            ix_mnet.ListenerReply("CINSP: osd text='"+ls_string+"'");
							            }
						            } else if (m_appOptions.overlayTextPosition.StartsWith("@")) {
							            if (cf_setOverlayText(m_appOptions.overlayTextPosition+ls_string,-1,-1)) {
								            ix_mnet.ListenerReply("CINSP: osd text='"+m_appOptions.overlayTextPosition+ls_string+"'");
							            } else {
								            ix_mnet.ListenerReply("CINSP: osd text='"+ls_string+"'");
							            }
						            } else if (cf_setOverlayText(ls_string,-1,-1)) {
							            ix_mnet.ListenerReply("CINSP: osd text='"+ls_string+"'");
						            } else {
							            ix_mnet.ListenerReply("CINSP: osd text='"+ls_string+"'");
						            }
					            } else if (m_appOptions.overlayTextPosition.StartsWith("@")) {
						            if (cf_setOverlayText(m_appOptions.overlayTextPosition+ls_string,-1,-1)) {
							            ix_mnet.ListenerReply("CINSP: osd text='"+m_appOptions.overlayTextPosition+ls_string+"'");
						            } else {
							            ix_mnet.ListenerReply("CINSP: osd text='"+ls_string+"'");
						            }
					            } else if (cf_setOverlayText(ls_string,-1,-1)) {
						            ix_mnet.ListenerReply("CINSP: osd text='"+ls_string+"'");
					            } else {
						            ix_mnet.ListenerReply("CINSP: osd text='"+ls_string+"'");
					            }
    			                break;

                            // statictext: the reply is sent first. The static text is then enabled
                            // and stored, and the encoder is reconnected.
                            case "statictext":
					            ix_mnet.ListenerReply("CINSP: osd staticText='"+ls_string+"'");
					            m_appOptions.overlayDirty = true;
					            m_appOptions.overlayAddStaticText = true;
					            m_appOptions.overlayTextStatic = ls_string;
					            DVCiHDmain_ReConnect();
    			                break;

                            // position: "top" and "bottom" reconnect only when they differ from
                            // the stored value. Any other word is stored only when it begins with
                            // "@", and then without overlayDirty or a reconnect. The reply reports
                            // whatever position is now stored.
                            case "position":
                                if(ls_string == "top") {
					                if (m_appOptions.overlayTextPosition != "top") {
						                ix_mnet.ListenerReply("CINSP: osd textPosition='top'");
						                m_appOptions.overlayTextPosition = "top";
						                m_appOptions.overlayDirty = true;
						                DVCiHDmain_ReConnect();
					                } else {
						                ix_mnet.ListenerReply("CINSP: osd textPosition='top'");
					                }
				                } else if(ls_string == "bottom") {
					                if (m_appOptions.overlayTextPosition != "bottom") {
						                ix_mnet.ListenerReply("CINSP: osd textPosition='bottom'");
						                m_appOptions.overlayTextPosition = "bottom";
						                m_appOptions.overlayDirty = true;
						                DVCiHDmain_ReConnect();
					                } else {
						                ix_mnet.ListenerReply("CINSP: osd textPosition='bottom'");
					                }
				                } else {
					                if (ls_string.StartsWith("@")) {
						                m_appOptions.overlayTextPosition = ls_string;
					                }
					                ix_mnet.ListenerReply("CINSP: osd textPosition='"+m_appOptions.overlayTextPosition+"'");
				                }
    			                break;

    			            default:
					            // An unknown osd option is echoed back in lower case.
					            ix_mnet.ListenerReply("CINSP: osd ERR unknown option '"+ls_argument.ToLower()+"'");
    			                break;
    		            }
                        break;

                    // get: the option name is upper-cased before matching, so any mix of cases
                    // selects the same option. Most options answer from m_appOptions when
                    // isremotelegal is true, and from m_appRemoteOptions otherwise.
                    case "get":
			            ls_argument = fentaVex.f_getarg1(ref ls_string);
			            switch (ls_argument.ToUpper()) {
				            // RESOLUTION: width, height and fps are fixed at 1920, 1080 and 25;
				            // only the aspect is read. In single mode it comes from
				            // m_singleIs16x9, and in multi mode from the m_multiIs16x9 entry of
				            // the remote preview channel. With no device the aspect stays 16x9.
				            case "RESOLUTION":
					            bool lb_16x9 = true;
					            int li_width = 1920;
					            int li_height = 1080;
					            int li_fps = 25;
					            if (ii_captureMode == 0) {
						            if (m_singleDevice != null) {
							            lb_16x9 = m_singleIs16x9;
						            }
					            } else {
						            if (m_multiDevice[il_previewRemoteChannel] != null) {
							            lb_16x9 = m_multiIs16x9[il_previewRemoteChannel];
						            }
					            }
					            ix_mnet.ListenerReply("CINSP: RESOLUTION  aspect="+(lb_16x9==true?"16x9":"4x3")+" width="+li_width+" height="+li_height+" fps="+li_fps);
					            break;

				            // CAPTURE: reports each source as "(channel) ident aspect width
				            // height". Width and height start at 1920x1080 and are replaced by the
				            // input geometry only when getInputInfo returns true.
				            case "CAPTURE":
					            String ls_capture = "";
                                int[] ll_width = { 1920, 1920, 1920, 1920 };
                                int[] ll_height = { 1080, 1080, 1080, 1080 };
                                int[] ll_fps = { 25, 25, 25, 25 };
                                String[] ls_encoderIdent = new String[4];
					            String[] ls_encoderChannelName = {"_CH1","_CH2","_CH3","_CH4"};
					            String[] ls_dev16x9 = {"16x9","16x9","16x9","16x9"};

					            // Single mode gives one entry with an empty channel name, for
					            // example "CINSP: CAPTURE single () IDENT 16x9 1920 1080".
					            if (ii_captureMode == 0) {
						            ls_encoderIdent[0] = m_appOptions.gx_encoder_dvcihd.encoderIdent;
						            ls_encoderChannelName[0] = "";
						            if (m_singleIs16x9) {
							            ls_dev16x9[0] = "16x9";
						            } else {
							            ls_dev16x9[0] = "4x3";
						            }
						            if (m_singleDevice != null) {
							            int li_mode = 0;
							            dvrOS_instance.geometry lstr_in = new dvrOS_instance.geometry();
							            dvrOS_instance.geometry lstr_out = new dvrOS_instance.geometry();
							            if (m_singleDevice.getInputInfo(ref li_mode, ref lstr_in, ref lstr_out)) {
								            ll_width[0] = lstr_in.imageWidth;
								            ll_height[0] = lstr_in.imageHeight;
							            }
						            }
						            ix_mnet.ListenerReply("CINSP: CAPTURE single () "+ls_encoderIdent[0]+" "+ls_dev16x9[0]+" "+ll_width[0]+" "+ll_height[0]);
					            } else {
						            // Multi mode walks the four encoder slots. A slot is listed
						            // only when its encoder is open and its source device id is
						            // neither -1 nor above 16. li_found counts the listed slots,
						            // so a reply starting "multi 2" carries two entries.
						            ls_capture = "";
						            li_found = 0;
						            for (i = 0 ; i < 4 ; i++) {
							            ls_encoderIdent[i] = "";
							            ls_encoderChannelName[i] = "";
							            ls_dev16x9[i] = "16x9";
							            ll_width[i] = 1920;
							            ll_height[i] = 1080;
							            ll_fps[i] = 25;
							            // Encoders report open as isOpen() returning 1, while the
							            // devices use a bool isOpen().
							            if (m_multiEncoder[i] != null && m_multiEncoder[i].isOpen() == 1) {
								            ls_encoderIdent[i] = m_multiEncoder[i].sourceToken;
								            li_rVal = 0;
                                            // m_multiSourceEncodeSourceDevId maps the encoder slot
                                            // to the device index used to look up the aspect and
                                            // the geometry.
                                            li_rVal = m_multiSourceEncodeSourceDevId[i];
								            if (li_rVal != -1 && li_rVal <= 16) {
									            ls_encoderChannelName[i] = m_appOptions.channelName("-",i);
									            ls_encoderIdent[i] = ls_encoderIdent[i];
									            li_found++;
									            if (m_multiDevice[li_rVal] != null) {
										            if (m_multiIs16x9[li_rVal]) {
											            ls_dev16x9[i] = "16x9";
										            } else {
											            ls_dev16x9[i] = "4x3";
										            }
										            int li_mode = 0;
										            dvrOS_instance.geometry lstr_in = new dvrOS_instance.geometry();
										            dvrOS_instance.geometry lstr_out = new dvrOS_instance.geometry();
										            if (m_multiDevice[li_rVal].getInputInfo(ref li_mode, ref lstr_in, ref lstr_out)) {
											            ll_width[i] = lstr_in.imageWidth;
											            ll_height[i] = lstr_in.imageHeight;
										            }
									            }
									            ls_capture = ls_capture+" ("+ls_encoderChannelName[i]+") "+ls_encoderIdent[i]+" "+ls_dev16x9[i]+" "+ll_width[i]+" "+ll_height[i];
								            }

							            }
						            }
						            ix_mnet.ListenerReply("CINSP: CAPTURE multi "+li_found+ls_capture);
					            }
					            break;

				            // STORE_NOW: while recording, reports the current file and timecode. A
				            // name ending in ".ts" has its last two characters replaced by the
				            // output file type when the recording was started remotely, or when
				            // the caller asks for "target" or "remote". For example, "dive.ts"
				            // with type "mp4" becomes "dive.mp4". Otherwise the name is sent
				            // unchanged.
				            case "STORE_NOW":
					            if (ib_recordActive) {
						            if (ib_recordRemoteStarted == true || ls_string == "target" || ls_string == "remote") {
							            // The type comes from m_appOptions when isolation is off
							            // or the recording was not started remotely. It comes from
							            // m_appRemoteOptions only for a remotely started recording
							            // under isolation.
							            if (isremotelegal || !ib_recordRemoteStarted) {
								            ls_remoteOptions_outputFile = m_appOptions.gx_encoder_dvcihd.outputFileType;
							            } else {
								            ls_remoteOptions_outputFile = m_appRemoteOptions.gx_encoder_dvcihd.outputFileType;
							            }
							            if (is_singleRecordFilename.EndsWith(".ts")) {
								            LMsg = is_singleRecordFilename.Substring(0,is_singleRecordFilename.Length-2)+ls_remoteOptions_outputFile;
							            } else {
								            LMsg = is_singleRecordFilename;
							            }
							            ix_mnet.ListenerReply("CINSP: store_tc="+id_videoTimecode+" store_now=\""+LMsg+"\"");
						            } else {
							            ix_mnet.ListenerReply("CINSP: store_tc="+id_videoTimecode+" store_now=\""+is_singleRecordFilename+"\"");
						            }
					            } else {
						            ix_mnet.ListenerReply("CINSP: store_tc=0 store_now=\"\"");
					            }
					            break;
					            			
				            // STORE_CURRENT: the same naming rule as STORE_NOW, without the
				            // timecode.
				            case "STORE_CURRENT":
					            if (ib_recordActive) {
						            if (ib_recordRemoteStarted == true || ls_string == "target" || ls_string == "remote") {
							            if (isremotelegal || !ib_recordRemoteStarted) {
								            ls_remoteOptions_outputFile = m_appOptions.gx_encoder_dvcihd.outputFileType;
							            } else {
								            ls_remoteOptions_outputFile = m_appRemoteOptions.gx_encoder_dvcihd.outputFileType;
							            }
							            if (is_singleRecordFilename.EndsWith(".ts")) {
								            LMsg = is_singleRecordFilename.Substring(0,is_singleRecordFilename.Length-2)+ls_remoteOptions_outputFile;
							            } else {
								            LMsg = is_singleRecordFilename;
							            }
							            ix_mnet.ListenerReply("CINSP: store_current=\""+LMsg+"\"");
						            } else {
							            ix_mnet.ListenerReply("CINSP: store_current=\""+is_singleRecordFilename+"\"");
						            }
					            } else {
						            ix_mnet.ListenerReply("CINSP: store_current=\"\"");
					            }
					            break;
					            			
				            // MEDIATYPE here and SAVEAS below report the same outputFileType field
				            // under different reply keys.
				            case "MEDIATYPE":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: mediaType="+m_appOptions.gx_encoder_dvcihd.outputFileType);
					            } else {
						            ix_mnet.ListenerReply("CINSP: mediaType="+m_appRemoteOptions.gx_encoder_dvcihd.outputFileType);
					            }
					            break;
					            			
				            // SETUP: every store, snap and counter setting in a single reply.
				            // snap_path falls back to gs_file_base when stillPathOverride is
				            // empty.
				            case "SETUP":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: SETUP"
							            +" store_path=\""+m_appOptions.gs_file_base+"\""
							            +" store_prefix=\""+m_appOptions.gx_encoder_dvcihd.recordFileTemplate+"\""
							            +(m_appOptions.gx_encoder_dvcihd.recordAddFileNumber ? " store_add_ssnno=true" : " store_add_ssnno=false")
							            +(m_appOptions.gx_encoder_dvcihd.recordAddFileNumber  ? " store_add_seqno=true" : " store_add_seqno=false")
							            +(m_appOptions.gx_encoder_dvcihd.recordAddDate        ? " store_add_date=true"  : " store_add_date=false")
							            +(m_appOptions.gx_encoder_dvcihd.recordAddTime        ? " store_add_time=true"  : " store_add_time=false")
							            +" snap_path=\""+(m_appOptions.gx_encoder_dvcihd.stillPathOverride != "" ? m_appOptions.gx_encoder_dvcihd.stillPathOverride : m_appOptions.gs_file_base)+"\""
							            +" snap_prefix=\""+m_appOptions.gx_encoder_dvcihd.stillFileTemplate+"\""
							            +(m_appOptions.gx_encoder_dvcihd.stillAddFileNumber   ? " snap_add_seqno=true"  : " snap_add_seqno=false")
							            +(m_appOptions.gx_encoder_dvcihd.stillAddDate         ? " snap_add_date=true"   : " snap_add_date=false")
							            +(m_appOptions.gx_encoder_dvcihd.stillAddTime         ? " snap_add_time=true"   : " snap_add_time=false")
							            +" session_no="+m_appOptions.gx_encoder_dvcihd.recordFileNumber
							            +" sequence_no="+m_appOptions.gx_encoder_dvcihd.stillFileNumber
							            +" store_duration="+m_appOptions.gx_encoder_dvcihd.recordDuration
							            );
					            } else {
						            // Isolated branch: the same fields in the same order, all read
						            // from m_appRemoteOptions.
						            ix_mnet.ListenerReply("CINSP: SETUP"
							            +" store_path=\""+m_appRemoteOptions.gs_file_base+"\""
							            +" store_prefix=\""+m_appRemoteOptions.gx_encoder_dvcihd.recordFileTemplate+"\""
							            +(m_appRemoteOptions.gx_encoder_dvcihd.recordAddFileNumber ? " store_add_ssnno=true" : " store_add_ssnno=false")
							            +(m_appRemoteOptions.gx_encoder_dvcihd.recordAddFileNumber  ? " store_add_seqno=true" : " store_add_seqno=false")
							            +(m_appRemoteOptions.gx_encoder_dvcihd.recordAddDate        ? " store_add_date=true"  : " store_add_date=false")
							            +(m_appRemoteOptions.gx_encoder_dvcihd.recordAddTime        ? " store_add_time=true"  : " store_add_time=false")
							            +" snap_path=\""+(m_appRemoteOptions.gx_encoder_dvcihd.stillPathOverride != "" ? m_appRemoteOptions.gx_encoder_dvcihd.stillPathOverride : m_appRemoteOptions.gs_file_base)+"\""
							            +" snap_prefix=\""+m_appRemoteOptions.gx_encoder_dvcihd.stillFileTemplate+"\""
							            +(m_appRemoteOptions.gx_encoder_dvcihd.stillAddFileNumber   ? " snap_add_seqno=true"  : " snap_add_seqno=false")
							            +(m_appRemoteOptions.gx_encoder_dvcihd.stillAddDate         ? " snap_add_date=true"   : " snap_add_date=false")
							            +(m_appRemoteOptions.gx_encoder_dvcihd.stillAddTime         ? " snap_add_time=true"   : " snap_add_time=false")
							            +" session_no="+m_appRemoteOptions.gx_encoder_dvcihd.recordFileNumber
							            +" sequence_no="+m_appRemoteOptions.gx_encoder_dvcihd.stillFileNumber
							            +" store_duration="+m_appRemoteOptions.gx_encoder_dvcihd.recordDuration
							            );
					            }
					            break;
	
				            // Each single-setting query from here on reports one field of the
				            // SETUP reply. isremotelegal picks which option set it comes from.
				            case "STORE_PATH":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: store_path=\""+m_appOptions.gs_file_base+"\"");
					            } else {
						            ix_mnet.ListenerReply("CINSP: store_path=\""+m_appRemoteOptions.gs_file_base+"\"");
					            }
					            break;
					            			
				            case "STORE_PREFIX":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: store_prefix=\""+m_appOptions.gx_encoder_dvcihd.recordFileTemplate+"\"");
					            } else {
						            ix_mnet.ListenerReply("CINSP: store_prefix=\""+m_appRemoteOptions.gx_encoder_dvcihd.recordFileTemplate+"\"");
					            }
					            break;
					            			
				            case "STORE_DURATION":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: store_duration=\""+m_appOptions.gx_encoder_dvcihd.recordDuration+"\"");
					            } else {
						            ix_mnet.ListenerReply("CINSP: store_duration=\""+m_appRemoteOptions.gx_encoder_dvcihd.recordDuration+"\"");
					            }
					            break;
					            			
				            case "STORE_ADD_SSNNO":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply(m_appOptions.gx_encoder_dvcihd.recordAddFileNumber ? "CINSP: store_add_ssnno=true" : "CINSP: store_add_ssnno=false");
					            } else {
						            ix_mnet.ListenerReply(m_appRemoteOptions.gx_encoder_dvcihd.recordAddFileNumber ? "CINSP: store_add_ssnno=true" : "CINSP: store_add_ssnno=false");
					            }
					            break;
					            			
				            case "STORE_ADD_SEQNO":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply(m_appOptions.gx_encoder_dvcihd.recordAddFileNumber ? "CINSP: store_add_seqno=true" : "CINSP: store_add_seqno=false");
					            } else {
						            ix_mnet.ListenerReply(m_appRemoteOptions.gx_encoder_dvcihd.recordAddFileNumber ? "CINSP: store_add_seqno=true" : "CINSP: store_add_seqno=false");
					            }
					            break;
					            			
				            case "STORE_ADD_DATE":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply(m_appOptions.gx_encoder_dvcihd.recordAddDate ? "CINSP: store_add_date=true" : "CINSP: store_add_date=false");
					            } else {
						            ix_mnet.ListenerReply(m_appRemoteOptions.gx_encoder_dvcihd.recordAddDate ? "CINSP: store_add_date=true" : "CINSP: store_add_date=false");
					            }
					            break;
					            			
				            case "STORE_ADD_TIME":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply(m_appOptions.gx_encoder_dvcihd.recordAddTime ? "CINSP: store_add_time=true" : "CINSP: store_add_time=false");
					            } else {
						            ix_mnet.ListenerReply(m_appRemoteOptions.gx_encoder_dvcihd.recordAddTime ? "CINSP: store_add_time=true" : "CINSP: store_add_time=false");
					            }
					            break;
					            			
				            // SNAP_* and STILL_* are aliases for the same settings. snap_path uses
				            // stillPathOverride when it is non-empty, and gs_file_base otherwise.
				            case "SNAP_PATH":
				            case "STILL_PATH":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: snap_path=\""+
							            (m_appOptions.gx_encoder_dvcihd.stillPathOverride != "" ? m_appOptions.gx_encoder_dvcihd.stillPathOverride: m_appOptions.gs_file_base)+"\"");
					            } else {
						            ix_mnet.ListenerReply("CINSP: snap_path=\""+
							            (m_appRemoteOptions.gx_encoder_dvcihd.stillPathOverride != "" ? m_appRemoteOptions.gx_encoder_dvcihd.stillPathOverride: m_appRemoteOptions.gs_file_base)+"\"");
					            }
					            break;
					            			
				            case "SNAP_PREFIX":
				            case "STILL_PREFIX":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: snap_prefix=\""+m_appOptions.gx_encoder_dvcihd.stillFileTemplate+"\"");
					            } else {
						            ix_mnet.ListenerReply("CINSP: snap_prefix=\""+m_appRemoteOptions.gx_encoder_dvcihd.stillFileTemplate+"\"");
					            }
					            break;
					            			
				            // These three replies put two spaces after "CINSP:", and the
				            // CLIP_ADD_* replies do the same.
				            case "SNAP_ADD_SEQNO":
				            case "STILL_ADD_SEQNO":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply(m_appOptions.gx_encoder_dvcihd.stillAddFileNumber ? "CINSP:  snap_add_seqno=true": "CINSP:  snap_add_seqno=false");
					            } else {
						            ix_mnet.ListenerReply(m_appRemoteOptions.gx_encoder_dvcihd.stillAddFileNumber ? "CINSP:  snap_add_seqno=true": "CINSP:  snap_add_seqno=false");
					            }
					            break;
					            			
				            case "SNAP_ADD_DATE":
				            case "STILL_ADD_DATE":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply(m_appOptions.gx_encoder_dvcihd.stillAddDate ? "CINSP:  snap_add_date=true": "CINSP:  snap_add_date=false");
					            } else {
						            ix_mnet.ListenerReply(m_appRemoteOptions.gx_encoder_dvcihd.stillAddDate ? "CINSP:  snap_add_date=true": "CINSP:  snap_add_date=false");
					            }
					            break;
					            			
				            case "SNAP_ADD_TIME":
				            case "STILL_ADD_TIME":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply(m_appOptions.gx_encoder_dvcihd.stillAddTime ? "CINSP:  snap_add_time=true": "CINSP:  snap_add_time=false");
					            } else {
						            ix_mnet.ListenerReply(m_appRemoteOptions.gx_encoder_dvcihd.stillAddTime ? "CINSP:  snap_add_time=true": "CINSP:  snap_add_time=false");
					            }
					            break;
					            			
				            // CLIP_PATH: clipPathOverride when it is non-empty, and gs_file_base
				            // otherwise.
				            case "CLIP_PATH":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: clip_path=\""+
							            (m_appOptions.gx_encoder_dvcihd.clipPathOverride != "" ? m_appOptions.gx_encoder_dvcihd.clipPathOverride: m_appOptions.gs_file_base)+"\"");
					            } else {
						            ix_mnet.ListenerReply("CINSP: clip_path=\""+
							            (m_appRemoteOptions.gx_encoder_dvcihd.clipPathOverride != "" ? m_appRemoteOptions.gx_encoder_dvcihd.clipPathOverride: m_appRemoteOptions.gs_file_base)+"\"");
					            }
					            break;
					            			
				            case "CLIP_PREFIX":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: clip_prefix=\""+m_appOptions.gx_encoder_dvcihd.clipFileTemplate+"\"");
					            } else {
						            ix_mnet.ListenerReply("CINSP: clip_prefix=\""+m_appRemoteOptions.gx_encoder_dvcihd.clipFileTemplate+"\"");
					            }
					            break;
					            			
				            case "CLIP_ADD_SEQNO":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply(m_appOptions.gx_encoder_dvcihd.clipAddFileNumber ? "CINSP:  clip_add_seqno=true": "CINSP:  clip_add_seqno=false");
					            } else {
						            ix_mnet.ListenerReply(m_appRemoteOptions.gx_encoder_dvcihd.clipAddFileNumber ? "CINSP:  clip_add_seqno=true": "CINSP:  clip_add_seqno=false");
					            }
					            break;
					            			
				            case "CLIP_ADD_DATE":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply(m_appOptions.gx_encoder_dvcihd.clipAddDate ? "CINSP:  clip_add_date=true": "CINSP:  clip_add_date=false");
					            } else {
						            ix_mnet.ListenerReply(m_appRemoteOptions.gx_encoder_dvcihd.clipAddDate ? "CINSP:  clip_add_date=true": "CINSP:  clip_add_date=false");
					            }
					            break;
					            			
				            case "CLIP_ADD_TIME":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply(m_appOptions.gx_encoder_dvcihd.clipAddTime ? "CINSP:  clip_add_time=true": "CINSP:  clip_add_time=false");
					            } else {
						            ix_mnet.ListenerReply(m_appRemoteOptions.gx_encoder_dvcihd.clipAddTime ? "CINSP:  clip_add_time=true": "CINSP:  clip_add_time=false");
					            }
					            break;
					            			
				            // Counters: clip_no is clipFileNumber, session_no is recordFileNumber
				            // and sequence_no is stillFileNumber. The record command resets
				            // recordFileNumber to 0.
				            case "CLIP_NO":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: clip_no="+m_appOptions.gx_encoder_dvcihd.clipFileNumber);
					            } else {
						            ix_mnet.ListenerReply("CINSP: clip_no="+m_appRemoteOptions.gx_encoder_dvcihd.clipFileNumber);
					            }
					            break;
					            			
				            case "SESSION_NO":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: session_no="+m_appOptions.gx_encoder_dvcihd.recordFileNumber);
					            } else {
						            ix_mnet.ListenerReply("CINSP: session_no="+m_appRemoteOptions.gx_encoder_dvcihd.recordFileNumber);
					            }
					            break;
					            			
				            case "SEQUENCE_NO":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: sequence_no="+m_appOptions.gx_encoder_dvcihd.stillFileNumber);
					            } else {
						            ix_mnet.ListenerReply("CINSP: sequence_no="+m_appRemoteOptions.gx_encoder_dvcihd.stillFileNumber);
					            }
					            break;
					            			
				            case "SAVEAS":
					            if (isremotelegal) {
						            ix_mnet.ListenerReply("CINSP: saveas="+m_appOptions.gx_encoder_dvcihd.outputFileType);
					            } else {
						            ix_mnet.ListenerReply("CINSP: saveas="+m_appRemoteOptions.gx_encoder_dvcihd.outputFileType);
					            }
					            break;

				            // Isolation state is read from m_appOptions in all cases, since
				            // isolation itself decides which option set the other queries use.
				            case "REMOTEISOLATION":
				            case "REMOTE":
				            case "ISOLATION":
					            ix_mnet.ListenerReply("CINSP: remoteisolation=" + (m_appOptions.isolatedRemote?"ON":"OFF"));
					            break;

				            default:
					            ix_mnet.ListenerReply("CINSP: get ERR unknown option");
					            break;
			            }
			            break;

                    // set: the option word is upper-cased for matching. Named subcommands come
                    // first, and any other word goes to wf_udpset_parse. After every subcommand,
                    // wf_DVRinfo_set is called with 0x4000 and true.
                    case "set":
			            ls_argument = fentaVex.f_getarg1(ref ls_string);
			            switch (ls_argument.ToUpper()) {
				            // CAPTURE either changes the channel labels or switches between single
				            // and multi capture. li_captureMode keeps the mode in force before the
				            // change, because the restart below must tear down the connection
				            // style that was running.
				            case "CAPTURE":
					            int li_captureMode = m_appOptions.captureMode;
					            bool lb_changeSource = false;
					            ls_optname = fentaVex.f_getarg1(ref ls_string).ToLower();
					            // labels: each remaining word names the next channel in order,
					            // with one leading "-" removed when something follows it. For
					            // example, "set capture labels -Bow Stern" names channel 0 "Bow"
					            // and channel 1 "Stern". Channels not reached are listed with
					            // their current names, so the reply covers at least four. The
					            // labels go to m_appOptions even under isolation.
					            if (ls_optname == "labels") {
						            int l_opti = 0;
						            String l_optp = "";
						            while(ls_string.Length > 0) {
							            ls_optname = fentaVex.f_getarg1(ref ls_string);
							            if (ls_optname != "") {
								            if(ls_optname.StartsWith("-")  && ls_optname.Length > 1) {
									            ls_optname = ls_optname.Substring(1);
								            }
								            if (l_optp == "") {
									            l_optp = "'"+m_appOptions.setChannelName(l_opti,ls_optname)+"'";
								            } else {
									            // The reply lists the value that each setChannelName
									            // call returns, in quotes and separated by spaces.
									            l_optp = l_optp+" '"+m_appOptions.setChannelName(l_opti,ls_optname)+"'";
								            }

							            } else {
								            if (l_optp == "") {
									            l_optp = "'"+m_appOptions.channelName(l_opti)+"'";
								            } else {
									            l_optp = l_optp+" '"+m_appOptions.channelName(l_opti)+"'";
								            }
							            }
							            l_opti++;
						            }
						            if (l_opti < 4) {
							            for ( ; l_opti < 4 ; l_opti++) {
								            if (l_optp == "") {
									            l_optp = "'"+m_appOptions.channelName(l_opti)+"'";
								            } else {
									            l_optp = l_optp+" '"+m_appOptions.channelName(l_opti)+"'";
								            }
							            }
						            }
						            if (l_optp=="") {
							            ls_reply = "CINSP: set CAPTURE ERR LABELS not supplied" ;
						            } else {
							            // saveOption writes only the channel names, not the whole
							            // option set.
							            m_appOptions.saveOption("channelNames");
							            ls_reply = "CINSP: set CAPTURE OK LABELS ["+l_optp+"]";
						            }
					            } else if (isremotelegal) {
						            // multi: refused when multi capture is already set. An
						            // optional count word must parse as an integer;
						            // safeStringToInt gives -1 on failure. The count is not
						            // stored, and the rest of the line becomes the upper-cased
						            // encoder ident list, so "multi 2 a,b" stores "A,B". With no
						            // count, the existing ident list is kept.
						            if (ls_optname == "multi") {
							            if (m_appOptions.captureMode != 0) {
								            ls_reply = "CINSP: set CAPTURE ERR already in multi nmode";
							            } else {
								            ls_optname = fentaVex.f_getarg1(ref ls_string).ToLower();
								            if(ls_optname != "") {
									            li_rVal = fentaVex.safeStringToInt(ls_optname, -1);
									            if(li_rVal == -1) {
										            ls_reply = "CINSP: set CAPTURE ERR already in multi nmode";
									            } else {
										            m_appOptions.gx_encoder_dvcihd.encoderIdent = ls_string.ToUpper();
										            m_appOptions.captureMode = 1;
										            ls_reply = "CINSP: set CAPTURE OK MULTI SOURCE( "+ls_string+")";
										            lb_changeSource = true;
									            }
								            } else {
									            m_appOptions.captureMode = 1;
									            ls_reply = "CINSP: set CAPTURE OK MULTI SOURCE( "+m_appOptions.gx_encoder_dvcihd.encoderIdent+")";
									            lb_changeSource = true;
								            }
							            }
						            } else if (ls_optname == "single") {
							            if(ls_string != "") {
								            if(m_appOptions.gx_encoder_dvcihd.encoderIdent == ls_string && m_appOptions.captureMode == 0) {
									            ls_reply = "CINSP: set CAPTURE ERR already capturing "+ls_string;
								            } else {
									            m_appOptions.gx_encoder_dvcihd.encoderIdent = ls_string.ToUpper();
									            m_appOptions.gx_encoder_dvcihd.encoderInView = ls_string.ToUpper();
									            m_appOptions.captureMode = 0;
									            ls_reply = "CINSP: set CAPTURE OK SINGLE SOURCE("+m_appOptions.gx_encoder_dvcihd.encoderIdent+")";
									            lb_changeSource = true;
								            }
							            } else {
								            if (m_appOptions.captureMode == 0) {
									            ls_reply = "CINSP: set CAPTURE ERR already capturing "+m_appOptions.gx_encoder_dvcihd.encoderIdent;
								            } else {
									            if (m_appOptions.gx_encoder_dvcihd.encoderIdent.Contains(',')) {
										            String[] find = m_appOptions.gx_encoder_dvcihd.encoderIdent.Split(',');
										            if (find.Length > 0) {
											            m_appOptions.gx_encoder_dvcihd.encoderIdent = find[0].ToUpper();
											            m_appOptions.gx_encoder_dvcihd.encoderInView = find[0].ToUpper();
										            }
									            }
									            m_appOptions.captureMode = 0;
									            ls_reply = "CINSP: set CAPTURE OK SINGLE SOURCE( "+m_appOptions.gx_encoder_dvcihd.encoderIdent+")";
									            lb_changeSource = true;
								            }
							            }
						            } else {
							            ls_reply = "CINSP: set CAPTURE ERR unknown capture mode";
						            }
						            // Not isolated: the main options are saved, written again
						            // under REMOTE, and the remote copy is reloaded, so
						            // m_appRemoteOptions matches m_appOptions afterwards. This
						            // runs even when the request was refused.
						            m_appOptions.saveREG();
						            m_appOptions.saveREG("REMOTE");
						            m_appRemoteOptions.loadREG();
					            } else {
						            // Isolated: the same logic applied to m_appRemoteOptions, and
						            // only that set is saved.
						            if (ls_optname == "multi") {
							            if (m_appRemoteOptions.captureMode != 0) {
								            ls_reply = "CINSP: set CAPTURE ERR already in multi nmode";
							            } else {
								            ls_optname = fentaVex.f_getarg1(ref ls_string).ToLower();
								            if(ls_optname != "") {
									            li_rVal = fentaVex.safeStringToInt(ls_optname, -1);
									            if(li_rVal == -1) {
										            ls_reply = "CINSP: set CAPTURE ERR already in multi nmode";
									            } else {
										            m_appRemoteOptions.gx_encoder_dvcihd.encoderIdent = ls_string.ToUpper();
										            m_appRemoteOptions.captureMode = 1;
										            ls_reply = "CINSP: set CAPTURE OK MULTI SOURCE( "+ls_string+")";
										            lb_changeSource = true;
									            }
								            } else {
									            m_appRemoteOptions.captureMode = 1;
									            ls_reply = "CINSP: set CAPTURE OK MULTI SOURCE( "+m_appRemoteOptions.gx_encoder_dvcihd.encoderIdent+")";
									            lb_changeSource = true;
								            }
							            }
						            } else if (ls_optname == "single") {
							            if(ls_string != "") {
								            if(m_appRemoteOptions.gx_encoder_dvcihd.encoderIdent == ls_string && m_appRemoteOptions.captureMode == 0) {
									            ls_reply = "CINSP: set CAPTURE ERR already capturing "+ls_string;
								            } else {
									            m_appRemoteOptions.gx_encoder_dvcihd.encoderIdent = ls_string.ToUpper();
									            m_appRemoteOptions.gx_encoder_dvcihd.encoderInView = ls_string.ToUpper();
									            m_appRemoteOptions.captureMode = 0;
									            ls_reply = "CINSP: set CAPTURE OK SINGLE SOURCE("+m_appRemoteOptions.gx_encoder_dvcihd.encoderIdent+")";
									            lb_changeSource = true;
								            }
							            } else {
								            if (m_appRemoteOptions.captureMode == 0) {
									            ls_reply = "CINSP: set CAPTURE ERR already capturing "+m_appRemoteOptions.gx_encoder_dvcihd.encoderIdent;
								            } else {
									            if (m_appRemoteOptions.gx_encoder_dvcihd.encoderIdent.Contains(',')) {
										            String[] find = m_appRemoteOptions.gx_encoder_dvcihd.encoderIdent.Split(',');
										            if (find.Length > 0) {
											            m_appRemoteOptions.gx_encoder_dvcihd.encoderIdent = find[0].ToUpper();
											            m_appRemoteOptions.gx_encoder_dvcihd.encoderInView = find[0].ToUpper();
										            }
									            }
									            m_appRemoteOptions.captureMode = 0;
									            ls_reply = "CINSP: set CAPTURE OK SINGLE SOURCE( "+m_appRemoteOptions.gx_encoder_dvcihd.encoderIdent+")";
									            lb_changeSource = true;
								            }
							            }
						            } else {
							            ls_reply = "CINSP: set CAPTURE ERR unknown capture mode";
						            }
						            m_appRemoteOptions.saveREG();
					            }
					            // The reply goes out before the restart, so the client is answered
					            // before reconnecting begins.
					            ix_mnet.ListenerReply(ls_reply);
					            // A restart happens only after a successful change of mode or
					            // source. The old mode picks Disconnect or MultiDisconnect, and
					            // m_appOptions.captureMode now picks the connect call, also when
					            // only m_appRemoteOptions was changed. Mode 3 is shown as
					            // MonitorALL and connects through DVCiHDmain_MultiConnectAll.
					            if(lb_changeSource) {
						            if (li_captureMode == 0) {
							            st_filename_Text = "Restarting Encoder after Setup";
							            DVCiHDmain_Disconnect();
						            } else {
							            if (li_captureMode == 3) {
								            st_filename_Text = "Restarting MonitorALL-Encoders("+m_appOptions.gx_encoder_dvcihd.encoderIdent+") after Setup";
							            } else {
								            st_filename_Text = "Restarting Multi-Encoders("+m_appOptions.gx_encoder_dvcihd.encoderIdent+") after Setup";
							            }
							            DVCiHDmain_MultiDisconnect();
						            }
						            // A display mode left over from multi capture is reset to 0
						            // once single mode is set.
						            if (ii_displayMode != 0 && m_appOptions.captureMode == 0) {
							            ii_displayMode = 0;
						            }
						            // The mode drop-down is rebuilt. In single mode it holds only
						            // SINGLE and is hidden. In multi mode it shows SINGLE and
						            // QUAD, plus THUMB for mode 3, and its text follows
						            // ii_displayMode: 0 gives SINGLE, 2 gives QUAD, otherwise
						            // THUMB in mode 3 and QUAD in other modes.
						            if (m_appOptions.captureMode == 0) {
							            ddlb_mode.Items.Clear();
							            ddlb_mode.Items.Add("SINGLE");
							            ddlb_mode.Text = "SINGLE";
							            ddlb_mode.Visible = false;
							            DVCiHDmain_Connect();
						            } else {
							            ddlb_mode.Visible = true;
							            ddlb_mode.Items.Clear();
							            ddlb_mode.Items.Add("SINGLE");
							            ddlb_mode.Items.Add("QUAD");
							            if (ii_displayMode==0) {
								            ddlb_mode.Text = "SINGLE";
							            } else if (ii_displayMode==2) {
								            ddlb_mode.Text = "QUAD";
							            } else if (m_appOptions.captureMode == 3) {
								            ddlb_mode.Text = "THUMB";
							            } else {
								            ddlb_mode.Text = "QUAD";
							            }
							            if (m_appOptions.captureMode == 3) {
								            ddlb_mode.Items.Add("THUMB");
								            DVCiHDmain_MultiConnectAll();
							            } else {
								            DVCiHDmain_MultiConnect();
							            }
						            }
					            }
					            break;

				            case "REMOTE":
				            case "REMOTEISOLATION":
				            case "ISOLATION":
						            // Isolation switches are parsed into m_appOptions and saved
						            // there, whatever the current isolation state.
						            ls_reply = wf_udpset_parse(ref m_appOptions,ls_argument.ToLower(),ls_string,false);
						            m_appOptions.saveREG();
						            ix_mnet.ListenerReply(ls_reply);
						            break;

				            case "LOADREGBACKUP":
						            // The registry backup load and save both act on m_appOptions
						            // only.
						            m_appOptions.loadRegBackup();
						            ls_reply = "CINSP: loadRegBackup OK";
						            ix_mnet.ListenerReply(ls_reply);
						            break;

				            case "SAVEREGBACKUP":
						            m_appOptions.saveRegBackup();
						            ls_reply = "CINSP: saveRegBackup OK";
						            ix_mnet.ListenerReply(ls_reply);
						            break;

				            // SETUP: the rest of the line is a series of name=value pairs. The
				            // loop relies on f_pop_atrval returning the remaining text and filling
				            // ls_optname and ls_optvalue, and it stops once the text is used up.
				            // The replies that wf_udpset_parse gives for each pair are overwritten
				            // by the summary built afterwards.
				            case "SETUP":
						            while (ls_string.Length>0) {
							            ls_string = fentaVex.f_pop_atrval(ls_string,ref ls_optname,ref ls_optvalue);
							            if (ls_optname != "") {
								            // Pairs are applied one at a time, so a later pair for
								            // the same name overrides an earlier one.
								            if (isremotelegal) {
									            ls_reply = wf_udpset_parse(ref m_appOptions,ls_optname,ls_optvalue,false);
								            } else {
									            ls_reply = wf_udpset_parse(ref m_appRemoteOptions,ls_optname,ls_optvalue,false);
								            }
							            } 
						            }
						            // The summary lists store_duration before snap_path, unlike
						            // the get SETUP reply. Saving happens once, after all pairs:
						            // both registry copies and a reload when isolation is off, and
						            // only the remote set under isolation.
						            if (isremotelegal) {
							            ls_reply = "CINSP: SETUP"
								            +" store_path=\""+m_appOptions.gs_file_base+"\""
								            +" store_prefix=\""+m_appOptions.gx_encoder_dvcihd.recordFileTemplate+"\""
								            +(m_appOptions.gx_encoder_dvcihd.recordAddFileNumber ? " store_add_ssnno=true" : " store_add_ssnno=false")
								            +(m_appOptions.gx_encoder_dvcihd.recordAddFileNumber  ? " store_add_seqno=true" : " store_add_seqno=false")
								            +(m_appOptions.gx_encoder_dvcihd.recordAddDate        ? " store_add_date=true"  : " store_add_date=false")
								            +(m_appOptions.gx_encoder_dvcihd.recordAddTime        ? " store_add_time=true"  : " store_add_time=false")
								            +" store_duration="+m_appOptions.gx_encoder_dvcihd.recordDuration
								            +" snap_path=\""+(m_appOptions.gx_encoder_dvcihd.stillPathOverride != "" ? m_appOptions.gx_encoder_dvcihd.stillPathOverride : m_appOptions.gs_file_base)+"\""
								            +" snap_prefix=\""+m_appOptions.gx_encoder_dvcihd.stillFileTemplate+"\""
								            +(m_appOptions.gx_encoder_dvcihd.stillAddFileNumber   ? " snap_add_seqno=true"  : " snap_add_seqno=false")
								            +(m_appOptions.gx_encoder_dvcihd.stillAddDate         ? " snap_add_date=true"   : " snap_add_date=false")
								            +(m_appOptions.gx_encoder_dvcihd.stillAddTime         ? " snap_add_time=true"   : " snap_add_time=false")
								            +" session_no="+m_appOptions.gx_encoder_dvcihd.recordFileNumber
								            +" sequence_no="+m_appOptions.gx_encoder_dvcihd.stillFileNumber;
							            m_appOptions.saveREG();
							            m_appOptions.saveREG("REMOTE");
							            m_appRemoteOptions.loadREG();
						            } else {
							            ls_reply = "CINSP: SETUP"
								            +" store_path=\""+m_appRemoteOptions.gs_file_base+"\""
								            +" store_prefix=\""+m_appRemoteOptions.gx_encoder_dvcihd.recordFileTemplate+"\""
								            +(m_appRemoteOptions.gx_encoder_dvcihd.recordAddFileNumber ? " store_add_ssnno=true" : " store_add_ssnno=false")
								            +(m_appRemoteOptions.gx_encoder_dvcihd.recordAddFileNumber  ? " store_add_seqno=true" : " store_add_seqno=false")
								            +(m_appRemoteOptions.gx_encoder_dvcihd.recordAddDate        ? " store_add_date=true"  : " store_add_date=false")
								            +(m_appRemoteOptions.gx_encoder_dvcihd.recordAddTime        ? " store_add_time=true"  : " store_add_time=false")
								            +" store_duration="+m_appRemoteOptions.gx_encoder_dvcihd.recordDuration
								            +" snap_path=\""+(m_appRemoteOptions.gx_encoder_dvcihd.stillPathOverride != "" ? m_appRemoteOptions.gx_encoder_dvcihd.stillPathOverride : m_appRemoteOptions.gs_file_base)+"\""
								            +" snap_prefix=\""+m_appRemoteOptions.gx_encoder_dvcihd.stillFileTemplate+"\""
								            +(m_appRemoteOptions.gx_encoder_dvcihd.stillAddFileNumber   ? " snap_add_seqno=true"  : " snap_add_seqno=false")
								            +(m_appRemoteOptions.gx_encoder_dvcihd.stillAddDate         ? " snap_add_date=true"   : " snap_add_date=false")
								            +(m_appRemoteOptions.gx_encoder_dvcihd.stillAddTime         ? " snap_add_time=true"   : " snap_add_time=false")
								            +" session_no="+m_appRemoteOptions.gx_encoder_dvcihd.recordFileNumber
								            +" sequence_no="+m_appRemoteOptions.gx_encoder_dvcihd.stillFileNumber;
							            m_appRemoteOptions.saveREG();
						            }
						            ix_mnet.ListenerReply(ls_reply);
						            break;

				            default:
					            // Any other word is a setting name. A word containing "=" carries
					            // its own value, as in "set store_prefix=dive". Without "=", the
					            // remainder of the line is the value. Only the form without "="
					            // saves to the registry afterwards.
					            i = ls_argument.IndexOf('=');
					            if (i >= 0) {
						            // f_pop_atrval splits the word at its "=", so
						            // "store_prefix=dive" gives the name store_prefix and the
						            // value dive. An empty name is answered as an unknown set
						            // argument.
						            ls_argument = fentaVex.f_pop_atrval(ls_argument,ref ls_optname,ref ls_optvalue);
						            if (ls_optname != "") {
							            if (isremotelegal) {
								            ls_reply = wf_udpset_parse(ref m_appOptions,ls_optname,ls_optvalue,false);
							            } else {
								            ls_reply = wf_udpset_parse(ref m_appRemoteOptions,ls_optname,ls_optvalue,false);
							            }
						            } else {
							            ls_reply = "CINSP: unknown set argument "+ls_argument;
						            }
					            } else {
						            if (isremotelegal) {
							            ls_reply = wf_udpset_parse(ref m_appOptions,ls_argument.ToLower(),ls_string,false);
							            m_appOptions.saveREG();
							            m_appOptions.saveREG("REMOTE");
							            m_appRemoteOptions.loadREG();
						            } else {
							            ls_reply = wf_udpset_parse(ref m_appRemoteOptions,ls_argument.ToLower(),ls_string,false);
							            m_appRemoteOptions.saveREG();
						            }
					            }
					            ix_mnet.ListenerReply(ls_reply);
					            break;

			            }
                        // Runs after every set subcommand, including ones that were refused.
                        wf_DVRinfo_set((0x4000),true);

			            break;

                    // ovl: commands for the overlay process held in ix_MST and its state block
                    // ix_MSTinfo. Most subcommands first call startMST(false,true) when the
                    // process is not running but gb_overlay is visible. They then call syncFromSHM
                    // so that the values they read are current.
                    case "ovl":
			            ls_argument = fentaVex.f_getarg1(ref ls_string);
			            switch (ls_argument.ToLower()) {
				            case "status":
					            if(ix_MST == null && gb_overlay.Visible) {
						            startMST(false,true);
					            }
					            // ix_MST can still be null after the start attempt, and then the
					            // overlay is reported as OffLine.
					            if(ix_MST != null) {
						            ix_MSTinfo.syncFromSHM();
						            ls_reply = "OnLine event.showing="+(ix_MSTinfo.bEventIsShowing?"true":"false")+" event.remaining="+ix_MSTinfo.iEventShowRemaining+" event.shownat="+ix_MSTinfo.lEventDisplayedAt;
					            } else {
						            ls_reply = "OffLine";
					            }
					            ix_mnet.ListenerReply("CINSP: ovl status "+ls_reply);
				                break;

				            // get: answers one attribute, or all of them with "all". When
				            // ix_MSTinfo.bIsValid is false, the values fall back to false, 1000 ms
				            // and N.A. An unknown attribute, an offline process or a hidden
				            // overlay sends an error and returns at once.
				            case "get":
					            if(ix_MST == null && gb_overlay.Visible) {
						            startMST(false,true);
					            }
					            if(ix_MST != null) {
						            ix_MSTinfo.syncFromSHM();
						            ls_argument = fentaVex.f_getarg1(ref ls_string);
						            switch (ls_argument.ToLower()) {
							            case "all":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "date.show="+(ix_MSTinfo.bShowDate?"true":"false")
															              +" event.show="+(ix_MSTinfo.bShowEvent?"true":"false")
															              +" label.show="+(ix_MSTinfo.bShowLabel?"true":"false")
															              +" comment.show="+(ix_MSTinfo.bShowComment?"true":"false")
															              +" event.duration='"+ix_MSTinfo.iEventDisplayMs
															              +"' event.value='"+ix_MSTinfo.szEvent
															              +"' label.value='"+ix_MSTinfo.szLabel
															              +"' comment.value='"+ix_MSTinfo.szComment
															              +"'";
								            } else {
										            ls_reply = "date.show=false"
															              +" event.show=false"
															              +" label.show=false"
															              +" comment.show=false"
															              +" event.duration='1000"
															              +"' event.value='N.A"
															              +"' label.value='N.A"
															              +"' comment.value='N.A"
															              +"'";
								            }
						                break;

							            case "label.value":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "label.value='"+ix_MSTinfo.szLabel+"'";
								            } else {
									            ls_reply = "label.value='N.A'";
								            }
								            break;

							            case "event.value":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "event.value='"+ix_MSTinfo.szEvent+"'";
								            } else {
									            ls_reply = "event.value='N.A'";
								            }
								            break;

							            case "comment.value" :
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "comment.value='"+ix_MSTinfo.szComment+"'";
								            } else {
									            ls_reply = "comment.value='N.A'";
								            }
								            break;

							            // enable reports whether gb_overlay is visible and does
							            // not depend on bIsValid.
							            case "enable":
								            ls_reply = "enable="+(gb_overlay.Visible ? "true" : "false");
								            break;

							            case "date.show":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "date.show="+(ix_MSTinfo.bShowDate?"true":"false");
								            } else {
									            ls_reply = "date.show=false";
								            }
								            break;

							            case "label.show":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "label.show="+(ix_MSTinfo.bShowLabel?"true":"false");
								            } else {
									            ls_reply = "label.show=false";
								            }
								            break;

							            case "event.show":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "event.show="+(ix_MSTinfo.bShowEvent?"true":"false");
								            } else {
									            ls_reply = "event.show=false";
								            }
								            break;

							            case "event.duration":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "event.duration="+ix_MSTinfo.iEventDisplayMs;
								            } else {
									            ls_reply = "event.duration=1000";
								            }
								            break;

							            case "event.info":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "event.showing="+(ix_MSTinfo.bEventIsShowing?"true":"false")+" event.showat="+ix_MSTinfo.lEventDisplayedAt;
								            } else {
									            ls_reply = "event.showing=false event.showat=0";
								            }
								            break;

							            case "event.showing":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "event.showing="+(ix_MSTinfo.bEventIsShowing?"true":"false");
								            } else {
									            ls_reply = "event.showing=false";
								            }
								            break;

							            // event.shownat answers under the key event.showat.
							            case "event.shownat":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "event.showat="+ix_MSTinfo.lEventDisplayedAt;
								            } else {
									            ls_reply = "event.showat=0";
								            }
								            break;

							            case "comment.show":
								            if (ix_MSTinfo.bIsValid) {
									            ls_reply = "comment.show="+(ix_MSTinfo.bShowComment?"true":"false");
								            } else {
									            ls_reply = "comment.show=false";
								            }
								            break;
							            default:
								            ix_mnet.ListenerReply("CINSP: ovl get ERR unknown attribue "+ls_argument.ToLower());
								            return;
						            }
						            // Every recognised attribute reaches this one reply, which
						            // uses the ovl.get prefix.
						            ix_mnet.ListenerReply("CINSP: ovl.get "+ls_reply);
					            } else if (gb_overlay.Visible) {
						            ix_mnet.ListenerReply("CINSP: ovl get ERR OFFLINE");
						            return;
					            } else {
						            ix_mnet.ListenerReply("CINSP: ovl get ERR NOT ENABLED");
						            return;
					            } 
				                break;

				            // set: takes name=value pairs and needs a valid state block. Each
				            // recognised name updates ix_MSTinfo and sets a bit in flags. The bits
				            // are event.value 0x01, label.value 0x02, comment.value 0x04,
				            // date.show 0x08, event.show 0x10, label.show 0x20, comment.show 0x40
				            // and event.duration 0x80; enable sets none. For example,
				            // "label.value=Bow event.show=1" gives 0x02|0x10 = 0x12.
				            case "set":
					            if(ix_MST == null && gb_overlay.Visible) {
						            startMST(false,true);
					            }
					            if(ix_MST != null) {
						            ix_MSTinfo.syncFromSHM();
					            }
					            if(ix_MSTinfo.bIsValid) {
						            String n,v;
						            int flags;
						            n = ""; v = ""; flags = 0;
						            // The first pair is taken before the loop so that the loop
						            // test can see it.
						            ls_string = fentaVex.f_pop_atrval(ls_string,ref n,ref v);
						            ls_reply = "";
						            // The loop continues while the last pair had a name or a
						            // value, or text remains. Each pass adds one reply line
						            // separated by CRLF, including a line for an unknown name.
						            while (n != "" || v != "" || ls_string != "") {
							            switch (n.ToLower()) {
								            case "label.value":
									            ix_MSTinfo.szLabel = v;
									            flags |= 0x02;
									            if (ls_reply != "") {
											            ls_reply = ls_reply+"\r\n";
									            }
									            ls_reply = ls_reply+"CINSP: ovl.set "+n.ToLower()+" OK";
									            break;

								            case "event.value":
									            ix_MSTinfo.szEvent = v;
									            flags |= 0x01;
									            if (ls_reply != "") {
											            ls_reply = ls_reply+"\r\n";
									            }
									            ls_reply = ls_reply+"CINSP: ovl.set "+n.ToLower()+" OK";
									            break;

								            case "comment.value" :
									            ix_MSTinfo.szComment = v;
									            flags |= 0x04;
									            if (ls_reply != "") {
											            ls_reply = ls_reply+"\r\n";
									            }
									            ls_reply = ls_reply+"CINSP: ovl.set "+n.ToLower()+" OK";
									            break;

								            // enable: turning on needs the OVERLAY license and a
								            // hidden overlay. It then stores gb_overlayEnable,
								            // shows the group box and starts the process with
								            // startMST(true,true). Turning off stops the process
								            // first, then hides the box and clears the setting.
								            case "enable":
									            if (v.ToLower() == "true" || v == "1") {
										            if (!gb_overlay.Visible && l_license.cf_checkLicense(ref m_licenseInfo, "OVERLAY", false) == 1) {
											            m_appOptions.gb_overlayEnable = true;
											            gb_overlay.Visible = true;
											            startMST(true,true);
										            }
									            } else {
										            if (gb_overlay.Visible) {
											            stopMST();
											            gb_overlay.Visible = false;
											            m_appOptions.gb_overlayEnable = false;
										            }
									            }
									            if (ls_reply != "") {
											            ls_reply = ls_reply+"\r\n";
									            }
									            ls_reply = ls_reply+"CINSP: ovl.set "+n.ToLower()+" OK";
									            break;

								            case "date.show":
									            // A show value counts as true only for "true" in any
									            // case, or for "1". Any other value clears the flag,
									            // but the bit is set either way so the change is
									            // still sent.
									            if (v.ToLower() == "true" || v == "1") {
										            ix_MSTinfo.bShowDate = true;
										            flags |= 0x08;
									            } else {
										            ix_MSTinfo.bShowDate = false;
										            flags |= 0x08;
									            }
									            if (ls_reply != "") {
											            ls_reply = ls_reply+"\r\n";
									            }
									            ls_reply = ls_reply+"CINSP: ovl.set "+n.ToLower()+" OK";
									            break;

								            case "label.show":
									            if (v.ToLower() == "true" || v == "1") {
										            ix_MSTinfo.bShowLabel = true;
										            flags |= 0x20;
									            } else {
										            ix_MSTinfo.bShowLabel = false;
										            flags |= 0x20;
									            }
									            if (ls_reply != "") {
											            ls_reply = ls_reply+"\r\n";
									            }
									            ls_reply = ls_reply+"CINSP: ovl.set "+n.ToLower()+" OK";
									            break;

								            case "event.show":
									            if (v.ToLower() == "true" || v == "1") {
										            ix_MSTinfo.bShowEvent = true;
										            flags |= 0x10;
									            } else {
										            ix_MSTinfo.bShowEvent = false;
										            flags |= 0x10;
									            }
									            if (ls_reply != "") {
											            ls_reply = ls_reply+"\r\n";
									            }
									            ls_reply = ls_reply+"CINSP: ovl.set "+n.ToLower()+" OK";
									            break;

								            // A duration that does not parse keeps the previous
								            // value, and its bit is still set.
								            case "event.duration":
									            int evntDur = ix_MSTinfo.iEventDisplayMs;
									            try {
										            evntDur = Convert.ToInt32(v);
									            } catch {
									            }
									            ix_MSTinfo.iEventDisplayMs = evntDur;
									            flags |= 0x80;
									            if (ls_reply != "") {
											            ls_reply = ls_reply+"\r\n";
									            }
									            ls_reply = ls_reply+"CINSP: ovl.set "+n.ToLower()+" OK";
									            break;

								            case "comment.show":
									            if (v.ToLower() == "true" || v == "1") {
										            ix_MSTinfo.bShowComment = true;
										            flags |= 0x40;
									            } else {
										            ix_MSTinfo.bShowComment = false;
										            flags |= 0x40;
									            }
									            if (ls_reply != "") {
											            ls_reply = ls_reply+"\r\n";
									            }
									            ls_reply = ls_reply+"CINSP: ovl.set "+n.ToLower()+" OK";
									            break;

								            default:
									            if (ls_reply != "") {
											            ls_reply = ls_reply+"\r\n";
									            }
									            ls_reply = ls_reply+"CINSP: ovl.set ERR unknown attribue "+n.ToLower();
									            break;
							            }
							            ls_string = fentaVex.f_pop_atrval(ls_string,ref n,ref v);
						            }
						            // Only when at least one reply line was produced are the flags
						            // pushed with syncToSHM and announced with
						            // cf_send2overlay("set.value", flags). If the first pair is
						            // empty and no text follows, nothing changes and the reply is
						            // ERR unknown arguments.
						            if (ls_reply != "") {
							            ix_MSTinfo.syncToSHM(flags);
							            cf_send2overlay("set.value",flags);
							            ix_mnet.ListenerReply(ls_reply);
						            } else {
							            ix_mnet.ListenerReply("CINSP: ovl.set ERR unknown arguments");
						            }
					            } else if (gb_overlay.Visible) {
						            ix_mnet.ListenerReply("CINSP: ovl set ERR OFFLINE");
						            return;
					            } else {
						            ix_mnet.ListenerReply("CINSP: ovl set ERR NOT ENABLED");
						            return;
					            } 
				                break;

				            // event: "show" and "hide" call cf_OverlayShowEvent with flags 0 and
				            // return. Otherwise the first word is read as a duration in ms if it
				            // parses as an integer, which sets bit 0x80. If it does not parse, the
				            // first word is taken as the first name=value pair itself.
				            case "event":
					            if(ix_MST == null && gb_overlay.Visible) {
						            startMST(false,true);
					            }
					            if(ix_MST != null) {
						            ix_MSTinfo.syncFromSHM();
					            }
					            if(ix_MST != null) {
						            ls_argument = fentaVex.f_getarg1(ref ls_string);
						            switch (ls_argument.ToLower()) {
							            case "show":
								            cf_OverlayShowEvent(true,0);
								            ix_mnet.ListenerReply("CINSP: ovl event show OK");
								            return;
							            case "hide":
								            cf_OverlayShowEvent(false,0);
								            ix_mnet.ListenerReply("CINSP: ovl event hide OK");
								            return;
						            }
						            // The duration is written back even when it is unchanged.
						            int evntDur = ix_MSTinfo.iEventDisplayMs;
						            int flags_set = 0;
						            string n,v;
						            n = ""; v = "";
						            try {
							            evntDur = Convert.ToInt32(ls_argument);
							            flags_set = 0x80; 
							            ls_string = fentaVex.f_pop_atrval(ls_string,ref n,ref v);
						            } catch {
							            // In this path ls_string is left whole, so the pair taken
							            // from the first word is followed by the pairs in the
							            // remainder.
							            fentaVex.f_pop_atrval(ls_argument,ref n,ref v);
						            }
						            ix_MSTinfo.iEventDisplayMs = evntDur;

						            // event or name sets 0x11, label sets 0x22 and comment sets
						            // 0x44, so each name sets its value bit together with its show
						            // bit. For example, "ovl event 5000 name=Start" gives
						            // 0x80|0x11 = 0x91 and replies "upd(145)". Unknown names are
						            // only logged.
						            while (n != "" || v != "" || ls_string != "") {
							            switch (n.ToLower()) {
								            case "event":
								            case "name":
									            ix_MSTinfo.szEvent = v;
									            flags_set |= 0x11;
                                                Console.WriteLine("{0} ovl.event: SET A={1} V={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), n.ToLower(), v);
									            break;

								            case "label":
									            ix_MSTinfo.szLabel = v;
									            flags_set |= 0x22;
                                                Console.WriteLine("{0} ovl.event: SET A={1} V={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), n.ToLower(), v);
									            break;

								            case "comment" :
									            ix_MSTinfo.szComment = v;
									            flags_set |= 0x44;
                                                Console.WriteLine("{0} ovl.event: SET A={1} V={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), n.ToLower(), v);
									            break;
								           
								            default:
                                                Console.WriteLine("{0} ovl.event: SETUNKNOWN A={1} V={2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), n.ToLower(), v);
									            break;
							            }
							            ls_string = fentaVex.f_pop_atrval(ls_string,ref n,ref v);
						            }
						            // The event is shown after every parse, even when no pair was
						            // recognised; flags_set can then be 0.
						            ix_MSTinfo.syncToSHM(flags_set);
						            cf_OverlayShowEvent(true,flags_set);
                                    Console.WriteLine("{0} ovl.event: SHOW", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
						            ix_mnet.ListenerReply("CINSP: ovl event show OK upd("+flags_set+")");
					            } else {
						            ix_mnet.ListenerReply("CINSP: ovl event ERR OFFLINE");
					            }
				                break;

    			           // console: "close" or "hide" sends "hide" to the overlay. Any other
    			           // word, or none, opens the setup window through its button handler.
    			           case "console":
					            if(ix_MST == null && gb_overlay.Visible) {
						            startMST(false,true);
					            }
					            if(ix_MST != null) {
						            ix_MSTinfo.syncFromSHM();
						            ls_argument = fentaVex.f_getarg1(ref ls_string);
						            switch (ls_argument.ToLower()) {
							            case "close":
							            case "hide":
								            cf_send2overlay("hide",1);
								            ix_mnet.ListenerReply("CINSP: ovl OK console closed");
								            break;

							            default:
								            btn_overlay_setup_Click(null, null);
								            ix_mnet.ListenerReply("CINSP: ovl OK console opened");
								            break;
						            }
					            } else {
						            ix_mnet.ListenerReply("CINSP: ovl typewriter ERR OFFLINE");
					            }
				                break;

				            // typewriter: "close" or "hide" closes it and anything else opens it,
				            // both through the button handlers.
				            case "typewriter":
					            if(ix_MST == null && gb_overlay.Visible) {
						            startMST(false,true);
					            }
					            if(ix_MST != null) {
						            ix_MSTinfo.syncFromSHM();
						            ls_argument = fentaVex.f_getarg1(ref ls_string);
						            switch (ls_argument.ToLower()) {
							            case "close":
							            case "hide":
								            btn_typewriter_close_Click(null, null);
								            ix_mnet.ListenerReply("CINSP: ovl OK typewriter closed");
								            break;

							            default:
								            btn_typewriter_open_Click(null, null);
								            ix_mnet.ListenerReply("CINSP: ovl OK typewriter opened");
								            break;
						            }
					            } else {
						            ix_mnet.ListenerReply("CINSP: ovl typewriter ERR OFFLINE");
					            }
				                break;

				            // select: pages 1 to 4 send key codes 116 to 119 through cf_sendKey,
				            // any other integer sends 115, and a word that is not an integer is
				            // refused. For example, "ovl select 3" sends 118, while "ovl select 9"
				            // sends 115 and still replies "page 9 OK".
				            case "select":
					            if(ix_MST == null && gb_overlay.Visible) {
						            startMST(false,true);
					            }
					            if(ix_MST != null) {
						            ix_MSTinfo.syncFromSHM();
						            ls_argument = fentaVex.f_getarg1(ref ls_string);
						            try {
							            li_rVal = Convert.ToInt32(ls_argument);
							            switch (li_rVal) {
								            case 1:
									            cf_sendKey(116);
									            break;

								            case 2:
									            cf_sendKey(117);
									            break;

								            case 3:
									            cf_sendKey(118);
									            break;

								            case 4:
									            cf_sendKey(119);
									            break;

								            default:
									            cf_sendKey(115);
									            break;
							            }
							            ix_mnet.ListenerReply("CINSP: ovl select page "+li_rVal+" OK");
						            } catch {
							            ix_mnet.ListenerReply("CINSP: ovl select ERR invalid page");
						            }
					            } else {
						            ix_mnet.ListenerReply("CINSP: ovl select ERR OFFLINE");
					            }
				                break;

				            // cls sends key code 113 to the overlay.
				            case "cls":
					            if(ix_MST == null && gb_overlay.Visible) {
						            startMST(false,true);
					            }
					            if(ix_MST != null) {
						            ix_MSTinfo.syncFromSHM();
						            cf_sendKey(113);
						            ix_mnet.ListenerReply("CINSP: ovl cls OK");
					            } else {
						            ix_mnet.ListenerReply("CINSP: ovl cls ERR OFFLINE");
					            }
				                break;

    			            // image: acts on the overlay directly with cf_setOverlayText and
    			            // cf_clrOverlayText, without reconnecting, and overlayAddLogo tracks
    			            // whether the logo is set. "off" clears the named logo, "on" reapplies
    			            // overlayLogoName, and any other text replaces it.
    			            case "image":
    				            if (ls_string == "off") {
					                if (m_appOptions.overlayAddLogo == true) {
						                m_appOptions.overlayAddLogo = false;
						                if(m_appOptions.overlayLogoName != "") {
 							                // "off" clears the logo through cf_clrOverlayText
 							                // using its name. An empty name only reports that no
 							                // image was set.
 							                if (cf_clrOverlayText(m_appOptions.overlayLogoName,-1,-1)){
								                ix_mnet.ListenerReply("CINSP: ovl image off : OVL image has been turned off : "+m_appOptions.overlayLogoName);
							                } else {
								                ix_mnet.ListenerReply("CINSP: ovl image off ERR : OVL image "+m_appOptions.overlayLogoName+" returned error");
							                }                       	
						                } else {
							                ix_mnet.ListenerReply("CINSP: ovl image off : OVL image was not set");
						                }
					                } else {
						                ix_mnet.ListenerReply("CINSP: ovl image off : OVL image is already turned off");
					                }
				                } else if (ls_string == "on") {
					                // "on" reapplies the stored name and sets overlayAddLogo from
					                // the result of cf_setOverlayText.
					                if (m_appOptions.overlayLogoName != "") {
						                if (cf_setOverlayText(m_appOptions.overlayLogoName,-1,-1)) {
							                ix_mnet.ListenerReply("CINSP: ovl image on = '"+m_appOptions.overlayLogoName+"'");
							                m_appOptions.overlayAddLogo = true;
						                } else {
							                ix_mnet.ListenerReply("CINSP: ovl image on ERR image = '"+m_appOptions.overlayLogoName+"'");
							                m_appOptions.overlayAddLogo = false;
						                }
					                } else {
							                ix_mnet.ListenerReply("CINSP: ovl image on ERR : OVL image was not set");
							                m_appOptions.overlayAddLogo = false;
					                }
				                } else {
					                // Replacing: the old logo is first cleared at its stored X and
					                // Y. Empty text keeps the current name and applies it again.
					                if(m_appOptions.overlayAddLogo && m_appOptions.overlayLogoName != "") {
						                cf_clrOverlayImage(m_appOptions.overlayLogoName,m_appOptions.overlayLogoX,m_appOptions.overlayLogoY);
					                }
					                if (ls_string != "") m_appOptions.overlayLogoName = ls_string;
					                if (m_appOptions.overlayLogoName != "") {
						                if (cf_setOverlayText(m_appOptions.overlayLogoName,-1,-1)) {
							                m_appOptions.overlayAddLogo = true;
							                ix_mnet.ListenerReply("CINSP: ovl image = '"+m_appOptions.overlayLogoName+"'");
						                } else {
							                ix_mnet.ListenerReply("CINSP: ovl ERR could not set image '"+m_appOptions.overlayLogoName+"'");
						                }
					                } else {
							                ix_mnet.ListenerReply("CINSP: ovl image on ERR : OVL image was not set");
					                }
				                }
					            break;

                            // text and settext behave the same: the rest of the line goes to
                            // cf_setOverlayText, and the reply uses the osd prefix.
                            case "text":
					            if (cf_setOverlayText(ls_string,-1,-1)) {
						            ix_mnet.ListenerReply("CINSP: osd text='"+ls_string+"'");
					            } else {
						            ix_mnet.ListenerReply("CINSP: osd text ERR '"+ls_string+"'");
					            }
    			                break;

    			            case "settext":
					            if (cf_setOverlayText(ls_string,-1,-1)) {
						            ix_mnet.ListenerReply("CINSP: osd text='"+ls_string+"'");
					            } else {
						            ix_mnet.ListenerReply("CINSP: osd text ERR '"+ls_string+"'");
					            }
    			                break;
    			            // clrtext removes one text, passed as its content. clralltext clears
    			            // everything and replies OK without checking a result.
    			            case "clrtext":
					            if (cf_clrOverlayText(ls_string,-1,-1)) {
						            ix_mnet.ListenerReply("CINSP: osd clrtext OK '"+ls_string+"'");
					            } else {
						            ix_mnet.ListenerReply("CINSP: osd clrtext ERR '"+ls_string+"'");
					            }
    			                break;
    			            case "clralltext":
					            cf_clrOverlayAll();
					            ix_mnet.ListenerReply("CINSP: osd clralltext OK");
						            break;

				            default:
					            ix_mnet.ListenerReply("CINSP: ovl ERR unknown command '"+ls_argument.ToLower()+"'");
					            break;
			            }
			            break;

		            // remote / isolation at the top level: parsed into m_appOptions, with saves
		            // that depend on the change of state. Leaving isolation saves the main set,
		            // writes it under REMOTE and reloads m_appRemoteOptions so the copies match.
		            // Entering isolation saves only the main set. Nothing is saved if the
		            // isolation flag did not change.
		            case "remote":
		            case "remoteisolation":
		            case "isolation":
			            if (m_appOptions.isolatedRemote) {
				            ls_reply = wf_udpset_parse(ref m_appOptions,ls_argument.ToLower(),ls_string,false);
				            if (!m_appOptions.isolatedRemote) {
					            m_appOptions.saveREG();
					            m_appOptions.saveREG("REMOTE");
					            m_appRemoteOptions.loadREG();
				            }
			            } else {
				            ls_reply = wf_udpset_parse(ref m_appOptions,ls_argument.ToLower(),ls_string,false);
				            if (m_appOptions.isolatedRemote) {
					            m_appOptions.saveREG();
				            }
			            }
			            ix_mnet.ListenerReply(ls_reply);
			            break;

		            // saveas: with isolation off, the type is set on m_appOptions, copied to
		            // m_appRemoteOptions, and both are saved with saveOption. Under isolation,
		            // only the remote set changes.
		            case "saveas":
			            if (isremotelegal) {
				            ls_reply = wf_udpset_parse(ref m_appOptions,ls_argument.ToLower(),ls_string,false);
				            m_appOptions.saveOption("saveas");
				            m_appRemoteOptions.gx_encoder_dvcihd.outputFileType = m_appOptions.gx_encoder_dvcihd.outputFileType;
				            m_appRemoteOptions.saveOption("saveas");
			            } else {
				            ls_reply = wf_udpset_parse(ref m_appRemoteOptions,ls_argument.ToLower(),ls_string,false);
				            m_appRemoteOptions.saveOption("saveas");
			            }
			            ix_mnet.ListenerReply(ls_reply);
			            break;

                    // lamp: "?" reads the dvcLamp control. Any other value is read as a number and
                    // truncated, so "127.9" sets 127. Values outside 0 to 255, and text that does
                    // not parse, get the same range error.
                    case "lamp":
			            ls_argument = fentaVex.f_getarg1(ref ls_string);
			            if (ls_argument == "?") {
				            ix_mnet.ListenerReply("CINSP: LAMP="+dvcLamp.Value);
			            } else {
				            try {
					            li_rVal = (int)Convert.ToDouble(ls_argument);
					            if (li_rVal >= 0 && li_rVal <= 255) {
						            dvcLamp.Value = li_rVal;
						            ix_mnet.ListenerReply("CINSP: LAMP="+dvcLamp.Value);
					            } else {
						            ix_mnet.ListenerReply("CINSP: ERROR LAMP value out of range");
					            }
				            } catch {
					            ix_mnet.ListenerReply("CINSP: ERROR LAMP value out of range");
				            }
			            }
			            break;


                    // msg: the remainder is shown as the status text as it stands.
                    case "msg":
			            st_filename_Text = ls_string;
			            ix_mnet.ListenerReply("CINSP: msg shown");
			            break;

                    // record: needs one of COABIS, IMREMOTE, RECORD, DDL or DDLR. It is refused
                    // while recording or while a stop is in progress.
                    case "record": 
                    case "recordstart":
                    case "recordStart":
			            if (l_license.cf_checkLicense(ref m_licenseInfo, "COABIS", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "RECORD", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDL", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDLR", false) != 1) 
			            {            
				            ix_mnet.ListenerReply("CINSP: RECORD ERR not licensed. Check product licensing.");
				            break;
			            }
			            if (ib_recordActive == true)
			            {
				            ix_mnet.ListenerReply("CINSP: RECORD ERR already recording");
				            break;
			            }
			            if (ib_recordStopping != 0)
			            {
				            ix_mnet.ListenerReply("CINSP: RECORD ERR stop in progress");
				            break;
			            }

			            // The session counter is reset to 0 before each remote start, and the
			            // requested name is passed through stripUnicodeCharacters before cf_record
			            // sees it.
			            m_appOptions.gx_encoder_dvcihd.recordFileNumber = 0;
			            LMsg = fentaVex.stripUnicodeCharacters(ls_string);
			            cf_record(LMsg);
			            // Success is judged from ib_recordActive after cf_record returns. Only
			            // then is ib_recordRemoteStarted set, and that flag makes STORE_NOW and
			            // STORE_CURRENT rewrite .ts names.
			            if (ib_recordActive == false)
			            {
				            ix_mnet.ListenerReply("CINSP: RECORD ERR failed to start recording");
				            break;
			            }
			            ib_recordRemoteStarted = true;
			            ix_mnet.ListenerReply("CINSP: RECORD ok");
			            break;


                    // stop: allowed while recording or while a stop is already in progress.
                    // Success is judged from ib_recordActive after cf_stop, and only then is the
                    // remote-start flag cleared.
                    case "stop":
                    case "recordstop":
                    case "recordStop":
			            if (l_license.cf_checkLicense(ref m_licenseInfo, "COABIS", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "RECORD", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDL", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDLR", false) != 1) 
			            {            
				            ix_mnet.ListenerReply("CINSP: RECORD ERR not licensed. Check product licensing.");
				            break;
			            }
			            if (ib_recordActive == false && ib_recordStopping == 0)
			            {
				            ix_mnet.ListenerReply("CINSP: stop ERR not recording");
				            break;
			            }
			            cf_stop();
			            if (ib_recordActive == true)
			            {
				            ix_mnet.ListenerReply("CINSP: stop ERR failed to stop recording");
				            break;
			            }
			            ix_mnet.ListenerReply("CINSP: stop OK");
			            ib_recordRemoteStarted = false;
			            break;

                    // recordstatus: the state is 2 while recording, 16 while stopping and -4 when
                    // idle, and store is fixed at 100. "target" or "remote" rewrites a .ts name to
                    // the output type chosen by isremotelegal alone. "all" or "live" sends the raw
                    // name, and any other text leaves out store_now.
                    case "recordstatus":
                    case "recordStatus":
			            if (l_license.cf_checkLicense(ref m_licenseInfo, "COABIS", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "RECORD", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDL", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDLR", false) != 1) 
			            {            
				            ix_mnet.ListenerReply("CINSP: RECORD ERR not licensed. Check product licensing.");
				            break;
			            }
			            if (ib_recordActive == true) 
			            {
				            if (ls_string == "target" || ls_string == "remote") 
				            {
					            if (isremotelegal) {
						            ls_remoteOptions_outputFile = m_appOptions.gx_encoder_dvcihd.outputFileType;
					            } else {
						            ls_remoteOptions_outputFile = m_appRemoteOptions.gx_encoder_dvcihd.outputFileType;
					            }
					            if (is_singleRecordFilename.EndsWith(".ts")) {
						            LMsg = is_singleRecordFilename.Substring(0,is_singleRecordFilename.Length-2)+ls_remoteOptions_outputFile;
					            } else {
						            LMsg = is_singleRecordFilename;
					            }
					            ix_mnet.ListenerReply("CINSP: RECSTATUS state=2 tc="+id_videoTimecode+" store=100 store_now=\""+LMsg+"\"");
				            } else if (ls_string == "all" || ls_string == "live") {
					            ix_mnet.ListenerReply("CINSP: RECSTATUS state=2 tc="+id_videoTimecode+" store=100 store_now=\""+is_singleRecordFilename+"\"");
				            } else {
					            ix_mnet.ListenerReply("CINSP: RECSTATUS state=2 tc="+id_videoTimecode+" store=100");
				            }
				            break;
			            }

			            if (ib_recordStopping != 0)
			            {
				            if (ls_string == "target" || ls_string == "remote" || ls_string == "all" || ls_string == "live")
					            ix_mnet.ListenerReply("CINSP: RECSTATUS state=16 tc=0 store=100 store_now=\"\"");
				            else
					            ix_mnet.ListenerReply("CINSP: RECSTATUS state=16 tc=0 store=100");
				            break;
			            }

			            if (ls_string == "target" || ls_string == "remote" || ls_string == "all" || ls_string == "live")
				            ix_mnet.ListenerReply("CINSP: RECSTATUS state=-4 tc=0 store=100 store_now=\"\"");
			            else
				            ix_mnet.ListenerReply("CINSP: RECSTATUS state=-4 tc=0 store=100");
			            break;

                    // still / snap: cf_still receives the remainder and "jpg". The reply carries
                    // is_singleStillFilename as it stands after the call.
                    case "still":
                    case "snap":
			            cf_still(ls_string,"jpg");
			            ix_mnet.ListenerReply("CINSP: STILL "+is_singleStillFilename);
			            break;

                    // clipstart / clipfor: needs one of COABIS, IMREMOTE, CLIP, DDL or DDLR. A
                    // running or stopping clip is refused. The running clip's name is reported
                    // with the .ts rewrite when that clip was started remotely.
                    case "clipstart" :
                    case "clipStart":
                    case "clipfor":
			            if (l_license.cf_checkLicense(ref m_licenseInfo, "COABIS", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "CLIP", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDL", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDLR", false) != 1) 
			            {            
				            ix_mnet.ListenerReply("CINSP: CLIP ERR not licensed. Check product licensing.");
				            break;
			            }
			            if (ib_clipActive == true || ib_clipStopping != 0)
			            {
				            if (ib_clipStopping != 0) 
				            {
					            ix_mnet.ListenerReply("CINSP: CLIPSTART ERR stop in progress "+is_singleClipFilename);
					            break;
				            }
				            if (ib_clipRemoteStarted == true) {
					            if (is_singleClipFilename.EndsWith(".ts",StringComparison.CurrentCultureIgnoreCase)) {
						            if (isremotelegal == true) {
							            LMsg = is_singleClipFilename.Substring(0,is_singleClipFilename.Length-2)+m_appOptions.gx_encoder_dvcihd.outputFileType;
						            } else {
							            LMsg = is_singleClipFilename.Substring(0,is_singleClipFilename.Length-2)+m_appRemoteOptions.gx_encoder_dvcihd.outputFileType;
						            }
						            ix_mnet.ListenerReply("CINSP: CLIPSTART ERR already recording "+LMsg);
					            } else {
						            ix_mnet.ListenerReply("CINSP: CLIPSTART ERR already recording "+is_singleClipFilename);
					            }
				            } else {
					            ix_mnet.ListenerReply("CINSP: CLIPSTART ERR already recording "+is_singleClipFilename);
				            }
				            break;
			            }
			            // clipfor takes a length as its next word, so "clipfor 30 dive" gives 30
			            // and the name "dive". A length that does not parse stays 0, the same as
			            // for clipstart.
			            int li_clipFor = 0;
			            if (ls_argument.ToLower() == "clipfor") {
				            ls_argument = fentaVex.f_getarg1(ref ls_string);
				            try {
					            li_clipFor = Convert.ToInt32(ls_argument);
				            } catch {
				            }
			            }
			            // cf_clipStart returns whether it succeeded, and the remote-start flag
			            // follows that result. The reply gives the clip name, rewritten from .ts
			            // to the output type chosen by isremotelegal.
			            if (cf_clipStart(ls_string,li_clipFor,false)) {
				            ib_clipRemoteStarted = true;
				            if (is_singleClipFilename.EndsWith(".ts",StringComparison.CurrentCultureIgnoreCase)) {
					            if (isremotelegal == true) {
						            LMsg = is_singleClipFilename.Substring(0,is_singleClipFilename.Length-2)+m_appOptions.gx_encoder_dvcihd.outputFileType;
					            } else {
						            LMsg = is_singleClipFilename.Substring(0,is_singleClipFilename.Length-2)+m_appRemoteOptions.gx_encoder_dvcihd.outputFileType;
					            }
					            ix_mnet.ListenerReply("CINSP: CLIPSTART ok "+LMsg);
				            } else {
					            ix_mnet.ListenerReply("CINSP: CLIPSTART ok "+is_singleClipFilename);
				            }
			            } else {
				            ib_clipRemoteStarted = false;
				            ix_mnet.ListenerReply("CINSP: CLIPSTART ERR failed to start");
			            }
			            break;

                    // clipstop: refused only when no clip is active or stopping, and the
                    // remote-start flag is then cleared too. Success is judged from ib_clipActive
                    // after cf_clipStop(false).
                    case "clipstop":
                    case "clipStop":
			            if (l_license.cf_checkLicense(ref m_licenseInfo, "COABIS", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "CLIP", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDL", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDLR", false) != 1) 
			            {            
				            ix_mnet.ListenerReply("CINSP: CLIP ERR not licensed. Check product licensing.");
				            break;
			            }
			            if (ib_clipActive == false && ib_clipStopping == 0)
			            {
				            ix_mnet.ListenerReply("CINSP: CLIPSTOP ERR not recording");
				            ib_clipRemoteStarted = false;
				            break;
			            }
			            cf_clipStop(false);
			            if (ib_clipActive == true)
			            {
				            ix_mnet.ListenerReply("CINSP: CLIPSTOP ERR failed to stop");
				            break;
			            }
			            ix_mnet.ListenerReply("CINSP: CLIPSTOP ok");
			            ib_clipRemoteStarted = false;
			            break;


                    // clipstatus: while a clip is active, the rewritten name is given when the
                    // clip was started remotely or "target" or "remote" is asked for, unless the
                    // argument is "live". The type comes from m_appOptions unless isolation is on
                    // and the clip was started remotely. A stopping clip and an inactive clip get
                    // short fixed replies.
                    case "clipStatus":
                    case "clipstatus":
			            if (l_license.cf_checkLicense(ref m_licenseInfo, "COABIS", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "CLIP", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDL", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDLR", false) != 1) 
			            {            
				            ix_mnet.ListenerReply("CINSP: CLIP ERR not licensed. Check product licensing.");
				            break;
			            }
			            if (ib_clipActive == true) 
			            {
				            if (ib_clipRemoteStarted == true || ls_string == "target" || ls_string == "remote") 
				            {
					            if (ls_string != "live") {
						            if (is_singleClipFilename.EndsWith(".ts",StringComparison.CurrentCultureIgnoreCase)) {
							            if (isremotelegal == true || !ib_clipRemoteStarted) {
								            LMsg = is_singleClipFilename.Substring(0,is_singleClipFilename.Length-2)+m_appOptions.gx_encoder_dvcihd.outputFileType;
							            } else {
								            LMsg = is_singleClipFilename.Substring(0,is_singleClipFilename.Length-2)+m_appRemoteOptions.gx_encoder_dvcihd.outputFileType;
							            }
							            ix_mnet.ListenerReply("CINSP: CLIP Active StartTime="+il_clipStartTime+" Duration="+id_clipTimecode+" File=\""+LMsg+"\"");
						            } else {
							            ix_mnet.ListenerReply("CINSP: CLIP Active StartTime="+il_clipStartTime+" Duration="+id_clipTimecode+" File=\""+is_singleClipFilename+"\"");
						            }
						            break;
					            }
				            } 
				            ix_mnet.ListenerReply("CINSP: CLIP Active StartTime="+il_clipStartTime+" Duration="+id_clipTimecode+" File=\""+is_singleClipFilename+"\"");
				            break;
			            }
			            if (ib_clipStopping != 0) 
			            {
					            ix_mnet.ListenerReply("CINSP: CLIP Stopping");
				            break;
			            }
			            ix_mnet.ListenerReply("CINSP: CLIP Inactive");
			            break;

                    // tc: needs any of the record or clip licenses. "tc clip" gives the clip
                    // timecode, and any other argument gives the record timecode.
                    case "tc":
			            if (l_license.cf_checkLicense(ref m_licenseInfo, "COABIS", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "IMREMOTE", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "RECORD", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "CLIP", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDL", false) != 1 &&
				            l_license.cf_checkLicense(ref m_licenseInfo, "DDLR", false) != 1) 
			            {            
				            ix_mnet.ListenerReply("CINSP: RECORD ERR not licensed. Check product licensing.");
				            break;
			            }
			            if (ls_string == "clip") {
				            if (ib_clipActive == true) 
				            {
					            ix_mnet.ListenerReply("CINSP: CLIP tc="+id_clipTimecode);
				            } else {
					            ix_mnet.ListenerReply("CINSP: CLIP Inactive");
				            }
			            } else {
				            if (ib_recordActive == true) 
				            {
					            ix_mnet.ListenerReply("CINSP: RECORD tc="+id_videoTimecode);
				            } else {
					            ix_mnet.ListenerReply("CINSP: RECORD Inactive");
				            }
			            }
			            break;

                    // An unknown command is echoed as received, since only the value tested by the
                    // switch was lower-cased.
                    default:
			            ix_mnet.ListenerReply("CINSP: unknown command "+ls_argument);
			            break;
                }
        }
	}
}
