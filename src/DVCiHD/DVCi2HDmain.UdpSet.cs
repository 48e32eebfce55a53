/*
 * Applies one named setting from a text command to a recording options object and builds a text
 * reply that echoes the resulting value. The command name is matched without regard to case, and
 * the request text is stored either as given, as a yes/no flag, or as an integer. Each reply
 * starts with "CINSP: " unless the caller asks for it to be stripped. Values are written through
 * the options parameter but the replies read them back from the m_appOptions field, so the echo
 * shows the new value only when both refer to the same object.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using NAudio;
using NAudio.Wave;
using PelnoVoIPCCU;

namespace PelnoVo.DVCiHD
{
	public partial class DVCi2HDmain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Options object that every reply reads from, and the only target that the remoteisolation
        /// command writes to.
        /// </summary>
        dvrOptions m_appOptions;

        /// <summary>
        /// Returns the reply text and leaves any setting not named by cmd unchanged; a null cmd
        /// throws on ToLower before any case is chosen.
        /// </summary>
        private string wf_udpset_parse(ref dvrOptions a_appOptions, string cmd, string request, bool bStripPreamble = false)
        {
            string response = "";

            // Lower-casing means "Saveas" and "SAVEAS" select the same case, but the request
            // values are compared per case, each with its own rules.
            switch (cmd.ToLower())
            {
                case "setup":
                    // Changes nothing, and the reply keeps its prefix even when bStripPreamble is
                    // set.
                    response = "CINSP: SETUP - Not Implemented from within SETUP";
                    break;

                case "remote":
                case "remoteisolation":

                    // Accepts only "yes" or "on" in any case; "true" or "1" turn isolation off.
                    if (request.ToLower() == "yes" || request.ToLower() == "on")
                        m_appOptions.isolatedRemote = true;
                    else
                        m_appOptions.isolatedRemote = false;

                    // When bStripPreamble is set the whole "CINSP: remoteisolation=" label is
                    // dropped, leaving just ON or OFF, whereas other cases keep their key=value
                    // text.
                    response = ((bStripPreamble) ? "" : "CINSP: remoteisolation=") + ((m_appOptions.isolatedRemote) ? "ON" : "OFF");
                    break;

                case "saveas":

                    // Any value other than asf or mpg, such as "avi" or "", falls through to mp4,
                    // so this command never leaves the file type unset.
                    if (request.ToLower() == "asf")
                    {
                        response = ((bStripPreamble) ? "" : "CINSP: ") + "saveas=asf";
                        a_appOptions.gx_encoder_dvcihd.outputFileType = "asf";
                    }
                    else if (request.ToLower() == "mpg")
                    {
                        response = ((bStripPreamble) ? "" : "CINSP: ") + "saveas=mpg";
                        a_appOptions.gx_encoder_dvcihd.outputFileType = "mpg";
                    }
                    else
                    {
                        response = ((bStripPreamble) ? "" : "CINSP: ") + "saveas=mp4";
                        a_appOptions.gx_encoder_dvcihd.outputFileType = "mp4";
                    }
                    break;

                case "store_path":

                    // The path is stored exactly as given, with no check of its characters or of
                    // the folder, and is echoed inside double quotes.
                    a_appOptions.gs_file_base = request;
                    response = ((bStripPreamble) ? "" : "CINSP: ") + "store_path=\"" + m_appOptions.gs_file_base + "\"";
                    break;

                case "store_duration":

                    // The current duration is passed along with the request text to the integer
                    // conversion, and the reply shows whatever value the field holds afterwards.
                    a_appOptions.gx_encoder_dvcihd.recordDuration = fentaVex.safeStringToInt(request, m_appOptions.gx_encoder_dvcihd.recordDuration);

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "store_duration=\"" + m_appOptions.gx_encoder_dvcihd.recordDuration.ToString() + "\"";
                    break;

                case "store_prefix":

                    // The prefix is stored before the character test, so a prefix that fails the
                    // test is still kept and used.
                    a_appOptions.gx_encoder_dvcihd.recordFileTemplate = request;

                    // When the test passes the prefix is echoed raw; otherwise it is echoed
                    // through escapeString with a WARNING-INVALID-CHRS suffix so the reply flags
                    // it.
                    if (setup.cf_testCharacters(request, false))
                    {
                        response = ((bStripPreamble) ? "" : "CINSP: ") + "store_prefix=\"" + m_appOptions.gx_encoder_dvcihd.recordFileTemplate + "\"";
                    }
                    else
                    {
                        response = ((bStripPreamble) ? "" : "CINSP: ") + "store_prefix=\"" + fentaVex.escapeString(m_appOptions.gx_encoder_dvcihd.recordFileTemplate) + "\" WARNING-INVALID-CHRS";
                    }
                    break;

                case "store_add_ssnno":
                    // Only "true" or "yes" in any case give true; "on", "1" or an empty request
                    // give false.
                    a_appOptions.gx_encoder_dvcihd.recordAddFileNumber = (request.ToUpper() == "TRUE" || request.ToUpper() == "YES") ? true : false;

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "store_add_ssnno=" + ((m_appOptions.gx_encoder_dvcihd.recordAddFileNumber) ? "true" : "false");
                    break;

                case "store_add_seqno":
                    // Sets the same recordAddFileNumber flag as store_add_ssnno, so either command
                    // changes it and both report the same value.
                    a_appOptions.gx_encoder_dvcihd.recordAddFileNumber = (request.ToUpper() == "TRUE" || request.ToUpper() == "YES") ? true : false;

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "store_add_seqno=" + ((m_appOptions.gx_encoder_dvcihd.recordAddFileNumber) ? "true" : "false");
                    break;

                case "store_add_date":
                    a_appOptions.gx_encoder_dvcihd.recordAddDate = (request.ToUpper() == "TRUE" || request.ToUpper() == "YES") ? true : false;

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "store_add_date=" + ((m_appOptions.gx_encoder_dvcihd.recordAddDate) ? "true" : "false");
                    break;

                case "store_add_time":
                    a_appOptions.gx_encoder_dvcihd.recordAddTime = (request.ToUpper() == "TRUE" || request.ToUpper() == "YES") ? true : false;

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "store_add_time=" + ((m_appOptions.gx_encoder_dvcihd.recordAddTime) ? "true" : "false");
                    break;

                case "clip_path":
                    a_appOptions.gx_encoder_dvcihd.clipPathOverride = request;

                    // An empty override is echoed as the store path, so sending clip_path with ""
                    // reports gs_file_base, the same folder that store_path sets.
                    response = ((bStripPreamble) ? "" : "CINSP: ") + "clip_path=\"" + ((m_appOptions.gx_encoder_dvcihd.clipPathOverride != "") ? m_appOptions.gx_encoder_dvcihd.clipPathOverride : m_appOptions.gs_file_base) + "\"";
                    break;

                case "clip_prefix":

                    // As with store_prefix, the value is kept even when it fails the character
                    // test.
                    a_appOptions.gx_encoder_dvcihd.clipFileTemplate = request;

                    if (setup.cf_testCharacters(request, false))
                    {
                        response = ((bStripPreamble) ? "" : "CINSP: ") + "clip_prefix=\"" + m_appOptions.gx_encoder_dvcihd.clipFileTemplate + "\"";
                    }
                    else
                    {
                        response = ((bStripPreamble) ? "" : "CINSP: ") + "clip_prefix=\"" + fentaVex.escapeString(m_appOptions.gx_encoder_dvcihd.clipFileTemplate) + "\" WARNING-INVALID-CHRS";
                    }
                    break;

                case "clip_add_seqno":
                    a_appOptions.gx_encoder_dvcihd.clipAddFileNumber = (request.ToUpper() == "TRUE" || request.ToUpper() == "YES") ? true : false;

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "clip_add_seqno=" + ((m_appOptions.gx_encoder_dvcihd.clipAddFileNumber) ? "true" : "false");
                    break;

                case "clip_add_date":
                    a_appOptions.gx_encoder_dvcihd.clipAddDate = (request.ToUpper() == "TRUE" || request.ToUpper() == "YES") ? true : false;

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "clip_add_date=" + ((m_appOptions.gx_encoder_dvcihd.clipAddDate) ? "true" : "false");
                    break;

                case "clip_add_time":
                    a_appOptions.gx_encoder_dvcihd.clipAddTime = (request.ToUpper() == "TRUE" || request.ToUpper() == "YES") ? true : false;

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "clip_add_time=" + ((m_appOptions.gx_encoder_dvcihd.clipAddTime) ? "true" : "false");
                    break;

                // The still_ and snap_ names share each case, and the reply always uses the snap_
                // key whichever name was sent.
                case "still_path":
                case "snap_path":
                    a_appOptions.gx_encoder_dvcihd.stillPathOverride = request;

                    // An empty override is echoed as the store path, the same as clip_path.
                    response = ((bStripPreamble) ? "" : "CINSP: ") + "snap_path=\"" + ((m_appOptions.gx_encoder_dvcihd.stillPathOverride != "") ? m_appOptions.gx_encoder_dvcihd.stillPathOverride : m_appOptions.gs_file_base) + "\"";
                    break;

                case "still_prefix":
                case "snap_prefix":

                    // The value is kept even when it fails the character test; only the reply
                    // changes.
                    a_appOptions.gx_encoder_dvcihd.stillFileTemplate = request;

                    if (setup.cf_testCharacters(request, false))
                    {
                        response = ((bStripPreamble) ? "" : "CINSP: ") + "snap_prefix=\"" + m_appOptions.gx_encoder_dvcihd.stillFileTemplate + "\"";
                    }
                    else
                    {
                        response = ((bStripPreamble) ? "" : "CINSP: ") + "snap_prefix=\"" + fentaVex.escapeString(m_appOptions.gx_encoder_dvcihd.stillFileTemplate) + "\" WARNING-INVALID-CHRS";
                    }
                    break;

                case "still_add_seqno":
                case "snap_add_seqno":
                    // Same flag test as the other add_ options: only "true" or "yes" in any case
                    // set it.
                    a_appOptions.gx_encoder_dvcihd.stillAddFileNumber = (request.ToUpper() == "TRUE" || request.ToUpper() == "YES") ? true : false;

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "snap_add_seqno=" + ((m_appOptions.gx_encoder_dvcihd.stillAddFileNumber) ? "true" : "false");
                    break;

                case "still_add_date":
                case "snap_add_date":
                    a_appOptions.gx_encoder_dvcihd.stillAddDate = (request.ToUpper() == "TRUE" || request.ToUpper() == "YES") ? true : false;

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "snap_add_date=" + ((m_appOptions.gx_encoder_dvcihd.stillAddDate) ? "true" : "false");
                    break;

                case "still_add_time":
                case "snap_add_time":
                    a_appOptions.gx_encoder_dvcihd.stillAddTime = (request.ToUpper() == "TRUE" || request.ToUpper() == "YES") ? true : false;

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "snap_add_time=" + ((m_appOptions.gx_encoder_dvcihd.stillAddTime) ? "true" : "false");
                    break;

                case "session_no":

                    // session_no reads and writes recordFileNumber, the same counter that the
                    // store_add_ssnno and store_add_seqno flags refer to.
                    a_appOptions.gx_encoder_dvcihd.recordFileNumber = fentaVex.safeStringToInt(request, m_appOptions.gx_encoder_dvcihd.recordFileNumber);

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "session_no=" + m_appOptions.gx_encoder_dvcihd.recordFileNumber.ToString();
                    break;

                case "sequence_no":

                    // sequence_no writes the still counter, not the recording counter.
                    a_appOptions.gx_encoder_dvcihd.stillFileNumber = fentaVex.safeStringToInt(request, m_appOptions.gx_encoder_dvcihd.stillFileNumber);

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "sequence_no=" + m_appOptions.gx_encoder_dvcihd.stillFileNumber.ToString();
                    break;

                case "clip_no":

                    // The current clip number goes along with the request text into the
                    // conversion, like session_no and sequence_no.
                    a_appOptions.gx_encoder_dvcihd.clipFileNumber = fentaVex.safeStringToInt(request, m_appOptions.gx_encoder_dvcihd.clipFileNumber);

                    response = ((bStripPreamble) ? "" : "CINSP: ") + "clip_no=" + m_appOptions.gx_encoder_dvcihd.clipFileNumber.ToString();
                    break;

                default:
                    // Unknown names change nothing; the reply keeps the CINSP prefix unless it is
                    // stripped, and it does not repeat the name that was sent.
                    response = ((bStripPreamble) ? "" : "CINSP: ") + "ERROR unknown setting";
                    break;
            }

            // At least one case always assigns a value, so the initial empty string is returned
            // only if a case produced an empty reply.
            return response;
        }
    }
}
