/*
 * Turns a text query word into a one-line text reply built from the form's live capture and
 * recording state or from one of two option sets, and also holds two small helpers.
 * wf_udpget_parse picks the option set once at entry: the remote set (m_appRemoteOptions) when
 * m_appOptions.isolatedRemote is on, otherwise the local one (m_appOptions). It then formats the
 * single value or group of values the command names. Unless bStripPreamble is set, every reply
 * starts with a "CINSP: " prefix. DriveMaskToLetter maps a bitmask to a drive letter.
 * cf_removeSourceOptions greys out menu entries for capture sources that another of the four
 * channels already holds, using the same software-source configs gx_encoder_sw1 to sw4.
 */
using System;
using System.Windows.Forms;
using System.Management.Automation;
using Microsoft.Win32;
using System.Security;
using System.IO.Ports;
using System.Net.Sockets;

using PelnoVo.AudioDevice;
using NAudio.CoreAudioApi;
using NAudio.CoreAudioApi.Interfaces;
using PelnoVoIPCCU;

namespace PelnoVo.DVCiHD {
	public partial class DVCi2HDmain : System.Windows.Forms.Form {
		/// <summary>
		/// Returns the reply text for one query and never throws for an unknown command; that case
		/// yields an "ERR unknown option" reply instead. The request argument is only read by
		/// STORE_NOW and STORE_CURRENT, where "target" or "remote" changes how the file name is
		/// reported.
		/// </summary>
		private string wf_udpget_parse(ref dvrOptions a_appOptions, string cmd, string request, bool bStripPreamble = false) {
			// When isolation is on, every option-backed reply below reads the remote set, except
			// REMOTE/ISOLATION, which always reads m_appOptions.
			bool useLocal = true;
			if(m_appOptions.isolatedRemote) {
				useLocal = false;
			} else {
				useLocal = true;
			}

			string result = "";
			// Matching is case-insensitive because the switch uses the upper-cased copy, while the
			// error reply echoes cmd exactly as received.
			string cmdUpper = cmd.ToUpper();
			switch(cmdUpper) {
			// Only the aspect depends on the device; width, height and fps are fixed, so a typical
			// reply is "CINSP: RESOLUTION aspect=16x9 width=1920 height=1080 fps=25".
			case "RESOLUTION":
				bool aspect16x9 = true;
				int width = 1920;
				int height = 1080;
				int fps = 25;
				// Capture mode 0 reads the single device's aspect flag; any other mode reads the
				// flag of the channel selected by il_previewRemote. If the matching device is
				// null, the default 16x9 is kept.
				if(ii_captureMode == 0) {
					// only one channel
					if(m_singleDevice != null) {
						aspect16x9 = m_singleIs16x9;
					}
				} else {
					// mutlichannel
					int preview_ch = (int)il_previewRemote;
					if(m_multiDevice[preview_ch] != null) {
						aspect16x9 = m_multiIs16x9[preview_ch];
					}
				}

				result = (bStripPreamble ? "" : "CINSP: RESOLUTION ") + "aspect=" + (aspect16x9 ? "16x9" : "4x3") + " width=" + width.ToString() + " height=" + height.ToString() + " fps=" + fps.ToString();;
				break;
			case "CAPTURE":
				// Per-channel defaults; a value is only replaced when the device reports its input
				// geometry.
				int[] widths = {1920,1920,1920,1920};
				int[] heights = {1080,1080,1080,1080};
				int[] fpss = {25,25,25,25};
				string[] srctoken = {"","","",""};
				string[] channelSuffix = {"_CH1","_CH2","_CH3","_CH4"};
				string[] aspects ={"16x9", "16x9", "16x9", "16x9"};
				// In single mode the reply has no channel label, for example "CINSP: CAPTURE
				// single () ident 4x3 720 576" when the device reports 720x576.
				if(ii_captureMode == 0) {
					srctoken[0] = m_appOptions.gx_encoder_dvcihd.encoderIdent;
					channelSuffix[0] = "";
					if(m_singleIs16x9) {
						aspects[0] = "16x9";
					} else {
						aspects[0] = "4x3";
					}

					if(m_singleDevice != null) {
						int inputIndex = 0;
						var ig = new dvrOS_instance.geometry();
						var og = new dvrOS_instance.geometry();
						// Width and height come from the input geometry only when getInputInfo
						// returns true; on false the 1920x1080 defaults stay in the reply.
						if(m_singleDevice.getInputInfo(ref inputIndex, ref ig, ref og) == true) {
							widths[0] = ig.imageWidth;
							heights[0] = ig.imageHeight;
						}
					}

					result = (bStripPreamble ? "" : "CINSP: CAPTURE single () ") + srctoken[0] + " " + aspects[0] + " " + widths[0].ToString() + " " + heights[0].ToString();
				} else {
					// multiple channels
					string resultChannel = "";
					int numOpen = 0;
					string cameraType;
					// Each of the four encoder slots is reset to defaults first, so the arrays
					// carry nothing over from the single-mode setup above.
					for(int i = 0; i < 4;i++) {
						srctoken[i] = "";
						channelSuffix[i] = "";
						aspects[i] = "16x9";
						widths[i] = 1920;
						heights[i] = 1080;
						fpss[i] = 25;

						// Only encoders that exist and report isOpen() == 1 are considered; closed
						// slots add nothing and are not counted.
						if(m_multiEncoder[i] != null && m_multiEncoder[i].isOpen() == 1) {
							cameraType = m_multiEncoder[i].sourceToken;

							int device_index = 0;
							device_index = m_multiSourceEncodeSourceDevId[i];
							// A source device index of -1, or one above 16, leaves the slot out of
							// the reply and out of numOpen.
							if(device_index != -1 && device_index <= 16) {
								// encoder still feeding
								channelSuffix[i] = m_appOptions.channelName("-", i);
								srctoken[i] = cameraType;
								numOpen++;

								// get dvc source properties
								if(m_multiDevice[device_index] != null) {
									// Aspect comes from the device the encoder is fed by, not from
									// the encoder slot index.
									if(m_multiIs16x9[device_index] == true) {
										aspects[i] = "16x9";
									} else {
										aspects[i] = "4x3";
									}

									int inputIndex = 0;
									var ig = new dvrOS_instance.geometry();
									var og = new dvrOS_instance.geometry();
									if(m_multiDevice[device_index].getInputInfo(ref inputIndex, ref ig, ref og) == true) {
										widths[i] = ig.imageWidth;
										heights[i] = ig.imageHeight;
									}
								}

								// Each listed channel appends " (name) token aspect width height",
								// so two open channels give "CINSP: CAPTURE multi 2 (a) t1 16x9
								// 1920 1080 (b) t2 4x3 720 576".
								resultChannel += " (" + channelSuffix[i] + ") " + srctoken[i] + " " + aspects[i] + " " + widths[i].ToString() + " " + heights[i].ToString();
							}
						}
					}
					// The count leads the list so a reader knows how many groups follow.
					result = (bStripPreamble ? "" : "CINSP: CAPTURE multi ") + numOpen.ToString() + resultChannel;
				}
				break;
			case "STORE_NOW":
				// which encoder is recording?
				if(ib_recordActive == true ) {
					// The extension is rewritten only for remotely started recordings or when the
					// requester asks as "target" or "remote"; other requests get the stored name
					// unchanged.
					if(ib_recordRemoteStarted == true || request == "target" || request ==  "remote") {
						string outputFileType;
						// The file type comes from the remote set only when isolation is on and
						// the recording was started remotely; in every other case the local set is
						// used.
						if(useLocal ==true || !ib_recordRemoteStarted) {
							outputFileType = m_appOptions.gx_encoder_dvcihd.outputFileType;
						} else {
							outputFileType = m_appRemoteOptions.gx_encoder_dvcihd.outputFileType;
						}
						string _filepath;

						// Length-2 drops just "ts" and keeps the dot, so "take1.ts" with an
						// outputFileType of "mp4" becomes "take1.mp4"; names not ending in ".ts"
						// are passed through.
						if(is_singleRecordFilename.EndsWith(".ts")) {
							_filepath = is_singleRecordFilename.Substring(0,is_singleRecordFilename.Length-2) + outputFileType;
						} else {
							_filepath = is_singleRecordFilename;
						}

						// The timecode is reported together with the name, so the reader gets both
						// from one reply.
						result = (bStripPreamble ? "" : "CINSP: ") + "store_tc=" + id_videoTimecode.ToString() + " store_now=\"" + _filepath + "\"";
					} else {
						result = (bStripPreamble ? "" : "CINSP: ") + "store_tc=" + id_videoTimecode.ToString() + " store_now=\"" + this.is_singleRecordFilename + "\"";
					}
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "store_tc=0 store_now=\"\"";
				}
				break;
			case "STORE_CURRENT":
				// which encoder is recording?
				if(ib_recordActive == true ) {
					// Same file-name rules as STORE_NOW, but the reply carries no timecode.
					if(ib_recordRemoteStarted == true || request == "target" || request ==  "remote") {
						string outputFileType;
						if(useLocal ==true || !ib_recordRemoteStarted) {
							outputFileType = m_appOptions.gx_encoder_dvcihd.outputFileType;
						} else {
							outputFileType = m_appRemoteOptions.gx_encoder_dvcihd.outputFileType;
						}
						string _filepath;

						if(is_singleRecordFilename.EndsWith(".ts")) {
							_filepath = is_singleRecordFilename.Substring(0,is_singleRecordFilename.Length-2) + outputFileType;
						} else {
							_filepath = is_singleRecordFilename;
						}

						result = (bStripPreamble ? "" : "CINSP: ") + "store_current=\"" + _filepath + "\"";
					} else {
						result = (bStripPreamble ? "" : "CINSP: ") + "store_current=\"" + this.is_singleRecordFilename + "\"";
					}
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "store_current=\"\"";
				}
				break;
			case "MEDIATYPE":
				// The media type here and the SAVEAS reply both report the same outputFileType
				// value.
				if(useLocal == true) {
					result = (bStripPreamble ? "" : "CINSP: ") + "mediaType=" + m_appOptions.gx_encoder_dvcihd.outputFileType;
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "mediaType=" + m_appRemoteOptions.gx_encoder_dvcihd.outputFileType;
				}
				break;
			// Builds every record and still setting into one reply. It uses the same key names as
			// the single-setting commands below, so a reader can parse both forms the same way.
			case "SETUP":
				if(useLocal == true) {
					// local settings
					result = bStripPreamble ? "" : "CINSP: SETUP ";
					result = result + "store_path=\"" + m_appOptions.gs_file_base + "\"";
					result = result + " store_prefix=\"" + m_appOptions.gx_encoder_dvcihd.recordFileTemplate + "\"";
					result += m_appOptions.gx_encoder_dvcihd.recordAddFileNumber ? " store_add_ssnno=true":" store_add_ssnno=false";
					result += m_appOptions.gx_encoder_dvcihd.recordAddFileNumber ? " store_add_seqno=true":" store_add_seqno=false";
					result += m_appOptions.gx_encoder_dvcihd.recordAddDate ? " store_add_date=true":" store_add_date=false";
					result += m_appOptions.gx_encoder_dvcihd.recordAddTime ? " store_add_time=true":" store_add_time=false";
					// An empty still path override falls back to the main file base path.
					result = result + " snap_path=\"" + (m_appOptions.gx_encoder_dvcihd.stillPathOverride != "" ? m_appOptions.gx_encoder_dvcihd.stillPathOverride : m_appOptions.gs_file_base) + "\"";
					result = result + " snap_prefix=\"" + m_appOptions.gx_encoder_dvcihd.stillFileTemplate + "\"";
					result += m_appOptions.gx_encoder_dvcihd.stillAddFileNumber ? " snap_add_seqno=true":" snap_add_seqno=false";
					result += m_appOptions.gx_encoder_dvcihd.stillAddDate ? " snap_add_date=true":" snap_add_date=false";
					result += m_appOptions.gx_encoder_dvcihd.stillAddTime ? " snap_add_time=true":" snap_add_time=false";

					// session_no is the record file counter and sequence_no is the still file
					// counter.
					result = result + " session_no=" + m_appOptions.gx_encoder_dvcihd.recordFileNumber.ToString();
					result = result + " sequence_no=" + m_appOptions.gx_encoder_dvcihd.stillFileNumber.ToString();
					// Duration is unquoted in this reply but quoted in the STORE_DURATION reply,
					// so parsers must accept both forms.
					result = result + " store_duration=" + m_appOptions.gx_encoder_dvcihd.recordDuration.ToString();
				} else {
					// remote settings
					result = bStripPreamble ? "" : "CINSP: SETUP ";
					result = result + "store_path=\"" + m_appRemoteOptions.gs_file_base + "\"";
					result = result + " store_prefix=\"" + m_appRemoteOptions.gx_encoder_dvcihd.recordFileTemplate + "\"";
					result += m_appRemoteOptions.gx_encoder_dvcihd.recordAddFileNumber ? " store_add_ssnno=true":" store_add_ssnno=false";
					result += m_appRemoteOptions.gx_encoder_dvcihd.recordAddFileNumber ? " store_add_seqno=true":" store_add_seqno=false";
					result += m_appRemoteOptions.gx_encoder_dvcihd.recordAddDate ? " store_add_date=true":" store_add_date=false";
					result += m_appRemoteOptions.gx_encoder_dvcihd.recordAddTime ? " store_add_time=true":" store_add_time=false";
					result = result + " snap_path=\"" + (m_appRemoteOptions.gx_encoder_dvcihd.stillPathOverride != "" ? m_appRemoteOptions.gx_encoder_dvcihd.stillPathOverride : m_appRemoteOptions.gs_file_base) + "\"";
					result = result + " snap_prefix=\"" + m_appRemoteOptions.gx_encoder_dvcihd.stillFileTemplate + "\"";
					result += m_appRemoteOptions.gx_encoder_dvcihd.stillAddFileNumber ? " snap_add_seqno=true":" snap_add_seqno=false";
					result += m_appRemoteOptions.gx_encoder_dvcihd.stillAddDate ? " snap_add_date=true":" snap_add_date=false";
					result += m_appRemoteOptions.gx_encoder_dvcihd.stillAddTime ? " snap_add_time=true":" snap_add_time=false";

					result = result + " session_no=" + m_appRemoteOptions.gx_encoder_dvcihd.recordFileNumber.ToString();
					result = result + " sequence_no=" + m_appRemoteOptions.gx_encoder_dvcihd.stillFileNumber.ToString();
					result = result + " store_duration=" + m_appRemoteOptions.gx_encoder_dvcihd.recordDuration.ToString();
				}
				break;

			case "STORE_PATH":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "store_path=\"" + m_appOptions.gs_file_base + "\"";
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "store_path=\"" + m_appRemoteOptions.gs_file_base + "\"";
				}
				break;
			case "STORE_PREFIX":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "store_prefix=\"" + m_appOptions.gx_encoder_dvcihd.recordFileTemplate + "\"";
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "store_prefix=\"" + m_appRemoteOptions.gx_encoder_dvcihd.recordFileTemplate + "\"";
				}
				break;
			case "STORE_DURATION":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					// Here the duration value is wrapped in double quotes.
					result = result + "store_duration=\"" + m_appOptions.gx_encoder_dvcihd.recordDuration.ToString() + "\"";
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "store_duration=\"" + m_appRemoteOptions.gx_encoder_dvcihd.recordDuration.ToString() + "\"";
				}
				break;
			case "STORE_ADD_SSNNO":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "store_add_ssnno=" + (m_appOptions.gx_encoder_dvcihd.recordAddFileNumber ? "true" : "false");
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "store_add_ssnno=" + (m_appRemoteOptions.gx_encoder_dvcihd.recordAddFileNumber ? "true" : "false");
				}
				break;
			case "STORE_ADD_SEQNO":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "store_add_seqno=" + (m_appOptions.gx_encoder_dvcihd.recordAddFileNumber ? "true" : "false");
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "store_add_seqno=" + (m_appRemoteOptions.gx_encoder_dvcihd.recordAddFileNumber ? "true" : "false");
				}
				break;
			case "STORE_ADD_DATE":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "store_add_date=" + (m_appOptions.gx_encoder_dvcihd.recordAddDate ? "true" : "false");
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "store_add_date=" + (m_appRemoteOptions.gx_encoder_dvcihd.recordAddDate ? "true" : "false");
				}
				break;
			case "STORE_ADD_TIME":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "store_add_time=" + (m_appOptions.gx_encoder_dvcihd.recordAddTime ? "true" : "false");
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "store_add_time=" + (m_appRemoteOptions.gx_encoder_dvcihd.recordAddTime ? "true" : "false");
				}
				break;
			// SNAP_ and STILL_ names are aliases and produce identical replies keyed "snap_".
			case "SNAP_PATH":
			case "STILL_PATH":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "snap_path=\"" + (m_appOptions.gx_encoder_dvcihd.stillPathOverride != "" ? m_appOptions.gx_encoder_dvcihd.stillPathOverride : m_appOptions.gs_file_base) + "\"";
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "snap_path=\"" + (m_appRemoteOptions.gx_encoder_dvcihd.stillPathOverride != "" ? m_appRemoteOptions.gx_encoder_dvcihd.stillPathOverride : m_appRemoteOptions.gs_file_base) + "\"";
				}
				break;
			case "SNAP_PREFIX":
			case "STILL_PREFIX":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "snap_prefix=\"" + m_appOptions.gx_encoder_dvcihd.stillFileTemplate + "\"";
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "snap_prefix=\"" + m_appRemoteOptions.gx_encoder_dvcihd.stillFileTemplate + "\"";
				}
				break;
			case "SNAP_ADD_SEQNO":
			case "STILL_ADD_SEQNO":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "snap_add_seqno=" + (m_appOptions.gx_encoder_dvcihd.stillAddFileNumber ? "true" : "false");
				} else {
					result = (bStripPreamble ? "" : "CINSP:  ") + "snap_add_seqno=" + (m_appRemoteOptions.gx_encoder_dvcihd.stillAddFileNumber ? "true" : "false");
				}
				break;
			case "SNAP_ADD_DATE":
			case "STILL_ADD_DATE":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "snap_add_date=" + (m_appOptions.gx_encoder_dvcihd.stillAddDate ? "true" : "false");
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "snap_add_date=" + (m_appRemoteOptions.gx_encoder_dvcihd.stillAddDate ? "true" : "false");
				}
				break;
			case "SNAP_ADD_TIME":
			case "STILL_ADD_TIME":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "snap_add_time=" + (m_appOptions.gx_encoder_dvcihd.stillAddTime ? "true" : "false");
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "snap_add_time=" + (m_appRemoteOptions.gx_encoder_dvcihd.stillAddTime ? "true" : "false");
				}
				break;
			case "CLIP_PATH":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					// An empty clip path override falls back to the main file base path, in the
					// same way as the still path.
					result = result + "clip_path=\"" + (m_appOptions.gx_encoder_dvcihd.clipPathOverride != "" ? m_appOptions.gx_encoder_dvcihd.clipPathOverride : m_appOptions.gs_file_base) + "\"";
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "clip_path=\"" + (m_appRemoteOptions.gx_encoder_dvcihd.clipPathOverride != "" ? m_appRemoteOptions.gx_encoder_dvcihd.clipPathOverride : m_appRemoteOptions.gs_file_base) + "\"";
				}
				break;
			case "CLIP_PREFIX":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "clip_prefix=\"" + m_appOptions.gx_encoder_dvcihd.clipFileTemplate + "\"";
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "clip_prefix=\"" + m_appRemoteOptions.gx_encoder_dvcihd.clipFileTemplate + "\"";
				}
				break;
			case "CLIP_ADD_SEQNO":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "clip_add_seqno=" + (m_appOptions.gx_encoder_dvcihd.clipAddFileNumber ? "true" : "false");
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "clip_add_seqno=" + (m_appRemoteOptions.gx_encoder_dvcihd.clipAddFileNumber ? "true" : "false");
				}
				break;
			case "CLIP_ADD_DATE":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "clip_add_date=" + (m_appOptions.gx_encoder_dvcihd.clipAddDate ? "true" : "false");
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "clip_add_date=" + (m_appRemoteOptions.gx_encoder_dvcihd.clipAddDate ? "true" : "false");
				}
				break;
			case "CLIP_ADD_TIME":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "clip_add_time=" + (m_appOptions.gx_encoder_dvcihd.clipAddTime ? "true" : "false");
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "clip_add_time=" + (m_appRemoteOptions.gx_encoder_dvcihd.clipAddTime ? "true" : "false");
				}
				break;
			case "CLIP_NO":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "clip_no=" + m_appOptions.gx_encoder_dvcihd.clipFileNumber.ToString();
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "clip_no=" + m_appRemoteOptions.gx_encoder_dvcihd.clipFileNumber.ToString();
				}
				break;
			case "SESSION_NO":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "session_no=" + m_appOptions.gx_encoder_dvcihd.recordFileNumber.ToString();
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "session_no=" + m_appRemoteOptions.gx_encoder_dvcihd.recordFileNumber.ToString();
				}
				break;
			case "SEQUENCE_NO":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "sequence_no=" + m_appOptions.gx_encoder_dvcihd.stillFileNumber.ToString();
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "sequence_no=" + m_appRemoteOptions.gx_encoder_dvcihd.stillFileNumber.ToString();
				}
				break;
			case "SAVEAS":
				if(useLocal == true) {
					result = bStripPreamble ? "" : "CINSP: ";
					result = result + "saveas=" + m_appOptions.gx_encoder_dvcihd.outputFileType;
				} else {
					result = (bStripPreamble ? "" : "CINSP: ") + "saveas=" + m_appRemoteOptions.gx_encoder_dvcihd.outputFileType;
				}
				break;
			// Three aliases report the isolation switch itself. This reads m_appOptions directly,
			// because isolation lives only in the local set.
			case "REMOTE":
			case "REMOTEISOLATION":
			case "ISOLATION":
				result = (bStripPreamble ? "" : "CINSP: ") + "remoteisolation=" + (m_appOptions.isolatedRemote ? "ON" : "OFF");
				break;
			default:
				// Unknown commands still produce a reply, so the caller always has text to return.
				result = (bStripPreamble ? "" : "CINSP: ") + "ERR unknown option " + cmd;
				break;
			}
			return result;
		}
		//
		// Misc support

		private static char DriveMaskToLetter(int mask) {
			char letter;
			string drives = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			int cnt = 0;
			// Finds the position of the highest set bit by halving until zero: mask 8 gives 4, 2,
			// 1, 0, so cnt is 3 and the letter is 'D'. Mask 1, and also mask 0, give 'A' because
			// the loop never runs.
			int pom = mask / 2;
			while (pom != 0) {
				// while there is any bit set in the mask
				// shift it to the righ...	
				pom /= 2;
				cnt++;
			}
			// A highest set bit at position 26 or above has no letter and yields '?'.
			if (cnt < drives.Length)
				letter = drives[cnt];
			else
				letter = '?';
			return letter;
		}
		/// <summary>
		/// Enables every item in DropDownItems, then disables the ones whose text starts with a
		/// source held by any of the other three channels. selectedChannels must have at least four
		/// entries, and item text is expected to start with "name:".
		/// </summary>
		private void cf_removeSourceOptions(int thisChannel, string[] selectedChannels, ToolStripItemCollection DropDownItems) {
			// first enable all sources...
			foreach (ToolStripItem exo in DropDownItems) {
				exo.Enabled = true;
			}
			// remove previously selected sources
			for(int i = 0; i < 4; i++) {
				// The channel being edited never blocks its own choice; null entries mean that
				// channel holds nothing.
				if(i != thisChannel) {
							// if another channel locked this source and is still locked
					if (selectedChannels[i] != null){
						// A "SW" selection is a software source. Unknown SW names fall through to
						// sw1 via the default label.
						if(selectedChannels[i].StartsWith("SW") == true) {
							// IP CAM or FILE channel set
							tbl_rtspConfig pResults = null;
							switch(selectedChannels[i]) {
							case "SW1":
							default:
								pResults = m_appOptions.gx_encoder_sw1;
								break;
							case "SW2":
								pResults = m_appOptions.gx_encoder_sw2;
								break;
							case "SW3":
								pResults = m_appOptions.gx_encoder_sw3;
								break;
							case "SW4":
								pResults = m_appOptions.gx_encoder_sw4;
								break;
							}

							// The channel name and all five configured URLs of that software
							// source are blocked, so the same stream cannot be picked again under
							// a different entry.
							string[] filters = {
								selectedChannels[i],
								pResults.url, pResults.url1, pResults.url2, pResults.url3, pResults.url4
							};
							for(int k=0; k < filters.Length; k++) {
								string source = filters[k] + ":";
								foreach (ToolStripItem ex in DropDownItems) {
									// Every matching item is disabled here, unlike the hardware
									// branch below, which stops at the first match.
									if (ex.Text.StartsWith(source)) {
										  ex.Enabled = false;
									}
								}
							}
						} else {
							// The trailing colon stops "DEV1" from also matching an item such as
							// "DEV10:".
							string lockedSource = selectedChannels[i] + ":";

							foreach (ToolStripItem ex in DropDownItems) {
								if (ex.Text.StartsWith(lockedSource)) {
									  ex.Enabled = false;
									break;
								}
							}

							// also remove SW1:
							for( int k = 0; k < 4; k++) {
								tbl_rtspConfig pResults = null;
								switch(k) {
								case 1:
									if(m_captureSW2 != "n/a") {
										pResults = m_appOptions.gx_encoder_sw2;
									}
									break;
								case 2:
									if(m_captureSW3 != "n/a") {
										pResults = m_appOptions.gx_encoder_sw3;
									}
									break;
								case 3:
									if(m_captureSW4 != "n/a") {
										pResults = m_appOptions.gx_encoder_sw4;
									}
									break;
								default:
									if(m_captureSW1 != "n/a") {
										pResults = m_appOptions.gx_encoder_sw1;
									}
									break;
								}

								if (pResults != null) {
									string source = "SW" + (k+1).ToString() + ":";
									// A colon is appended to each URL so it can be compared with
									// lockedSource as a whole token.
									string[] filters = {
										pResults.url + ":", 
										pResults.url1 + ":", pResults.url2 + ":", pResults.url3 + ":", pResults.url4 + ":",};
									for(int q=0; q < filters.Length; q++) {
										// One matching URL is enough; the slot's "SWn:" item is
										// disabled and the remaining URLs are not checked.
										if (filters[q]  == lockedSource) {
											foreach (ToolStripItem exo in DropDownItems) {
												if (exo.Text.StartsWith(source)) {
													exo.Enabled = false;
													break;
												}
											}
											break;
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
