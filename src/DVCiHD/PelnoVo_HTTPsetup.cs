/*
 * Lets the user edit the HTTP listener settings held in a dvrOptions object: user authentication,
 * localhost authentication, HTTPS, listener port, user name and password. The constructor copies
 * the current option values into snapshot fields and fills the controls through cb_reset_Click.
 * Any edit marks the form dirty, which stops the heartbeat timer and shows the TEST button. TEST
 * pushes what differs from the snapshot either to the running listener or, when the URL changed,
 * into the options and then restarts the listener. APPLY writes every value into the options and
 * closes with DialogResult.Yes; while the form is clean, a timer animates whether the listener is
 * up.
 */
using System;
using System.Windows.Forms;
using System.IO;

using PelnoVo.HttpdNG;
using PelnoVo.DVCiHD.Properties;

namespace PelnoVo.DVCiHD
{
    public partial class PelnoVo_HTTPsetup : Form
    {
        /// <summary>
        /// Options shared with the caller; APPLY and TEST write into it, and RESET reads from it.
        /// </summary>
        dvrOptions m_app_options;
        /// <summary>
        /// Set by any edit and cleared by RESET; APPLY does nothing while it is false.
        /// </summary>
        bool ib_dirty;
        /// <summary>
        /// Must be a DVCi2HDmain, because the heartbeat and TEST cast it to reach its httpd
        /// listener and restart method.
        /// </summary>
        Form m_parentMainWindow;
        /// <summary>
        /// Heartbeat phase; each tick flips it so the two images of the current state alternate.
        /// </summary>
        bool m_sequenceStart=true;
        /// <summary>
        /// Snapshot of the values last applied to the listener; TEST compares the controls against
        /// these to find what changed.
        /// </summary>
        bool m_bAuthenticate;
        bool m_bAuthenticateLocal;
        String m_sUser;
        String m_sPass;
        String m_sUrl;

        public PelnoVo_HTTPsetup( ref dvrOptions aOptions, Form aParent )
        {
            m_app_options = aOptions;
            m_parentMainWindow = aParent;

            InitializeComponent();



            // Closing through the title bar without APPLY reports Cancel.
            this.DialogResult = DialogResult.Cancel;


            m_bAuthenticate = m_app_options.httpAuthenticate;
            m_bAuthenticateLocal = m_app_options.httpAuthenticateLocal;
            m_sUser = m_app_options.httpUser;
            m_sPass = m_app_options.httpPasswd;
            m_sUrl = m_app_options.httpBaseUrl;

            // Fills the controls from the options; the events this fires mark the form dirty, but
            // reset ends by marking it clean again.
            cb_reset_Click( null, null );


        }

        private void cb_close_Click( object sender, EventArgs e )
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();

        }

        /// <summary>
        /// Reloads every control from the options, undoing unapplied edits; cf_makeDirty(false)
        /// must stay last because each control assignment above fires a change handler that sets
        /// the form dirty.
        /// </summary>
        private void cb_reset_Click( object sender, EventArgs e )
        {
            cbx_authenticate.Checked = m_app_options.httpAuthenticate;
            // HTTPS is inferred from the stored URL rather than kept as its own option.
            cbx_https.Checked = m_app_options.httpBaseUrl.ToLower().Contains( "https" );
            // The checkbox is the inverse of httpAuthenticateLocal: checked means localhost
            // clients skip authentication.
            cbx_local_allow.Checked = !m_app_options.httpAuthenticateLocal;
           
            if ( cbx_https.Checked )
            {
                btn_createCertificate.Visible = true;
            }
            else
            {
                btn_createCertificate.Visible = false;
            }

            // When localhost must authenticate, general authentication is forced on and locked,
            // the same rule cbx_local_allow_CheckedChanged keeps.
            if ( !cbx_local_allow.Checked )
            {
                cbx_authenticate.Checked = true;
                cbx_authenticate.Enabled = false;
            }
            else
            {
                cbx_authenticate.Enabled = true;
            }

            int index = m_app_options.httpBaseUrl.LastIndexOf( ':' );

            if ( index > 0 )
            {
                string sPort = m_app_options.httpBaseUrl.Substring( index + 1, m_app_options.httpBaseUrl.Length - index - 2 );
                sle_port.Text = sPort;
            }
            else
            {
                sle_port.Text = "8080";
            }



            sle_user.Text = m_app_options.httpUser;
            sle_passwd.Text = m_app_options.httpPasswd;
            cf_makeDirty( false );
        }

        /// <summary>
        /// Switches between edit mode (timer stopped, heart hidden, TEST shown) and monitor mode
        /// (timer running, heart shown with its image cleared until the next tick, TEST hidden).
        /// </summary>
        private void cf_makeDirty( bool bDirty )
        {
            if ( bDirty )
            {
                ib_dirty = true;
                t_heartbeat.Enabled = false;
                pb_heart.Visible = false;
                btn_test.Visible = true;
            }
            else
            {
                ib_dirty = false;
                t_heartbeat.Enabled = true;
                pb_heart.Visible = true;
                pb_heart.BackgroundImage = null;
                btn_test.Visible = false;
            }
        }

        /// <summary>
        /// Copies every control into the options, whether or not it changed, then closes with Yes;
        /// with no edits the click is ignored and the dialog stays open.
        /// </summary>
        private void cb_apply_Click( object sender, EventArgs e )
        {
            if ( ib_dirty )
            {
                m_app_options.httpAuthenticate = cbx_authenticate.Checked;
                m_app_options.httpUser = sle_user.Text;
                m_app_options.httpPasswd = sle_passwd.Text;
                m_app_options.httpAuthenticateLocal = !cbx_local_allow.Checked;

                int port = 8080;

                try
                {
                    // Non-numeric or empty text throws here and falls to the catch; numbers below
                    // 2000 or above 65530 are also replaced by 8080 after a warning.
                    port = Convert.ToInt32( sle_port.Text );

                    if ( port < 2000 || port > 65530 )
                    {
                        MessageBox.Show( "Invalid PORT number <" + sle_port.Text + "> Using 8080 instead", "HTTP LISTENER PORT", MessageBoxButtons.OK );
                        port = 8080;
                    }
                }

                catch
                {
                    MessageBox.Show( "Invalid PORT number <" + sle_port.Text + "> Using 8080 instead", "HTTP LISTENER PORT", MessageBoxButtons.OK );
                    port = 8080;
                }

                // The URL is rebuilt with a "*" host, so any host in the previous URL is not kept.
                if ( cbx_https.Checked )
                {
                    m_app_options.httpBaseUrl = "https://*:" + port + "/";
                }
                else
                {
                    m_app_options.httpBaseUrl = "http://*:" + port + "/";
                }


                this.DialogResult = DialogResult.Yes;

                this.Close();
            }

        }

        private void sle_user_TextChanged( object sender, EventArgs e )
        {
            cf_makeDirty( true );
        }

        private void sle_passwd_TextChanged( object sender, EventArgs e )
        {
            cf_makeDirty( true );
        }

        private void cbx_authenticate_CheckedChanged( object sender, EventArgs e )
        {
            cf_makeDirty( true );
        }

        private void cbx_https_CheckedChanged( object sender, EventArgs e )
        {
            if ( cbx_https.Checked )
            {
                btn_createCertificate.Visible = true;
            }
            else
            {
                btn_createCertificate.Visible = false;
            }

            cf_makeDirty( true );
        }

        private void sle_port_TextChanged( object sender, EventArgs e )
        {
            cf_makeDirty( true );
        }

        private void cbx_local_allow_CheckedChanged( object sender, EventArgs e )
        {
            if ( !cbx_local_allow.Checked )
            {
                cbx_authenticate.Checked = true;
                cbx_authenticate.Enabled = false;
            }
            else
            {
                cbx_authenticate.Enabled = true;
            }

            cf_makeDirty( true );
        }

        private void pb_heart_Click( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// Runs every 1500 ms while the form is clean. A listening httpd alternates blank and green
        /// hearts; a missing or stopped one alternates broken and red.
        /// </summary>
        private void t_heartbeat_Tick( object sender, EventArgs e )
        {
            PelnoVoHTTPListener httpd = ( ( DVCi2HDmain )m_parentMainWindow ).httpd;

            if ( httpd != null && httpd.httpdIsListening() )
            {
                if ( m_sequenceStart )
                {
                    pb_heart.BackgroundImage = Resources.heart_blank_32;
                }
                else
                {
                    pb_heart.BackgroundImage = Resources.heart_green_32;
                }
                m_sequenceStart = !m_sequenceStart;
                return;
            }

            if ( m_sequenceStart )
            {
                pb_heart.BackgroundImage = Resources.heart_broken_32;
            }
            else
            {
                pb_heart.BackgroundImage = Resources.heart_red_32;
            }

            m_sequenceStart = !m_sequenceStart;
        }

        /// <summary>
        /// Applies the edits to the live server without closing the dialog. ib_dirty is left
        /// unchanged, so APPLY still writes all the options afterwards.
        /// </summary>
        private void btn_test_Click( object sender, EventArgs e )
        {
            bool bStartHttp = false; ;

            // Stopped so the heartbeat does not poll the listener while it is being changed or
            // restarted.
            t_heartbeat.Enabled = false;



            // Same port validation as APPLY, falling back to 8080.
            int port = 8080;

            try
            {
                port = Convert.ToInt32( sle_port.Text );

                if ( port < 2000 || port > 65530 )
                {
                    MessageBox.Show( "Invalid PORT number <" + sle_port.Text + "> Using 8080 instead", "HTTP LISTENER PORT", MessageBoxButtons.OK );
                    port = 8080;
                }
            }

            catch
            {
                MessageBox.Show( "Invalid PORT number <" + sle_port.Text + "> Using 8080 instead", "HTTP LISTENER PORT", MessageBoxButtons.OK );
                port = 8080;
            }

            String sUrl;

            if ( cbx_https.Checked )
            {
                sUrl = "https://*:" + port + "/";
            }
            else
            {
                sUrl = "http://*:" + port + "/";
            }

            // A changed URL needs a new listener, so it is saved at once and every later change
            // goes into the options instead of the running listener.
            if ( sUrl != m_sUrl )
            {
                m_app_options.httpBaseUrl = m_sUrl = sUrl;
                m_app_options.saveOption( "httpUrl" );
                bStartHttp = true;
            }


            if ( cbx_authenticate.Checked != m_bAuthenticate )
            {
                if ( bStartHttp )
                {
                    m_app_options.httpAuthenticate = m_bAuthenticate = cbx_authenticate.Checked;
                }
                else
                {
                    // Without a restart the running listener is updated in place.
                    PelnoVoHTTPListener httpd = ( ( DVCi2HDmain )m_parentMainWindow ).httpd;
                    httpd.authenticate = m_bAuthenticate = cbx_authenticate.Checked;
                }
            }


            if ( ( !cbx_local_allow.Checked ) != m_bAuthenticateLocal )
            {
                if ( bStartHttp )
                {
                    m_app_options.httpAuthenticateLocal = m_bAuthenticateLocal = !cbx_local_allow.Checked;
                }
                else
                {
                    PelnoVoHTTPListener httpd = ( ( DVCi2HDmain )m_parentMainWindow ).httpd;
                    httpd.authenticateLocal = m_bAuthenticateLocal = !cbx_local_allow.Checked;
                }
            }

            // A changed name replaces the account as a whole, so the password is taken along with
            // it; on the live listener the old user is removed before the new one is added.
            if ( sle_user.Text != m_sUser )
            {
                if ( bStartHttp )
                {
                    m_app_options.httpUser = m_sUser = sle_user.Text;
                    m_app_options.httpPasswd = m_sPass = sle_passwd.Text;
                    m_app_options.saveOption( "httpUser" );
                    m_app_options.saveOption( "httpPasswd" );
                }
                else
                {
                    PelnoVoHTTPListener httpd = ( ( DVCi2HDmain )m_parentMainWindow ).httpd;
                    httpd.removeUser( m_sUser );
                    m_sUser = sle_user.Text;
                    m_sPass = sle_passwd.Text;
                    httpd.addUser( m_sUser, m_sPass );
                }
            }
            else if ( sle_passwd.Text != m_sPass )
            {
                m_sPass = sle_passwd.Text;

                if ( bStartHttp )
                {
                   
                    m_app_options.httpPasswd = sle_passwd.Text;
                    m_app_options.saveOption( "httpPasswd" );
                }
                else
                {
                    PelnoVoHTTPListener httpd = ( ( DVCi2HDmain )m_parentMainWindow ).httpd;
                    httpd.addUser( m_sUser, m_sPass );
                }
            }


            // The restart happens after all option values are set, so every change made above is
            // already in the options when wf_StartHttpListener runs.
            if ( bStartHttp )
            {
                ( ( DVCi2HDmain )m_parentMainWindow ).wf_StartHttpListener( true );
            }

            // Returns to monitor mode without clearing ib_dirty, unlike cf_makeDirty(false).
            btn_test.Visible = false;
            pb_heart.Visible = true;

            t_heartbeat.Enabled = true;
        }

        private void btn_createCertificate_Click( object sender, EventArgs e )
        {

            // The certificate folder is CertDir under the application's startup folder, as the
            // message tells the user.
            String sAppPath = Application.StartupPath;
            String sCertPath = Path.Combine( sAppPath, "CertDir" );

            MessageBox.Show( "We will attempt to create a local HTTPS " +
                "certificate in the folder " + sCertPath + "\n" +
                            "This will then be loaded into the LocalMachine.\n\n" +
                            "If this does not work then you should externally create a valid local SSL certificate\n" +
                            "and register it for the DVR application to allow HTTPS", "CERT GEN", MessageBoxButtons.OK );


            PelnoVoHTTPListener.CreateInstallCert( 1, "", "PelnoVo Marine" );
        }
    }
}
