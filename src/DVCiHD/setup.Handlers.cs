using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing.Imaging;
using System.Management.Automation;

namespace PelnoVo.DVCiHD {
    public partial class setup : Form {
        
        // event handlers
        private void cb_apply_Click(object sender, EventArgs e) {

            // if have alteres record path or template
            if (ib_askRecFilnoReset && (ix_options.gx_encoder_dvcihd.recordFileNumber != 0) && ix_options.gx_encoder_dvcihd.recordAddFileNumber) {

                // Defaults to No, so pressing Enter keeps the current file number. The question is
                // asked only when the template or add-fileno option changed after recording had
                // begun and numbering is on.
                DialogResult li_result = MessageBox.Show("You have changed the RECORD file properties.\n\nThe RECORD FileNumber is currently " + ix_options.gx_encoder_dvcihd.recordFileNumber.ToString() + "\n\nReset FileNumber to ZERO ?", "OPTIONAL RECORD-FILENO RESET", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (li_result == DialogResult.Yes) {
                    ix_options.gx_encoder_dvcihd.recordFileNumber = 0;
                }
            }

            // apply options
            if (cf_apply()) {

                // close the setup
                this.Close();
            }
        }
        /// <summary>
        /// The last quad and single idents are reloaded from the stored options before cf_reset, so
        /// a reset also drops any mode switches made in this session.
        /// </summary>
        private void cb_reset_Click(object sender, EventArgs e) {
            
            // USE = remember last selected encoder
            
            is_lastQuadIdent = ix_options.gx_encoder_dvcihd.encoderLastQuadIdent;
            is_lastSingleIdent = ix_options.gx_encoder_dvcihd.encoderLastSingleIdent;
            
            // reset displayed options
            cf_reset();
            
        }
        /// <summary>
        /// Focus is moved to the close button first so the validating event fires before the form
        /// decides whether it is dirty.
        /// </summary>
        private void cb_close_Click(object sender, EventArgs e) {

            // if loose focus on close button, cf_reset or other button will not cause
            // setup_validating event to fire, thus ib_loading always false
            cb_close.Focus();

            // if form is dirty
            if (ib_dirty) {

                // UNSAVED CHANGES : Yes(SaveChanges) NO(Quit Without Saving) Cancel
                DialogResult li_result = MessageBox.Show("You have made changes which have not yet been applied\n\nDo you want to SaveChanges(Yes) QuitWithoutSaving(No) or Cancel", "UNSAVED CHANGES", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                switch (li_result) {

                    // cancel : do nothing
                    case DialogResult.Cancel:
                        break;
                    // cf_apply's result is ignored here, so the form closes even if applying
                    // fails, unlike the Apply button, which closes only on success.
                    case DialogResult.Yes:

                        // apply options
                        cf_apply();
                        this.Close();
                        break;
                    // Clearing the flags lets closing proceed without pending restarts.
                    // ib_requirePreviewRestart is left as it is.
                    case DialogResult.No:

                        // reset dirty flags
                        ib_dirty = false;
                        ib_requireEncoderRestart = false;
                        this.Close();
                        break;
                }
            } else {
                this.Close();
            }
        }
        private void cbx_alwaysOnTop_CheckedChanged(object sender, EventArgs e) {
            if (!ib_formLoading) {
                ib_dirty = true;
            }
        }
        private void cbx_enablePreview_CheckedChanged(object sender, EventArgs e) {
            if (!ib_formLoading) {
                ib_dirty = true;
            }
        }
        /// <summary>
        /// Every outcome except disabling tracking resets the record file number to zero, marks the
        /// form dirty and shows the new number as three digits, e.g. "RESET FILENO (000)".
        /// Disabling tracking changes the option directly and does not mark the form dirty.
        /// </summary>
        private void cb_resetStoreFileNo_Click(object sender, EventArgs e) {
            if (!ib_formLoading) {
                
                // if tracking record fileno
                if (ix_options.trackRecordFileNo) {

                    // give notice
                    DialogResult li_result = MessageBox.Show("Record Segment FileNumbers are tracked between recordings.\nWould you like to disable tracking?\nDisabling will mean recordings automatically start at file number #0 each time.\nDisable ?", "Disable Record FileNumber Tracking", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (li_result == DialogResult.Yes) {

                        // disable tracking in options
                        ix_options.trackRecordFileNo = false;
                    } else {

                        // reset fileno
                        ib_dirty = true;
                        ix_options.gx_encoder_dvcihd.recordFileNumber = 0;
                        cb_resetStoreFileNo.Text = "RESET FILENO (" + ix_options.gx_encoder_dvcihd.recordFileNumber.ToString("000") + ")";
                    }                  
                } else {

                    // not tracking, give notice
                    DialogResult li_result = MessageBox.Show("Record Segment FileNumbers are NOT tracked between recordings.\nWould you like to enable this feature ?\nEnabling will mean file numbers increment until you manually reset using this button\nEnable ?", "Enable Record FileNumber Tracking", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (li_result == DialogResult.Yes) {

                        // reset fileno
                        ib_dirty = true;
                        ix_options.gx_encoder_dvcihd.recordFileNumber = 0;
                        cb_resetStoreFileNo.Text = "RESET FILENO (" + ix_options.gx_encoder_dvcihd.recordFileNumber.ToString("000") + ")";
                        
                        // enable tracking in options
                        ix_options.trackRecordFileNo = true;
                    } else {

                        // reset fileno
                        ib_dirty = true;
                        ix_options.gx_encoder_dvcihd.recordFileNumber = 0;
                        cb_resetStoreFileNo.Text = "RESET FILENO (" + ix_options.gx_encoder_dvcihd.recordFileNumber.ToString("000") + ")";
                    }
                }
            }
        }
        private void cb_resetStillFileNo_Click(object sender, EventArgs e) {
            if (!ib_formLoading) {

                ib_dirty = true;
                ix_options.gx_encoder_dvcihd.stillFileNumber = 0;
                cb_resetStillFileNo.Text = "RESET FILENO (" + ix_options.gx_encoder_dvcihd.stillFileNumber.ToString("000") + ")";
            }
        }
        private void cb_storeOpen_Click(object sender, EventArgs e) {

            // prepare save as dialog
            SaveFileDialog lc_sfd = new SaveFileDialog();
            // Only the folder part of the chosen file name is kept, so the suggested file name and
            // filter only steer the dialog.
            lc_sfd.Filter = "Media Files|*.mp4,*.mpg,*.ts";
            lc_sfd.Title = "Select Record Path";
            lc_sfd.FileName = "record.ts";

            // attempt to set initial folder
            try {
                // A dummy file name is appended so GetDirectoryName returns the typed folder
                // itself rather than its parent. Any exception from a malformed path is swallowed
                // and the dialog opens at its default folder.
                lc_sfd.InitialDirectory = System.IO.Path.GetDirectoryName(sle_storePath.Text + "\\media.ts");
            } catch {

            }

            // show dialog
            if (lc_sfd.ShowDialog() == DialogResult.OK) {

                // update path
                sle_storePath.Text = Path.GetDirectoryName(lc_sfd.FileName);

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cb_clipOpen_Click(object sender, EventArgs e) {

            // prepare save as dialog
            SaveFileDialog lc_sfd = new SaveFileDialog();
            lc_sfd.Filter = "Media Files|*.mp4,*.mpg,*.ts";
            lc_sfd.Title = "Select Clip Path";
            lc_sfd.FileName = "clip.ts";

            // attempt to set initial folder
            try {
                lc_sfd.InitialDirectory = System.IO.Path.GetDirectoryName(sle_clipPath.Text + "\\media.ts");
            } catch {

            }

            // show dialog
            if (lc_sfd.ShowDialog() == DialogResult.OK) {

                // update path
                sle_clipPath.Text = Path.GetDirectoryName(lc_sfd.FileName);

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cb_stillOpen_Click(object sender, EventArgs e) {

            // prepare save as dialog
            SaveFileDialog lc_sfd = new SaveFileDialog();
            lc_sfd.Filter = "Media Files|*.jpg,*.bmp";
            lc_sfd.Title = "Select Still Path";
            lc_sfd.FileName = "still.jpg";

            // attempt to set initial folder
            try {
                lc_sfd.InitialDirectory = System.IO.Path.GetDirectoryName(sle_stillPath.Text + "\\media.ts");
            } catch {

            }

            // show dialog
            if (lc_sfd.ShowDialog() == DialogResult.OK) {

                // update path
                sle_stillPath.Text = Path.GetDirectoryName(lc_sfd.FileName);

                // form is dirty
                ib_dirty = true;
            }
        }
        private void sle_storePath_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // check record-by-date-archive
                cf_bbda_check();
            }
        }
        private void sle_storePath_LostFocus(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
                
                string ls_path = sle_storePath.Text;
                
                // check path length is > than format qualifier
                if (ls_path.Length < 2) {
                    
                    // POSSIBLE INVALID PATH : OK - CAUTION
                    MessageBox.Show("You have selected an INVALID storage path.\n\nIf you continue you may not be able to record correctly\n\nPlease correct before applying", "INVALID PATH");
                } else {

                    // if 1/2 char is NOT COLON, nor BACKSLASH
                    if ((ls_path.Substring(1, 1) != ":") && (ls_path.Substring(1, 1) != "\\")) {

                        // POSSIBLE INVALID PATH : OK - CAUTION
                        MessageBox.Show("The storage path you have chosen appears to be neither a mapped or fixed drive nor a UNC path\n\nIf you continue you may not be able to record correctly\n\nPlease correct before applying", "INVALID PATH");
                    }
                }

                // check record-by-date-archive
                cf_bbda_check();
            }
        }
        private void sle_storeTemplate_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // translate and remove problematic unicode characters and inform user
                string ls_newTemplate = fentaVex.stripUnicodeCharacters(sle_storeTemplate.Text);
                if (ls_newTemplate != sle_storeTemplate.Text) {

                    // Raising ib_formLoading around the write-back stops this handler re-entering
                    // itself on its own TextChanged; without it the cleaned text would be checked
                    // again and the dirty and reset-ask logic would run twice.
                    ib_formLoading = true;
                    sle_storeTemplate.Text = ls_newTemplate;
                    ib_formLoading = false;
                    MessageBox.Show("Your template contains unicode characters that have been marked as problematic.\nThese have been translated or removed\n\nPlease check before proceeding", "Illegal Unicode Characters In Template", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                // form is dirty
                ib_dirty = true;

                // if have previously recorded
                if (ix_options.gx_encoder_dvcihd.recordFileNumber != 0) {

                    // flag to ask about resetting fileCounter
                    ib_askRecFilnoReset = true;
                }
            }
        }
        private void sle_stillPath_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void sle_stillPath_LostFocus(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
                
                string ls_path = sle_stillPath.Text;
                
                // check path length is > than format qualifier
                if (ls_path.Length < 2) {
                    
                    // POSSIBLE INVALID PATH : OK - CAUTION
                    MessageBox.Show("You have selected an INVALID storage path.\n\nIf you continue you may not be able to take stills correctly\n\nPlease correct before applying", "INVALID PATH");
                } else {

                    // if 1/2 char is NOT COLON, nor BACKSLASH
                    if ((ls_path.Substring(1, 1) != ":") && (ls_path.Substring(1, 1) != "\\")) {

                        // POSSIBLE INVALID PATH : OK - CAUTION
                        MessageBox.Show("The storage path you have chosen appears to be neither a mapped or fixed drive nor a UNC path\n\nIf you continue you may not be able to take stills correctly\n\nPlease correct before applying", "INVALID PATH");
                    }
                }

                // check record-by-date-archive
                cf_bbda_check();
            }
        }
        private void sle_stillTemplate_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // check record-by-date-archive
                cf_bbda_check();
            }
        }
        private void sle_clipTemplate_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void sle_clipPath_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // check record-by-date-archive
                cf_bbda_check();
            }
        }
        private void sle_clipPath_LostFocus(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
                
                // only process if field is enabled
                if (((ix_options.four264) && (sle_clipPath.Visible)) || ((!ix_options.four264))) {
                    
                    // get path
                    string ls_path = sle_clipPath.Text;

                    // if has format qualifier and path length is > than format qualifier
                    if (ls_path.Length < 2) {

                        // POSSIBLE INVALID PATH : OK - CAUTION
                        MessageBox.Show("You have selected an INVALID storage path.\n\nIf you continue you may not be able to clip correctly\n\nPlease correct before applying", "INVALID PATH");
                    } else {

                        // if 1/2 char is NOT COLON, nor BACKSLASH
                        if ((ls_path.Substring(1, 1) != ":") && (ls_path.Substring(1, 1) != "\\")) {

                            // POSSIBLE INVALID PATH : OK - CAUTION
                            MessageBox.Show("The storage path you have chosen appears to be neither a mapped or fixed drive nor a UNC path\n\nIf you continue you may not be able to clip correctly\n\nPlease correct before applying", "INVALID PATH");
                        }
                    }

                    // check record-by-date-archive
                    cf_bbda_check();
                } // is visible
            }
        }
        private void cbx_clipAddFileNo_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_clipAddDate_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_clipAddTime_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cb_resetClipFileNo_Click(object sender, EventArgs e) {
            if (!ib_formLoading) {

                ib_dirty = true;
                ix_options.gx_encoder_dvcihd.clipFileNumber = 0;
                cb_resetClipFileNo.Text = "RESET FILENO (" + ix_options.gx_encoder_dvcihd.clipFileNumber.ToString("000") + ")";
            }
        }
        private void cbx_storeAddFileNo_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
                
                // if have previously recorded
                if (ix_options.gx_encoder_dvcihd.recordFileNumber != 0) {

                    // flag to ask about resetting fileCounter
                    ib_askRecFilnoReset = true;
                }
            }
        }
        private void cbx_storeAddDate_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_storeAddTime_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_stillAddFileNo_CheckedChanged(object sender, EventArgs e)
        {

            // if not loading
            if (!ib_formLoading)
            {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_stillAddDate_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_stillAddTime_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void rb_stillBMP_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void rb_stillJPG_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_enableUDP_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void sle_sourceExtURL_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
        }
        /// <summary>
        /// The format radio handlers also run during loading, so the store-format buttons are
        /// enabled and disabled to match the loaded format. Setting Checked here can fire the store
        /// handlers, which raise the encoder-restart flag unless loading.
        /// </summary>
        private void rb_formatMPEG2_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
            
            // enable/disable windows format options
            if (rb_formatMPEG2.Checked) {
                
                // disable
                rb_storeMPEGTS.Checked = false;
                // MPEG2 allows only MPG storage.
                rb_storeMPEGTS.Enabled = false;
                rb_storeWMV.Checked = false;
                rb_storeWMV.Enabled = false;
                
                // enable
                rb_storeMPG.Checked = true;
                rb_storeMPG.Enabled = true;
            }
        }
        private void rb_formatH264SD_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
            
            // enable/disable windows format options
            if (rb_formatH264SD.Checked) {
                
                // enable
                rb_storeMPEGTS.Checked = true;
                // H264 SD forces MPEG-TS storage and disables WMV and MPG.
                rb_storeMPEGTS.Enabled = true;
                
                // disable
                rb_storeWMV.Checked = false;
                rb_storeWMV.Enabled = false;
                rb_storeMPG.Checked = false;
                rb_storeMPG.Enabled = false;
            }
        }
        private void rb_formatH264_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
                
                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
            
            // if in 264 xml/fuzzy mode, ensure windows formats cannot be used
            if (rb_formatH264.Checked) {
                
                // windows options are NOT valid here
                rb_storeMPEGTS.Checked = true;
                // H264 also allows only MPEG-TS storage.
                rb_storeMPEGTS.Enabled = true;
                rb_storeWMV.Checked = false;
                rb_storeWMV.Enabled = false;
                rb_storeMPG.Checked = false;
                rb_storeMPG.Enabled = false;
            }
        }
        private void rb_qualityHIGH_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
        }
        private void rb_qualitySTD_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
        }
        private void rb_qualityLOW_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
        }
        private void rb_storeMPEGTS_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
        }
        private void rb_storeWMV_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
        }
        private void rb_storeMPG_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
        }
        private void rb_segDURATION_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void rb_segSIZE_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void rb_segUNLIMITED_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_overlayEnable_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_syncTime_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void rb_overlayTop_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;
            }
        }
        private void rb_overlayBottom_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_overlayAddTime_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_overlayAddText_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
        }
        private void cbx_overlayAddLogo_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
        }
        private void sle_overlayTimeFormat_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;
            }
        }
        private void sle_overlayText_TextChanged(object sender, EventArgs e) {

            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;
            }
        }
        /// <summary>
        /// A logo path change sets overlayImageDirty as well as overlayDirty so that the image file
        /// is loaded again, not just the overlay settings.
        /// </summary>
        private void sle_overlayLogo_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;
            	
            	// reload next overlay
            	ix_options.overlayImageDirty = true;

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cb_overlayOpen_Click(object sender, EventArgs e) {

            // prepare open dialog
            OpenFileDialog lc_sfd = new OpenFileDialog();

            // show dialog
            if (lc_sfd.ShowDialog() == DialogResult.OK) {

                // update path
                sle_overlayLogo.Text = lc_sfd.FileName;
                // Setting the checkbox fires its handler, which also raises the encoder-restart
                // flag unless the form is loading.
                cbx_overlayAddLogo.Checked = true;

                // form is dirty
                ib_dirty = true;              
                
            	// enable overlay and logo up in dynamic overlay
            	ix_options.overlayDirty = true;
                ix_options.overlayImageDirty = true;
            }
        }
        private void sle_overlayLogoX_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;
            }
        }
        private void sle_overlayLogoY_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;
            }
        }
        private void sle_overlayLogoTrans_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
            	
            	// enable overlay up in dynamic overlay
            	ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;
            }
        }
        /// <summary>
        /// The dynamic text is cleared in the options at once, not on Apply, so Cancel or No on
        /// close does not bring it back.
        /// </summary>
        private void cb_clearDynamic_Click(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
  
                // clear dynamic text to forcefully erase extraneous characters
                ix_options.overlayTextDynamic = "";              
            }
        }
        private void cbx_allowResize_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_enableMute_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
		}
        private void cbx_enableLamp_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        /// <summary>
        /// A restart is flagged when fullscreen is switched on, or switched off while the stored
        /// option is on. Unticking a box that was never applied leaves the form clean.
        /// </summary>
        private void cbx_fullscreen_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // preview must restart
                if (cbx_fullscreen.Checked) {
                    
                    // form is dirty
                    ib_dirty = true;

                    // notify preview-restart
                    ib_requirePreviewRestart = true;
                } else if (ix_options.useFullScreen) {
                    
                    // form is dirty
                    ib_dirty = true;

                    // notify preview-restart
                    ib_requirePreviewRestart = true;
                }

                // hide/show fade controls
                if (cbx_fullscreen.Checked) {
                    
                    cb_fadeSetup.Visible = true;
                } else {
                    
                    cb_fadeSetup.Visible = false;
                }
            }
        }

        private void sle_segSIZE_TextChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cb_fadeSetup_Click(object sender, EventArgs e) {

            // UNSAVED CHANGES : Yes(SaveChanges) NO(Quit Without Saving) Cancel
            if (ib_dirty) {
                
                // On Yes, apply failure is ignored and the setup still closes; on No, pending
                // changes are dropped but the controls keep their values.
                DialogResult li_result = MessageBox.Show("You have made changes which have not yet been applied\n\nDo you want to SaveChanges(Yes) QuitWithoutSaving(No) or Cancel", "UNSAVED CHANGES", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                switch (li_result) {
                    
                    case DialogResult.Yes:
                        
                        // apply options
                        cf_apply();
                        break;
                    case DialogResult.No:
                        
                        // reset dirty flags
                        ib_dirty = false;
                        ib_requireEncoderRestart = false;
                        break;
                    case DialogResult.Cancel:
                        
                        // return without hiding
                        return;
                }
            }
            
            // show fade controls
            DVCi2HDmain lc_form = (DVCi2HDmain)(m_parentForm);
            lc_form.showFadeControls();

            // close the setup
            this.Close();
        }
        private void cbx_showVU_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_vuPeak_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_focus_ManPriority_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        /// <summary>
        /// The gpio checkbox handlers do nothing, so ticking a line changes no hardware until SET
        /// is pressed, and the timer writing the boxes back from getOutputs leaves the dirty flag
        /// alone.
        /// </summary>
        private void cbx_gpio_1_CheckedChanged(object sender, EventArgs e) {
            return;
        }
        private void cbx_gpio_2_CheckedChanged(object sender, EventArgs e) {
            return;
        }
        private void cbx_gpio_3_CheckedChanged(object sender, EventArgs e) {
            return;
        }
        private void cbx_gpio_4_CheckedChanged(object sender, EventArgs e) {
            return;
        }
        private void cbx_gpio_5_CheckedChanged(object sender, EventArgs e) {
            return;
        }
        private void cbx_gpio_6_CheckedChanged(object sender, EventArgs e) {
            return;
        }
        private void cb_gpio_set_Click(object sender, EventArgs e) {

            if (ix_gpio != null) {
                // Output lines are written only on SET, from the current checkbox states; a null
                // ix_gpio makes the button do nothing.
                ix_gpio.setOutputs(cbx_gpio_1.Checked, cbx_gpio_2.Checked, cbx_gpio_3.Checked, cbx_gpio_4.Checked, cbx_gpio_5.Checked);
            }
        }
        private void cb_gpio_get_Click(object sender, EventArgs e) {

            if (ix_gpio != null) {
                // Only bit 0 of the polled inputs is shown, on cbx_gpio_7; any higher input bits
                // are ignored here.
                int li_io = ix_gpio.pollInputs();
                if ((li_io & 0x01) == 0x01) {
                    cbx_gpio_7.Checked = true;
                } else {
                    cbx_gpio_7.Checked = false;
                }
            }
        }
        /// <summary>
        /// Each tick copies the hardware state back into the checkboxes, so an unsent tick on an
        /// output box is overwritten by the next poll.
        /// </summary>
        private void timerGPIO_Tick(object sender, EventArgs e) {

            if (ix_gpio != null) {
                int li_io = ix_gpio.pollInputs();
                if ((li_io & 0x01) == 0x01) {
                    cbx_gpio_7.Checked = true;
                } else {
                    cbx_gpio_7.Checked = false;
                }
                
                // Output bits map to the checkboxes as 0x01 to gpio_1 through 0x10 to gpio_5, the
                // same five lines sent by setOutputs. gpio_6 is never driven from either side.
                li_io = ix_gpio.getOutputs();
                if ((li_io & 0x01) == 0x01) {
                    cbx_gpio_1.Checked = true;
                } else {
                    cbx_gpio_1.Checked = false;
                }
                if ((li_io & 0x02) == 0x02) {
                    cbx_gpio_2.Checked = true;
                } else {
                    cbx_gpio_2.Checked = false;
                }
                if ((li_io & 0x04) == 0x04) {
                    cbx_gpio_3.Checked = true;
                } else {
                    cbx_gpio_3.Checked = false;
                }
                if ((li_io & 0x08) == 0x08) {
                    cbx_gpio_4.Checked = true;
                } else {
                    cbx_gpio_4.Checked = false;
                }
                if ((li_io & 0x10) == 0x10) {
                    cbx_gpio_5.Checked = true;
                } else {
                    cbx_gpio_5.Checked = false;
                }
            }
        }
        private void cbx_LowDR_CheckedChanged(object sender, EventArgs e) {
            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // encoder should be restarted
                ib_requireEncoderRestart = true;
            }
        }
        private void cbx_extOverlay_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
                
                // using external device to overlay, so stop local overlaying
        		ix_options.overlayDirty = true;

                // form is dirty
                ib_dirty = true;

                // encoder should be restarted
                ib_requireEncoderRestart = true;
            }
        }
        private void cbx_autoRecode_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // encoder should be restarted
                ib_requireEncoderRestart = true;
            }
        }
        private void ddlb_sourceSingle_SelectedIndexChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // encoder should be restarted
                ib_requireEncoderRestart = true;

                // Entries containing "not licensed" or "n/a" cannot be selected; the combo text
                // reverts to the last accepted encoder ident, so is_encoderIdent is left
                // unchanged.
                if (ddlb_sourceSingle.Text.ToLower().Contains("not licensed") || ddlb_sourceSingle.Text.ToLower().Contains("n/a")) {
                    
                    // KEEP PREVIOUS
                    ddlb_sourceSingle.Text = is_encoderIdent;
                } else if (ddlb_sourceSingle.Text.Length > 3) {
                    
                    string ls_encoderNo = ddlb_sourceSingle.Text;
                    // The ident is the text before the first colon, so "E1:Capture Card" gives
                    // "E1". A colon at position 0, or no colon, keeps the whole text so the ident
                    // is never empty.
                    int li_pos = ls_encoderNo.IndexOf(':');
                    if ((li_pos == -1) || (li_pos == 0)) {
                        is_encoderIdent = ls_encoderNo;
                    } else {
                        is_encoderIdent = ls_encoderNo.Substring(0, li_pos);
                    }
                } else {

                    // Texts of three characters or fewer are taken whole without looking for a
                    // colon.
                    is_encoderIdent = ddlb_sourceSingle.Text;
                }

                btn_configSource.Visible = true;
            }
        }
        private void cbx_addAudio_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                if (!cbx_addAudio.Checked) {
                    
                    // confirm disabling sound recording
                    DialogResult li_result = MessageBox.Show("Disabling this option will result in media clips being recorded with NO audio/sound track.\nAre you sure you wish continue ?", "DISABLE SOUND RECORDING", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (li_result == DialogResult.Cancel) {
                        
                        // reset
                        ib_formLoading = true;
                        // The guard flag suppresses the re-entrant CheckedChanged so that
                        // restoring the tick does not show the confirmation a second time or mark
                        // the form dirty.
                        cbx_addAudio.Checked = true;
                        ib_formLoading = false;
                        return;
                    } else {

                        // form is dirty
                        ib_dirty = true;

                        // encoder should be restarted
                        ib_requireEncoderRestart = true;
                    }
                } else {

                    // form is dirty
                    ib_dirty = true;

                    // encoder should be restarted
                    ib_requireEncoderRestart = true;
                }
            }
        }
        private void cb_licensing_Click(object sender, EventArgs e) {

            // if loose focus on close button, cf_reset or other button will not cause
            // setup_validating event to fire, thus ib_loading always false
            cb_close.Focus();

            // if form is dirty
            if (ib_dirty) {

                // UNSAVED CHANGES : Yes(SaveChanges) NO(Quit Without Saving) Cancel
                DialogResult li_result = MessageBox.Show("You have made changes which have not yet been applied\n\nDo you want to SaveChanges(Yes) ContinueWithoutSaving(No) or Cancel", "ABOUT TO CHANGE LICENSING : UNSAVED CHANGES", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                switch (li_result) {

                    // cancel : do nothing
                    case DialogResult.Cancel:
                        return;
                    case DialogResult.Yes:
                        // No discards edits with cf_reset before licensing opens, because
                        // setup_Load then reloads every control from the options.
                        cf_apply();
                        break;
                    case DialogResult.No:
                        cf_reset();
                        break;
                }
            }

            // show the license dialog (no apply options allowed)
            PelnoVo_license lc_license = new PelnoVo_license(ref m_licenseInfo);
            lc_license.ShowDialog();

            // refresh setup
            this.setup_Load(null, null);
        }
        private void rb_storeMP4_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // flag encoder-restart
                ib_requireEncoderRestart = true;
            }
        }
        private void cbx_saveAsMP4_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void cbx_isolatedRemote_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void rb_mode_single_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // update mem
                if (rb_mode_single.Checked) {
                    // The quad selection is saved before swapping to single so switching back can
                    // restore it; the two idents are swapped in opposite directions by these two
                    // handlers.
                    is_lastQuadIdent = btn_multiSelect.Text;
                    is_encoderIdent = is_lastSingleIdent;
                    ddlb_sourceSingle.Text = is_lastSingleIdent;
                    
                    // if currently checked, uncheck so that is doesn't come back on accidently when switching back to quad later
                    if (cbx_pipelineMode.Checked) {
                        cbx_pipelineMode.Checked = false;
                    }
                    cbx_pipelineMode.Visible = false;
                    btn_multiSelect.Visible = false;
                    cbx_mode_pip.Visible = false;
                    ddlb_sourceSingle.Visible = true;
                    cf_refreshSelectedEncoder(is_encoderIdent);
                }
            }
        }
        private void rb_mode_quad_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;

                // update mem
                if (rb_mode_quad.Checked) {
                    is_lastSingleIdent = is_encoderIdent;
                    is_encoderIdent = is_lastQuadIdent;
                    btn_multiSelect.Text = is_lastQuadIdent;
                        
                    // pipeline
                    if (!cbx_pipelineMode.Visible) {
                        // The pipeline option becomes visible only when a license is loaded and
                        // the PIPELINE check returns 1; once shown it stays visible until single
                        // mode hides it.
                        PelnoVoLicense lc_license = new PelnoVoLicense();
                        if ((m_licenseInfo != null) && (lc_license.cf_checkLicense(ref m_licenseInfo, "PIPELINE", false) == 1)) {
                            cbx_pipelineMode.Visible = true;
                        }
                    }
                    
                    // multi controls
                    ddlb_sourceSingle.Visible = false;
                    btn_multiSelect.Visible = true;
                    cbx_mode_pip.Visible = true;
                    cf_refreshSelectedEncoder(is_encoderIdent);
                } else {
                    cbx_mode_pip.Visible = false;
                }
            }
        }
        private void cbx_trackRecordFileno_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {

                // form is dirty
                ib_dirty = true;
            }
        }
        private void rb_mode_multi_CheckedChanged(object sender, EventArgs e) {

            // if not loading
            if (!ib_formLoading) {
                
                // form is dirty
                ib_dirty = true;
                
                // pipeline
                if (rb_mode_multi.Checked) {
                    if (!cbx_pipelineMode.Visible) {
                        PelnoVoLicense lc_license = new PelnoVoLicense();
                        if ((m_licenseInfo != null) && (lc_license.cf_checkLicense(ref m_licenseInfo, "PIPELINE", false) == 1)) {
                            cbx_pipelineMode.Visible = true;
                        }
                    }
                
                    // multi controls
                    ddlb_sourceSingle.Visible = false;
                    btn_multiSelect.Visible = true;
                    // Unlike quad, multi mode hides the pip option and keeps the current encoder
                    // ident instead of restoring the last quad one.
                    cbx_mode_pip.Visible = false;
                    cf_refreshSelectedEncoder(is_encoderIdent);
                }
            }
        }

    }	// end class
} // end namespace
