/*
 * Captures still images from live video, either from up to four channel encoders (plus, in one
 * mode, a device's own live still) or from one single encoder, and writes each to a file.
 * Filenames come from a caller-given name or from a template, combined with a path override or the
 * file base and a running still number that is stored with saveOption. Each save result is shown
 * in st_filename_Text and sent to cf_send2DDL as an "ecb 5 1" or "ecb 5 0" message. The method
 * also leaves the last written name in is_singleStillFilename and can set is_path. A second method
 * runs cf_clipStart on the form's UI thread.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;

using System.Management.Automation;
using System.Management.Automation.Runspaces;


namespace PelnoVo.DVCiHD
{
    public partial class DVCi2HDmain : Form
    {
        /// <summary>
        /// Returns false only in single-channel mode when there is no encoder. Otherwise it returns
        /// true whether or not any file was written, so the outcome shows only in st_filename_Text
        /// and the ecb messages. An empty as_alternateFilename means the name is built from the
        /// still template.
        /// </summary>
        bool cf_still(string as_alternateFilename = "", string as_format = "YUY2")
        {

            // Any nonzero capture mode takes the multi-channel path over four encoder slots; zero
            // uses m_singleEncoder alone.
            if (ii_captureMode != 0)
            {

            // The property bag supplies tokens to parseTemplateEx; it is filled before the counter
            // increment further down.
            qsrPropertyBag lpb = new qsrPropertyBag();

            lpb.add("numberFormat", m_appOptions.numberFormat);
            lpb.add("fileDateFormat", m_appOptions.fileDateFormat);
            lpb.add("fileTimeFormat", m_appOptions.fileTimeFormat);
            // Because this runs before the increment, "fileno" holds the number as it stood before
            // the call. For example, a counter at 41 with format "000" gives "041", while the
            // encoders below are given 42.
            lpb.add("fileno", m_appOptions.gx_encoder_dvcihd.stillFileNumber.ToString(lpb.query("numberFormat", "000")));

            string ls_formatExtension = "JPG";
            string ls_filenameExtension = ".jpg";

            //BMP/JPG/YUY2/NV12
            System.Console.WriteLine("{0} MultiCaptureMode", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));

            // Only the listed spellings match, so "Jpg" or "png" fall to JPG. ls_formatExtension
            // is the token handed to the save calls; ls_filenameExtension is what gets appended to
            // names.
            switch (as_format)
            {
                case "YUY2":
                case "yuy2":
                    ls_formatExtension = "YUY2";
                    ls_filenameExtension = ".yuv";
                    break;
                case "NV12":
                case "nv12":
                    ls_formatExtension = "NV12";
                    ls_filenameExtension = ".nv12";
                    break;
                case "jpg":
                case "jpeg":
                case "JPG":
                case "JPEG":
                    ls_formatExtension = "JPG";
                    ls_filenameExtension = ".jpg";
                    break;
                case "bmp":
                case "BMP":
                    ls_formatExtension = "BMP";
                    ls_filenameExtension = ".bmp";
                    break;
                default:
                    ls_formatExtension = "JPG";
                    ls_filenameExtension = ".jpg";
                    break;
            }

            ///////////////////////////////////////////
            string[] ls_filenames;
            /////////////////////////////////////////
            // here we want to generate a unique file base for the active channel write its a single capture
            ls_filenames = new string[4];
            // The counter is raised and stored before any save is tried, so a failed capture still
            // uses up a number.
            m_appOptions.gx_encoder_dvcihd.stillFileNumber = m_appOptions.gx_encoder_dvcihd.stillFileNumber + 1;
            m_appOptions.saveOption("stillFileNumber");

			// if we are in mode 3 and single capture is selected and we are aware of a DCS on the selected channel
			// we want to capture as "native" BMP or JPEG and will save along side the others
			if( ii_captureMode == 3 && m_multiDevice[m_multiSelectedSingle] != null ) {
				// lb_repeat turns true when an open encoder already takes its source from the
				// selected channel's short name; the device capture is then skipped and the
				// encoder loop below captures that source.
				bool lb_repeat = false;
				for (int li_z = 0; li_z < 4; li_z++) {
					if (m_multiEncoder[li_z] != null && m_multiEncoder[li_z].isOpen() == 1 && m_multiEncoder[li_z].sourceToken == m_multiSourceShortNames[m_multiSelectedSingle]){
					 	lb_repeat = true; break;
					} 
				}
				
				if (!lb_repeat) {
                    // A caller-given name gets the extension appended if it is missing, checked in
                    // lower case. A relative name is placed under the still path override, or
                    // under the file base when no override is set.
                    if (as_alternateFilename != "")
                    {
                        is_singleStillFilename = as_alternateFilename;
                        if (!is_singleStillFilename.ToLower().EndsWith(ls_filenameExtension))
                        {
                            is_singleStillFilename = is_singleStillFilename + ls_filenameExtension;
                        }
                        if (!Path.IsPathRooted(is_singleStillFilename))
                        {

                            if (m_appOptions.gx_encoder_dvcihd.stillPathOverride == "")
                            {
                                is_path = m_appOptions.gs_file_base + "\\" + is_singleStillFilename;
                            }
                            else
                            {
                                is_path = m_appOptions.gx_encoder_dvcihd.stillPathOverride + "\\" + is_singleStillFilename;
                            }
                        }
                        else
                        {
                            is_path = is_singleStillFilename;
                        }
                        // The channel suffix and the extension are added to is_path, and the
                        // result is run through parseTemplateEx so that the bag's tokens are
                        // resolved.
                        ls_filenames[m_multiSelectedSingle] = fentaVex.parseTemplateEx(is_path + m_appOptions.channelName("-", m_multiSelectedSingle) + ls_filenameExtension, lpb);
                    }
                    else
                    {
                        //////////////////////////////////
                        // we need to determine the name of the path for both preview and filename
                        string ls_path = m_appOptions.gs_file_base;

                        // if there is a path override
                        if (m_appOptions.gx_encoder_dvcihd.stillPathOverride != "")
                        {
                            // An override wins over the file base. A missing directory is created,
                            // and creation errors are swallowed, so the save still runs and
                            // reports its own failure.
                            ls_path = m_appOptions.gx_encoder_dvcihd.stillPathOverride;
                            if (!System.IO.Directory.Exists(ls_path))
                            {
                                try
                                {
                                    System.IO.Directory.CreateDirectory(ls_path);
                                }
                                catch { }
                            }
                        }
                        else if (ls_path != "" && !System.IO.Directory.Exists(ls_path))
                        {
                            // An empty base is skipped here, since creating a directory from an
                            // empty string throws.
                            try
                            {
                                System.IO.Directory.CreateDirectory(ls_path);
                            }
                            catch { }
                        }
                        // The template gives a name without an extension; it is resolved with the
                        // property bag and then joined to the path.
                        string ls_absoluteFilenameTemplate = cf_makeFileTemplate("still");

                        if (ls_path != "")
                        {
                            is_singleStillFilename = fentaVex.parseTemplateEx(ls_path + "\\" + ls_absoluteFilenameTemplate, lpb);  // no extension
                        }
                        else
                        {
                            is_singleStillFilename = fentaVex.parseTemplateEx(ls_absoluteFilenameTemplate, lpb); // no extension
                        }

                        // If the resolved name ends in a separator, its basename is empty, and
                        // "noname" is added so the file still has a name.
                        string ls_dononmeName = fentaVex.basename(is_singleStillFilename);
                        if (ls_dononmeName == "") { is_singleStillFilename = is_singleStillFilename + "\\noname"; ls_dononmeName = "noname" + m_appOptions.gx_encoder_dvcihd.stillSaveAs; }
                        // Here the extension comes from the stillSaveAs setting after a dot, not
                        // from as_format.
                        ls_filenames[m_multiSelectedSingle] = is_singleStillFilename + m_appOptions.channelName("-", m_multiSelectedSingle) + "." + m_appOptions.gx_encoder_dvcihd.stillSaveAs;
                    }
					// The device gets the format token and the full name; the status text names
					// the channel index the capture came from.
					m_multiDevice[m_multiSelectedSingle].SaveLiveStill(ls_formatExtension, ls_filenames[m_multiSelectedSingle], 0, 0);
					st_filename_Text = "STILL [CH" + m_multiSelectedSingle.ToString() + "]-> " + ls_filenames[m_multiSelectedSingle];
				}
			}

			// append appropriate extensions to the absolute filenames for each encoder
            if (as_alternateFilename != "")
            {
                // On this path the extension is stripped instead of added, because it is appended
                // again after the channel suffix. For example, "shot.yuv" with YUY2 becomes
                // "shot", then path, suffix and ".yuv".
                is_singleStillFilename = as_alternateFilename;
                if (is_singleStillFilename.ToLower().EndsWith(ls_filenameExtension))
                { is_singleStillFilename = is_singleStillFilename.Substring(0, is_singleStillFilename.Length - ls_filenameExtension.Length); }
                if (!Path.IsPathRooted(is_singleStillFilename))
                {

                    if (m_appOptions.gx_encoder_dvcihd.stillPathOverride == "")
                    {
                        is_path = m_appOptions.gs_file_base + "\\" + is_singleStillFilename;
                    }
                    else
                    {
                        is_path = m_appOptions.gx_encoder_dvcihd.stillPathOverride + "\\" + is_singleStillFilename;
                    }
                }
                else
                {
                    is_path = is_singleStillFilename;
                }

                // All four slots are processed without a null test. A missing encoder throws
                // inside the try, and the slot gets the fallback is_path + "X." + token, for
                // example "...\shotX.YUY2". Only open encoders use these names, in the save loop.
                for (int li_z = 0; li_z < 4; li_z++)
                {
                    try
                    {
                        m_multiEncoder[li_z].setStillNumber(m_appOptions.gx_encoder_dvcihd.stillFileNumber);
                        ls_filenames[li_z] = m_multiEncoder[li_z].parseTemplate(is_path + m_appOptions.channelName("-", li_z) + ls_filenameExtension, m_multiEncoder[li_z].stillNumber);
                    }
                    catch
                    {
                        // This fallback uses the upper-case format token as its extension, not
                        // ls_filenameExtension.
                        ls_filenames[li_z] = is_path + "X." + ls_formatExtension;
                    }
                }
            }
            else
            {
                // here we are uisng the default file base and autonumbering to determine the next unique feasible filename

                //////////////////////////////////
                // we need to determine the name of the path for both preview and filename
                string ls_path = m_appOptions.gs_file_base;

                // if there is a path override
                if (m_appOptions.gx_encoder_dvcihd.stillPathOverride != "")
                {
                    // The same path rules as the device capture above: the override wins, and
                    // directories are created with errors ignored.
                    ls_path = m_appOptions.gx_encoder_dvcihd.stillPathOverride;
                    if (!System.IO.Directory.Exists(ls_path))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(ls_path);
                        }
                        catch { }
                    }
                }
                else if (ls_path != "" && !System.IO.Directory.Exists(ls_path))
                {
                    // An empty base is not created; with no override, the template then resolves
                    // without a directory in front.
                    try
                    {
                        System.IO.Directory.CreateDirectory(ls_path);
                    }
                    catch { }
                }
                // The template is resolved once and shared by all channels; only the channel
                // suffix differs between files.
                string ls_absoluteFilenameTemplate = cf_makeFileTemplate("still");

                if (ls_path != "")
                {
                    is_singleStillFilename = fentaVex.parseTemplateEx(ls_path + "\\" + ls_absoluteFilenameTemplate, lpb);  // no extension
                }
                else
                {
                    is_singleStillFilename = fentaVex.parseTemplateEx(ls_absoluteFilenameTemplate, lpb); // no extension
                }

                // If the basename is empty, "\noname" is appended so that each channel file has a
                // stem before its suffix.
                string ls_dononmeName = fentaVex.basename(is_singleStillFilename);
                if (ls_dononmeName == "") { is_singleStillFilename = is_singleStillFilename + "\\noname"; ls_dononmeName = "noname" + m_appOptions.gx_encoder_dvcihd.stillSaveAs; }

                // Only open encoders get a name and a still number; other slots stay null, and the
                // save loop skips them by the same test.
                for (int li_z = 0; li_z < 4; li_z++)
                {
                    if (m_multiEncoder[li_z] != null && m_multiEncoder[li_z].isOpen() == 1)
                    {
                        m_multiEncoder[li_z].setStillNumber(m_appOptions.gx_encoder_dvcihd.stillFileNumber);
                        ls_filenames[li_z] = is_singleStillFilename + m_appOptions.channelName("-", li_z) + "." + m_appOptions.gx_encoder_dvcihd.stillSaveAs;
                    }
                }
            }

            // Each open encoder is saved in turn, so st_filename_Text ends up showing the outcome
            // of the last channel handled.
            for (int li_z = 0; li_z < 4; li_z++)
            {
                if (m_multiEncoder[li_z] != null && m_multiEncoder[li_z].isOpen() == 1)
                {

                    // A channel whose non-empty source token is in recordDeSelectionList is only
                    // logged and is not saved.
                    if (m_multiEncoder[li_z].sourceToken != "" && m_appOptions.recordDeSelectionList.Contains(m_multiEncoder[li_z].sourceToken))
                    {
                        System.Console.WriteLine("{0} STILL CH{1}={2} DeSelected", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), li_z, m_multiEncoder[li_z].sourceToken);
                    }
                    else
                    {
                        // Exceptions are caught per channel, so one failing channel does not stop
                        // the others; the status text then reads "Ooops?".
                        try
                        {
                            string ls_thisFile = "";

                            // With auto-resize on, a channel that is not 16:9 is saved at
                            // targetWidth by three quarters of it, using integer division: 1920
                            // gives 1440 and 1366 gives 1024. 16:9 channels use the encoder's own
                            // targetHeight. With resize off, zeros are passed for the size and the
                            // quality.
                            if (this.m_appOptions.stillAutoResize)
                            {
                                if (m_multiIs16x9[li_z] == false)
                                {
                                    // now we use 75% VU aspect ratio when option of not 16x9 is selected
                                    int ai_targetHeight = (m_multiEncoder[li_z].targetWidth * 3 / 4);

                                    ls_thisFile = m_multiEncoder[li_z].stillSaveEx(ls_filenames[li_z], ls_formatExtension, 0x800, m_multiEncoder[li_z].targetWidth, ai_targetHeight, (int)this.m_appOptions.stillAutoResizeQuality);
                                }
                                else
                                {
                                    ls_thisFile = m_multiEncoder[li_z].stillSaveEx(ls_filenames[li_z], ls_formatExtension, 0x800, m_multiEncoder[li_z].targetWidth, m_multiEncoder[li_z].targetHeight, (int)this.m_appOptions.stillAutoResizeQuality);
                                }
                            }
                            else
                            {
                                ls_thisFile = m_multiEncoder[li_z].stillSaveEx(ls_filenames[li_z], ls_formatExtension, 0x800, 0, 0, 0);
                            }

                            // stillSaveEx returns the name it actually wrote, or an empty string
                            // on failure. On success is_singleStillFilename takes that name, so
                            // after several channels it holds the last one saved.
                            if (ls_thisFile == "")
                            {
                                st_filename_Text = "STILL -> Save Failed " + ls_filenames[li_z];
                                // The ecb message carries 0 for failure or 1 for success, followed
                                // by the name that was asked for.
                                this.cf_send2DDL("ecb 5 0 " + ls_filenames[li_z], 250);
                            }
                            else
                            {
                                is_singleStillFilename = ls_thisFile;
                                st_filename_Text = "STILL -> " + ls_filenames[li_z];
                                this.cf_send2DDL("ecb 5 1 " + ls_filenames[li_z], 250);
                            }
                        }
                        catch { st_filename_Text = "STILL -> Ooops? " + ls_filenames[li_z]; }
                    }

                }
            }


            }
            else
            {
                // single channel version
                
                if (m_singleEncoder == null) { return false; }

                // BMP/JPG/YUY2/NV12
                string ls_formatExtension = "JPG";

                // The single path maps only the format token. The file extension comes later, from
                // the lower-cased token or from stillSaveAs.
                switch(as_format)
                {
                    case "YUY2":
                    case "yuy2":
                        ls_formatExtension = "YUY2";
                        break;
                    case "NV12":
                    case "nv12":
                        ls_formatExtension = "NV12";
                        break;
                    case "jpg":
                    case "jpeg":
                    case "JPG":
                    case "JPEG":
                        ls_formatExtension = "JPG";
                        break;
                    case "bmp":
                    case "BMP":
                        ls_formatExtension = "BMP";
                        break;
                    default:
                        ls_formatExtension = "JPG";
                        break;
                }
                
                // A caller-given name follows its own naming rules below; an empty one falls to
                // the template branch.
                if (as_alternateFilename != "")
                {
                    string ls_x_still_filenameBase = as_alternateFilename;
                    // if does contain an extension we need to override the format
                    string ls_temp1 = as_alternateFilename.ToLower();
                    // An explicit .jpg or .bmp ending overrides as_format. Any other name gets the
                    // lower-cased token appended, so "shot" with YUY2 becomes "shot.yuy2", not the
                    // ".yuv" used on the multi-channel path.
                    if (ls_temp1.EndsWith(".jpg"))
                    {
                        ls_formatExtension = "JPG";
                    }
                    else if (ls_temp1.EndsWith(".bmp"))
                    {
                        ls_formatExtension = "BMP";
                    }
                    else
                    {
                        ls_x_still_filenameBase = as_alternateFilename + "." + ls_formatExtension.ToLower();
                    }

                    // At this point is_singleStillFilename holds the caller's name before any
                    // rooting; the failure message below sends this form.
                    is_singleStillFilename = ls_x_still_filenameBase;

                    // A relative name is placed under the override or under the file base, joined
                    // with a backslash.
                    if (!Path.IsPathRooted(ls_x_still_filenameBase))
                    {
                        if (m_appOptions.gx_encoder_dvcihd.stillPathOverride == "")
                        {
                            ls_temp1 = m_appOptions.gs_file_base + "\\" + ls_x_still_filenameBase;
                        }
                        else
                        {
                            ls_temp1 = m_appOptions.gx_encoder_dvcihd.stillPathOverride + "\\" + ls_x_still_filenameBase;
                        }
                    }
                    else
                    {
                        ls_temp1 = ls_x_still_filenameBase;
                    }
     
                    string ls_x_still = ls_temp1;

                    try
                    {
                        // Here += raises the counter first and passes the new value, so a counter
                        // at 41 gives 42 to the encoder and stores 42.
                        m_singleEncoder.setStillNumber(m_appOptions.gx_encoder_dvcihd.stillFileNumber += 1);
                        m_appOptions.saveOption("stillFileNumber");

                        // parseTemplate resolves the name against the encoder's still number. On
                        // an exception the fallback adds "X." + token to a name that already has
                        // an extension, for example "shot.jpgX.JPG".
                        ls_x_still = m_singleEncoder.parseTemplate(ls_temp1, m_singleEncoder.stillNumber);
                    }
                    catch
                    {
                        ls_x_still = ls_temp1 + "X." + ls_formatExtension;
                    }

                    try
                    {
                        string ls_stillRealized = "";

                        // The same resize rule as the multi-channel loop: a non-16:9 source gets a
                        // height of three quarters of targetWidth.
                        if (this.m_appOptions.stillAutoResize)
                        {
                            if (m_singleIs16x9 == false)
                            {
                                // now we use 75% VU aspect ratio when option of not 16x9 is selected
                                int ai_targetHeight = (m_singleEncoder.targetWidth * 3 / 4);

                                ls_stillRealized = m_singleEncoder.stillSaveEx(ls_x_still, ls_formatExtension, 0x800, m_singleEncoder.targetWidth, ai_targetHeight, (int)this.m_appOptions.stillAutoResizeQuality);
                            }
                            else
                            {
                                ls_stillRealized = m_singleEncoder.stillSaveEx(ls_x_still, ls_formatExtension, 0x800, m_singleEncoder.targetWidth, m_singleEncoder.targetHeight, (int)this.m_appOptions.stillAutoResizeQuality);
                            }
                        }
                        else
                        {
                            ls_stillRealized = m_singleEncoder.stillSaveEx(ls_x_still, ls_formatExtension, 0x800, 0, 0, 0);
                        }

                        // A failure reports the caller-given name. A success replaces it with the
                        // path that was actually written, so later readers see the full path.
                        if (ls_stillRealized == "")
                        {
                            st_filename_Text = "STILL -> Save Failed " + ls_x_still;
                            this.cf_send2DDL("ecb 5 0 " + is_singleStillFilename, 250);
                        }
                        else
                        {
                            is_singleStillFilename = ls_stillRealized;
                            st_filename_Text = "STILL -> " + is_singleStillFilename;
                            this.cf_send2DDL("ecb 5 1 " + is_singleStillFilename, 250);
                        }
                    }
                    catch { st_filename_Text = "STILL -> Ooops? " + ls_x_still; }
                }
                else
                {
                    // we need to manually make the file stem from templates
                    //////////////////////////////////
                    // we need to determine the name of the path to create for filename

                    string ls_path = m_appOptions.gs_file_base;
                    // The base directory is tried even when an override is set, and there is no
                    // empty check here. An empty base makes CreateDirectory throw, and that error
                    // is swallowed.
                    if (!System.IO.Directory.Exists(ls_path))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(ls_path);
                        }
                        catch { }
                    }

                    // if there is a path override
                    if (m_appOptions.gx_encoder_dvcihd.stillPathOverride != "")
                    {
                        // The override then replaces the base as the directory used for the file,
                        // and it is created if missing.
                        ls_path = m_appOptions.gx_encoder_dvcihd.stillPathOverride;
                        if (!System.IO.Directory.Exists(ls_path))
                        {
                            try
                            {
                                System.IO.Directory.CreateDirectory(ls_path);
                            }
                            catch { }
                        }
                    }

                    /////////////////////

                    qsrPropertyBag lpb = new qsrPropertyBag();

                    lpb.add("numberFormat", m_appOptions.numberFormat);
                    lpb.add("fileDateFormat", m_appOptions.fileDateFormat);
                    lpb.add("fileTimeFormat", m_appOptions.fileTimeFormat);
                    // Unlike the multi-channel path, the increment happens before "fileno" is
                    // built, so the token shows the new number: 41 becomes 42 and formats as
                    // "042".
                    m_singleEncoder.setStillNumber(m_appOptions.gx_encoder_dvcihd.stillFileNumber += 1);
                    m_appOptions.saveOption("stillFileNumber");

                    lpb.add("fileno", m_appOptions.gx_encoder_dvcihd.stillFileNumber.ToString(lpb.query("numberFormat", "000")));

                    // The still template is joined to the chosen path and resolved with the bag;
                    // the result has no extension yet.
                    string ls_x_still_filenameBase = cf_makeFileTemplate("still");

                    // test saved exsting filename for basename length
                    is_singleStillFilename = fentaVex.parseTemplateEx(ls_path + "\\" + ls_x_still_filenameBase, lpb);


                    // An empty basename gets "noname" before the extension. In both cases the
                    // extension is stillSaveAs after a dot, independent of the format token.
                    string ls_dononmeName = fentaVex.basename(is_singleStillFilename);
                    if (ls_dononmeName == "") { is_singleStillFilename = is_singleStillFilename + "\\noname." + m_appOptions.gx_encoder_dvcihd.stillSaveAs; ls_dononmeName = "noname." + m_appOptions.gx_encoder_dvcihd.stillSaveAs; }
                    else { is_singleStillFilename = is_singleStillFilename + "." + m_appOptions.gx_encoder_dvcihd.stillSaveAs; ls_dononmeName = ls_dononmeName + "." + m_appOptions.gx_encoder_dvcihd.stillSaveAs; }

                    /////////////////////
                    try
                    {
                        string ls_stillRealized = "";

                        // The same resize choice as the other branches, driven by m_singleIs16x9.
                        if (this.m_appOptions.stillAutoResize)
                        {
                            if (m_singleIs16x9 == false)
                            {
                                // now we use 75% VU aspect ratio when option of not 16x9 is selected
                                int ai_targetHeight = (m_singleEncoder.targetWidth * 3 / 4);

                                ls_stillRealized = m_singleEncoder.stillSaveEx(is_singleStillFilename, ls_formatExtension, 0x800, m_singleEncoder.targetWidth, ai_targetHeight, (int)this.m_appOptions.stillAutoResizeQuality);

                            }
                            else
                            {
                                ls_stillRealized = m_singleEncoder.stillSaveEx(is_singleStillFilename, ls_formatExtension, 0x800, m_singleEncoder.targetWidth, m_singleEncoder.targetHeight, (int)this.m_appOptions.stillAutoResizeQuality);
                            }
                        }
                        else
                        {
                            ls_stillRealized = m_singleEncoder.stillSaveEx(is_singleStillFilename, ls_formatExtension, 0x800, 0, 0, 0);
                        }

                        // On success the realized path replaces the composed name in both the
                        // status text and the ecb message.
                        if (ls_stillRealized == "")
                        {
                            st_filename_Text = "STILL -> Save Failed " + is_singleStillFilename;
                            this.cf_send2DDL("ecb 5 0 " + is_singleStillFilename, 250);

                        }
                        else
                        {
                            is_singleStillFilename = ls_stillRealized;
                            st_filename_Text = "STILL -> " + is_singleStillFilename;
                            this.cf_send2DDL("ecb 5 1 " + is_singleStillFilename, 250);
                        }
                    }
                    catch { st_filename_Text = "STILL -> Ooops? " + is_singleStillFilename; }
                }
            }

            // Runs after both paths, whether or not the save succeeded, so the displayed info is
            // refreshed.
            wf_DVRinfo_set(0x22000, true);

            // This runs after every path except the early return for a missing single encoder.
            return true;
        }
        //////////////////////////
        public bool pcf_clipStart(string as_alternativeFilename)
        {
            // cf_clipStart may be called from any thread. Invoke runs it on the form's thread and
            // waits for it, and the boxed result is unboxed. Both branches pass the same 0 and
            // false.
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke(new cf_clipStartDelegate(this.cf_clipStart), as_alternativeFilename, 0, false);
            }
            else
            {
                return this.cf_clipStart(as_alternativeFilename, 0, false);
            }
        }
    }
}
