using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PelnoVo.DVCiHD
{
    public partial class setup_ipsrc2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// The options the dialog reads and writes; the caller passes its own instance.
        /// </summary>
        public dvrOptions ix_options;
        /// <summary>
        /// False leaves the four channel name boxes read only.
        /// </summary>
        public bool allowChannelNameEdit;
        public int noEncodeChannels;
        /// <summary>
        /// The caller's source list, one "IDENT : description" entry per source.
        /// </summary>
        public ComboBox.ObjectCollection availableSources;

        /// <summary>
        /// True shows the four channel slots, false the single slot. A caller that does not set it
        /// gets the four slots, which also hold a single ident in slot 1.
        /// </summary>
        public bool isMultiChannel
        {
            get { return m_isMulti; }
            set { m_isMulti = value; }
        }

        /// <summary>
        /// In: the current ident ("IP1", or "SD1,BNK,IP2" for the channel slots). Out: the ident
        /// built from the slots when the dialog was finished.
        /// </summary>
        public string selectedEncoders
        {
            get { return m_ident; }
            set { m_ident = value; }
        }

        public Form parentMasterForm
        {
            get { return m_parentMasterForm; }
            set { m_parentMasterForm = value; }
        }

        public bool updated
        {
            get { return m_updated; }
        }

        private bool m_isMulti = true;
        private string m_ident = "";
        private Form m_parentMasterForm;
        private bool ib_updated;

        /// <summary>
        /// Every change marks the dialog updated and asks the timer for one conflict check.
        /// </summary>
        private bool m_updated
        {
            get { return ib_updated; }
            set
            {
                ib_updated = value;
                m_updateCheckFlag = true;
            }
        }

        private bool m_updateCheckFlag;
        private bool ib_formLoading;
        private bool ib_setupDirty;
        private bool ib_setupTitleLayerDirty;
        private bool ib_channelNamesChanged;
        private bool ib_showAllSetup = false;

        private int ii_setupChannel;
        private string m_sourceName = "";

        private string m_sourceConfigFile = "";
        private string m_sourceServiceSHM = "";
        private string m_sourceOverlaySHM = "";
        private string m_sourceTitleLayer = "";

        private Label[] m_sourceChannels;
        private Color m_sourceOKColour = Color.LightGreen;
        private Color m_sourceHWFaultColour = Color.Orange;
        private Color m_sourceNotAvailableColour = Color.Silver;

        private bool gx_MouseDown;
        private Point gx_MouseDownLocation;
        private Point gx_ObjectLocation;

        public setup_ipsrc2()
        {
            InitializeComponent();

            m_sourceChannels = new Label[] {
                st_src_1, st_src_2, st_src_3, st_src_4, st_src_5, st_src_6, st_src_7, st_src_8,
                st_src_9, st_src_10, st_src_11, st_src_12, st_src_13, st_src_14, st_src_15, st_src_16,
                st_src_17, st_src_18, st_src_19, st_src_20, st_src_21, st_src_22, st_src_23, st_src_24,
                st_src_25, st_src_26, st_src_27, st_src_28, st_src_29, st_src_30, st_src_31, st_src_32 };
        }

        /// <summary>
        /// Fills the source labels from availableSources, the slots from selectedEncoders and the
        /// channel names from the options.
        /// </summary>
        private void setup_ipsrc2_Load(object sender, EventArgs e)
        {
            ib_formLoading = true;

            int n = 0;
            if (availableSources != null)
            {
                foreach (object item in availableSources)
                {
                    if (n >= m_sourceChannels.Length) break;

                    string entry = item.ToString();
                    int pos = entry.IndexOf(':');
                    string ident = (pos > 0) ? entry.Substring(0, pos).Trim() : entry.Trim();

                    Label lbl = m_sourceChannels[n++];
                    lbl.Text = ident;
                    if (entry.Contains("HW FAULT"))
                    {
                        lbl.BackColor = m_sourceHWFaultColour;
                    }
                    else if (entry.Contains("Not Licensed") || entry.Contains("N/A"))
                    {
                        lbl.BackColor = m_sourceNotAvailableColour;
                    }
                    else
                    {
                        lbl.BackColor = m_sourceOKColour;
                    }
                    tt_helper.SetToolTip(lbl, getCaptureDeviceFromSource(ident));
                    lbl.Visible = true;

                    if (!ident.StartsWith("SW"))
                    {
                        ddlb_sw_alt1.Items.Add(ident);
                        ddlb_sw_alt2.Items.Add(ident);
                        ddlb_sw_alt3.Items.Add(ident);
                        ddlb_sw_alt4.Items.Add(ident);
                    }
                }
            }
            for (; n < m_sourceChannels.Length; n++)
            {
                m_sourceChannels[n].Text = "";
                m_sourceChannels[n].Visible = false;
            }

            // The urls already configured for the IP sources are offered as "other" sources.
            for (int i = 1; i <= 12; i++)
            {
                tbl_rtspConfig cfg = getConfigFromSource("IP" + i.ToString());
                if (cfg != null && cfg.url != "" && !ddlb_other.Items.Contains(cfg.url))
                {
                    ddlb_other.Items.Add(cfg.url);
                }
            }

            gb_1.Visible = m_isMulti;
            gb_2.Visible = m_isMulti;
            gb_3.Visible = m_isMulti;
            gb_4.Visible = m_isMulti;
            btn_finished.Visible = m_isMulti;
            btn_cancel.Visible = m_isMulti;
            gb_s1.Visible = !m_isMulti;
            btn_finishedSingle.Visible = !m_isMulti;
            btn_cancelSingle.Visible = !m_isMulti;

            string[] idents = (m_ident == null ? "" : m_ident).Split(',');
            if (m_isMulti)
            {
                Label[] names = { st_name1, st_name2, st_name3, st_name4 };
                Label[] holders = { st_nameHolder1, st_nameHolder2, st_nameHolder3, st_nameHolder4 };
                Button[] configs = { btn_configSource1, btn_configSource2, btn_configSource3, btn_configSource4 };
                Button[] clears = { btn_clearSource1, btn_clearSource2, btn_clearSource3, btn_clearSource4 };
                for (int i = 0; i < 4; i++)
                {
                    string s = (i < idents.Length) ? idents[i].Trim() : "";
                    bool assigned = (s != "" && s != "BNK");
                    names[i].Text = s;
                    holders[i].Text = assigned ? s : "";
                    configs[i].Visible = assigned && (ib_showAllSetup || s.StartsWith("IP") || s.StartsWith("SW"));
                    clears[i].Visible = assigned;
                    if (assigned) hideSourceLabel(s);
                }
            }
            else
            {
                string s = idents[0].Trim();
                st_name1Single.Text = s;
                btn_configSource1single.Visible = (s != "") && (ib_showAllSetup || s.StartsWith("IP") || s.StartsWith("SW"));
                btn_clearSingle1.Visible = (s != "");
                if (s != "") hideSourceLabel(s);
            }

            sle_channelName1.Text = ix_options.gs_channelNames[0];
            sle_channelName2.Text = ix_options.gs_channelNames[1];
            sle_channelName3.Text = ix_options.gs_channelNames[2];
            sle_channelName4.Text = ix_options.gs_channelNames[3];
            sle_channelName1.ReadOnly = !allowChannelNameEdit;
            sle_channelName2.ReadOnly = !allowChannelNameEdit;
            sle_channelName3.ReadOnly = !allowChannelNameEdit;
            sle_channelName4.ReadOnly = !allowChannelNameEdit;

            m_updated = false;
            ib_channelNamesChanged = false;
            ib_setupDirty = false;
            ib_formLoading = false;
        }

        private void hideSourceLabel(string aSource)
        {
            for (int i = 0; i < m_sourceChannels.Length; i++)
            {
                if (m_sourceChannels[i].Text == aSource)
                {
                    m_sourceChannels[i].Visible = false;
                    break;
                }
            }
        }

        /// <summary>
        /// The config button of a channel slot opens the setup panel for the source in that slot.
        /// </summary>
        private void btn_configSource_Click(object sender, EventArgs e)
        {
            if (sender == btn_configSource1) showConfig(st_name1.Text);
            else if (sender == btn_configSource2) showConfig(st_name2.Text);
            else if (sender == btn_configSource3) showConfig(st_name3.Text);
            else if (sender == btn_configSource4) showConfig(st_name4.Text);
        }

        /// <summary>
        /// The stored config of an IP1 to IP12 or SW1 to SW4 source, null for any other name.
        /// </summary>
        private tbl_rtspConfig getConfigFromSource(string aSource)
        {
            switch (aSource)
            {
                case "IP1": return ix_options.gx_encoder_rtsp1;
                case "IP2": return ix_options.gx_encoder_rtsp2;
                case "IP3": return ix_options.gx_encoder_rtsp3;
                case "IP4": return ix_options.gx_encoder_rtsp4;
                case "IP5": return ix_options.gx_encoder_rtsp5;
                case "IP6": return ix_options.gx_encoder_rtsp6;
                case "IP7": return ix_options.gx_encoder_rtsp7;
                case "IP8": return ix_options.gx_encoder_rtsp8;
                case "IP9": return ix_options.gx_encoder_rtsp9;
                case "IP10": return ix_options.gx_encoder_rtsp10;
                case "IP11": return ix_options.gx_encoder_rtsp11;
                case "IP12": return ix_options.gx_encoder_rtsp12;
                case "SW1": return ix_options.gx_encoder_sw1;
                case "SW2": return ix_options.gx_encoder_sw2;
                case "SW3": return ix_options.gx_encoder_sw3;
                case "SW4": return ix_options.gx_encoder_sw4;
            }
            return null;
        }

        /// <summary>
        /// Loads the setup panel (panel_setup for IP sources, panel_swSetup for SW sources) from
        /// the stored config of aSource, and makes aSource the source the apply buttons write.
        /// </summary>
        private void cf_setupReset(int aChannel, string aSource)
        {
            ib_formLoading = true;

            ii_setupChannel = aChannel;
            m_sourceName = aSource;

            tbl_rtspConfig cfg = getConfigFromSource(aSource);
            if (cfg != null)
            {
                if (aSource.StartsWith("SW"))
                {
                    ddlb_sw_alt1.Text = cfg.url1;
                    ddlb_sw_alt2.Text = cfg.url2;
                    ddlb_sw_alt3.Text = cfg.url3;
                    ddlb_sw_alt4.Text = cfg.url4;
                    ddlb_titleLayer1.Text = (cfg.url1_titleOverride == 0) ? "-" : cfg.url1_titleOverride.ToString();
                    ddlb_titleLayer2.Text = (cfg.url2_titleOverride == 0) ? "-" : cfg.url2_titleOverride.ToString();
                    ddlb_titleLayer3.Text = (cfg.url3_titleOverride == 0) ? "-" : cfg.url3_titleOverride.ToString();
                    ddlb_titleLayer4.Text = (cfg.url4_titleOverride == 0) ? "-" : cfg.url4_titleOverride.ToString();
                    cbx_16x9_swIn1.Checked = (cfg.aspectRatio1 == "16x9");
                    cbx_16x9_swIn2.Checked = (cfg.aspectRatio2 == "16x9");
                    cbx_16x9_swIn3.Checked = (cfg.aspectRatio3 == "16x9");
                    cbx_16x9_swIn4.Checked = (cfg.aspectRatio4 == "16x9");
                    btn_config_swInput1.Visible = cfg.url1.StartsWith("IP");
                    btn_config_swInput2.Visible = cfg.url2.StartsWith("IP");
                    btn_config_swInput3.Visible = cfg.url3.StartsWith("IP");
                    btn_config_swInput4.Visible = cfg.url4.StartsWith("IP");
                    cf_setupSW_rebuildDefaultList();
                    ddlb_sw_default.Text = cfg.url;
                }
                else
                {
                    if (cfg.sourceType == "PelnoVo DVCi")
                    {
                        rb_dvci.Checked = true;
                    }
                    else if (cfg.sourceType == "PelnoVo DVR")
                    {
                        rb_dvri.Checked = true;
                    }
                    else
                    {
                        rb_custom.Checked = true;
                    }
                    ddlb_other.SelectedIndex = 0;
                    sle_srcIPAddress.Text = cfg.ipAddress;
                    sle_url.Text = cfg.url;
                    sle_friendlyName.Text = cfg.friendlyName;
                    ddlb_alt1.Text = (cfg.url1 == "") ? "None" : cfg.url1;
                    ddlb_alt2.Text = (cfg.url2 == "") ? "None" : cfg.url2;
                    ddlb_alt3.Text = (cfg.url3 == "") ? "None" : cfg.url3;
                    ddlb_alt4.Text = (cfg.url4 == "") ? "None" : cfg.url4;
                    ddlb_src_titleLayer.Text = "-";
                }
            }

            m_sourceConfigFile = "";
            ib_setupDirty = false;
            ib_setupTitleLayerDirty = false;
            ib_formLoading = false;
        }

        /// <summary>
        /// True when no two channels that hold a source (or "BNK") have the same name.
        /// </summary>
        private bool checkChannelNames()
        {
            Label[] slots = { st_name1, st_name2, st_name3, st_name4 };
            TextBox[] names = { sle_channelName1, sle_channelName2, sle_channelName3, sle_channelName4 };

            for (int i = 0; i < 4; i++)
            {
                if (slots[i].Text == "") continue;
                for (int j = i + 1; j < 4; j++)
                {
                    if (slots[j].Text == "") continue;
                    if (names[i].Text == names[j].Text)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The description that follows the source's ident in availableSources, e.g. " : HDMI
        /// Source" for "HDMI1", or "" when the source is not listed.
        /// </summary>
        private string getCaptureDeviceFromSource(string aSource)
        {
            if (availableSources == null) return "";

            foreach (object item in availableSources)
            {
                string entry = item.ToString();
                int pos = entry.IndexOf(':');
                if (pos > 0 && entry.Substring(0, pos).Trim() == aSource)
                {
                    return entry.Substring(pos - 1);
                }
            }
            return "";
        }

        /// <summary>
        /// The ident the slots show: the single slot's source, or the channel slots joined with
        /// commas up to the first empty one ("SD1,BNK,IP2").
        /// </summary>
        private string getIdentStringFromVisual()
        {
            if (!m_isMulti)
            {
                return st_name1Single.Text;
            }

            string ident = "";
            Label[] slots = { st_name1, st_name2, st_name3, st_name4 };
            for (int i = 0; i < 4; i++)
            {
                if (slots[i].Text == "") break;
                ident = (ident == "") ? slots[i].Text : ident + "," + slots[i].Text;
            }
            return ident;
        }

        /// <summary>
        /// True when the point (a dragged label's top-left corner) lies inside the box.
        /// </summary>
        private bool isInsideBox(Point aPoint, Control aBox)
        {
            return aBox.Bounds.Contains(aPoint);
        }
    }

}

namespace PelnoVoIPCCU
{
    using System.Windows.Forms;

    /// <summary>
    /// Shows or hides a control's window the way AnimateWindow does (AW_HIDE hides, anything else
    /// shows), without the slide; the AW_FLAG values (SWInt.cs) as int constants.
    /// </summary>
    public static class Util
    {
        public const int AW_HOR_POSITIVE = (int)PelnoVo.AW_FLAG.AW_HOR_POSITIVE;
        public const int AW_HOR_NEGATIVE = (int)PelnoVo.AW_FLAG.AW_HOR_NEGATIVE;
        public const int AW_HIDE = (int)PelnoVo.AW_FLAG.AW_HIDE;
        public const int AW_ACTIVATE = (int)PelnoVo.AW_FLAG.AW_ACTIVATE;
        public const int AW_SLIDE = (int)PelnoVo.AW_FLAG.AW_SLIDE;

        public static bool AnimateWindow(IntPtr hWnd, int time, int flags)
        {
            Control c = Control.FromHandle(hWnd);
            if (c == null) return false;
            c.Visible = (flags & AW_HIDE) == 0;
            return true;
        }
    }
}
