/*
 * Copies the setup form's control values into the shared ix_options settings object, checks
 * storage paths and filename templates, and reports whether every check passed. cf_apply always
 * stores the encoder ident and mode flags. It only copies the bulk of the settings and calls
 * saveREG when ib_dirty is set. Otherwise it runs a reduced set of path and template checks and
 * stores nothing further. cf_refreshSelectedEncoder normalises a comma-separated encoder ident
 * list. It writes the result into is_encoderIdent and btn_multiSelect.Text, which cf_apply later
 * reads, and syncs the single-source dropdown to match.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Management.Automation;

namespace PelnoVo.DVCiHD
{
    public partial class setup : System.Windows.Forms.Form
    {
		#region Code for this window
		// == Code for this window ========================
		bool cf_apply() {
			// Starts true and is cleared by any failed path or uniqueness check. Values are still
			// stored after a failure, so false only signals that a warning was shown; nothing is
			// rolled back.
			bool pbValid = true;
			// The last-used ident is saved immediately for quad or single mode, whether or not the
			// form is dirty. Multi mode saves neither of the two last-ident options.
			if (rb_mode_quad.Checked) {
				ix_options.gx_encoder_dvcihd.encoderLastQuadIdent = btn_multiSelect.Text;
				ix_options.saveOption("encoderLastQuadIdent");
			} else if (!rb_mode_multi.Checked) {
				ix_options.gx_encoder_dvcihd.encoderLastSingleIdent = is_encoderIdent;
				ix_options.saveOption("encoderLastSingleIdent");
			}

			// A change of video source forces the dirty branch below, even when no other control
			// changed, and flags that the encoder must restart.
			if (is_videoQuality != ix_options.gx_encoder_dvcihd.videoSource) {
				ib_dirty                                 = true;
				ib_requireEncoderRestart                 = true;
				ix_options.gx_encoder_dvcihd.videoSource = is_videoQuality;
			}

			// These two options are assigned on every call, but they are only persisted by the
			// saveREG call inside the dirty branch.
			ix_options.enablePipMode = cbx_mode_pip.Checked;

			ix_options.joinerEnable = cbx_recPauseEnable.Checked;

			if (ib_dirty) {
				// The blackbox segment size is parsed only when its own dirty flag is set.
				// Non-numeric text leaves bbRecordDuration unchanged, but the flag is still
				// cleared.
				if (ib_dirtyBBox) {
					int li;
					if (int.TryParse(sle_BBOXsegSIZE.Text, out li)) {
						ix_options.bbRecordDuration = li;
					}
					ib_dirtyBBox = false;
				}

				ix_options.overlaySyncTime = cbx_syncTime.Checked;
				ix_options.overlayUseExternal = cbx_extOverlay.Checked;

				ix_options.gx_encoder_dvcihd.encoderEnableWavAudio = cbx_addAudio.Checked;

				ix_options.trackRecordFileNo = cbx_trackRecordFileno.Checked;

				// In quad and multi modes, spaces are stripped from the joined button text, so
				// "SD1, SD2" is stored as "SD1,SD2". captureMode is 1 for quad, 3 for multi and 0
				// for single.
				if (rb_mode_quad.Checked) {
					ix_options.gx_encoder_dvcihd.encoderIdent = btn_multiSelect.Text.Replace(" ", "");
					ix_options.captureMode = 1; //quad
				} else if (rb_mode_multi.Checked) {
					ix_options.gx_encoder_dvcihd.encoderIdent = btn_multiSelect.Text.Replace(" ", "");
					ix_options.captureMode = 3; //multi
				} else {
					ix_options.captureMode = 0; //single
					//decide if source is from pre-composed full sources or a standard
					//ident from the 4-input device
					if (is_encoderIdent.StartsWith("SD") || is_encoderIdent.StartsWith("IP") || is_encoderIdent.StartsWith("SW") || is_encoderIdent.StartsWith("HD")) {
						if (is_encoderIdent.StartsWith("HDMI")) {
							ix_options.gx_encoder_dvcihd.encoderIdent = is_encoderIdent.Substring(0, 5);
						} else {
							ix_options.gx_encoder_dvcihd.encoderIdent  = is_encoderIdent.Substring(0, 3);
						}
					} else {
						// Other idents are rebuilt from the dropdown position: indexes 0 to 3 give
						// SD1 to SD4, 4 gives HD1 and 5 gives HD2. With no selection the index is
						// -1, which gives "SD0".
						if (ddlb_sourceSingle.SelectedIndex < 4) {
							ix_options.gx_encoder_dvcihd.encoderIdent = "SD" + (ddlb_sourceSingle.SelectedIndex + 1);
						} else {
							ix_options.gx_encoder_dvcihd.encoderIdent = "HD" + (ddlb_sourceSingle.SelectedIndex - 3);
						}
					}
				}

				// The store path is only checked while the media group box is shown.
				if (!cf_testPath(sle_storePath.Text) && gb_media.Visible == true) {
					MessageBox.Show("WARNING: StorePath is invalid. Recording may not be possible.", "BAD STOREPATH");
					pbValid = false;
				}

				// The blackbox check tests the stored gs_bbox_folder value rather than any text
				// box on this form.
				if (cbx_bbRecord_enable.Checked == true && cbx_bbRecord_enable.Visible == true && !cf_testPath(ix_options.gs_bbox_folder)) {
					MessageBox.Show("WARNING: BLACKBOX folder(" + ix_options.gs_bbox_folder + ") is invalid.\n\nTHIS REQUIRES ATTENTION\n\nRecording will not be possible.", "BLACKBOX FOLDER OFFLINE");
					pbValid = false;
				}

				if (ix_options.four264 == false || (sle_clipPath.Visible == true && gb_media.Visible == true)) {
					if (sle_clipPath.Text != "" && sle_clipPath.Text != sle_storePath.Text && !cf_testPath(sle_clipPath.Text)) {
						MessageBox.Show("WARNING: ClipPath is invalid. Recording may not be possible.", "BAD CLIPPATH");
						pbValid = false;
					}
				}

				if (sle_stillPath.Text != "" && sle_stillPath.Text != sle_storePath.Text && gb_media.Visible && !cf_testPath(sle_stillPath.Text)) {
					MessageBox.Show("WARNING: StillPath is invalid. Taking stills will not be possible", "BAD STILLPATH");
					pbValid = false;
				}

				ix_options.isolatedRemote           = cbx_isolatedRemote.Checked;
				ix_options.showMute                 = cbx_enableMute.Checked;
				ix_options.allowResize              = cbx_allowResize.Checked;
				ix_options.gb_alwaysOnTop           = cbx_alwaysOnTop.Checked;
				ix_options.gb_minimiseOnRemote      = cbx_enableMinimiseOnRemote.Checked;
				ix_options.useFullScreen            = cbx_fullscreen.Checked;
				ix_options.gb_vu_show               = cbx_showVU.Checked;
				ix_options.gb_vu_peakMeter          = cbx_vuPeak.Checked;

				// Any state other than BMP selected saves stills as jpg.
				ix_options.gx_encoder_dvcihd.stillSaveAs = rb_stillBMP.Checked ? "bmp" : "jpg";

				// Both branches set recordUseDuration true; unlimited recording is expressed as a
				// duration of 0. Empty or non-numeric segment text makes Convert.ToInt32 throw, so
				// the duration falls back to 300.
				if (cbx_recUnlimited.Checked) {
					ix_options.gx_encoder_dvcihd.recordUseDuration = true;
					ix_options.gx_encoder_dvcihd.recordDuration = 0;
				}else {
					ix_options.gx_encoder_dvcihd.recordUseDuration = true;
					try {
						ix_options.gx_encoder_dvcihd.recordDuration = System.Convert.ToInt32(sle_segSIZE.Text);
					} catch {
						ix_options.gx_encoder_dvcihd.recordDuration = 300;
					}
				}


				ix_options.gs_file_base = sle_storePath.Text;

				// With pipeline naming, the user's text is kept separately, and the record
				// template becomes a fixed date/time token prefix plus "-000-" plus that text. For
				// example, "cam" ends in "-000-cam".
				if (!ix_options.usePipelineNaming) {
					ix_options.gx_encoder_dvcihd.recordFileTemplate         = sle_storeTemplate.Text;
				} else {
					ix_options.gx_encoder_dvcihd.recordFileTemplatePipeline = sle_storeTemplate.Text;
					ix_options.gx_encoder_dvcihd.recordFileTemplate = "${year}-${mon:Z2}${day:Z2}-${hr:Z2}${min:Z2}${sec:Z2}-000-" + sle_storeTemplate.Text;
				}

				// The character checks are chained, so only the first template with restricted
				// characters is reported. These warnings do not clear pbValid.
				if (!cf_testCharacters(ix_options.gx_encoder_dvcihd.recordFileTemplate, false)) {
					MessageBox.Show("WARNING: RECORD template contains restricted use characters which may result in compatibility issues or failure to correctly record.\n\n", "BAD CHARACTERS");
				} else if (!cf_testCharacters(ix_options.gx_encoder_dvcihd.stillFileTemplate, false)) {
					MessageBox.Show("WARNING: STILL template contains restricted use characters which may result in compatibility issues or failure to correctly record.\n\n", "BAD CHARACTERS");
				} else if (!cf_testCharacters(ix_options.gx_encoder_dvcihd.clipFileTemplate, false)) {
					MessageBox.Show("WARNING: CLIP template contains restricted use characters which may result in compatibility issues or failure to correctly record.\n\n", "BAD CHARACTERS");
				}

				if (!cf_testTemplate(ix_options.gx_encoder_dvcihd.recordFileTemplate, cbx_storeAddFileNo.Checked, cbx_storeAddDate.Checked, cbx_storeAddTime.Checked)) {
					if (!cf_testTemplate(ix_options.gx_encoder_dvcihd.stillFileTemplate, cbx_stillAddFileNo.Checked, cbx_stillAddDate.Checked, cbx_stillAddTime.Checked)) {
						MessageBox.Show("WARNING: RECORD & STILL template settings may result in non-unique filenames and therefore possible loss of data!\n\nWe recommend you change your template/settings.\n\nDuplicate recordings will normally be appended with an incrementing number <n> stills will be over-written.", "BAD RECORD/STILL TEMPLATES");
					} else {
						MessageBox.Show("WARNING: RECORD template settings may result in non-unique filenames and therefore possible loss of data!\n\nWe recommend you change your template/settings.\n\nDuplicate recordings will normally be appended with an incrementing number <n>.", "BAD RECORD TEMPLATE");
					}
					pbValid = false;
				} else if (!cf_testTemplate(ix_options.gx_encoder_dvcihd.stillFileTemplate, cbx_stillAddFileNo.Checked, cbx_stillAddDate.Checked, cbx_stillAddTime.Checked)) {
					MessageBox.Show("WARNING: STILL template settings may result in non-unique filenames and therefore possible loss of data!\n\nWe recommend you change your template/settings.", "BAD STILL TEMPLATE");
					pbValid = false;
				} else if (!cf_testTemplate(ix_options.gx_encoder_dvcihd.clipFileTemplate, cbx_clipAddFileNo.Checked, cbx_clipAddDate.Checked, cbx_clipAddTime.Checked) && sle_clipPath.Visible) {
					MessageBox.Show("WARNING: CLIP template settings may result in non-unique filenames and therefore possible loss of data!\n\nWe recommend you change your template/settings.\n\nCLIP recordings are likely to over-write a previous recording.", "BAD CLIP TEMPLATE");
					pbValid = false;
				}

				// The record add-date, add-time and file-number flags are stored after the
				// uniqueness test above, which read them from the checkboxes directly.
				ix_options.gx_encoder_dvcihd.recordAddDate       = cbx_storeAddDate.Checked;
				ix_options.gx_encoder_dvcihd.recordAddTime       = cbx_storeAddTime.Checked;
				ix_options.gx_encoder_dvcihd.recordAddFileNumber = cbx_storeAddFileNo.Checked;

				// An override equal to the store path is saved as an empty string, so only a
				// distinct folder is kept as an override.
				ix_options.gx_encoder_dvcihd.clipPathOverride = sle_clipPath.Text == sle_storePath.Text ? "" : sle_clipPath.Text;

				ix_options.gx_encoder_dvcihd.clipFileTemplate   = sle_clipTemplate.Text;
				ix_options.gx_encoder_dvcihd.clipAddDate        = cbx_clipAddDate.Checked;
				ix_options.gx_encoder_dvcihd.clipAddTime        = cbx_clipAddTime.Checked;
				ix_options.gx_encoder_dvcihd.clipAddFileNumber  = cbx_clipAddFileNo.Checked;

				// The still path override follows the same rule as the clip path: a match with the
				// store path becomes an empty string.
				ix_options.gx_encoder_dvcihd.stillPathOverride = sle_stillPath.Text == sle_storePath.Text ? "" : sle_stillPath.Text;

				ix_options.gx_encoder_dvcihd.stillFileTemplate  = sle_stillTemplate.Text;
				ix_options.gx_encoder_dvcihd.stillAddDate       = cbx_stillAddDate.Checked;
				ix_options.gx_encoder_dvcihd.stillAddTime       = cbx_stillAddTime.Checked;
				ix_options.gx_encoder_dvcihd.stillAddFileNumber = cbx_stillAddFileNo.Checked;

				// Choosing MP4 sets mp4. Otherwise only an existing mp4 value is turned back into
				// mpg, and any other stored type is left as it was.
				if (rb_saveAsMP4.Checked) {
					ix_options.gx_encoder_dvcihd.outputFileType = "mp4";
				} else {
					if (ix_options.gx_encoder_dvcihd.outputFileType == "mp4") {
						ix_options.gx_encoder_dvcihd.outputFileType = "mpg";
					}
				}

				// The container type falls through to TS when neither WMV nor MPG is selected.
				if (rb_storeWMV.Checked)
					ix_options.gx_encoder_dvcihd.encoderType = "WMV"; else
					if (rb_storeMPG.Checked)
						ix_options.gx_encoder_dvcihd.encoderType = "MPG"; else
						ix_options.gx_encoder_dvcihd.encoderType = "TS";


				// Each format branch picks its settings by quality, with standard as the default.
				// The bitrate inside encoderTarget is the same number as videoBitrate; for
				// example, MPEG2 HIGH gives 6000000 in both. The resolution label is SD or HD plus
				// -L, -S or -H.
				if (rb_formatMPEG2.Checked) {                                //====== B.MPEG2 =================
					ix_options.gx_encoder_dvcihd.videoEncoder = "MPEG2";

					if (rb_qualityLOW.Checked) {          //--- LOW
						ix_options.gx_encoder_dvcihd.videoBitrate    = 2500000;
						ix_options.gx_encoder_dvcihd.videoResolution = "SD-L";
						ix_options.gx_encoder_dvcihd.encoderTarget   = "V mpeg2_qsv " + ix_options.getVideoSDResolution + " 2500000 0 veryfast A disable AAC 192000";
					}else if (rb_qualityHIGH.Checked) {     //--- HIGH
						ix_options.gx_encoder_dvcihd.videoBitrate    = 6000000;
						ix_options.gx_encoder_dvcihd.videoResolution = "SD-H";
						ix_options.gx_encoder_dvcihd.encoderTarget   = "V mpeg2_qsv " + ix_options.getVideoSDResolution + " 6000000 0 veryfast A disable AAC 192000";
					}else {                                  //--- STANDARD
						ix_options.gx_encoder_dvcihd.videoBitrate    = 4000000;
						ix_options.gx_encoder_dvcihd.videoResolution = "SD-S";
						ix_options.gx_encoder_dvcihd.encoderTarget   = "V mpeg2_qsv " + ix_options.getVideoSDResolution + " 4000000 0 veryfast A disable AAC 192000";
					}

				}else if (rb_formatH264SD.Checked) {              //====== A.H264SD =================
					// The encoder label is H264 when the configured codec name contains "264"; any
					// other codec name is labelled H265. The SD branch builds its target with
					// getVideoSDResolution.
					if (ix_options.getVideoCodec.Contains("264")) {
						ix_options.gx_encoder_dvcihd.videoEncoder = "H264";
					} else {
						ix_options.gx_encoder_dvcihd.videoEncoder = "H265";
					}

					if (rb_qualityLOW.Checked) {          //--- LOW
						ix_options.gx_encoder_dvcihd.videoBitrate    = 2000000;
						ix_options.gx_encoder_dvcihd.videoResolution = "SD-L";
						ix_options.gx_encoder_dvcihd.encoderTarget   = "V " + ix_options.getVideoCodec + " " + ix_options.getVideoSDResolution + " 2000000 0 veryfast A disable AAC 192000";
					} else if (rb_qualityHIGH.Checked) {    //--- HIGH
						ix_options.gx_encoder_dvcihd.videoBitrate    = 4000000;
						ix_options.gx_encoder_dvcihd.videoResolution = "SD-H";
						ix_options.gx_encoder_dvcihd.encoderTarget   = "V " + ix_options.getVideoCodec + " " + ix_options.getVideoSDResolution + " 4000000 0 veryfast A disable AAC 192000";
					} else {                                 //--- STANDARD
						ix_options.gx_encoder_dvcihd.videoBitrate    = 3500000;
						ix_options.gx_encoder_dvcihd.videoResolution = "SD-S";
						ix_options.gx_encoder_dvcihd.encoderTarget   = "V " + ix_options.getVideoCodec + " " + ix_options.getVideoSDResolution + " 3500000 0 veryfast A disable AAC 192000";
					}

				} else {                                         //====== C.H264HD =================
					// Same codec labelling as the SD branch, but the target string uses
					// getVideoHDResolution and the higher HD bitrates.
					if (ix_options.getVideoCodec.Contains("264")) {
						ix_options.gx_encoder_dvcihd.videoEncoder = "H264";
					} else {
						ix_options.gx_encoder_dvcihd.videoEncoder = "H265";
					}

					if (rb_qualityLOW.Checked) {          //--- LOW
						ix_options.gx_encoder_dvcihd.videoBitrate    = 4000000;
						ix_options.gx_encoder_dvcihd.videoResolution = "HD-L";
						ix_options.gx_encoder_dvcihd.encoderTarget   = "V " + ix_options.getVideoCodec + " " + ix_options.getVideoHDResolution + " 4000000 0 veryfast A disable AAC 192000";
					} else if (rb_qualityHIGH.Checked) {     //--- HIGH
						ix_options.gx_encoder_dvcihd.videoBitrate    = 8000000;
						ix_options.gx_encoder_dvcihd.videoResolution = "HD-H";
						ix_options.gx_encoder_dvcihd.encoderTarget   = "V " + ix_options.getVideoCodec + " " + ix_options.getVideoHDResolution + " 8000000 0 veryfast A disable AAC 192000";
					}else {                                  //--- STANDARD
						ix_options.gx_encoder_dvcihd.videoBitrate    = 6000000;
						ix_options.gx_encoder_dvcihd.videoResolution = "HD-S";
						ix_options.gx_encoder_dvcihd.encoderTarget   = "V " + ix_options.getVideoCodec + " " + ix_options.getVideoHDResolution + " 6000000 0 veryfast A disable AAC 192000";
					}

				}

				//auto transcode
				if (cbx_autoRecode.Checked)
					ix_options.gb_transcodeEnable = true; else
					ix_options.gb_transcodeEnable = false;

				// The overlay text position is stored as "top" when the top radio is checked, and
				// "bottom" otherwise.
				ix_options.overlayEnable       = cbx_overlayEnable.Checked;
				ix_options.overlayAddStaticText = cbx_overlayAddText.Checked;
				ix_options.overlayTextStatic = sle_overlayText.Text;
				ix_options.overlayTextPosition = rb_overlayTop.Checked ? "top" : "bottom";
				ix_options.overlayAddTime = cbx_overlayAddTime.Checked;
				ix_options.overlayTimeFormat = sle_overlayTimeFormat.Text;

				ix_options.overlayAddLogo = cbx_overlayAddLogo.Checked;
				ix_options.overlayLogoName = sle_overlayLogo.Text;
				// The logo numbers use empty catch blocks, so text that does not parse leaves the
				// previously stored transparency, X or Y value unchanged.
				try {
					ix_options.overlayLogoTransparency = System.Convert.ToInt32(sle_overlayLogoTrans.Text);
				} catch { }
				try {
					ix_options.overlayLogoX = System.Convert.ToInt32(sle_overlayLogoX.Text);
				} catch { }
				try {
					ix_options.overlayLogoY = System.Convert.ToInt32(sle_overlayLogoY.Text);
				} catch { }

				// The not-padded choice sets numberFormat "0" with the "${fileno:Z1}" file number
				// format.
				if (rb_numberFormat_notpadded.Checked) {
					if (ix_options.numberFormat != "0" || ix_options.gx_encoder_dvcihd.recordFilenoFormat != "${fileno:Z1}" ||  ix_options.gx_encoder_dvcihd.recordFilenoFormat != "${fileno}" ) {
						ix_options.numberFormat = "0";
						ix_options.gx_encoder_dvcihd.recordFilenoFormat = "${fileno:Z1}";
					}
				} else {
					// The padded choice only rewrites an unpadded setting to "000" and
					// "${fileno:Z3}". A format that is already padded in some other way is kept as
					// it is.
					if (ix_options.numberFormat == "0" || ix_options.gx_encoder_dvcihd.recordFilenoFormat == "${fileno:Z1}" ||  ix_options.gx_encoder_dvcihd.recordFilenoFormat == "${fileno}" ) {
						ix_options.numberFormat = "000";
						ix_options.gx_encoder_dvcihd.recordFilenoFormat = "${fileno:Z3}";
					}
				}


				// Delete-agent and blackbox recording flags are taken from their checkboxes. The
				// blackbox folder check above ran before this value was stored.
				ix_options.deleteAgentEnable = cbx_bbda_enable.Checked;
				ix_options.gb_bboxRecordEnable = cbx_bbRecord_enable.Checked;

				//now save to .reg
				ix_options.saveREG();
				// ib_dirty is cleared only after saving, so a repeat call with no further edits
				// goes to the validation-only branch.
				ib_dirty = false;

			//------ end if(dirty)
			} else {
				// The clean branch stores nothing. It repeats the store, clip and still path
				// checks and the template checks, and only while the media group is shown. The
				// blackbox folder is not checked here.
				if (gb_media.Visible == true) {
					if (!cf_testPath(sle_storePath.Text)) {
						MessageBox.Show("WARNING: StorePath is invalid. Recording may not be possible.", "BAD STOREPATH");
						pbValid = false;
					}

					// Unlike the dirty branch, media visibility is already guaranteed by the outer
					// test, so only four264 or clip box visibility is checked.
					if (ix_options.four264 == false || sle_clipPath.Visible) {
						if (sle_clipPath.Text != "" && sle_clipPath.Text != sle_storePath.Text && !cf_testPath(sle_clipPath.Text)) {
							MessageBox.Show("WARNING: ClipPath is invalid. Recording may not be possible.", "BAD CLIPPATH");
							pbValid = false;
						}
					}
					if (sle_stillPath.Text != "" && sle_stillPath.Text != sle_storePath.Text && !cf_testPath(sle_stillPath.Text)) {
						MessageBox.Show("WARNING: StillPath is invalid. Taking stills will not be possible", "BAD STILLPATH");
						pbValid = false;
					}

					// This repeats the template uniqueness checks from the dirty branch against
					// the stored templates and the current checkbox states. The message wording
					// differs slightly.
					if (!cf_testTemplate(ix_options.gx_encoder_dvcihd.recordFileTemplate, cbx_storeAddFileNo.Checked, cbx_storeAddDate.Checked, cbx_storeAddTime.Checked)) {
						if (!cf_testTemplate(ix_options.gx_encoder_dvcihd.stillFileTemplate, cbx_stillAddFileNo.Checked, cbx_stillAddDate.Checked, cbx_stillAddTime.Checked)) {
							MessageBox.Show("WARNING: RECORD & STILL template settings may result in non-unique filenames and therefore possible loss of data!\n\nWe recommend you change your template/settings.\n\nDuplicate recordings will normally be appended with an incrementing number <n> stills will be over-written.", "BAD TEMPLATES");
						} else {
							MessageBox.Show("WARNING: RECORD template settings may result in non-unique filenames and therefore possible loss of data!\n\nWe recommend you change your template/settings.\n\nDuplicate recordings will normally be appended with (<n>) after recording.", "BAD TEMPLATE");
						}
						pbValid = false;
					} else if (!cf_testTemplate(ix_options.gx_encoder_dvcihd.stillFileTemplate, cbx_stillAddFileNo.Checked, cbx_stillAddDate.Checked, cbx_stillAddTime.Checked)) {
						MessageBox.Show("WARNING: STILL template settings may result in non-unique filenames and therefore possible loss of data!\n\nWe recommend you change your template/settings.\n\nDuplicate recordings will normally be appended with (<n>) after recording.", "BAD TEMPLATE");
						pbValid = false;
					} else if (!cf_testTemplate(ix_options.gx_encoder_dvcihd.clipFileTemplate, cbx_clipAddFileNo.Checked, cbx_clipAddDate.Checked, cbx_clipAddTime.Checked) && sle_clipPath.Visible) {
						MessageBox.Show("WARNING: CLIP template settings may result in non-unique filenames and therefore possible loss of data!\n\nWe recommend you change your template/settings.\n\nDuplicate recordings will normally be appended with (<n>) after recording.", "BAD TEMPLATE");
						pbValid = false;
					}
				}

			}
			//------ end if(dirty)
			return (pbValid);

		}

		/// <summary>
		/// Splits the ident on commas, trims each part and keeps at most the first four non-empty
		/// parts, joined with ", ". For example, "SD1,SD2 , ,SD3,SD4,HD1" becomes "SD1, SD2, SD3,
		/// SD4". ib_formLoading is held true while controls change, and the caller's earlier value
		/// is restored at the end rather than being forced to false.
		/// </summary>
		private void cf_refreshSelectedEncoder(string encoderIdent) {
			string ls_sdIdent  = "";
			bool   lb_origLoad = ib_formLoading;
			string ls_ident    = "";
			ib_formLoading     = true;

			string[] ls_params = encoderIdent.Split( new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			// pass counts only kept entries, so whitespace-only parts, which Trim turns into "",
			// do not use up any of the four slots.
			for (int pass = 0, A = 0; A < ls_params.Length && pass < 4; A++) {
				ls_sdIdent = ls_params[A].Trim();
				if (ls_sdIdent != "") {
					pass = pass + 1;
					ls_ident += (string.IsNullOrEmpty(ls_ident) ? ls_sdIdent : string.Format(", {0}", ls_sdIdent));
				}
			}

			is_encoderIdent = ls_ident;
			btn_multiSelect.Text = ls_ident;

			//now extract the main ident for the 'selected' ddlb

			string ls_parent = encoderIdent;
			// The parent is the first comma-separated entry, trimmed. Without a comma, the whole
			// string is used untrimmed.
			if (ls_parent.IndexOf(",") >= 0) {
				ls_parent = ls_parent.Substring(0, ls_parent.IndexOf(",")).Trim();
			}
			// The first dropdown item whose text starts with the parent is selected, and later
			// matches are ignored. If nothing matches, the selection is left unchanged. An empty
			// parent matches the first item, since StartsWith("") is true.
			for (int i = 0; i < ddlb_sourceSingle.Items.Count; i++) {
				if (ddlb_sourceSingle.Items[i].ToString().StartsWith(ls_parent)) {
					ddlb_sourceSingle.SelectedIndex = i;
					break;
				}
			}

			// The source configuration button is shown after every refresh, whatever ident was
			// passed in.
			btn_configSource.Visible = true;

			// Restoring the saved value lets a caller that is already inside form loading keep
			// that state.
			ib_formLoading = lb_origLoad;
		} //f(x)
		#endregion



	}//class
}//namespace
