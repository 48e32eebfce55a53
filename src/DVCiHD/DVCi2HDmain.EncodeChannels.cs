/*
 * Handles the encoder channel checkboxes, which pick the channels (SD1–SD8, HD1–HD4 and IP1–IP4)
 * written to the saved `encoderIdent` list. Slots 4–7 are shared: when the matching `m_captureIPn`
 * is not "n/a", the box with Tag 4–7 stands for IP1–IP4, and its device lives at `m_multiDevice`
 * index 12–15. Ticking a box only relabels it against the saved list. `cf_captureCfgOkay` then
 * decides whether Apply and Cancel appear. Apply writes up to four ticked channels back and
 * reconnects, while Cancel rebuilds the boxes from the saved list. `ib_formLoading` is raised
 * around every programmatic `Checked` change so `cbx_encodeCHX_CheckedChanged` ignores it.
 */
#region Using Directives

using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Management.Automation.Remoting;
using System.Windows.Forms;
using System.Net.Sockets;

using NAudio.CoreAudioApi;
using NAudio.Wave;
using NAudio.Wave.WaveFormats;
using NAudio.Wave.SampleProviders;
using NAudio.Dsp;
using System.Web;

using System.Management;

#endregion

namespace PelnoVo.DVCiHD
{
	public partial class DVCi2HDmain : System.Windows.Forms.Form
	{
		#region APP SYSTEM VARIABLES AND DECLARATIONS

		/// <summary>
		/// Opens `cms_channelRecordOptions` on a right-click, but only while
		/// `ib_allowThumbEncodeMenu` is set and the form is not loading.
		/// </summary>
		private void cbx_encodeCHX_MouseDown(object sender, MouseEventArgs e)
		{
			if(ib_formLoading)
			{
				Console.WriteLine("cbx_encodeCHX_MouseDown: formLoading");
				return;
			}
			
			if(e.Button != MouseButtons.Right)
			{
				return;				
			}
			
			// Moves focus to the group box so the checkbox does not keep the focus rectangle.
			gb_controls.Focus();
			
			CheckBox chk = (CheckBox)sender;
			
			String channelIdent = "";
			
			if(ib_allowThumbEncodeMenu)
			{
				
				try
				{
					// The Tag is a zero-based slot string. A missing or non-numeric Tag throws and
					// is only logged by the catch below.
					int x = Convert.ToInt32((String)chk.Tag);
					
					// Gives Tag 0–3 SD1–SD4 and Tag 4–7 SD5–SD8 or, when the matching IP source is
					// set, IP1–IP4 (Tag 5 with IP2 set gives "IP2"). Tag 8 and above gives
					// HD(x-7), so Tag 9 is "HD2".
					if(x < 4)
						channelIdent = "SD"+(x+1);
					else if(x < 8)
					{
						channelIdent = "SD"+(x+1);
						
						switch(x)
						{
							case (4):
								if(m_captureIP1 != "n/a")
									channelIdent = "IP"+(x-3);
								break;
							case (5):
								if(m_captureIP2 != "n/a")
									channelIdent = "IP"+(x-3);
								break;
							case (6):
								if(m_captureIP3 != "n/a")
									channelIdent = "IP"+(x-3);
								break;
							case (7):
								if(m_captureIP4 != "n/a")
									channelIdent = "IP"+(x-3);
								break;
						}
					}
					else
						channelIdent = "HD"+(x-7);
					
					if(m_multiDevice[x] != null)
					{
						m_multiDevice[x].isOpen();
						
						m_appOptions.gx_encoder_dvcihd.encoderIdent.Contains(channelIdent);
					}
					
					
					Console.WriteLine("cbx_encodeCHX_MouseDown: cms_channelRecordOptions showing");
						
					
					// The menu's Tag carries the channel name to whatever handles the menu items.
					// The menu opens at the checkbox's bottom-right corner.
					cms_channelRecordOptions.Tag = channelIdent;
					cms_channelRecordOptions.Show((Control)sender, chk.Width, chk.Height);
					
				}
				catch(Exception err)
				{
					Console.WriteLine("cbx_encodeCHX_MouseDown: Oops ERR={0}",err.Message);
				}
			}
		}


		/// <summary>
		/// Relabels a toggled box against the saved `encoderIdent` list: "-(REC)" means ticked and
		/// saved, "-(!)-USE" means ticked but not saved, "-(!)-STOP" means saved but unticked, and
		/// "-(---)" means neither. It then shows or hides Apply/Cancel.
		/// </summary>
		private void cbx_encodeCHX_CheckedChanged(object sender, EventArgs e)
		{
			gb_controls.Focus();
			
			if(ib_formLoading)
				return;
			
			CheckBox chk = (CheckBox)sender;
			
			bool thumbWasOpen = false;
			string channelIdent = "";
			bool isInCurrentCfg = false;
			bool anyChecked = false;
			
			
			// While `ii_channelRecordEncIdx` holds anything other than -1, every toggle is undone.
			// The flag makes the re-entrant `CheckedChanged` raised by the revert return at once.
			if(ii_channelRecordEncIdx != -1)
			{
				Console.WriteLine("VETO checkbox");
				
				ib_formLoading = true;
				chk.Checked = !chk.Checked;
				ib_formLoading = false;
				
				return;
			}			
			
			try
			{
				// `y` is the `m_multiDevice` index. It equals `x` except when slots 4–7 stand for
				// an IP source, where it becomes 12–15; Tag 6 with IP3 set gives y=14 and "IP3".
				int x = Convert.ToInt32((String)chk.Tag);
				int y = x;
				
				if(x < 8)
				{
					switch(x)
					{
						case (0):
						case (1):
						case (2):
						case (3):
							channelIdent = "SD"+(x+1);
							break;
						case (4):
							if(m_captureIP1 != "n/a")
							{
								y=x+8;
								channelIdent = "IP"+(x-3);
							}
							else
							{
								channelIdent = "SD"+(x+1);
							}
							break;
						case (5):
							if(m_captureIP2 != "n/a")
							{
								y=x+8;
								channelIdent = "IP"+(x-3);
							}
							else
							{
								channelIdent = "SD"+(x+1);
							}
							break;
						case (6):
							if(m_captureIP3 != "n/a")
							{
								y=x+8;
								channelIdent = "IP"+(x-3);
							}
							else
							{
								channelIdent = "SD"+(x+1);
							}
							break;
						case (7):
							if(m_captureIP4 != "n/a")
							{
								y=x+8;
								channelIdent = "IP"+(x-3);
							}
							else
							{
								channelIdent = "SD"+(x+1);
							}
							break;
					}
					
				}
				else
					channelIdent = "HD"+(x-7);


			
				if(m_multiDevice[y] != null)
				{
					thumbWasOpen = m_multiDevice[y].isOpen();
				
					// `Contains` is a substring test on the comma-separated saved list, so "SD3"
					// matches inside "SD1, SD3".
					if(m_appOptions.gx_encoder_dvcihd.encoderIdent.Contains(channelIdent))
						isInCurrentCfg = true;
					else
						isInCurrentCfg = false;
				


					if(chk.Checked)
					{
						anyChecked = true;
						
						if(!isInCurrentCfg)
						{
							// A channel that is not saved can only be newly ticked when its device
							// reports open. Otherwise the box is unticked without the loading
							// guard, so this handler runs again and labels it "-(---)".
							if(!thumbWasOpen)
							{
								MessageBox.Show("This device is not currently available and can not be selected.", "DEVICE IS NOT INSTALLED/AVAILABLE", 
						                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
								
								chk.Checked = false;
							}
							else
							{
								chk.Text = channelIdent+"-(!)-USE";
							}
						}
						else
						{
							chk.Text = channelIdent+"-(REC)";
						}
					}
					else
					{
						if(isInCurrentCfg)
						{
							chk.Text = channelIdent+"-(!)-STOP";
						}
						else
						{						
							chk.Text = channelIdent+"-(---)";	
						}
					}
				}
				else
				{
				
					// A slot with no device object is forced unticked under the loading guard so
					// no nested event fires, then labelled "-(N/A)" and logged.
					ib_formLoading = true;
					chk.Checked = false;
					chk.Text = channelIdent+"-(N/A)";
					ib_formLoading = false;
				
					Console.WriteLine("{0} cbx_encodeCHX_CheckedChanged(ID{1} Ident[{2}] m_multiDevice=NULL", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),y,m_multiSourceDeviceString[x]);

				}
				
			}
			catch
			{}
			
			
			// Any exception in the block above is swallowed, so the Apply/Cancel visibility check
			// below still runs.
			if(cf_captureCfgOkay())
			{
				btn_cfgApply.Visible = false;
				btn_cfgCancel.Visible = false;
			}
			else
			{
				btn_cfgApply.Visible = true;
				btn_cfgCancel.Visible = true;



				// Warns only when this call ticked a box with a device present, so unticking while
				// still over four stays silent. Apply keeps just the first four in slot order.
				if(cf_captureCfgEncoderCount() > 4)
				{
					if(anyChecked)
					{
						MessageBox.Show("You have selected more than the maximum number of channels to encode.\n\nOnly the first "+4+" channels will be used.\n\nDe-Select any unwanted channels before applying", "No.Channels Exceeds Limits",
				                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
											
					}
				}
				
			}
		}
		/// <summary>
		/// Returns false at the first ticked channel missing from `encoderIdent`, or the first
		/// unticked channel present in it. Outside `ii_displayMode` 4 it returns true without
		/// looking at the boxes.
		/// </summary>
		bool cf_captureCfgOkay()
		{
			String channelIdent = "";
					
			if(ii_displayMode != 4)
				return true;
				
				
			// Walks 16 logical slots. Slots 0–11 map to CH1–CH12, and 12–15 reuse CH5–CH8 for
			// IP1–IP4.
			for(int x=0; x<16; x++)
			{
				CheckBox chk;
				switch(x)
				{
					case (0):
						chk = cbx_encodeCH1;
						break;
					case (1):
						chk = cbx_encodeCH2;
						break;
					case (2):
						chk = cbx_encodeCH3;
						break;						
					case (3):
						chk = cbx_encodeCH4;
						break;
					case (4):
						chk = cbx_encodeCH5;
						break;
					case (5):
						chk = cbx_encodeCH6;
						break;
					case (6):
						chk = cbx_encodeCH7;
						break;										
					case (7):
						chk = cbx_encodeCH8;
						break;
					case (8):
						chk = cbx_encodeCH9;
						break;
					case (9):
						chk = cbx_encodeCH10;
						break;
					case (10):
						chk = cbx_encodeCH11;
						break;		
					case (11):
						chk = cbx_encodeCH12;
						break;		
					case (12):
						chk = cbx_encodeCH5;
						break;
					case (13):
						chk = cbx_encodeCH6;
						break;
					case (14):
						chk = cbx_encodeCH7;
						break;		
					case (15):
						chk = cbx_encodeCH8;
						break;												
					default:
						chk = cbx_encodeCH1;
						break;
				}
				
				// Slots 0–7 give SD1–SD8 and 8–11 give HD1–HD4. Slots 12–15 give IP1–IP4 only when
				// that IP source is set, otherwise an empty name that is skipped.
				if(x < 8)
				{
					channelIdent = "SD"+(x+1);
				}
				else if(x < 12)
				{
					channelIdent = "HD"+(x-7);
				}
				else
				{
					channelIdent = "";
					switch(x)
					{
						case (12):
							if(m_captureIP1 != "n/a")
								channelIdent = "IP"+(x-11);
							break;
						case (13):
							if(m_captureIP2 != "n/a")
								channelIdent = "IP"+(x-11);
							break;
						case (14):
							if(m_captureIP3 != "n/a")
								channelIdent = "IP"+(x-11);
							break;
						case (15):
							if(m_captureIP4 != "n/a")
								channelIdent = "IP"+(x-11);
							break;
					}
				}
				
				// Skips slot 4–7 when its box belongs to an IP source, so a shared box is judged
				// only under its IP name. Example: IP2 set, CH6 ticked, list "SD1, IP2" — slot 5
				// is skipped and slot 13 matches.
				if(!(m_captureIP1 != "n/a" && x==4) && !(m_captureIP2 != "n/a" && x==5) && !(m_captureIP3 != "n/a" && x==6) && !(m_captureIP4 != "n/a" && x==7))
				{
					if(channelIdent != "")
					{
						if(chk.Checked)
						{
							if(!m_appOptions.gx_encoder_dvcihd.encoderIdent.Contains(channelIdent))
							{
								return false;
							}
						}
						else
						{
							if(m_appOptions.gx_encoder_dvcihd.encoderIdent.Contains(channelIdent))
							{
								return false;
							}
						}
					}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Outside `ii_displayMode` 4 this counts names in the saved list. In mode 4 it counts
		/// ticked boxes instead.
		/// </summary>
		int cf_captureCfgEncoderCount()
		{
			String channelIdent = "";
			int j;
			
			if(ii_displayMode != 4)
			{
				channelIdent = m_appOptions.gx_encoder_dvcihd.encoderIdent;
				
				j = 0;
				if(channelIdent.Length > 0)
					j++;
				
				// Adds one per comma found past index 0 after the first name. "SD1, HD2, IP1"
				// gives 1+2=3, and an empty string gives 0.
				while(channelIdent.IndexOf(",") > 0)
				{
					channelIdent = channelIdent.Substring(channelIdent.IndexOf(",") + 1);
					j++;
				}
				return j;
			}
				
			j = 0;
			
			for(int x=0; x<16; x++)
			{
				CheckBox chk;
				switch(x)
				{
					case (0):
						chk = cbx_encodeCH1;
						break;
					case (1):
						chk = cbx_encodeCH2;
						break;
					case (2):
						chk = cbx_encodeCH3;
						break;						
					case (3):
						chk = cbx_encodeCH4;
						break;
					case (4):
						chk = cbx_encodeCH5;
						break;
					case (5):
						chk = cbx_encodeCH6;
						break;
					case (6):
						chk = cbx_encodeCH7;
						break;										
					case (7):
						chk = cbx_encodeCH8;
						break;
					case (8):
						chk = cbx_encodeCH9;
						break;
					case (9):
						chk = cbx_encodeCH10;
						break;
					case (10):
						chk = cbx_encodeCH11;
						break;		
					case (11):
						chk = cbx_encodeCH12;
						break;		
					case (12):
						chk = cbx_encodeCH5;
						break;
					case (13):
						chk = cbx_encodeCH6;
						break;
					case (14):
						chk = cbx_encodeCH7;
						break;		
					case (15):
						chk = cbx_encodeCH8;
						break;												
					default:
						chk = cbx_encodeCH1;
						break;
				}
				
				// Only slots 0–11 are counted, because slots 12–15 reuse CH5–CH8, which are
				// already counted once as slots 4–7.
				if(x >= 0 && x < 12 && chk.Checked)
					j++;
			}
			
			return j;
				
		}




		/// <summary>
		/// Saves the ticked channels as `encoderIdent` and reconnects. The loading flag stays up
		/// until after `DVCiHDmain_MultiReConnect` returns.
		/// </summary>
		void btn_cfgApply_Click(object sender, EventArgs e)
		{
			gb_controls.Focus();
			
			String channelIdent = "";
			CheckBox chk;
			
			String lst = "";
			int j = 0;
			
		
			ib_formLoading = true;
			
			btn_cfgApply.Visible = false;
			btn_cfgCancel.Visible = false;
		
				
			for(int x=0; x<16; x++)
			{
				switch(x)
				{
					case (0):
						chk = cbx_encodeCH1;
						break;
					case (1):
						chk = cbx_encodeCH2;
						break;
					case (2):
						chk = cbx_encodeCH3;
						break;						
					case (3):
						chk = cbx_encodeCH4;
						break;
					case (4):
						chk = cbx_encodeCH5;
						break;
					case (5):
						chk = cbx_encodeCH6;
						break;
					case (6):
						chk = cbx_encodeCH7;
						break;										
					case (7):
						chk = cbx_encodeCH8;
						break;
					case (8):
						chk = cbx_encodeCH9;
						break;
					case (9):
						chk = cbx_encodeCH10;
						break;
					case (10):
						chk = cbx_encodeCH11;
						break;		
					case (11):
						chk = cbx_encodeCH12;
						break;		
					case (12):
						chk = cbx_encodeCH5;
						break;
					case (13):
						chk = cbx_encodeCH6;
						break;
					case (14):
						chk = cbx_encodeCH7;
						break;		
					case (15):
						chk = cbx_encodeCH8;
						break;
					default:
						chk = cbx_encodeCH1;
						break;
				}
				
				if(x < 8)
				{
					channelIdent = "SD"+(x+1);
				}
				else if(x < 12)
				{
					channelIdent = "HD"+(x-7);
				}
				else
				{
					channelIdent = "";
					switch(x)
					{
						case (12):
							if(m_captureIP1 != "n/a")
								channelIdent = "IP"+(x-11);
							break;
						case (13):
							if(m_captureIP2 != "n/a")
								channelIdent = "IP"+(x-11);
							break;
						case (14):
							if(m_captureIP3 != "n/a")
								channelIdent = "IP"+(x-11);
							break;
						case (15):
							if(m_captureIP4 != "n/a")
								channelIdent = "IP"+(x-11);
							break;
					}
				}
				
				// Uses the same skip rule as `cf_captureCfgOkay`, so each shared box is taken
				// once, under its IP name when its IP source is set.
				if(channelIdent != "" && !(m_captureIP1 != "n/a" && x==4) && !(m_captureIP2 != "n/a" && x==5) && !(m_captureIP3 != "n/a" && x==6) && !(m_captureIP4 != "n/a" && x==7))
				{
					if(chk.Checked)
					{
						// The first four ticked channels in slot order are kept: SD1–SD8, then
						// HD1–HD4, then IP1–IP4. With SD1, SD3, HD1, HD2 and IP1 ticked, the list
						// becomes "SD1, SD3, HD1, HD2" and the IP1 box is unticked.
						if(j < 4)
						{
							j++;
							
							chk.Text = channelIdent + "-(REC)";
							
							// Names are joined with ", ". `cf_captureCfgEncoderCount` splits the
							// list on commas.
							if(lst == "")
								lst = channelIdent;
							else
								lst += ", "+channelIdent;
						}
						else
						{
							chk.Checked = false;
							chk.Text = channelIdent + "-(---)";
						}
					}
					else
					{
						// Unticked slots are marked "-(n/a)" when the device at `m_multiDevice[x]`
						// is null. For IP slots that index is 12–15.
						if(m_multiDevice[x] != null)
						{
							chk.Text = channelIdent + "-(---)";
						}
						else
						{
							chk.Text = channelIdent + "-(n/a)";
						}
					}
				}
			}
			
			// `saveOption` is given the field name to store. An empty list is saved when nothing
			// was ticked.
			m_appOptions.gx_encoder_dvcihd.encoderIdent = lst;
			m_appOptions.gx_encoder_dvcihd.saveOption("encoderIdent");
			
			DVCiHDmain_MultiReConnect();
			
			ib_formLoading = false;
		}
		
		

		/// <summary>
		/// Discards pending edits by rebuilding every box's tick and label from the saved
		/// `encoderIdent` list. Because slots run in order, an IP slot's label and tick on CH5–CH8
		/// overwrite what slot 4–7 wrote when that IP source is set.
		/// </summary>
		void btn_cfgCancel_Click(object sender, EventArgs e)
		{
			gb_controls.Focus();
			
			String channelIdent = "";
			
			ib_formLoading = true;
		
			for(int x=0; x<16; x++)
			{
				CheckBox chk;
				switch(x)
				{
					case (0):
						chk = cbx_encodeCH1;
						break;
					case (1):
						chk = cbx_encodeCH2;
						break;
					case (2):
						chk = cbx_encodeCH3;
						break;						
					case (3):
						chk = cbx_encodeCH4;
						break;
					case (4):
						chk = cbx_encodeCH5;
						break;
					case (5):
						chk = cbx_encodeCH6;
						break;
					case (6):
						chk = cbx_encodeCH7;
						break;										
					case (7):
						chk = cbx_encodeCH8;
						break;
					case (8):
						chk = cbx_encodeCH9;
						break;
					case (9):
						chk = cbx_encodeCH10;
						break;
					case (10):
						chk = cbx_encodeCH11;
						break;		
					case (11):
						chk = cbx_encodeCH12;
						break;		
					case (12):
						chk = cbx_encodeCH5;
						break;
					case (13):
						chk = cbx_encodeCH6;
						break;
					case (14):
						chk = cbx_encodeCH7;
						break;		
					case (15):
						chk = cbx_encodeCH8;
						break;												
					default:
						chk = cbx_encodeCH1;
						break;
				}
				
				
				if(m_multiDevice[x] != null)
				{				
					if(x < 8)
					{
						channelIdent = "SD"+(x+1);
					}
					else if(x < 12)
					{
						channelIdent = "HD"+(x-7);
					}
					else
					{
						channelIdent = "";
						switch(x)
						{
							case (12):
								if(m_captureIP1 != "n/a")
									channelIdent = "IP"+(x-11);
								break;
							case (13):
								if(m_captureIP2 != "n/a")
									channelIdent = "IP"+(x-11);
								break;
							case (14):
								if(m_captureIP3 != "n/a")
									channelIdent = "IP"+(x-11);
								break;
							case (15):
								if(m_captureIP4 != "n/a")
									channelIdent = "IP"+(x-11);
								break;
						}
					}
					
					if(channelIdent != "")
					{
						// A saved channel is ticked and shown as "-(REC)", and any other channel
						// is unticked and shown as "-(---)", regardless of whether its device is
						// open.
						if(m_appOptions.gx_encoder_dvcihd.encoderIdent.Contains(channelIdent))
						{
							chk.Checked = true;
							chk.Text = channelIdent + "-(REC)";
						}
						else
						{
							chk.Checked = false;
							chk.Text = channelIdent + "-(---)";

						}
					}
				}
				else
				{
					// A slot without a device object is unticked and labelled "-(N/A)" when it has
					// a name. An unset IP slot leaves its shared box as slot 4–7 left it.
					if(x < 8)
					{
						channelIdent = "SD"+(x+1);
					}
					else if(x < 12)
					{
						channelIdent = "HD"+(x-7);
					}
					else
					{
						channelIdent = "";
						switch(x)
						{
							case (12):
								if(m_captureIP1 != "n/a")
									channelIdent = "IP"+(x-11);
								break;
							case (13):
								if(m_captureIP2 != "n/a")
									channelIdent = "IP"+(x-11);
								break;
							case (14):
								if(m_captureIP3 != "n/a")
									channelIdent = "IP"+(x-11);
								break;
							case (15):
								if(m_captureIP4 != "n/a")
									channelIdent = "IP"+(x-11);
								break;
						}
					}
					
					if(channelIdent != "")
					{
						chk.Text = channelIdent + "-(N/A)";
						chk.Checked = false;
					}					

				}
			}

			// The flag is cleared before the buttons are hidden. None of the resets above raised
			// `cbx_encodeCHX_CheckedChanged` work.
			ib_formLoading = false;

			btn_cfgApply.Visible = false;
			btn_cfgCancel.Visible = false;
		}

		#endregion


		
	}
}
