/*
 * Links the main form to separately running overlay windows, an on-screen typewriter window, a
 * remote signal endpoint and an embedded HTTP listener. Each overlay call looks up the target
 * window by its exact title on every call, with no cached handle. It then translates a lower-cased
 * command name into a fixed code and passes it through SendMessage, logging to the console either
 * way. The typewriter works in both directions: cf_typewriterCallback records the typewriter's
 * handle and size as it reports opening, resizing and closing, and cf_send2typewriter sends only
 * while that handle is set. The HTTP listener is rebuilt from the application options and started
 * only after a license check passes.
 */
using System;
using System.Windows.Forms;

namespace PelnoVo.DVCiHD
{
  public partial class DVCi2HDmain : Form
  {
    #region // ----- MST CHANNEL 1 ToolStrip HANDLERS ...

    private void tsmi_channelSource_disable_Click(object sender, EventArgs e)
    {
      // The channel number comes from the Tag of the menu that owns the clicked item, so every
      // menu using this handler must carry a boxed int Tag; any other Tag makes the unboxing cast
      // throw.
      ToolStripItem aSender = (ToolStripItem)sender;
      int channel = (int)aSender.GetCurrentParent().Tag;
      cf_disableSource(channel);
    }

    private void tsmi_channelSource_cancel_Click(object sender, EventArgs e)
    {
      ToolStripItem aSender = (ToolStripItem)sender;
      int channel = (int)aSender.GetCurrentParent().Tag;
    }

    private void FocusWindow(IntPtr focusOnWindowHandle)
    {
      // Focus is first handed to the given window through the helper; only if that reports failure
      // does this form raise and focus itself as a fallback.
      if (!PelnoVoWindowControl.FocusOnWindow(focusOnWindowHandle))
      {
        this.BringToFront();
        this.Focus();
      }
    }

    public void cf_send2overlay(string msg, Int32 data)
    {
      // Widens the Int32 argument to IntPtr so both overloads share one dispatch path.
      cf_send2overlay(msg, (IntPtr)data);
    }

    public void cf_send2overlay(string msg, IntPtr data)
    {
      string aOverlayTitle = "Multi-Serial Overlay Translator : PelnoVo Marine Ltd 2018";
      // A zero handle from FindWindow means no top-level window has exactly this title, so the
      // shorter title is tried next and the first match wins.
      IntPtr mst = FindWindow(null, aOverlayTitle);
      if (mst == (IntPtr)0)
      {
        aOverlayTitle = "Multi-Serial Overlay Translator : PelnoVo Marine Ltd";
        mst = FindWindow(null, aOverlayTitle);
      }

      if (mst != (IntPtr)0)
      {
        // Every send to a found window is logged before dispatch, including names that fall
        // through to the default case and send nothing.
        Console.WriteLine("MST send(" + msg + ")=" + data.ToString() + " Name='" + aOverlayTitle + "' at " + mst.ToString());
        // Matching is done on the lower-cased name, so "Show" and "SHOW" both select the show
        // code. A null msg would throw here, after the lookup and the log line.
        switch (msg.ToLower())
        {
          //----------------------------------------------------------------------------
          default:
            break;
          case "cls":
            // Each case sends the same message number with a per-command code as wParam, and
            // passes the caller's data unchanged as lParam.
            SendMessage(mst, 1093, (IntPtr)WM_SETTEXT, data);
            break;
          case "quit":
            SendMessage(mst, 1093, (IntPtr)666, data);
            break;
          case "attach":
            SendMessage(mst, 1093, (IntPtr)7, data);
            break;
          case "detach":
            SendMessage(mst, 1093, (IntPtr)8, data);
            break;

          case "show":
            // show and main.open send the same code 1, and hide and main.close share code 2, so
            // the two names are interchangeable.
            SendMessage(mst, 1093, (IntPtr)1, data);
            break;

          case "hide":
            SendMessage(mst, 1093, (IntPtr)2, data);
            break;

          case "main.open":
            SendMessage(mst, 1093, (IntPtr)1, data);
            break;

          case "main.close":
            SendMessage(mst, 1093, (IntPtr)2, data);
            break;

          case "setup.open":
            SendMessage(mst, 1093, (IntPtr)5, data);
            break;

          case "setup.close":
            SendMessage(mst, 1093, (IntPtr)6, data);
            break;

          // The log, cls and typewriter2 commands are accepted only by this primary overlay
          // sender; the secondary, third and fourth senders ignore them.
          case "log.open":
            SendMessage(mst, 1093, (IntPtr)15, data);
            break;

          case "log.close":
            SendMessage(mst, 1093, (IntPtr)16, data);
            break;

          case "typewriter.open":
            SendMessage(mst, 1093, (IntPtr)3, data);
            break;
          case "typewriter2.open":
            SendMessage(mst, 1093, (IntPtr)WM_GETTEXT, data);
            break;
          case "typewriter.functionkey":
            // The function-key command uses a different message number from the other commands;
            // 0x00c9 is 201, the same number the typewriter callback handles as a function-key
            // event.
            SendMessage(mst, 1083, (IntPtr)0x00c9, data);
            break;
          case "typewriter.close":
            SendMessage(mst, 1093, (IntPtr)4, data);
            break;
          case "typewriter2.close":
            SendMessage(mst, 1093, (IntPtr)WM_GETTEXTLENGTH, data);
            break;
          case "show.date":
            SendMessage(mst, 1093, (IntPtr)220, data);
            break;
          case "show.event":
            SendMessage(mst, 1093, (IntPtr)221, data);
            break;
          case "set.value":
            SendMessage(mst, 1093, (IntPtr)222, data);
            break;
        }
      }
      else
      {
        Console.WriteLine("MST NOT Found : Can not send MSG(" + msg + ")");
      }
    }

    //----------------------------------------------------------------------------

    public void cf_send2overlayEx(string msg, Int32 aX, Int32 aY, string sData)
    {
      #region // send dynamic TEXT to OVERLAY ...
      //byte msg-id, byte X,byte Y, byte txtlength
      #endregion

      string aOverlayTitle = "Multi-Serial Overlay Translator : PelnoVo Marine Ltd 2018";
      // Uses the same two-title lookup as cf_send2overlay, so this method addresses the same
      // primary overlay window.
      IntPtr mst = FindWindow(null, aOverlayTitle);
      if (mst == (IntPtr)0)
      {
        aOverlayTitle = "Multi-Serial Overlay Translator : PelnoVo Marine Ltd";
        mst = FindWindow(null, aOverlayTitle);
      }

      if (mst != (IntPtr)0)
      {
        Console.WriteLine("MST send(" + msg + ")=" + sData + " Name='" + aOverlayTitle + "' at " + mst.ToString());
        // Unlike cf_send2overlay this switch has no default, but an unknown name still sends
        // nothing; it is only logged.
        switch (msg.ToLower())
        {
          //----------------------------------------------------------------------------
          case "settext":
            // Packs four byte fields into one Int32: command 9 in bits 0-7, aX in bits 8-15, aY in
            // bits 16-23 and the text length modulo 256 in bits 24-31. For example, aX=3, aY=5 and
            // "HELLO" give 9 | 0x300 | 0x50000 | 0x05000000 = 0x05050309. aX and aY must stay
            // within 0-255, or they spill into the neighbouring fields.
            Int32 lParam = (9) | aX << 8 | aY << 16 | ((sData.Length & 0xff) << 24); ;
            // The text itself is never put in the message; it is only written to the parameter
            // store under DVR/ovlText. When that store is null, nothing is sent at all.
            if (ix_MSTinfo != null)
            {
              ix_MSTinfo.setParamValue("DVR", "ovlText", sData);
              // The packed value goes out as wParam and the full, unmasked text length as lParam.
              // A 300-character text therefore shows 44 in the top byte of wParam and 300 in
              // lParam.
              SendMessage(mst, 1093, (IntPtr)lParam, (IntPtr)sData.Length);
            }
            break;

          //----------------------------------------------------------------------------
          case "cleartext":
            // Same layout as settext but with command 10 and no length byte. The packed value is
            // sent as both wParam and lParam.
            lParam = (10) | aX << 8 | aY << 16;
            SendMessage(mst, 1093, (IntPtr)lParam, (IntPtr)lParam);
            break;

          //----------------------------------------------------------------------------
          case "clearall":
            // Command 11 has no position fields, so the bare value 11 is sent as both parameters.
            lParam = (11);
            SendMessage(mst, 1093, (IntPtr)lParam, (IntPtr)lParam);
            break;
        }
      }
      else
      {
        Console.WriteLine("MST NOT Found : Can not send MSG(" + msg + ")");
      }
    }

    public bool isSecondaryOverlayRunning()
    {
      string aOverlayTitle2 = "Multi-Serial Overlay Translator (2ND OVERLAY) : PelnoVo Marine Ltd 2018";
      // Returns true if a window is found under either the longer or the shorter second-overlay
      // title; nothing is sent to it.
      IntPtr mst2 = FindWindow(null, aOverlayTitle2);
      if (mst2 == (IntPtr)0)
      {
        aOverlayTitle2 = "Multi-Serial Overlay Translator (2ND OVERLAY) : PelnoVo Marine Ltd";
        mst2 = FindWindow(null, aOverlayTitle2);
      }
      if (mst2 != (IntPtr)0)
      {
        return true;
      }
      return false;
    }

    public bool isThirdOverlayRunning()
    {
      string aOverlayTitle3 = "Multi-Serial Overlay Translator (3RD OVERLAY) : PelnoVo Marine Ltd 2018";
      // Same two-title existence check as isSecondaryOverlayRunning, using the third-overlay
      // titles.
      IntPtr mst3 = FindWindow(null, aOverlayTitle3);
      if (mst3 == (IntPtr)0)
      {
        aOverlayTitle3 = "Multi-Serial Overlay Translator (3RD OVERLAY) : PelnoVo Marine Ltd";
        mst3 = FindWindow(null, aOverlayTitle3);
      }
      if (mst3 != (IntPtr)0)
      {
        return true;
      }
      return false;
    }
    public bool isFourthOverlayRunning()
    {
      string aOverlayTitle4 = "Multi-Serial Overlay Translator (4TH OVERLAY) : PelnoVo Marine Ltd 2018";
      // Same two-title existence check, using the fourth-overlay titles.
      IntPtr mst4 = FindWindow(null, aOverlayTitle4);
      if (mst4 == (IntPtr)0)
      {
        aOverlayTitle4 = "Multi-Serial Overlay Translator (4TH OVERLAY) : PelnoVo Marine Ltd";
        mst4 = FindWindow(null, aOverlayTitle4);
      }
      if (mst4 != (IntPtr)0)
      {
        return true;
      }
      return false;
    }

    public void cf_send2overlaySecondary(string msg, Int32 data)
    {
      // Widens the Int32 argument to IntPtr before dispatching to the second overlay.
      cf_send2overlaySecondary(msg, (IntPtr)data);
    }

    public void cf_send2overlaySecondary(string msg, IntPtr data)
    {
      string aOverlayTitle2 = "Multi-Serial Overlay Translator (2ND OVERLAY) : PelnoVo Marine Ltd 2018";
      // Looks up the second overlay by its own pair of titles, so commands never reach the primary
      // overlay from here.
      IntPtr mst2 = FindWindow(null, aOverlayTitle2);
      if (mst2 == (IntPtr)0)
      {
        aOverlayTitle2 = "Multi-Serial Overlay Translator (2ND OVERLAY) : PelnoVo Marine Ltd";
        mst2 = FindWindow(null, aOverlayTitle2);
      }

      if (mst2 != (IntPtr)0)
      {
        Console.WriteLine("MST send(" + msg + ")=" + data.ToString() + " Name='" + aOverlayTitle2 + "' at " + mst2.ToString());
        // Uses the same command codes as the primary overlay for the names it shares. Any other
        // name, cls and the log commands included, is logged and then dropped by the default case.
        switch (msg.ToLower())
        {
          //----------------------------------------------------------------------------
          default:
            break;
          case "quit":
            SendMessage(mst2, 1093, (IntPtr)666, data);
            break;
          case "attach":
            SendMessage(mst2, 1093, (IntPtr)7, data);
            break;
          case "detach":
            SendMessage(mst2, 1093, (IntPtr)8, data);
            break;

          case "show":
            SendMessage(mst2, 1093, (IntPtr)1, data);
            break;

          case "hide":
            SendMessage(mst2, 1093, (IntPtr)2, data);
            break;

          case "main.open":
            SendMessage(mst2, 1093, (IntPtr)1, data);
            break;

          case "main.close":
            SendMessage(mst2, 1093, (IntPtr)2, data);
            break;

          case "setup.open":
            SendMessage(mst2, 1093, (IntPtr)5, data);
            break;

          case "setup.close":
            SendMessage(mst2, 1093, (IntPtr)6, data);
            break;

          case "typewriter.open":
            SendMessage(mst2, 1093, (IntPtr)3, data);
            break;

          case "typewriter.functionkey":
            SendMessage(mst2, 1083, (IntPtr)0x00c9, data);
            break;
          case "typewriter.close":
            SendMessage(mst2, 1093, (IntPtr)4, data);
            break;
          case "show.date":
            SendMessage(mst2, 1093, (IntPtr)220, data);
            break;
          case "show.event":
            SendMessage(mst2, 1093, (IntPtr)221, data);
            break;
          case "set.value":
            SendMessage(mst2, 1093, (IntPtr)222, data);
            break;
        }
      }
      else
      {
        Console.WriteLine("MST NOT Found : Can not send MSG(" + msg + ")");
      }
    }
    public void cf_send2overlay3(string msg, Int32 data)
    {
      // Widens the Int32 argument to IntPtr before dispatching to the third overlay.
      cf_send2overlay3(msg, (IntPtr)data);
    }
    public void cf_send2overlay3(string msg, IntPtr data)
    {
      string aOverlayTitle3 = "Multi-Serial Overlay Translator (3RD OVERLAY) : PelnoVo Marine Ltd 2018";
      // Looks up the third overlay by its own pair of titles.
      IntPtr mst3 = FindWindow(null, aOverlayTitle3);
      if (mst3 == (IntPtr)0)
      {
        aOverlayTitle3 = "Multi-Serial Overlay Translator (3RD OVERLAY) : PelnoVo Marine Ltd";
        mst3 = FindWindow(null, aOverlayTitle3);
      }

      if (mst3 != (IntPtr)0)
      {
        Console.WriteLine("MST send(" + msg + ")=" + data.ToString() + " Name='" + aOverlayTitle3 + "' at " + mst3.ToString());
        // Uses the same command set and codes as cf_send2overlaySecondary; only the target window
        // differs.
        switch (msg.ToLower())
        {
          //----------------------------------------------------------------------------
          default:
            break;
          case "quit":
            SendMessage(mst3, 1093, (IntPtr)666, data);
            break;
          case "attach":
            SendMessage(mst3, 1093, (IntPtr)7, data);
            break;
          case "detach":
            SendMessage(mst3, 1093, (IntPtr)8, data);
            break;

          case "show":
            SendMessage(mst3, 1093, (IntPtr)1, data);
            break;

          case "hide":
            SendMessage(mst3, 1093, (IntPtr)2, data);
            break;

          case "main.open":
            SendMessage(mst3, 1093, (IntPtr)1, data);
            break;

          case "main.close":
            SendMessage(mst3, 1093, (IntPtr)2, data);
            break;

          case "setup.open":
            SendMessage(mst3, 1093, (IntPtr)5, data);
            break;

          case "setup.close":
            SendMessage(mst3, 1093, (IntPtr)6, data);
            break;

          case "typewriter.open":
            SendMessage(mst3, 1093, (IntPtr)3, data);
            break;

          case "typewriter.functionkey":
            SendMessage(mst3, 1083, (IntPtr)0x00c9, data);
            break;
          case "typewriter.close":
            SendMessage(mst3, 1093, (IntPtr)4, data);
            break;
          case "show.date":
            SendMessage(mst3, 1093, (IntPtr)220, data);
            break;
          case "show.event":
            SendMessage(mst3, 1093, (IntPtr)221, data);
            break;
          case "set.value":
            SendMessage(mst3, 1093, (IntPtr)222, data);
            break;
        }
      }
      else
      {
        Console.WriteLine("MST NOT Found : Can not send MSG(" + msg + ")");
      }
    }

    public void cf_send2overlay4(string msg, Int32 data)
    {
      // Widens the Int32 argument to IntPtr before dispatching to the fourth overlay.
      cf_send2overlay4(msg, (IntPtr)data);
    }
    public void cf_send2overlay4(string msg, IntPtr data)
    {
      string aOverlayTitle4 = "Multi-Serial Overlay Translator (4TH OVERLAY) : PelnoVo Marine Ltd 2018";
      // Looks up the fourth overlay by its own pair of titles.
      IntPtr mst4 = FindWindow(null, aOverlayTitle4);
      if (mst4 == (IntPtr)0)
      {
        aOverlayTitle4 = "Multi-Serial Overlay Translator (4TH OVERLAY) : PelnoVo Marine Ltd";
        mst4 = FindWindow(null, aOverlayTitle4);
      }

      if (mst4 != (IntPtr)0)
      {
        Console.WriteLine("MST send(" + msg + ")=" + data.ToString() + " Name='" + aOverlayTitle4 + "' at " + mst4.ToString());
        // Uses the same command set and codes as cf_send2overlaySecondary; only the target window
        // differs.
        switch (msg.ToLower())
        {
          //----------------------------------------------------------------------------
          default:
            break;
          case "quit":
            SendMessage(mst4, 1093, (IntPtr)666, data);
            break;
          case "attach":
            SendMessage(mst4, 1093, (IntPtr)7, data);
            break;
          case "detach":
            SendMessage(mst4, 1093, (IntPtr)8, data);
            break;

          case "show":
            SendMessage(mst4, 1093, (IntPtr)1, data);
            break;

          case "hide":
            SendMessage(mst4, 1093, (IntPtr)2, data);
            break;

          case "main.open":
            SendMessage(mst4, 1093, (IntPtr)1, data);
            break;

          case "main.close":
            SendMessage(mst4, 1093, (IntPtr)2, data);
            break;

          case "setup.open":
            SendMessage(mst4, 1093, (IntPtr)5, data);
            break;

          case "setup.close":
            SendMessage(mst4, 1093, (IntPtr)6, data);
            break;

          case "typewriter.open":
            SendMessage(mst4, 1093, (IntPtr)3, data);
            break;

          case "typewriter.functionkey":
            SendMessage(mst4, 1083, (IntPtr)0x00c9, data);
            break;
          case "typewriter.close":
            SendMessage(mst4, 1093, (IntPtr)4, data);
            break;
          case "show.date":
            SendMessage(mst4, 1093, (IntPtr)220, data);
            break;
          case "show.event":
            SendMessage(mst4, 1093, (IntPtr)221, data);
            break;
          case "set.value":
            SendMessage(mst4, 1093, (IntPtr)222, data);
            break;
        }
      }
      else
      {
        Console.WriteLine("MST NOT Found : Can not send MSG(" + msg + ")");
      }
    }


   
    #endregion
    #region // ----- CHANNEL1 TYPEWRITER ...

    //-------------------------------------------------------------------------
    public void cf_send2typewriter(Int32 wParam_msg, Int32 lParam_data)
    {
      // The handle is set when the typewriter reports it has opened and reset to zero when it
      // reports closing. Calls made before opening or after closing are silently dropped and not
      // logged.
      if (ix_hWnd_typewriter != System.IntPtr.Zero)
      {
        // Uses the same message number as the overlays' typewriter.functionkey command, with the
        // caller's values passed through as wParam and lParam.
        SendMessage(ix_hWnd_typewriter, 1083, (IntPtr)wParam_msg, (IntPtr)lParam_data);
        Console.WriteLine("cf_send2typewriter() wParam={0} lParam={1}",wParam_msg,lParam_data);
      }
    }
    //-------------------------------------------------------------------------
    private void cf_typewriterCallback(int wParam, IntPtr lParam, int ilParam)
    {
      // Every exception raised while handling an event, including by the button clicks below, is
      // swallowed by the empty catch. The callback therefore never throws back to its caller, and
      // an unknown wParam is simply ignored.
      try
      {
        switch (wParam)
        {
          case 200: // DNG_CB_TW_KEYPRESS
            Console.WriteLine("cf_typewriterCallback(DNG_CB_TW_KEYPRESS)={0}", (int)lParam);
            break;

          case 201: // DNG_CB_TW_FUNCKEY
            Console.WriteLine("cf_typewriterCallback(DNG_CB_TW_FUNCKEY)={0}", (int)lParam);
            // Only lParam values 120 to 123 are mapped, to clicking the record, stop, still and
            // clip buttons in that order; any other key is only logged.
            switch ((int)lParam)
            {
              case 120: cb_rec.PerformClick();     break;
              case 121: cb_stop.PerformClick();    break;
              case 122: cb_still.PerformClick();   break;
              case 123: cb_clip.PerformClick();    break;
              default:break;
            }
            break;

          case 100: // DNG_CB_TW_OPENED
            // Here lParam carries the typewriter's window handle. It is stored so that
            // cf_send2typewriter can reach the typewriter from now on.
            ix_hWnd_typewriter = lParam;
            // Focus is pulled back to this form on open only when m_FS_StatusBar exists; otherwise
            // the typewriter keeps whatever focus it had.
            if (m_FS_StatusBar != null)
            {
              FocusWindow(this.Handle);
            }
            Console.WriteLine("cf_typewriterCallback(DNG_CB_TW_OPENED)={0}", (Int64)ix_hWnd_typewriter);
            break;

          case 101: // DNG_CB_TW_OVLSIZE
            // ilParam packs the overlay size: width in the low 16 bits, height in bits 16-27, and
            // the top four bits are dropped. For example, 0x01E00280 gives width 0x280 = 640 and
            // height 0x1E0 = 480.
            ii_typewriterWidth  = (ilParam & 0x0000FFFF);
            ii_typewriterHeight =  ilParam & 0x0FFF0000;
            ii_typewriterHeight >>= 16;
            Console.WriteLine("cf_typewriterCallback(DNG_CB_TW_OVLSIZE) Width={0} Height={1}", ii_typewriterWidth, ii_typewriterHeight);
            break;

          case 107: // DNG_CB_TW_MINIMISED
            FocusWindow(this.Handle);
            Console.WriteLine("cf_typewriterCallback(DNG_CB_TW_MINIMISED)");
            break;

          case 109: // DNG_CB_TW_CLOSED
            // Zeroing the handle stops cf_send2typewriter from sending, and the stored size is
            // reset to 0 by 0 until the next size event.
            ix_hWnd_typewriter = (System.IntPtr)0;
            ii_typewriterHeight = 0;
            ii_typewriterWidth = 0;
            FocusWindow(this.Handle);
            Console.WriteLine("cf_typewriterCallback(DNG_CB_TW_CLOSED)");
            break;
        }
      }
      catch
      {
      }
    }
    #endregion CHANNEL1 TYPEWRITER

    #region //    D D L 
    public string cf_send2DDL(string szCommand, Int32 timeout)
    {
      // A zero il_signalRemote means no remote endpoint is set. The command is then not sent, and
      // the empty string is returned instead of a reply.
      if (il_signalRemote != 0)
      {
        // Returns whatever SendMediaNETEx returns for this command, waiting up to the given
        // timeout.
        return ix_mnet.SendMediaNETEx(is_signalRemoteUdp, il_signalRemote, szCommand, timeout);
      }
      else
      {
        return "";
      }
    }
    #endregion
    public bool wf_StartHttpListener(bool bForce = false)
    {
      var aLicense = new PelnoVoLicense();
      // An existing listener is kept and false is returned unless bForce is set. A forced restart
      // stops a running listener, waits 200 ms and discards it before building a new one.
      if (ix_httpd != null)
      {
        if (!bForce)
        {
          return false;
        }
        if (ix_httpd.httpdIsListening())
        {
          ix_httpd.httpdStop();
          System.Threading.Thread.Sleep(200);
        }
        ix_httpd = null;
      }
      // The new listener is built and fully configured from m_appOptions before the license is
      // checked. If the check then fails, ix_httpd still holds this configured but unstarted
      // listener, and later non-forced calls return false.
      ix_httpd = new PelnoVo.HttpdNG.PelnoVoHTTPListener(m_appOptions.httpAuthenticate);
      ix_httpd.ix_options = m_appOptions;
      ix_httpd.ix_main = this;
      ix_httpd.BaseUrl = m_appOptions.httpBaseUrl;
      // Only the log message depends on this prefix test. A base URL without the wildcard host
      // form is logged as an error, but setup continues with it unchanged.
      if (ix_httpd.BaseUrl.StartsWith("http://*:") || ix_httpd.BaseUrl.StartsWith("https://*:"))
      {
        Console.WriteLine ("{0} DVRi#2_Load: setting HTTPD BaseURL = {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), ix_httpd.BaseUrl);
      }
      else
      {
        Console.WriteLine ("{0} DVRi#2_Load: ERR setting HTTPD BaseURL", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
      }
      ix_httpd.authenticateViaHeader = m_appOptions.httpAuthenticateViaHeader;
      ix_httpd.authenticate = m_appOptions.httpAuthenticate;
      ix_httpd.authenticateLocal = m_appOptions.httpAuthenticateLocal;
      // Registers the single user name and password from the options.
      ix_httpd.addUser(m_appOptions.httpUser, m_appOptions.httpPasswd);
      ix_httpd.FileBasePath = "c:\\DVR2\\www";
      // Each worker maps a request path to a handler on the same listener. The two image paths
      // share one handler, and every control/ path goes to the same control handler.
      ix_httpd.addWorker("dummy.html",               new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerDefaultRequestHandler));
      ix_httpd.addWorker("jpg/image.jpg",            new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerImageRequestHandler));
      ix_httpd.addWorker("media/getimage",           new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerImageRequestHandler));
      ix_httpd.addWorker("media/getvideo",           new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerVideoRequestHandler));
      ix_httpd.addWorker("media/getlist",            new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerFolderRequestHandler));
      ix_httpd.addWorker("media/delete",             new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerDeleteRequestHandler));
      ix_httpd.addWorker("control/record",           new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/stop",             new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/clipstart",        new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/clipstop",         new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/still",            new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/zoom",             new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/focus",            new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/status",           new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/capability",       new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/overlay",          new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/get",              new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));
      ix_httpd.addWorker("control/set",              new PelnoVo.HttpdNG.PelnoVoHttpCallback(ix_httpd.httpdListenerControlRequestHandler));

      // The listener is started only when cf_checkLicense returns exactly 1 for the HTTP feature;
      // any other result returns false without starting it.
      if (aLicense.cf_checkLicense(ref m_licenseInfo, "HTTP", false) == 1) // license check is being done
      {
        ix_httpd.httpdStart();
        // After starting, the method blocks the calling thread for two seconds before checking
        // whether the listener is accepting. When it is not, the listener's last message is logged
        // and false is returned.
        System.Threading.Thread.Sleep(2000);
        if (!ix_httpd.httpdIsListening())
        {
          Console.WriteLine ("{0} DVRi#2_Load: HTTPD listener WARNING {1}", DateTime.Now.ToString("hh-mm-ss.fff"), ix_httpd.httpdLastMessage());
          return false;
        }
        return true;
      }      
      return false;
    }

  }
}
