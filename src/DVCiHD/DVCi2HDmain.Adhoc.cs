/*
 * Handles the still-capture menu command and the event callback from the per-channel encoders, for
 * both multi-capture mode (ii_captureMode != 0) and the single-encoder path. A still click finds
 * its channel from the menu's Tag. It builds a numbered filename from a template and a property
 * bag, makes sure the target directory exists, and saves through either the channel device or
 * m_singleEncoder. The callback maps encId to an array index and matches lParam against the stored
 * record and clip task ids. Those ids are zeroed, and tasks deleted, as recording ends or fails,
 * so later events for that id stop matching. cf_adhoc_closeAll closes the open ad-hoc encoders.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;

using PelnoVo.HDEncoder;


namespace PelnoVo.DVCiHD {
	public partial class DVCi2HDmain : System.Windows.Forms.Form {

		#region Single Enode Menu
		/// <summary>
		/// The sender must be a ToolStripMenuItem whose parent strip's Tag holds a source short
		/// name. The name is matched against the first 16 entries of m_multiSourceShortNames, and
		/// the first match wins, so a duplicated name resolves to the lowest index. With no match,
		/// the handler returns without saving anything.
		/// </summary>
		private void tsmi_recOpt_Still_Click(object sender, EventArgs e)
		{
			// This format is passed to both save calls, while the file extension comes separately
			// from stillSaveAs, so the two are set independently.
			string fmt = "JPG";
			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
			ToolStrip menuStrip = menuItem.GetCurrentParent();
			string sourceName = (string)menuStrip.Tag;
			int channel = -1;
			for (int ix = 0; ix < 16; ix++) {
				if (m_multiSourceShortNames[ix] == sourceName) {
					channel = ix;
					break;
				}
			}
			if (channel == -1) return;

			if (ii_captureMode != 0) {
				qsrPropertyBag multiBag = new qsrPropertyBag();
				multiBag.add("numberFormat", m_appOptions.numberFormat);
				multiBag.add("fileDateFormat", m_appOptions.fileDateFormat);
				multiBag.add("fileTimeFormat", m_appOptions.fileTimeFormat);
				// Here the number is formatted before it is incremented, so a counter of 7 with
				// format "000" names this file "007" and leaves 8 for the next click. The counter
				// advances and is saved even when the channel has no device below.
				multiBag.add("fileno", m_appOptions.gx_encoder_dvcihd.stillFileNumber.ToString(multiBag.query("numberFormat", "000")));
				Console.WriteLine("{0} MultiCaptureMode", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
				m_appOptions.gx_encoder_dvcihd.stillFileNumber++;
				m_appOptions.saveOption("stillFileNumber");
				if (m_multiDevice[channel] != null) {
					string multiDir = m_appOptions.gs_file_base;
					// The override directory replaces gs_file_base when it is non-empty. Creation
					// failures are swallowed, so a missing directory only shows up when the save
					// itself runs.
					if (m_appOptions.gx_encoder_dvcihd.stillPathOverride != "") {
						multiDir = m_appOptions.gx_encoder_dvcihd.stillPathOverride;
						if (!System.IO.Directory.Exists(multiDir)) {
							try {
								System.IO.Directory.CreateDirectory(multiDir);
							} catch {
							}
						}
					} else if (multiDir != "" && !System.IO.Directory.Exists(multiDir)) {
						try {
							System.IO.Directory.CreateDirectory(multiDir);
						} catch {
						}
					}
					string multiTemplate = cf_makeFileTemplate("still");
					// When the base is empty, the template is parsed on its own, giving a path
					// relative to the current directory.
					if (multiDir != "") {
						is_singleStillFilename = fentaVex.parseTemplateEx(multiDir + "\\" + multiTemplate, multiBag);
					} else {
						is_singleStillFilename = fentaVex.parseTemplateEx(multiTemplate, multiBag);
					}
					if (fentaVex.basename(is_singleStillFilename) == "") {
						is_singleStillFilename += "\\noname";
					}
					string stillFile = is_singleStillFilename + m_appOptions.channelName("-", channel) + "." + m_appOptions.gx_encoder_dvcihd.stillSaveAs;
					m_multiDevice[channel].SaveLiveStill(fmt, stillFile, 0, 0);
					// The status shows the zero-based channel index found by the loop above.
					st_filename_Text = "STILL [CH" + channel.ToString() + "]-> " + stillFile;
				}
				return;
			}

			if (m_singleEncoder == null) return;

			// is the directory set and does not exist?
			string st_dir = m_appOptions.gs_file_base;
			// In this path the base directory is created even when an override replaces it below.
			// It is also tried when empty: Directory.Exists("") is false and CreateDirectory("")
			// throws, and that exception is swallowed.
			if (!System.IO.Directory.Exists(st_dir)) {
				try {
					System.IO.Directory.CreateDirectory(st_dir);
				} catch {
				}
			}
			if (m_appOptions.gx_encoder_dvcihd.stillPathOverride != "") {
				st_dir = m_appOptions.gx_encoder_dvcihd.stillPathOverride;
				if (!System.IO.Directory.Exists(st_dir)) {
					try {
						System.IO.Directory.CreateDirectory(st_dir);
					} catch {
					}
				}
			}
			qsrPropertyBag propBag = new qsrPropertyBag();
			propBag.add("numberFormat", m_appOptions.numberFormat);
			propBag.add("fileDateFormat", m_appOptions.fileDateFormat);
			propBag.add("fileTimeFormat", m_appOptions.fileTimeFormat);
			// Unlike the multi path, this is a pre-increment: a counter of 7 becomes 8, the
			// encoder is given 8, and the file is named "008".
			m_singleEncoder.setStillNumber(++m_appOptions.gx_encoder_dvcihd.stillFileNumber);
			m_appOptions.saveOption("stillFileNumber");
			propBag.add("fileno", m_appOptions.gx_encoder_dvcihd.stillFileNumber.ToString(propBag.query("numberFormat", "000")));
			string fn = cf_makeFileTemplate("still");
			is_singleStillFilename = fentaVex.parseTemplateEx(st_dir + "\\" + fn, propBag);
			if (fentaVex.basename(is_singleStillFilename) == "") {
				is_singleStillFilename = is_singleStillFilename + "\\noname." + m_appOptions.gx_encoder_dvcihd.stillSaveAs;
			} else {
				is_singleStillFilename = is_singleStillFilename + "." + m_appOptions.gx_encoder_dvcihd.stillSaveAs;
			}
			try {
				string rval;
				// With auto-resize on and a non-16:9 source, the height argument is
				// targetWidth*3/4 using integer division. For example, 1440 gives 1080 and 1442
				// gives 1081. A 16:9 source uses targetHeight unchanged. Without resize, the size
				// and quality arguments are all zero.
				if (m_appOptions.stillAutoResize) {
					if (m_singleIs16x9 == false) {
						int wid = m_singleEncoder.targetWidth * 3 / 4;
						rval = m_singleEncoder.stillSaveEx(is_singleStillFilename, fmt, 2048, m_singleEncoder.targetWidth, wid, m_appOptions.stillAutoResizeQuality);
					} else {
						rval = m_singleEncoder.stillSaveEx(is_singleStillFilename, fmt, 2048, m_singleEncoder.targetWidth, m_singleEncoder.targetHeight, m_appOptions.stillAutoResizeQuality);
					}
				} else {
					rval = m_singleEncoder.stillSaveEx(is_singleStillFilename, fmt, 2048, 0, 0, 0);
				}
				// An empty return counts as failure. Otherwise the returned string replaces the
				// name for display and for the cf_send2DDL message, whose flag is 0 on failure and
				// 1 on success.
				if (rval == "") {
					st_filename_Text = "STILL -> Save Failed " + is_singleStillFilename;
					cf_send2DDL("ecb 5 0 " + is_singleStillFilename, 250);
				} else {
					is_singleStillFilename = rval;
					st_filename_Text = "STILL -> " + is_singleStillFilename;
					cf_send2DDL("ecb 5 1 " + is_singleStillFilename, 250);
				}
			} catch {
				// Any exception from the save is reported only in the status text and is not
				// rethrown.
				st_filename_Text = "STILL -> Ooops? " + is_singleStillFilename;
			}
		}


		#endregion

		#region Multi-channel Encoder Bufnames
		/// <summary>
		/// Only encoders reporting isOpen() != 0 are closed and set to null; non-null encoders that
		/// are not open stay in the array. il_adhoc_clipping is reset to 0 whatever was closed.
		/// </summary>
		private void cf_adhoc_closeAll(bool bWait) {
			for (int ix = 0; ix < c_adhocEncodeMaxNumber; ix++) {
				if (m_adhoc_Encoder[ix] != null) {
					if (m_adhoc_Encoder[ix].isOpen() != 0) {
						m_adhoc_Encoder[ix].close(bWait);
						m_adhoc_Encoder[ix] = null;
					}
				}
			}
			il_adhoc_clipping = 0;
		}
		#endregion

		#region Callback

		/// <summary>
		/// encId is one-based and becomes the index idx; wParam selects the event and lParam is a
		/// task id or error value. The whole switch is wrapped in a try, so an exception, such as
		/// an out-of-range idx or a failing Substring, is logged to the console and not passed back
		/// to the caller.
		/// </summary>
		void cf_encAdhocCallback(int encId, int wParam, int lParam) {
			int idx = encId - 1;
			try {

			switch (wParam) {
				case dvrENC_instance.DNG_WRITER_TASKERROR:
					st_debug.Text = "CB" + encId.ToString() + " ENC ERROR @ " + wParam.ToString() + " : " + lParam.ToString();
					// An lParam of 0 with retries left sets the retry flag and sets
					// housekeeper.Interval to 20, then leaves before isInError. A nonzero lParam
					// with no retries shows a message box and exits the application.
					if (lParam == 0) {
						if (m_iEncoderRetryCount > 0) {
							m_bEncoderOpenRetry = true;
							housekeeper.Interval = 20;
						}
						break;
					} else {
						if (m_iEncoderRetryCount > 0) {
							m_bEncoderOpenRetry = true;
							housekeeper.Interval = 20;
						} else {
							MessageBox.Show("HARDWARE FAULT DETECTED\n\nENCODER = " + idx.ToString() + " ERR = " + lParam.ToString() + " Opps",
											"FATAL ENCODER ERROR",
											MessageBoxButtons.OK,
											MessageBoxIcon.Error,
											MessageBoxDefaultButton.Button1);
							Application.Exit();
						}
					}
					if (ii_captureMode != 0) {
						if (m_adhoc_Encoder[idx] != null) {
							m_adhoc_Encoder[idx].isInError();
						}
					}
					break;
				// Event 100 only zeroes the matching task id; no delete is issued for that task.
				case 100:
					if (ii_captureMode != 0) {
						if (m_adhoc_Encoder[idx] != null) {
							if (lParam == m_adhoc_EncodeRecordTaskIds[idx]) {
								m_adhoc_EncodeRecordTaskIds[idx] = 0;
							} else if (lParam == m_adhoc_EncodeClipTaskIds[idx]) {
								m_adhoc_EncodeClipTaskIds[idx] = 0;
							}
						}
					}
					break;
					case dvrENC_instance.DNG_WRITER_RECORDSTART:
						Console.WriteLine("CB{0} TaskID={1} : DNG_WRITER_RECORDSTART {2}", encId, lParam, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
						if (ii_captureMode != 0) {
							if (lParam == m_adhoc_EncodeRecordTaskIds[idx]) {
								dvrENC_task_t info = new dvrENC_task_t();
								// Task info is read by the stored id. If that read fails, the
								// status falls back to the last known filename with "#000".
								if (m_adhoc_Encoder[idx].getInfo(m_adhoc_EncodeRecordTaskIds[idx], ref info) >= 0) {
									string buf = dvrENC_instance.GetString(info.filename);
									m_adhoc_EncodeRecordFilename[idx] = buf;
									m_adhoc_EncodeRecordAudioFilename[idx] = buf + ".wav";
									st_filename_Text = "RECORD: [" + buf + "] #" + info.currentFileNumber + " Recording";
									// callback for specific matching encoder,
									// not the last encoder. So generate separately 
									// from the one that was captured in cf_encCallback
									try {
										// This replaces the provisional ".wav" name from the line
										// above. It trims as many trailing characters as
										// channelName("-.ts", idx) is long and then appends
										// ".wav". If the suffix is longer than the name, Substring
										// throws and the provisional name is kept.
										m_adhoc_EncodeRecordAudioFilename[idx] = buf.Substring(0, buf.Length - m_appOptions.channelName("-.ts", (idx)).Length) + ".wav";
										Console.WriteLine("CB{0} TaskID={1} : DNG_WRITER_RECORDSTART AudioReStart OK ({2}) {3}", encId, lParam, m_adhoc_EncodeRecordAudioFilename[idx], DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
									} catch {
										Console.WriteLine("CB{0} TaskID={1} : DNG_WRITER_RECORDSTART AudioReStart Failed ({2}) {3}", encId, lParam, m_adhoc_EncodeRecordAudioFilename[idx], DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
									}
								} else {
									st_filename_Text = "RECORD: [" + m_adhoc_EncodeRecordFilename[idx] + "] #000 Recording";
								}
								setTitle("");
								// Start passes DBT_DEVICEARRIVAL to wf_DVRinfo_set, while both
								// stop paths below pass a quarter of it.
								wf_DVRinfo_set(DBT_DEVICEARRIVAL, true);
							} else if (lParam == m_adhoc_EncodeClipTaskIds[idx]) {
								st_filename_Text = "CLIP: [" + m_adhoc_EncodeClipFilename[idx] + "] Recording";
								setTitle("");
							}
						}
						break;
					case dvrENC_instance.DNG_WRITER_RECORDSTOP:
						Console.WriteLine("CB{0} TaskID={1} : DNG_WRITER_RECORDSTOP {2}", encId, lParam, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
						if (ii_captureMode != 0) {
							if (lParam == m_adhoc_EncodeRecordTaskIds[idx]) {
								dvrENC_task_t info = new dvrENC_task_t();
								// Info is read before delete so the final file number and duration
								// can still be shown. The id is zeroed right after the delete so
								// later events with this lParam no longer match.
								if (m_adhoc_Encoder[idx].getInfo(m_adhoc_EncodeRecordTaskIds[idx], ref info) >= 0) {
									string buf = dvrENC_instance.GetString(info.filename);
									st_filename_Text = "RECORD: Stopped. [" + buf + "] #" + info.currentFileNumber + " @ " + info.currentFileDuration.ToString();
								} else {
									st_filename_Text = "RECORD: Stopped. [" + m_adhoc_EncodeRecordFilename[idx] + "] #0 @ 0";
								}
								m_adhoc_Encoder[idx].delete(m_adhoc_EncodeRecordTaskIds[idx]);
								m_adhoc_EncodeRecordTaskIds[idx] = 0;

								wf_DVRinfo_set(DBT_DEVICEARRIVAL / 4, true);
							} else if (lParam == m_adhoc_EncodeClipTaskIds[idx]) {
								dvrENC_task_t info = new dvrENC_task_t();
								if (m_adhoc_Encoder[idx].getInfo(m_adhoc_EncodeClipTaskIds[idx], ref info) >= 0) {
									string buf = dvrENC_instance.GetString(info.filename);
									st_filename_Text = "CLIP: Stopped. [" + buf + "] @ " + info.currentFileDuration.ToString();
								} else {
									st_filename_Text = "CLIP: Stopped. [" + m_adhoc_EncodeClipFilename[idx] + "] @ " + info.currentFileDuration.ToString();
								}
								m_adhoc_Encoder[idx].delete(m_adhoc_EncodeClipTaskIds[idx]);
								m_adhoc_EncodeClipTaskIds[idx] = 0;
								wf_DVRinfo_set(DBT_DEVICEARRIVAL / 4, true);
							}
						}
						break;
					case dvrENC_instance.DNG_WRITER_FILEOPEN:
						if (ii_captureMode != 0) {
							if (lParam == m_adhoc_EncodeRecordTaskIds[idx]) {
								dvrENC_task_t info = new dvrENC_task_t();
								// Only encoder index 0 resets il_recFileStartTime and
								// id_videoTimecode, so these timers follow the first encoder's
								// file opens.
								if (idx == 0) {
									il_recFileStartTime = PelnoVoMNET.GetTime();
									id_videoTimecode = 0;
								}
								if (m_adhoc_Encoder[idx].getInfo(m_adhoc_EncodeRecordTaskIds[idx], ref info) >= 0) {
									string buf = dvrENC_instance.GetString(info.filename);
									m_adhoc_EncodeRecordFilename[idx] = buf;
									st_filename_Text = "RECORD: [" + m_adhoc_EncodeRecordFilename[idx] + "] #" + info.currentFileNumber + " Recording";
									// This trim has no local try. A name shorter than the channel
									// suffix throws here, and the outer catch only logs it.
									m_adhoc_EncodeRecordAudioFilename[idx] = m_adhoc_EncodeRecordFilename[idx].Substring(0, m_adhoc_EncodeRecordFilename[idx].Length - m_appOptions.channelName("-.ts", (idx)).Length) + ".wav";
								} else {
									st_debug.Text = "REC : DNG_WRITER_FILEOPEN # no info";
								}
								setTitle("");
							} else if (lParam == m_adhoc_EncodeClipTaskIds[idx]) {
								dvrENC_task_t info = new dvrENC_task_t();
								if (m_adhoc_Encoder[idx].getInfo(m_adhoc_EncodeClipTaskIds[idx], ref info) >= 0) {
									string buf = dvrENC_instance.GetString(info.filename);
									m_adhoc_EncodeClipFilename[idx] = buf;
									st_filename_Text = "CLIP: [" + m_adhoc_EncodeClipFilename[idx] + "] Recording";
								} else {
									st_debug.Text = "CLIP : DNG_WRITER_FILEOPEN # no info";
								}
							}
						}
						break;
					case dvrENC_instance.DNG_WRITER_FILECLOSE:
						Console.WriteLine("CB{0} TaskID={1} : DNG_WRITER_FILECLOSE {2}", encId, lParam, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
						if (ii_captureMode != 0) {
							// isLast is always true here and is only written to the log. The
							// branch clears the audio name for the record task or the clip
							// filename for the clip task.
							bool isLast = true;
							if (lParam == m_adhoc_EncodeRecordTaskIds[idx]) {
								m_adhoc_EncodeRecordAudioFilename[idx] = "";

								Console.WriteLine("CB{0} TaskID={1} : clipMultiStop( IsLast={2} ) {3}", encId, lParam, isLast, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
							} else if (lParam == m_adhoc_EncodeClipTaskIds[idx]) {
								m_adhoc_EncodeClipFilename[idx] = "";
								Console.WriteLine("CB{0} TaskID={1} : clipMultiStop( IsLast={2} ) {3}", encId, lParam, isLast, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
							}
						}
						break;
					// Record errors and file-open errors only zero the matching id, without
					// calling delete.
					case dvrENC_instance.DNG_WRITER_RECORDERROR:
						st_debug.Text = "CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_RECORDERROR";
						if (ii_captureMode != 0) {
							if (m_adhoc_Encoder[idx] != null) {
								if (lParam == m_adhoc_EncodeRecordTaskIds[idx]) {
									m_adhoc_EncodeRecordTaskIds[idx] = 0;
								} else if (lParam == m_adhoc_EncodeClipTaskIds[idx]) {
									m_adhoc_EncodeClipTaskIds[idx] = 0;
								}
							}
						}
						break;
					case dvrENC_instance.DNG_WRITER_FILEOPENERROR:
						st_debug.Text = "CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_FILEOPENERROR";
						if (ii_captureMode != 0) {
							if (m_adhoc_Encoder[idx] != null) {
								if (lParam == m_adhoc_EncodeRecordTaskIds[idx]) {
									m_adhoc_EncodeRecordTaskIds[idx] = 0;
								} else if (lParam == m_adhoc_EncodeClipTaskIds[idx]) {
									m_adhoc_EncodeClipTaskIds[idx] = 0;
								}
							}
						}
						break;
					case dvrENC_instance.DNG_WRITER_FILEWRITEERROR:
					st_debug.Text = "CB" + encId.ToString() + " TaskID=" + lParam.ToString() + " : DNG_WRITER_FILEWRITEERROR";
                    // In multi mode a write error deletes and zeroes the matching task. In single
                    // mode it is compared with the single record, clip and bbox task ids in that
                    // order.
                    if (ii_captureMode != 0) {
                        if (m_adhoc_Encoder[idx] != null) {
                            if (lParam == m_adhoc_EncodeRecordTaskIds[idx]) {
								st_filename_Text = "RECORD: WRITE ERROR : Stopped. [" + m_adhoc_EncodeRecordFilename[idx] + "]";
								m_adhoc_Encoder[idx].delete(m_adhoc_EncodeRecordTaskIds[idx]);
								m_adhoc_EncodeRecordTaskIds[idx] = 0;
							} else if (lParam == m_adhoc_EncodeClipTaskIds[idx]) {
								st_filename_Text = "CLIP: WRITE ERROR : Stopped. [" + m_adhoc_EncodeClipFilename[idx] + "]";
								m_adhoc_Encoder[idx].delete(m_adhoc_EncodeClipTaskIds[idx]);
								m_adhoc_EncodeClipTaskIds[idx] = 0;
							}
						}
					} else {
						if (lParam == m_singleRecordTaskId) {
							// record file has some PERSISTENT error
							// unlikely to ever recover
							if (ib_clipActive == false) mediaTimer.Enabled = false;
							st_filename_Text = "RECORD: WRITE ERROR : Stopped. [" + is_singleRecordFilename + "]";
							m_singleEncoder.delete(m_singleRecordTaskId);
							m_singleRecordTaskId = 0;
							ib_recordActive = false;
							cb_stop.Enabled = false;
							cb_stop.ImageIndex = 1;
							cb_rec.ImageIndex = 0;
							p_spaz.Image = ix_spaz_stopImage;
							if (ib_clipActive == false) PelnoVoExecutionState.EndPreventShutdown(this.Handle);
							setTitle("");
						} else if (lParam == m_singleClipTaskId) {
							// looks like the clip has some kind of error
							if (ib_recordActive == false) mediaTimer.Enabled = false;
							st_filename_Text = "CLIP: WRITE ERROR : Stopped. [" + is_singleClipFilename + "]";
							m_singleEncoder.delete(m_singleClipTaskId);
							m_singleClipTaskId = 0;
							ib_clipActive = false;
							if (ib_recordActive == false) PelnoVoExecutionState.EndPreventShutdown(this.Handle);
							setTitle("");
						} else if (lParam == m_singleBBoxTaskId) {
							// looks like the bbox has some kind of error
							if (!ib_clipActive && !ib_recordActive) mediaTimer.Enabled = false;
							st_filename_Text = "BBOX: WRITE ERROR : Stopped. [" + is_singleBBoxFilename + "]";
							if (ix_encoder != null) ix_encoder.bboxStop(false, is_singleBBoxFilename, is_singleBBoxAudioFilename, m_appOptions.gx_encoder_dvcihd.outputFileType);
							m_singleEncoder.delete(m_singleBBoxTaskId);
							m_singleBBoxTaskId = 0;
							ib_bboxActive = false;
						}
					}

					break;
				// Codes 0, 1, 2 and 101 are ignored silently, and any other code is logged with
				// its parameters.
				case 0:
				case 1:
				case 2:
				case 101:
					break;
				default:
					Console.WriteLine("{0} cf_encCallback: W={1} L={2}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), wParam, lParam);
					break;
			}
		} catch (Exception myex) {
			Console.WriteLine("CB TRAPERROR E=" + encId.ToString() + " L=" + lParam.ToString() + " W=" + wParam.ToString() + " M=" + myex.Message + " T=" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
		}

		}

#endregion
	}
}
