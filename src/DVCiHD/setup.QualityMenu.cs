/*
 * Implements part of the setup form: it releases designer components, sets a capture device's
 * master volume from a trackbar, syncs the quality context menu's check marks with the stored
 * video quality string and writes that string back on a click, marks the form dirty, and applies
 * the HTTP setup dialog's changes. The quality string has the form "MODE WIDTHxHEIGHTp" and is
 * shared state: cms_quality_Opening parses it, and cms_Click produces it, so both must agree on
 * the mode prefixes and widths. HTTP changes are found by copying the option values before the
 * dialog and comparing them after it closes.
 */
#define DEBUG
#define TRACE

//#y Includes
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using NAudio.MediaFoundation;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using PelnoVo.HttpdNG;
using NAudio.CoreAudioApi;

namespace PelnoVo.DVCiHD
{
    public partial class setup : System.Windows.Forms.Form
    {
        #region CodeWriters_Designer
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is true the call came from Dispose(), so managed designer components
			// are released; otherwise only the base class cleans up.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs on both paths so the form's own handles are freed.
            base.Dispose( disposing );
        }
        #endregion

        private void tb_audio_masterVolume_Scroll(object sender, EventArgs e)
        {
            // "N/A" or an empty name means no device was chosen, so the slider does nothing.
            if (is_defaultAudioDevice != "N/A" && is_defaultAudioDevice != "")
            {
                MMDeviceEnumerator enumarator = new MMDeviceEnumerator();
                // This lists active capture (recording) endpoints, not playback ones. A device
                // matches when its friendly name contains the stored name.
                MMDeviceCollection devices = enumarator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active);

                if (devices.Count > 0)
                {
                    foreach (MMDevice playbackDevice in devices)
                    {
                        if (playbackDevice.FriendlyName.Contains(is_defaultAudioDevice))
                        {
                            // This maps a trackbar value of 0 to 100 onto the 0.0 to 1.0 scalar;
                            // for example, 75 becomes 0.75. The break sets only the first matching
                            // device.
                            playbackDevice.AudioEndpointVolume.MasterVolumeLevelScalar = (float)tb_audio_masterVolume.Value / 100.0f;
                            break;
                        }
                    }
                }
            }
        }

        private void gb_quality_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case System.Windows.Forms.MouseButtons.Right:

                break;
            }

        }

        private void cms_quality_Opening(object sender, CancelEventArgs e)
        {
            string ls_res = is_videoQuality;
            string ls_format = "1280x720p";

            // For "PAL 1920x1080p" the split gives mode "PAL" and format "1920x1080p". With no
            // space, or a leading space at index 0, the mode becomes "F25" and the format stays
            // "1280x720p", so 25 fps HD is shown checked.
            int li_pos = ls_res.IndexOf(' ');
            if (li_pos > 0)
            {
                ls_format = ls_res.Substring(li_pos + 1);
                ls_res = ls_res.Substring(0, li_pos);
            } else
            {
                ls_res = "F25"; 
            }
            // ToUpper makes the mode match case-insensitive. A mode not listed, such as "F24",
            // leaves every check mark as it was.
            switch (ls_res.ToUpper())
            {
                case "PAL":
                case "F25":
                    cms_25fps.Checked = true;
                    cms_30fps.Checked = false;
                    cms_50fps.Checked = false;
                    cms_60fps.Checked = false;
                    // Only the width prefix is tested. 1920 checks the hdhr item and 1280 checks
                    // the hd item; the uhd item is never checked here, and any other width clears
                    // all three sub-items.
                    if (ls_format.StartsWith("1920"))
                    {
                        cms_25fps_hd.Checked = false;
                        cms_25fps_hdhr.Checked = true;
                        cms_25fps_uhd.Checked = false;
                    }
                    else if (ls_format.StartsWith("1280"))
                    {
                        cms_25fps_hd.Checked = true;
                        cms_25fps_hdhr.Checked = false;
                        cms_25fps_uhd.Checked = false;
                    }
                    else
                    {
                        cms_25fps_hd.Checked = false;
                        cms_25fps_hdhr.Checked = false;
                        cms_25fps_uhd.Checked = false;
                    }
                    break;
                case "NTSC":
                case "F30":
                    cms_25fps.Checked = false;
                    cms_30fps.Checked = true;
                    cms_50fps.Checked = false;
                    cms_60fps.Checked = false;
                    if (ls_format.StartsWith("1920"))
                    {
                        cms_30fps_hd.Checked = false;
                        cms_30fps_hdhr.Checked = true;
                        cms_30fps_uhd.Checked = false;
                    }
                    else if (ls_format.StartsWith("1280"))
                    {
                        cms_30fps_hd.Checked = true;
                        cms_30fps_hdhr.Checked = false;
                        cms_30fps_uhd.Checked = false;
                    }
                    else
                    {
                        cms_30fps_hd.Checked = false;
                        cms_30fps_hdhr.Checked = false;
                        cms_30fps_uhd.Checked = false;
                    }
                     break;
                case "F50":
                    cms_25fps.Checked = false;
                    cms_30fps.Checked = false;
                    cms_50fps.Checked = true;
                    cms_60fps.Checked = false;
                    // The 50 and 60 fps branches handle only hd and hdhr sub-items.
                    if (ls_format.StartsWith("1920"))
                    {
                        cms_50fps_hd.Checked = false;
                        cms_50fps_hdhr.Checked = true;
                    }
                    else if (ls_format.StartsWith("1280"))
                    {
                        cms_50fps_hd.Checked = true;
                        cms_50fps_hdhr.Checked = false;
                    }
                    else
                    {
                        cms_50fps_hd.Checked = false;
                        cms_50fps_hdhr.Checked = false;
                    }
                    break;
                case "F60":
                    cms_25fps.Checked = false;
                    cms_30fps.Checked = false;
                    cms_50fps.Checked = false;
                    cms_60fps.Checked = true;
                    if (ls_format.StartsWith("1920"))
                    {
                        cms_60fps_hd.Checked = false;
                        cms_60fps_hdhr.Checked = true;
                    }
                    else if (ls_format.StartsWith("1280"))
                    {
                        cms_60fps_hd.Checked = true;
                        cms_60fps_hdhr.Checked = false;
                    }
                    else
                    {
                        cms_60fps_hd.Checked = false;
                        cms_60fps_hdhr.Checked = false;
                    }
                    break;
            }
        }
        private void cms_Click(object sender, EventArgs e)
        {
            // This handler is shared by the menu items and decides only from substrings of the
            // clicked item's Name. A top-level item such as cms_25fps contains no "hd", so it
            // leaves the quality unchanged.
            string ls_name = ((System.Windows.Forms.ToolStripMenuItem)sender).Name;

            if (ls_name.Contains("25fps"))
            {
                // "uhd" and "hdhr" both contain "hd", so they must be tested before plain "hd".
                // The uhd item writes the same 1080p string as hdhr.
                if (ls_name.Contains("uhd"))
                    is_videoQuality = "PAL 1920x1080p";
                else if (ls_name.Contains("hdhr"))
                    is_videoQuality = "PAL 1920x1080p";
                else if (ls_name.Contains("hd"))
                    is_videoQuality = "PAL 1280x720p";
            }
            else if (ls_name.Contains("50fps"))
            {
                if (ls_name.Contains("hdhr"))
                    is_videoQuality = "F50 1920x1080p";
                else if (ls_name.Contains("hd"))
                    is_videoQuality = "F50 1280x720p";
            }
            else if (ls_name.Contains("30fps"))
            {
                // For example, cms_30fps_hdhr yields "NTSC 1920x1080p", which the Opening handler
                // reads back as the NTSC mode at width 1920.
                if (ls_name.Contains("uhd"))
                    is_videoQuality = "NTSC 1920x1080p";
                else if (ls_name.Contains("hdhr"))
                    is_videoQuality = "NTSC 1920x1080p";
                else if (ls_name.Contains("hd"))
                    is_videoQuality = "NTSC 1280x720p";
            }
            else if (ls_name.Contains("60fps"))
            {
                if (ls_name.Contains("hdhr"))
                    is_videoQuality = "F60 1920x1080p";
                else if (ls_name.Contains("hd"))
                    is_videoQuality = "F60 1280x720p";
            }
        }

        #region Event_Handlen
        // Event Handling

        private void cbx_recPauseEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made while the form is loading its values are ignored, so only user edits
            // set the dirty flag.
            if (ib_formLoading) return;

            ib_dirty = true;
        }

        private void btn_httpSetup_Click(object sender, EventArgs e)
        {
            // The dialog receives the options by ref. The current values are copied before
            // ShowDialog so they can be compared with ix_options afterwards.
            PelnoVo_HTTPsetup dlg = new PelnoVo_HTTPsetup(ref ix_options, m_parentForm);
            bool lb_authenticate = ix_options.httpAuthenticate;
            bool lb_authenticateLocal = ix_options.httpAuthenticateLocal;
            string ls_user = ix_options.httpUser;
            string ls_password = ix_options.httpPasswd;
            string ls_baseUrl = ix_options.httpBaseUrl;
            dlg.ShowDialog();
            // Changes are saved and applied only when the dialog returns Yes.
            if (dlg.DialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                bool lb_changed = false;
                if (ix_options.httpAuthenticate != lb_authenticate)
                {
                    // The authentication flags are saved and pushed straight to the running
                    // server's httpd object, with no listener restart.
                    ix_options.saveOption("httpAuthenticate");
                    DVCi2HDmain x = (DVCi2HDmain)m_parentForm;
                    x.httpd.authenticate = ix_options.httpAuthenticate;
                }
                if (ix_options.httpAuthenticateLocal != lb_authenticateLocal)
                {
                    ix_options.saveOption("httpAuthenticateLocal");
                    DVCi2HDmain x = (DVCi2HDmain)m_parentForm;
                    x.httpd.authenticateLocal = ix_options.httpAuthenticateLocal;
                }
                if (ix_options.httpBaseUrl != ls_baseUrl)
                {
                    // The base URL is saved under the key "httpUrl". It is the only change that
                    // sets lb_changed and leads to a listener restart.
                    ix_options.saveOption("httpUrl");
                    lb_changed = true;
                }
                // When the user name changes, both name and password are saved; the old user is
                // removed and the new one is added with the current password.
                if (ix_options.httpUser != ls_user)
                {
                    ix_options.saveOption("httpUser");
                    ix_options.saveOption("httpPasswd");
                    DVCi2HDmain x = (DVCi2HDmain)m_parentForm;
                    x.httpd.removeUser(ls_user);
                    x.httpd.addUser(ix_options.httpUser, ix_options.httpPasswd);
                } else if (ix_options.httpPasswd != ls_password)
                {
                    // For a password-only change, addUser is called again with the unchanged name
                    // and the new password.
                    ix_options.saveOption("httpPasswd");
                    DVCi2HDmain x = (DVCi2HDmain)m_parentForm;
                    x.httpd.addUser(ls_user, ix_options.httpPasswd);
                }
                if (lb_changed)
                {
                    DVCi2HDmain x = (DVCi2HDmain)m_parentForm;
                    // The restart runs once, after all the options have been saved.
                    x.wf_StartHttpListener(true);
                }
            }
        }
        #endregion
    }
}
