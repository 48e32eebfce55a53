/*
 * Scans the machine for video capture sources, records which source feeds each input slot of the
 * form, and returns a text log of what it found. License checks decide how many IP-stream and
 * software-source slots get their configured addresses, and those slot fields are filled before
 * any hardware is listed. The device list from dvrOS_instance is then walked once. Each filter
 * name is routed by its model key into the SD, HD or HDMI slot fields, and small bit masks track
 * which slots are already taken during the scan. Finally, short IP and software entries are
 * resolved through getSourceURLFromIdent. All results end up in the m_capture* fields of the
 * partial DVCi2HDmain class.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using PelnoVo;
using System.Management;
using System.Management.Automation;
using System.Timers;

namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {
        /// <summary>
        /// Fills the m_capture* slot fields from licenses, options and the detected hardware. It
        /// returns a CRLF-separated log with one line per decision, such as "SD1: " or
        /// "NotAssigned: " followed by the filter name. Slot assignment depends on the order in
        /// which filters are returned, because the first claimant of a free slot takes it. When the
        /// capture library fails to initialise, the log is replaced by a single error line. Only
        /// the IP/software resolution at the end still runs in that case, on whatever values those
        /// fields already held.
        /// </summary>
        private string scanCaptureDevices()
        {
            // Log text built up through the scan; each appended entry ends with CRLF, so the
            // result reads as one decision per line.
            string rStr = "";
            // Stored on the form; nothing later in this method reads it. It runs before the
            // capture library is opened, so it happens whether or not init succeeds.
            m_sBlackMagicIProDetected = checkForIntensityProBlackMagic();

            // Opened against this form's window handle. The object is only used between init() and
            // shutdown() below and is dropped afterwards.
            dvrOS_instance devs = new dvrOS_instance(this.Handle, 1024);
            // Every license check and hardware step lives inside this branch. A failed init
            // therefore leaves the IP, software and device slot fields exactly as they were before
            // this call.
            if (devs.init())
            {
                // One license object serves every check below. Each cf_checkLicense call takes
                // m_licenseInfo by ref, and only a result of exactly 1 counts as granted.
                PelnoVoLicense lic = new PelnoVoLicense();
                // Any one of three keys grants the single-channel tier; the || short-circuits, so
                // later keys are not checked once an earlier one returns 1.
                bool bIP = ((lic.cf_checkLicense(ref m_licenseInfo, "IP1C", false) == 1) || (lic.cf_checkLicense(ref m_licenseInfo, "IP", false) == 1) || (lic.cf_checkLicense(ref m_licenseInfo, "RTSP-IN", false) == 1))  ? true : false;
                // The remaining tier flags each test one key, except bIP4, which also accepts
                // RTSP-QUAD.
                bool bIP2 = (lic.cf_checkLicense(ref m_licenseInfo, "IP2C", false) == 1) ? true : false;
                bool bIP3 = (lic.cf_checkLicense(ref m_licenseInfo, "IP3C", false) == 1) ? true : false;
                bool bIP4 = ((lic.cf_checkLicense(ref m_licenseInfo, "IP4C", false) == 1) || (lic.cf_checkLicense(ref m_licenseInfo, "RTSP-QUAD", false) == 1)) ? true : false;
                bool bIP8 = (lic.cf_checkLicense(ref m_licenseInfo, "IP8C", false) == 1) ? true : false;
                bool bIP12 = (lic.cf_checkLicense(ref m_licenseInfo, "IP12C", false) == 1) ? true : false;

                // All twelve IP slots start as "n/a", so a slot outside the license never keeps an
                // address from an earlier scan. "n/a" is also the marker that the resolution
                // checks at the end skip.
                m_captureIP1 = "n/a";
                m_captureIP2 = "n/a";
                m_captureIP3 = "n/a";
                m_captureIP4 = "n/a";
                m_captureIP5 = "n/a";
                m_captureIP6 = "n/a";
                m_captureIP7 = "n/a";
                m_captureIP8 = "n/a";
                m_captureIP9 = "n/a";
                m_captureIP10 = "n/a";
                m_captureIP11 = "n/a";
                m_captureIP12 = "n/a";
                // Slot 1 is filled by every IP tier, so holding any one of the six flags is
                // enough.
                if (bIP || bIP2 || bIP3 || bIP4 || bIP8 || bIP12)
                {
                    m_captureIP1 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp1);
                }
                // Tiers nest, so a higher count implies the lower slots. For example, IP3C alone
                // fills slots 1, 2 and 3 and leaves slot 4 as "n/a". This chain covers only slots
                // 2 to 4, so IP8C or IP12C without bIP2, bIP3 or bIP4 fills slots 5 to 8 while
                // slots 2 to 4 stay "n/a".
                if (bIP2 || bIP3 || bIP4)
                {
                    m_captureIP2 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp2);
                    if (bIP3 || bIP4)
                    {
                        m_captureIP3 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp3);
                        if (bIP4)
                        {
                            m_captureIP4 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp4);
                        }
                    }
                }
                // The eight- and twelve-channel bank fills slots 5 to 8, and with IP12C also slots
                // 9 to 12, each from its own option entry.
                if (bIP8 || bIP12)
                {
                    m_captureIP5 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp5);
                    m_captureIP6 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp6);
                    m_captureIP7 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp7);
                    m_captureIP8 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp8);
                    if (bIP12)
                    {
                        m_captureIP9 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp9);
                        m_captureIP10 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp10);
                        m_captureIP11 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp11);
                        m_captureIP12 = getDeviceSrcFromIPconfig(m_appOptions.gx_encoder_rtsp12);
                    }
                }

                // Software sources use the same nested tier rule as the IP slots. They read the
                // url member of their option entries directly instead of going through
                // getDeviceSrcFromIPconfig.
                bool bSW1 = (lic.cf_checkLicense(ref m_licenseInfo, "SW1C", false) == 1) ? true : false;
                bool bSW2 = (lic.cf_checkLicense(ref m_licenseInfo, "SW2C", false) == 1) ? true : false;
                bool bSW3 = (lic.cf_checkLicense(ref m_licenseInfo, "SW3C", false) == 1) ? true : false;
                bool bSW4 = (lic.cf_checkLicense(ref m_licenseInfo, "SW4C", false) == 1) ? true : false;
                // These fields are not reset up front; instead every branch of the chain assigns
                // all four, either a url or "n/a". Example: SW2C alone gives SW1 and SW2 their
                // urls, while the else branch below sets SW3 and SW4 to "n/a".
                if (bSW1 || bSW2 || bSW3 || bSW4)
                {
                    m_captureSW1 = m_appOptions.gx_encoder_sw1.url;
                    if (bSW2 || bSW3 || bSW4)
                    {
                        m_captureSW2 = m_appOptions.gx_encoder_sw2.url;
                        if (bSW3 || bSW4)
                        {
                            m_captureSW3 = m_appOptions.gx_encoder_sw3.url;
                            if (bSW4)
                            {
                                m_captureSW4 = m_appOptions.gx_encoder_sw4.url;
                            }
                            else
                            {
                                m_captureSW4 = "n/a";
                            }
                        }
                        else
                        {
                            m_captureSW3 = "n/a";
                            m_captureSW4 = "n/a";
                        }
                    }
                    else
                    {
                        m_captureSW2 = "n/a";
                        m_captureSW3 = "n/a";
                        m_captureSW4 = "n/a";
                    }
                }
                else
                {
                    m_captureSW1 = "n/a";
                    m_captureSW2 = "n/a";
                    m_captureSW3 = "n/a";
                    m_captureSW4 = "n/a";
                }

                // listVideoDevices fills this with a count in nFilters and the entries in
                // filterArray; only the first nFilters entries are read.
                dvrOS_filterList_t devNames = new dvrOS_filterList_t();
                // Per-scan occupancy masks: bit 0x01 is slot 1, 0x02 is slot 2, and so on up to
                // 0x80 for SD slot 8. Sequential assigners store 1, 3, 7 and 15, which are the
                // same masks with the lowest one, two, three or four bits set. This lets both
                // styles share one counter per family.
                int nSDUSED = 0;
                int nHDUSED = 0;
                int nHDMIUSED = 0;

                // The empty string is passed as the first argument. The filter list comes back
                // through the ref parameter, and the bool reports success.
                if (devs.listVideoDevices("", ref devNames))
                {
                    rStr += "listVideoDevices() Found " + devNames.nFilters.ToString() + " Filters!\r\n";
                    // The sixteen hardware slots are reset only when listing succeeded, so a
                    // failed listing keeps the previous scan's assignments in these fields.
                    m_captureHD1 = "n/a";
                    m_captureHD2 = "n/a";
                    m_captureHD3 = "n/a";
                    m_captureHD4 = "n/a";
                    m_captureHDMI1 = "n/a";
                    m_captureHDMI2 = "n/a";
                    m_captureHDMI3 = "n/a";
                    m_captureHDMI4 = "n/a";
                    m_captureSD1 = "n/a";
                    m_captureSD2 = "n/a";
                    m_captureSD3 = "n/a";
                    m_captureSD4 = "n/a";
                    m_captureSD5 = "n/a";
                    m_captureSD6 = "n/a";
                    m_captureSD7 = "n/a";
                    m_captureSD8 = "n/a";
                    // Each filter is handled once, in list order. The first device to claim a slot
                    // keeps it; later claimants are either logged as not used or moved to another
                    // slot, depending on the family.
                    for (int i = 0; i < devNames.nFilters; i++)
                    {
                        // dstr is a working copy used for parsing; every stored slot value uses
                        // the untouched filterArray[i].name.
                        string dstr = devNames.filterArray[i].name;
                        // The returned value is the model key for the switch below. Because dstr
                        // is passed by ref, the call may change it, and the Substring offsets and
                        // the second f_getarg1 call in the cases below act on dstr as it stands
                        // after this call.
                        string devair = fentaVex.f_getarg1(ref dstr);
                        string slotNo = "";
                        string devNo = "";
                        
                        // Model keys not listed here fall to the default case and are only logged.
                        // Each card family finds its input in its own way: by the order found, by
                        // a letter at a fixed position, or by a token read from dstr.
                        switch (devair)
                        {
                            // The code reads no input letter for these models, so they take SD
                            // slots in discovery order through the sequential switch on nSDUSED.
                            case "Osprey-210":
                            case "Osprey-210e":
                            case "Osprey-230":
                            case "Osprey-230e":
                            case "Osprey-260e":
                            case "Osprey-260":
                                // Only the values 0, 1, 3 and 7 advance. Example: the third such
                                // filter sees nSDUSED == 3, takes SD3 and sets 7. If a lettered
                                // card earlier set only bit 0x02, nSDUSED is 2, matches no case,
                                // and this filter is logged as not used.
                                switch (nSDUSED)
                                {
                                    case 0:
                                        nSDUSED = 1;
                                        m_captureSD1 = devNames.filterArray[i].name;
                                        rStr += "SD1: " + m_captureSD1 + "\r\n";
                                        break;
                                    case 1: 
                                        nSDUSED = 3;
                                        m_captureSD2 = devNames.filterArray[i].name;
                                        rStr += "SD2: " + m_captureSD2 + "\r\n";
                                        break;
                                    case 3: 
                                        nSDUSED = 7;
                                        m_captureSD3 = devNames.filterArray[i].name;
                                        rStr += "SD3: " + m_captureSD3 + "\r\n";
                                        break;
                                    case 7: 
                                        nSDUSED = 15;
                                        m_captureSD4 = devNames.filterArray[i].name;
                                        rStr += "SD4: " + m_captureSD4 + "\r\n";
                                        break;
                                    // Reached once four SD slots are taken in order, or when
                                    // nSDUSED holds a mask that these cases do not list.
                                    default: 
                                        rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                        break;
                                }
                                break;
                            // The filter names of these models end in an input letter, A to D,
                            // which maps straight to SD1 to SD4.
                            case "Osprey-460e":
                            case "Osprey-460":
                            case "Osprey-461e":
                            case "Osprey-461":
                                // Substring throws ArgumentOutOfRangeException when dstr is
                                // shorter than the requested length. The catch turns that, or any
                                // other failure here, into an "SDerr" log line and skips the
                                // filter.
                                try
                                {
                                    // slotNo is the last two characters, letter included; it only
                                    // appears in the log line of the default case.
                                    slotNo = dstr.Substring(dstr.Length - 2);
                                    // The final character is the input letter. Example: a name
                                    // ending in "B" gives devNo "B", which tests bit 0x02 and, if
                                    // that bit is clear, claims SD2.
                                    devNo = dstr.Substring(dstr.Length - 1);
                                    switch (devNo)
                                    {
                                        // Each letter owns one bit. A second filter with the same
                                        // letter finds the bit set and is logged as not used, so
                                        // the first assignment stays in place.
                                        case "A":
                                            if ((nSDUSED & 0x01) == 0)
                                            { nSDUSED |= 0x01; m_captureSD1 = devNames.filterArray[i].name; rStr += "SD1: " + m_captureSD1 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "B":
                                            if ((nSDUSED & 0x02) == 0)
                                            { nSDUSED |= 0x02; m_captureSD2 = devNames.filterArray[i].name; rStr += "SD2: " + m_captureSD2 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "C":
                                            if ((nSDUSED & 0x04) == 0)
                                            { nSDUSED |= 0x04; m_captureSD3 = devNames.filterArray[i].name; rStr += "SD3: " + m_captureSD3 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "D":
                                            if ((nSDUSED & 0x08) == 0)
                                            { nSDUSED |= 0x08; m_captureSD4 = devNames.filterArray[i].name; rStr += "SD4: " + m_captureSD4 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        // Any other last character is logged with its slot text
                                        // and assigned nowhere.
                                        default:
                                            rStr += "SD(Dev=" + devNo + " Slot=" + slotNo + " : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                    }
                                }
                                catch
                                {
                                    // The filter is only logged here; the mask and the slot fields
                                    // stay as they were before this filter.
                                    rStr += "SDerr: " + devNames.filterArray[i].name + "\r\n";
                                }
                                break;
                            // This model maps letters A to H onto all eight SD slots, one bit each
                            // from 0x01 to 0x80.
                            case "Osprey-480":
                                try
                                {
                                    // Here slotNo is just the final character, again used only for
                                    // logging.
                                    slotNo = dstr.Substring(dstr.Length - 1);
                                    // The input letter is the single character sixteen positions
                                    // from the end of dstr. dstr must therefore be at least
                                    // sixteen characters long, or Substring throws and the catch
                                    // below logs "SDerr".
                                    devNo = dstr.Substring(dstr.Length - 16, 1);
                                    switch (devNo)
                                    {
                                        case "A":
                                            if ((nSDUSED & 0x01) == 0)
                                            { nSDUSED |= 0x01; m_captureSD1 = devNames.filterArray[i].name; rStr += "SD1: " + m_captureSD1 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "B":
                                            if ((nSDUSED & 0x02) == 0)
                                            { nSDUSED |= 0x02; m_captureSD2 = devNames.filterArray[i].name; rStr += "SD2: " + m_captureSD2 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "C":
                                            if ((nSDUSED & 0x04) == 0)
                                            { nSDUSED |= 0x04; m_captureSD3 = devNames.filterArray[i].name; rStr += "SD3: " + m_captureSD3 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "D":
                                            if ((nSDUSED & 0x08) == 0)
                                            { nSDUSED |= 0x08; m_captureSD4 = devNames.filterArray[i].name; rStr += "SD4: " + m_captureSD4 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        // Letters E to H reach SD5 to SD8, the same fields that
                                        // the HD and HDMI overflow cases further down also write.
                                        // Whichever assignment comes later in list order leaves
                                        // its value.
                                        case "E":
                                            if ((nSDUSED & 0x10) == 0)
                                            { nSDUSED |= 0x10; m_captureSD5 = devNames.filterArray[i].name; rStr += "SD5: " + m_captureSD5 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "F":
                                            if ((nSDUSED & 0x20) == 0)
                                            { nSDUSED |= 0x20; m_captureSD6 = devNames.filterArray[i].name; rStr += "SD6: " + m_captureSD6 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "G":
                                            if ((nSDUSED & 0x40) == 0)
                                            { nSDUSED |= 0x40; m_captureSD7 = devNames.filterArray[i].name; rStr += "SD7: " + m_captureSD7 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "H":
                                            if ((nSDUSED & 0x80) == 0)
                                            { nSDUSED |= 0x80; m_captureSD8 = devNames.filterArray[i].name; rStr += "SD8: " + m_captureSD8 + "\r\n"; }
                                            else
                                                rStr += "SD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        default:
                                            rStr += "SD(Dev=" + devNo + " Slot=" + slotNo + " : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                    }
                                }
                                catch
                                {
                                    rStr += "SDerr: " + devNames.filterArray[i].name + "\r\n";
                                }
                                break;
                            // These models identify an SDI input by a token from
                            // fentaVex.f_getarg1, the overload taking dstr by value. The token is
                            // matched against "SDI-A" to "SDI-D" and mapped to HD1 to HD4.
                            case "Osprey-845e":
                            case "Osprey-845":
                            case "Osprey-840e":
                            case "Osprey-840":
                                try
                                {
                                    // slotNo is the last character of dstr and appears only in the
                                    // fallback log line.
                                    slotNo = dstr.Substring(dstr.Length - 1);
                                    devNo = fentaVex.f_getarg1(dstr);
                                    switch (devNo)
                                    {
                                        // One nHDUSED bit per letter; a duplicate letter is logged
                                        // as not used and does not displace the earlier filter.
                                        case "SDI-A":
                                            if ((nHDUSED & 0x01) == 0)
                                            { nHDUSED |= 0x01; m_captureHD1 = devNames.filterArray[i].name; rStr += "HD1: " + m_captureHD1 + "\r\n"; }
                                            else
                                                rStr += "HD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        // Bit 0x02 is known to be clear inside this branch, so
                                        // adding it yields the same mask as setting it.
                                        case "SDI-B":
                                            if ((nHDUSED & 0x02) == 0)
                                            { nHDUSED += 0x02; m_captureHD2 = devNames.filterArray[i].name; rStr += "HD2: " + m_captureHD2 + "\r\n"; }
                                            else
                                                rStr += "HD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "SDI-C":
                                            if ((nHDUSED & 0x04) == 0)
                                            { nHDUSED |= 0x04; m_captureHD3 = devNames.filterArray[i].name; rStr += "HD3: " + m_captureHD3 + "\r\n"; }
                                            else
                                                rStr += "HD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        case "SDI-D":
                                            if ((nHDUSED & 0x08) == 0)
                                            { nHDUSED |= 0x08; m_captureHD4 = devNames.filterArray[i].name; rStr += "HD4: " + m_captureHD4 + "\r\n"; }
                                            else
                                                rStr += "HD(NotUsed) : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                        // Tokens other than the four lettered ones, including an
                                        // unlettered "SDI", are logged with the "??" marker and
                                        // not assigned.
                                        default:
                                            rStr += "HD(Dev=" + devNo + " Slot=" + slotNo + ")?? : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                    }
                                }
                                catch
                                {
                                    rStr += "HDerr: " + devNames.filterArray[i].name + "\r\n";
                                }
                                break;
                            // For these HDMI cards, each lettered input prefers its own HDMI slot.
                            // If that slot is taken, the input moves to the next free higher one,
                            // so up to four HDMI sources are kept in the order found.
                            case "Osprey-811e":
                            case "Osprey-811":
                            case "Osprey-821e":
                            case "Osprey-821":
                                try
                                {
                                    slotNo = dstr.Substring(dstr.Length - 1);
                                    devNo = fentaVex.f_getarg1(dstr);
                                    switch (devNo)
                                    {
                                        // HDMI-A tries HDMI1, then 2, 3 and 4. Example: with bits
                                        // 0x01 and 0x02 already set, nHDMIUSED becomes 0x07 and
                                        // the filter lands in HDMI3. When all four bits are set,
                                        // the filter is written to m_captureSD5 and logged as
                                        // "HDMI5". No bit records that, so a later write to the
                                        // same field replaces it.
                                        case "HDMI-A":
                                            if ((nHDMIUSED & 0x01) == 0)
                                            { nHDMIUSED |= 0x01; m_captureHDMI1 = devNames.filterArray[i].name; rStr += "HDMI1: " + m_captureHDMI1 + "\r\n"; }
                                            else
                                                if ((nHDMIUSED & 0x02) == 0)
                                                { nHDMIUSED |= 0x02; m_captureHDMI2 = devNames.filterArray[i].name; rStr += "HDMI2: " + m_captureHDMI2 + "\r\n"; }
                                                else
                                                    if ((nHDMIUSED & 0x04) == 0)
                                                    { nHDMIUSED |= 0x04; m_captureHDMI3 = devNames.filterArray[i].name; rStr += "HDMI3: " + m_captureHDMI3 + "\r\n"; }
                                                    else
                                                        if ((nHDMIUSED & 0x08) == 0)
                                                        { nHDMIUSED |= 0x08; m_captureHDMI4 = devNames.filterArray[i].name; rStr += "HDMI4: " + m_captureHDMI4 + "\r\n"; }
                                                        else
                                                        { m_captureSD5 = devNames.filterArray[i].name; rStr += "HDMI5: " + m_captureSD5 + "\r\n"; }
                                            break;
                                        // HDMI-B never looks at HDMI1; it starts at HDMI2 and,
                                        // when HDMI2 to HDMI4 are all taken, goes to m_captureSD6,
                                        // logged as "HDMI6".
                                        case "HDMI-B":
                                            if ((nHDMIUSED & 0x02) == 0)
                                            {
                                                nHDMIUSED |= 0x02; m_captureHDMI2 = devNames.filterArray[i].name; rStr += "HDMI2: " + m_captureHDMI2 + "\r\n"; 
                                            }
                                            else
                                                if ((nHDMIUSED & 0x04) == 0)
                                                {
                                                    nHDMIUSED |= 0x04; m_captureHDMI3 = devNames.filterArray[i].name; rStr += "HDMI3: " + m_captureHDMI3 + "\r\n"; 
                                                }
                                                else
                                                    if ((nHDMIUSED & 0x08) == 0)
                                                    {
                                                        nHDMIUSED |= 0x08; m_captureHDMI4 = devNames.filterArray[i].name; rStr += "HDMI4: " + m_captureHDMI4 + "\r\n"; 
                                                    }
                                                    else
                                                    {
                                                        m_captureSD6 = devNames.filterArray[i].name; rStr += "HDMI6: " + m_captureSD6 + "\r\n";
                                                    }
                                            break;
                                        // HDMI-C starts at HDMI3, tries HDMI4, and then goes to
                                        // m_captureSD7.
                                        case "HDMI-C":
                                            if ((nHDMIUSED & 0x04) == 0)
                                            {
                                                nHDMIUSED |= 0x04; m_captureHDMI3 = devNames.filterArray[i].name; rStr += "HDMI3: " + m_captureHDMI3 + "\r\n"; 
                                            }
                                            else
                                                if ((nHDMIUSED & 0x08) == 0)
                                                {
                                                    nHDMIUSED |= 0x08;  m_captureHDMI4 = devNames.filterArray[i].name; rStr += "HDMI4: " + m_captureHDMI4 + "\r\n"; 
                                                }
                                                else
                                                {
                                                    m_captureSD7 = devNames.filterArray[i].name; rStr += "HDMI7: " + m_captureSD7 + "\r\n";
                                                }
                                            break;
                                        // HDMI-D has only HDMI4; when that slot is taken, the
                                        // filter goes straight to m_captureSD8.
                                        case "HDMI-D":
                                             if ((nHDMIUSED & 0x08) == 0)
                                            {
                                                nHDMIUSED |= 0x08;  m_captureHDMI4 = devNames.filterArray[i].name; rStr += "HDMI4: " + m_captureHDMI4 + "\r\n";  
                                            }
                                            else
                                                { m_captureSD8 = devNames.filterArray[i].name; rStr += "HDMI8: " + m_captureSD8 + "\r\n";} 
                                            break;
                                        // Unknown tokens are only logged, with the slot character
                                        // and the "??" marker.
                                        default:
                                            rStr += "HD(Dev=" + devNo + " Slot=" + slotNo + ")?? : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                    }
                                }
                                catch
                                {
                                    rStr += "HDerr: " + devNames.filterArray[i].name + "\r\n";
                                }
                                break;
                            // These models can report SDI and HDMI inputs, with or without a
                            // letter, so both masks are in play. Unlike the 840 family, a second
                            // SDI claimant is kept in SD5 to SD8 instead of being dropped.
                            case "Osprey-914e":
                            case "Osprey-914":
                            case "Osprey-924e":
                            case "Osprey-924":
                            case "Osprey-944e":
                            case "Osprey-944":
                                try
                                {
                                    slotNo = dstr.Substring(dstr.Length - 1);
                                    devNo = fentaVex.f_getarg1(dstr);
                                    switch (devNo)
                                    {
                                        // An unlettered SDI input competes only for HD1. The first
                                        // one takes it, and any later one goes to m_captureSD5,
                                        // logged as "HD5"; it does not move on to HD2.
                                        case "SDI":
                                            if ((nHDUSED & 0x01) != 0)
                                            { m_captureSD5 = devNames.filterArray[i].name; rStr += "HD5: " + m_captureSD5 + "\r\n"; }
                                            else
                                            { nHDUSED |= 0x01; m_captureHD1 = devNames.filterArray[i].name; rStr += "HD1: " + m_captureHD1 + "\r\n"; }
                                            break;
                                        // A lettered SDI input takes its own HD slot if free.
                                        // Otherwise A goes to SD5, B to SD6, C to SD7 and D to
                                        // SD8, each logged with the matching HD5 to HD8 label and
                                        // without setting any mask bit.
                                        case "SDI-A":
                                            if ((nHDUSED & 0x01) == 0)
                                            { nHDUSED |= 0x01; m_captureHD1 = devNames.filterArray[i].name; rStr += "HD1: " + m_captureHD1 + "\r\n"; }
                                            else
                                            { m_captureSD5 = devNames.filterArray[i].name; rStr += "HD5: " + m_captureSD5 + "\r\n"; }
                                            break;
                                        case "SDI-B":
                                            if ((nHDUSED & 0x02) == 0)
                                            { nHDUSED += 0x02; m_captureHD2 = devNames.filterArray[i].name; rStr += "HD2: " + m_captureHD2 + "\r\n"; }
                                            else
                                            { m_captureSD6 = devNames.filterArray[i].name; rStr +=  "HD6: " + m_captureSD6 + "\r\n"; }
                                            break;
                                        case "SDI-C":
                                            if ((nHDUSED & 0x04) == 0)
                                            { nHDUSED |= 0x04; m_captureHD3 = devNames.filterArray[i].name; rStr += "HD3: " + m_captureHD3 + "\r\n"; }
                                            else
                                            { m_captureSD7 = devNames.filterArray[i].name; rStr += "HD7: " + m_captureSD7 + "\r\n"; }
                                            break;
                                        case "SDI-D":
                                            if ((nHDUSED & 0x08) == 0)
                                            { nHDUSED |= 0x08; m_captureHD4 = devNames.filterArray[i].name; rStr += "HD4: " + m_captureHD4 + "\r\n"; }
                                            else
                                            { m_captureSD8 = devNames.filterArray[i].name; rStr += "HD8: " + m_captureSD8 + "\r\n"; }
                                            break;

                                        // An unlettered HDMI input follows the same climb as
                                        // HDMI-A: HDMI1 through HDMI4, then m_captureSD5.
                                        case "HDMI":
                                            if ((nHDMIUSED & 0x01) == 0)
                                            {
                                                nHDMIUSED |= 0x01; m_captureHDMI1 = devNames.filterArray[i].name; rStr += "HDMI1: " + m_captureHDMI1 + "\r\n"; 
                                            }
                                            else
                                                if ((nHDMIUSED & 0x02) == 0)
                                                {
                                                    nHDMIUSED |= 0x02; m_captureHDMI2 = devNames.filterArray[i].name; rStr += "HDMI2: " + m_captureHDMI2 + "\r\n"; 
                                                }
                                                else
                                                    if ((nHDMIUSED & 0x04) == 0)
                                                    {
                                                        nHDMIUSED |= 0x04; m_captureHDMI3 = devNames.filterArray[i].name; rStr += "HDMI3: " + m_captureHDMI3 + "\r\n"; 
                                                    }
                                                    else
                                                        if ((nHDMIUSED & 0x08) == 0)
                                                        {
                                                            nHDMIUSED |= 0x08; m_captureHDMI4 = devNames.filterArray[i].name; rStr += "HDMI4: " + m_captureHDMI4 + "\r\n"; 
                                                        }
                                                        else
                                                        {
                                                            m_captureSD5 = devNames.filterArray[i].name; rStr += "HDMI5: " + m_captureSD5 + "\r\n";
                                                        }
                                            break;
                                        // The lettered HDMI cases from here on repeat the 811
                                        // family rules, including the same overflow fields.
                                        case "HDMI-A":
                                            if ((nHDMIUSED & 0x01) == 0)
                                            {
                                                nHDMIUSED |= 0x01; m_captureHDMI1 = devNames.filterArray[i].name; rStr += "HDMI1: " + m_captureHDMI1 + "\r\n"; 
                                            }
                                            else
                                                if ((nHDMIUSED & 0x02) == 0)
                                                {
                                                    nHDMIUSED |= 0x02; m_captureHDMI2 = devNames.filterArray[i].name; rStr += "HDMI2: " + m_captureHDMI2 + "\r\n"; 
                                                }
                                                else
                                                    if ((nHDMIUSED & 0x04) == 0)
                                                    {
                                                        nHDMIUSED |= 0x04; m_captureHDMI3 = devNames.filterArray[i].name; rStr += "HDMI3: " + m_captureHDMI3 + "\r\n"; 
                                                    }
                                                    else
                                                        if ((nHDMIUSED & 0x08) == 0)
                                                        {
                                                            nHDMIUSED |= 0x08; m_captureHDMI4 = devNames.filterArray[i].name; rStr += "HDMI4: " + m_captureHDMI4 + "\r\n"; 
                                                        }
                                                        else
                                                        {
                                                            m_captureSD5 = devNames.filterArray[i].name; rStr += "HDMI5: " + m_captureSD5 + "\r\n";
                                                        }
                                            break;
                                        case "HDMI-B":
                                            if ((nHDMIUSED & 0x02) == 0)
                                            {
                                                nHDMIUSED |= 0x02; m_captureHDMI2 = devNames.filterArray[i].name; rStr += "HDMI2: " + m_captureHDMI2 + "\r\n";  
                                            }
                                            else
                                                if ((nHDMIUSED & 0x04) == 0)
                                                {
                                                    nHDMIUSED |= 0x04; m_captureHDMI3 = devNames.filterArray[i].name; rStr += "HDMI3: " + m_captureHDMI3 + "\r\n";  
                                                }
                                                else
                                                    if ((nHDMIUSED & 0x08) == 0)
                                                    {
                                                        nHDMIUSED |= 0x08; m_captureHDMI4 = devNames.filterArray[i].name; rStr += "HDMI4: " + m_captureHDMI4 + "\r\n"; 
                                                    }
                                                    else
                                                    {
                                                        m_captureSD6 = devNames.filterArray[i].name; rStr += "HDMI6: " + m_captureSD6 + "\r\n";
                                                    }

                                            break;
                                        case "HDMI-C":
                                            if ((nHDMIUSED & 0x04) == 0)
                                            {
                                                nHDMIUSED |= 0x04; m_captureHDMI3 = devNames.filterArray[i].name; rStr += "HDMI3: " + m_captureHDMI3 + "\r\n";  
                                            }
                                            else
                                                if ((nHDMIUSED & 0x08) == 0)
                                                {
                                                    nHDMIUSED |= 0x08; m_captureHDMI4 = devNames.filterArray[i].name; rStr += "HDMI4: " + m_captureHDMI4 + "\r\n"; 
                                                }
                                                else
                                                {
                                                    m_captureSD7 = devNames.filterArray[i].name; rStr += "HDMI7: " + m_captureSD7 + "\r\n";
                                                }
                                            break;
                                        case "HDMI-D":
                                            if ((nHDMIUSED & 0x08) == 0)
                                            {
                                                nHDMIUSED |= 0x08; m_captureHDMI4 = devNames.filterArray[i].name; rStr += "HDMI4: " + m_captureHDMI4 + "\r\n"; 
                                            }
                                            else
                                            { m_captureSD8 = devNames.filterArray[i].name; rStr += "HDMI8: " + m_captureSD8 + "\r\n"; }
                                            break;

                                        // Tokens matching none of the SDI or HDMI forms are logged
                                        // with the slot character and left unassigned.
                                        default:
                                            rStr += "HD(Dev=" + devNo + " Slot=" + slotNo + ")?? : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                    }
                                }
                                catch
                                {
                                    // A failure while parsing this filter is logged, and the scan
                                    // continues with the next filter.
                                    rStr += "HDerr: " + devNames.filterArray[i].name + "\r\n";
                                }
                                break;
                            // For these models, an unlettered SDI input takes HD slots in
                            // discovery order through the sequential values 1, 3, 7 and 15.
                            // Lettered inputs use the mask bits, with overflow to SD5 to SD8 as on
                            // the 914 family.
                            case "Osprey-916":
                            case "Osprey-945":
                                try
                                {
                                    slotNo = dstr.Substring(dstr.Length - 1);
                                    devNo = fentaVex.f_getarg1(dstr);
                                    switch (devNo)
                                    {
                                        case "SDI":
                                            // Example: if an SDI-A filter came first, nHDUSED is
                                            // 1, so the next unlettered SDI takes HD2 and sets 3.
                                            // If only a lettered SDI-C had claimed bit 0x04, the
                                            // value 4 matches no case and the filter is logged as
                                            // not used.
                                            switch (nHDUSED)
                                            {
                                                case 0: nHDUSED = 1; m_captureHD1 = devNames.filterArray[i].name; rStr += "HD1: " + m_captureHD1 + "\r\n"; break;
                                                case 1: nHDUSED = 3; m_captureHD2 = devNames.filterArray[i].name; rStr += "HD2: " + m_captureHD2 + "\r\n"; break; ;
                                                case 3: nHDUSED = 7; m_captureHD3 = devNames.filterArray[i].name; rStr += "HD3: " + m_captureHD3 + "\r\n"; break; ;
                                                case 7: nHDUSED = 15; m_captureHD4 = devNames.filterArray[i].name; rStr += "HD4: " + m_captureHD4 + "\r\n"; break; ;
                                                default: rStr += "HD(NotUsed) : " + devNames.filterArray[i].name + "\r\n"; break;
                                            }
                                            break;
                                        case "SDI-A":
                                            if ((nHDUSED & 0x01) == 0)
                                            {
                                                nHDUSED |= 0x01; m_captureHD1 = devNames.filterArray[i].name; rStr += "HD1: " + m_captureHD1 + "\r\n"; 
                                            }
                                            else
                                            { m_captureSD5 = devNames.filterArray[i].name; rStr += "HD5: " + m_captureSD5 + "\r\n"; }
                                            break;
                                        case "SDI-B":
                                            if ((nHDUSED & 0x02) == 0)
                                            {
                                                nHDUSED += 0x02; m_captureHD2 = devNames.filterArray[i].name; rStr += "HD2: " + m_captureHD2 + "\r\n"; 
                                            }
                                            else
                                            { m_captureSD6 = devNames.filterArray[i].name; rStr += "HD6: " + m_captureSD6 + "\r\n"; }
                                            break;
                                        case "SDI-C":
                                            if ((nHDUSED & 0x04) == 0)
                                            {
                                                nHDUSED |= 0x04; m_captureHD3 = devNames.filterArray[i].name; rStr += "HD3: " + m_captureHD3 + "\r\n"; 
                                            }
                                            else
                                            { m_captureSD7 = devNames.filterArray[i].name; rStr += "HD7: " + m_captureSD7 + "\r\n"; }
                                            break;
                                        case "SDI-D":
                                            if ((nHDUSED & 0x08) == 0)
                                            {
                                                nHDUSED |= 0x08; m_captureHD4 = devNames.filterArray[i].name; rStr += "HD4: " + m_captureHD4 + "\r\n"; 
                                            }
                                            else
                                            { m_captureSD8 = devNames.filterArray[i].name; rStr += "HD8: " + m_captureSD8 + "\r\n"; }
                                            break;
                                        default:
                                            rStr += "HD(Dev=" + devNo + " Slot=" + slotNo + ")?? : " + devNames.filterArray[i].name + "\r\n";
                                            break;
                                    }
                                }
                                catch
                                {
                                    rStr += "HDerr: " + devNames.filterArray[i].name + "\r\n";
                                }
                                break;
                            
                            // These models are assigned by order alone and share nHDUSED with
                            // every other HD family. Their slot therefore depends on how many HD
                            // inputs were claimed earlier in the list.
                            case "Osprey-816":
                            case "Osprey-816e":
                            case "Osprey-700":
                                switch (nHDUSED)
                                {
                                    case 0: nHDUSED = 1; m_captureHD1 = devNames.filterArray[i].name; rStr += "HD1: " + m_captureHD1 + "\r\n"; break;
                                    case 1: nHDUSED = 3; m_captureHD2 = devNames.filterArray[i].name; rStr += "HD2: " + m_captureHD2 + "\r\n"; break; ;
                                    case 3: nHDUSED = 7; m_captureHD3 = devNames.filterArray[i].name; rStr += "HD3: " + m_captureHD3 + "\r\n"; break; ;
                                    case 7: nHDUSED = 15; m_captureHD4 = devNames.filterArray[i].name; rStr += "HD4: " + m_captureHD4 + "\r\n"; break; ;
                                    default: rStr += "HD(NotUsed) : " + devNames.filterArray[i].name + "\r\n"; break;
                                }
                                break;

                            // Filters whose key is "Blackmagic" are placed the same way, in order
                            // through HD1 to HD4. After four, or when nHDUSED holds a
                            // non-sequential mask, they are logged as not used. The BlackMagic
                            // flag stored at the top is not consulted here.
                            case "Blackmagic":
                                switch (nHDUSED)
                                {
                                    case 0: nHDUSED = 1; m_captureHD1 = devNames.filterArray[i].name; rStr += "HD1: " + m_captureHD1 + "\r\n"; break;
                                    case 1: nHDUSED = 3; m_captureHD2 = devNames.filterArray[i].name; rStr += "HD2: " + m_captureHD2 + "\r\n"; break; ;
                                    case 3: nHDUSED = 7; m_captureHD3 = devNames.filterArray[i].name; rStr += "HD3: " + m_captureHD3 + "\r\n"; break; ;
                                    case 7: nHDUSED = 15; m_captureHD4 = devNames.filterArray[i].name; rStr += "HD4: " + m_captureHD4 + "\r\n"; break; ;
                                    default: rStr += "HD(NotUsed) : " + devNames.filterArray[i].name + "\r\n"; break;
                                }
                                break;
                            // Any other filter, such as a model not listed above, is logged as
                            // "NotAssigned" and leaves every slot untouched.
                            default:
                                rStr += "NotAssigned: " + devNames.filterArray[i].name + "\r\n";
                                break;
                        }
                    }
                }
                else
                {
                    // When listing fails, the hardware slot fields are not reset and keep their
                    // earlier values; only this log line records the failure.
                    rStr += "ListVideo Failed\r\n";
                }
                // Reached whether or not listing succeeded, so every successful init is paired
                // with a shutdown before the method continues.
                devs.shutdown();
                devs = null;
            }
            else
            {
                // Without a successful init there is nothing to shut down, so the object is simply
                // dropped.
                devs = null;
                // This is an assignment, not an append, so the log holds only this line.
                rStr = "Error initialising\r\n";
            }

            // Check device IP urls
            if (m_captureIP1 != "n/a" && m_captureIP1.Length < 6) m_captureIP1 = getSourceURLFromIdent(m_captureIP1,true);
            if (m_captureIP2 != "n/a" && m_captureIP2.Length < 6) m_captureIP2 = getSourceURLFromIdent(m_captureIP2, true);
            if (m_captureIP3 != "n/a" && m_captureIP3.Length < 6) m_captureIP3 = getSourceURLFromIdent(m_captureIP3, true);
            if (m_captureIP4 != "n/a" && m_captureIP4.Length < 6) m_captureIP4 = getSourceURLFromIdent(m_captureIP4, true);
            if (m_captureIP5 != "n/a" && m_captureIP5.Length < 6) m_captureIP5 = getSourceURLFromIdent(m_captureIP5, true);
            if (m_captureIP6 != "n/a" && m_captureIP6.Length < 6) m_captureIP6 = getSourceURLFromIdent(m_captureIP6, true);
            if (m_captureIP7 != "n/a" && m_captureIP7.Length < 6) m_captureIP7 = getSourceURLFromIdent(m_captureIP7, true);
            if (m_captureIP8 != "n/a" && m_captureIP8.Length < 6) m_captureIP8 = getSourceURLFromIdent(m_captureIP8, true);
            if (m_captureIP9 != "n/a" && m_captureIP9.Length < 6) m_captureIP9 = getSourceURLFromIdent(m_captureIP9, true);
            if (m_captureIP10 != "n/a" && m_captureIP10.Length < 6) m_captureIP10 = getSourceURLFromIdent(m_captureIP10, true);
            if (m_captureIP11 != "n/a" && m_captureIP11.Length < 6) m_captureIP11 = getSourceURLFromIdent(m_captureIP11, true);
            if (m_captureIP12 != "n/a" && m_captureIP12.Length < 6) m_captureIP12 = getSourceURLFromIdent(m_captureIP12, true);

            if ((m_captureSW1 != "n/a" && m_captureSW1.Length < 6)||(m_captureSW1.ToLower().StartsWith("file://"))) m_captureSW1 = getSourceURLFromIdent(m_captureSW1, true);
            if ((m_captureSW2 != "n/a" && m_captureSW2.Length < 6) || (m_captureSW2.ToLower().StartsWith("file://"))) m_captureSW2 = getSourceURLFromIdent(m_captureSW2, true);
            if ((m_captureSW3 != "n/a" && m_captureSW3.Length < 6) || (m_captureSW3.ToLower().StartsWith("file://"))) m_captureSW3 = getSourceURLFromIdent(m_captureSW3, true);
            if ((m_captureSW4 != "n/a" && m_captureSW4.Length < 6) || (m_captureSW4.ToLower().StartsWith("file://"))) m_captureSW4 = getSourceURLFromIdent(m_captureSW4, true);

            // The log is returned even on failure; the slot fields, not this string, hold the
            // results of the scan.
            return rStr;
        }
    }
}
