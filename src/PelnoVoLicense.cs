/*
 * Finds the volume whose root holds a license folder, reads the serial of the physical disk behind
 * it through WMI, loads license XML files into a shared info object and decides whether features
 * are licensed by regenerating their keys. getSerialNumber(ref info, ...) walks the links between
 * logical disks and partitions and stops at the first volume with that folder. It takes a serial
 * from the matching Win32_DiskDrive entry, then calls cf_load for the drive, application and user
 * files before cf_checkLicense tests the "BASE" feature. Keys come from cf_makeKey, which pads the
 * serials, model, feature and dates and chains them through cf_crypt. cf_save writes the info
 * object back as XML, filtering licenses by the file type that supplied them. The instance fields
 * carry state between getSerialNumber and matchDriveLetterWithSerial, so calls on one instance
 * affect each other.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Web;
using System.Xml;
using System.Windows.Forms;

namespace PelnoVo
{
	public class PelnoVoLicense
	{
		/// <summary>
		/// Last serial found. matchDriveLetterWithSerial or the license scan sets it, and both
		/// getSerialNumber overloads return it.
		/// </summary>
		private string _serialNumber;
		/// <summary>
		/// Normalized drive such as "E:", compared with the quoted value of WMI's Dependent path.
		/// </summary>
		private string _driveLetter;

		public PelnoVoLicense()
		{
			_serialNumber = "";
			_driveLetter = "";
		}

		/// <summary>
		/// Alias that forwards to getSerialNumber(string).
		/// </summary>
		public string getSerialNumberFromDriveLetter(string driveLetter)
		{
			return getSerialNumber(driveLetter);
		}

		public string getSerialNumber(string driveLetter)
		{
			// Upper-casing and appending a colon turn "e" into "E:", the form of the quoted
			// DeviceID in the Dependent path.
			_driveLetter = driveLetter.ToUpper();
			if (!_driveLetter.Contains(":"))
				_driveLetter += ":";

			// The field is not cleared first, so when no USB disk matches, the value left by an
			// earlier call on this instance is returned.
			matchDriveLetterWithSerial();

			if (_serialNumber == null)
			{
				return "";
			}
			
			return _serialNumber;
		}

		/// <summary>
		/// Fills default file paths, scans the volumes and returns the disk serial, or "" when no
		/// volume has the license folder. It also sets licenseFile, USBserialNumber, licDrive,
		/// productIsLicensed and the loaded options and licenses in a_info.
		/// </summary>
		public string getSerialNumber(ref PelnoVoLicenseInfo a_info,string a_appLicPath, string a_userLicPath)
		{
			// An explicit path wins. An empty argument keeps a path already stored in a_info, and
			// the default beside the executable is used only when the stored path is empty or
			// null.
			if (a_appLicPath != "")
			{
				a_info.appLicenseFile = a_appLicPath;
			}
			else
			{
				if (a_info.appLicenseFile == "" || a_info.appLicenseFile == null)
				{
					a_info.appLicenseFile = Path.Combine(Application.StartupPath, "license.xml");
				}
			}
			if (a_userLicPath != "")
			{
				a_info.userLicenseFile = a_userLicPath;
			}
			else
			{
				if (a_info.userLicenseFile == "" || a_info.userLicenseFile == null)
				{
					// The default user file is license.xml in a fixed subfolder of the roaming
					// application data folder.
					a_info.userLicenseFile = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DMRi2"), "license.xml");
				}
			}

			// Reset so that a folder found on a disk with no matching drive entry yields "" rather
			// than an older serial.
			_serialNumber = "";

			// Each result pairs a partition (Antecedent) with a logical disk (Dependent). Both are
			// WMI object paths whose key value sits in double quotes.
			ManagementObjectSearcher query = new ManagementObjectSearcher(
				"SELECT * FROM Win32_LogicalDiskToPartition");
			foreach (ManagementObject o in query.Get())
			{
				string[] words = null;
				string physDriveNo;
				// dependent is a drive such as "E:", so dependent2 becomes "E:\" followed by the
				// license folder name.
				String dependent = getValueInQuotes(o["Dependent"].ToString());
				String dependent2 = dependent + "\\PelnoVoLIC";
				// licenseFile is overwritten for every volume tested. If no volume qualifies, it
				// is cleared after the loop.
				a_info.licenseFile = Path.Combine(dependent2, "license.xml");
				if (File.Exists(a_info.licenseFile))
				{
					// The Antecedent value looks like "Disk #1, Partition #0". The first comma
					// piece minus its six leading characters "Disk #" is "1", which is compared
					// with "\\.\PHYSICALDRIVE1".
					words = getValueInQuotes(o["Antecedent"].ToString()).Split(',');
					physDriveNo = words[0].Remove(0, 6).Trim();

					ManagementObjectSearcher query1 = new ManagementObjectSearcher(
						"SELECT * FROM Win32_DiskDrive");

					foreach (ManagementObject o2 in query1.Get())
					{
						if (o2["Name"].ToString() == @"\\.\PHYSICALDRIVE" + physDriveNo)
						{
							// Serial choice: USB disks use the serial segment of the PNP device
							// ID, other disks use the trimmed SerialNumber, then Signature. If
							// none of these is available, _serialNumber stays "".
							if (o2["InterfaceType"].ToString() == "USB")
							{
								_serialNumber = parseSerialFromDeviceID(o2["PNPDeviceID"].ToString());
								a_info.USBserialNumber = _serialNumber;
								Console.WriteLine("{0} getSerialNumber Drive={1} IF={2} SN={3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, o2["InterfaceType"].ToString(), _serialNumber);
							}
							else if (o2["SerialNumber"] != null)
							{
								_serialNumber = parseSerialFromDeviceSerial(o2["SerialNumber"].ToString());
								a_info.USBserialNumber = _serialNumber;
								Console.WriteLine("{0} getSerialNumber Drive={1} IF={2} SN={3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, o2["InterfaceType"].ToString(), _serialNumber);
							}
							else if (o2["Signature"] != null)
							{
								_serialNumber = o2["Signature"].ToString();
								a_info.USBserialNumber = _serialNumber;
								Console.WriteLine("{0} getSerialNumber Drive={1} IF={2} SN={3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, o2["InterfaceType"].ToString(), _serialNumber);
							}
							else
							{
								Console.WriteLine("{0} getSerialNumber Drive={1} IF={2} SN=NOT-SET", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, o2["InterfaceType"].ToString());
							}
						}
					}
					// Assigned again so that USBserialNumber is "" when no disk entry matched the
					// partition.
					a_info.USBserialNumber = _serialNumber;
					a_info.licDrive = dependent;
					// Starts false and becomes true only after the BASE key check passes below.
					a_info.productIsLicensed = false;

					// Type 0 with reset clears the unit serial, model, version and date first, so
					// the drive file's Unit values take precedence. A result of 1 means the file
					// supplied a unit serial, and only then is a missing application file created
					// from the loaded data, including the USB serial element.
					if (cf_load(a_info.licenseFile, ref a_info, 0, true) == 1)
					{
						if (!File.Exists(a_info.appLicenseFile))
						{
							if (!cf_save(1, a_info.appLicenseFile, ref a_info, true))
							{
								Console.WriteLine("{0} getSerialNumber ERR could not save appLicenseFile({1}) !", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.appLicenseFile);
							}
							else
							{
								Console.WriteLine("{0} getSerialNumber OK saved appLicenseFile({1})", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.appLicenseFile);
							}
						}
					}
					if (File.Exists(a_info.appLicenseFile))
					{
						// cf_load fills unit fields only while they are still empty, so values
						// already taken from the drive file are kept. Options and licenses from
						// this file are added to those already loaded.
						if (cf_load(a_info.appLicenseFile, ref a_info, 1, false) == 1)
						{
							Console.WriteLine("{0} getSerialNumber LoadAppMaster File={1} SN={2} OK", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.appLicenseFile, a_info.unitSerial);
						}
						else
						{
							Console.WriteLine("{0} getSerialNumber LoadAppMaster File={1} SN=n/a NEW", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.appLicenseFile);
						}
					}
					else
					{
						Console.WriteLine("{0} getSerialNumber LoadAppMaster File={1} NOT FOUND", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),a_info.appLicenseFile);
					}
					if (File.Exists(a_info.userLicenseFile))
					{
						// Type 2 contributes only options and licenses. A result of 0 (no unit
						// serial) still counts as loaded, because only -1 marks a missing or
						// unreadable file.
						if (cf_load(a_info.userLicenseFile, ref a_info, 2, false) >= 0)
						{
							Console.WriteLine("{0} getSerialNumber LoadUserLicenses File={1} OK", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.userLicenseFile);
						}
						else
						{
							Console.WriteLine("{0} getSerialNumber LoadUserLicenses File={1} FAILED", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.userLicenseFile);
						}
					}
					else
					{
						Console.WriteLine("{0} getSerialNumber LoadUserLicenses File={1} NOT FOUND", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.userLicenseFile);
					}
					// A full check: a BASE license record must be within its dates and its key
					// must equal the regenerated one.
					if (cf_checkLicense(ref a_info, "BASE", false) == 1)
					{
						a_info.productIsLicensed = true;
						Console.WriteLine("{0} getSerialNumber LICok Drive={1} USBsn={2} SN={3} File={4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, a_info.USBserialNumber, a_info.unitSerial, a_info.appLicenseFile);
					}
					else
					{
						Console.WriteLine("{0} getSerialNumber noLIC Drive={1} USBsn={2} SN={3} File={4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, a_info.USBserialNumber, a_info.unitSerial, a_info.appLicenseFile);
					}

					// The serial is returned whether or not the product is licensed. Callers read
					// productIsLicensed for the verdict.
					return _serialNumber;
				}
				else
				if (Directory.Exists(dependent2))
				{
					words = getValueInQuotes(o["Antecedent"].ToString()).Split(',');
					physDriveNo = words[0].Remove(0, 6).Trim();

					ManagementObjectSearcher query1 = new ManagementObjectSearcher(
						"SELECT * FROM Win32_DiskDrive");

					foreach (ManagementObject o2 in query1.Get())
					{
						if (o2["Name"].ToString() == @"\\.\PHYSICALDRIVE" + physDriveNo)
						{
							if (o2["InterfaceType"].ToString() == "USB")
							{
								_serialNumber = parseSerialFromDeviceID(o2["PNPDeviceID"].ToString());
								a_info.USBserialNumber = _serialNumber;
								Console.WriteLine("{0} getSerialNumber Drive={1} IF={2} SN={3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, o2["InterfaceType"].ToString(), _serialNumber);
							}
							else
							{
								// For non-USB disks, every non-null property and its Description
								// qualifier are printed to the console before a serial is chosen.
								PropertyDataCollection properties = o2.Properties;
								foreach (PropertyData pData in properties)
								{
									if (pData.Value != null)
									{
										Console.WriteLine("A: " + pData.Name + " V: " + pData.Value.ToString());
										foreach (QualifierData qualifier in pData.Qualifiers)
										{
											if (qualifier.Name.Equals("Description"))
												Console.WriteLine(o2.GetPropertyQualifierValue(pData.Name, qualifier.Name));
										}
									}
								}

								if (o2["SerialNumber"] != null)
								{
									_serialNumber = parseSerialFromDeviceSerial(o2["SerialNumber"].ToString());
									a_info.USBserialNumber = _serialNumber;
									Console.WriteLine("{0} getSerialNumber Drive={1} IF={2} SN={3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, o2["InterfaceType"].ToString(), _serialNumber);
								}
								else if (o2["Signature"] != null)
								{
									_serialNumber = o2["Signature"].ToString();
									a_info.USBserialNumber = _serialNumber;
									Console.WriteLine("{0} getSerialNumber Drive={1} IF={2} SN={3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, o2["InterfaceType"].ToString(), _serialNumber);
								}
								else
								{
									Console.WriteLine("{0} getSerialNumber Drive={1} IF={2} SN=NOT-SET", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, o2["InterfaceType"].ToString());
								}
							}
						}
					}
					a_info.USBserialNumber = _serialNumber;
					a_info.licDrive = dependent;
					a_info.productIsLicensed = false;

					if (File.Exists(a_info.appLicenseFile))
					{
						if (cf_load(a_info.appLicenseFile, ref a_info, 1, false) == 1)
						{
							Console.WriteLine("{0} getSerialNumber LoadAppMaster File={1} SN={2} OK", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.appLicenseFile, a_info.unitSerial);
						}
						else
						{
							Console.WriteLine("{0} getSerialNumber LoadAppMaster File={1} SN=n/a NEW", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.appLicenseFile);
						}
					}
					else
					{
						Console.WriteLine("{0} getSerialNumber LoadAppMaster File={1} NOT FOUND", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.appLicenseFile);
					}
					if (File.Exists(a_info.userLicenseFile))
					{
						if (cf_load(a_info.userLicenseFile, ref a_info, 2, false) >= 0)
						{
							Console.WriteLine("{0} getSerialNumber LoadUserLicenses File={1} OK", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.userLicenseFile);
						}
						else
						{
							Console.WriteLine("{0} getSerialNumber LoadUserLicenses File={1} FAILED", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.userLicenseFile);
						}
					}
					else
					{
						Console.WriteLine("{0} getSerialNumber LoadUserLicenses File={1} NOT FOUND", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.userLicenseFile);
					}
					if (cf_checkLicense(ref a_info, "BASE", false) == 1)
					{
						a_info.productIsLicensed = true;
						Console.WriteLine("{0} getSerialNumber LICok Drive={1} USBsn={2} SN={3} File={4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, a_info.USBserialNumber, a_info.unitSerial, a_info.licenseFile);
					}
					else
					{
						Console.WriteLine("{0} getSerialNumber noLIC Drive={1} USBsn={2} SN={3} File={4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dependent, a_info.USBserialNumber, a_info.unitSerial, a_info.licenseFile);
					}

					return _serialNumber;
				}
			}
			
			// No volume had the license folder, so the drive-related info fields are cleared and
			// "" is returned.
			Console.WriteLine("{0} getSerialNumber noSERIAL ERROR", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			a_info.licenseFile = "";
			a_info.USBserialNumber = "";
			a_info.licDrive = "";
			a_info.productIsLicensed = false;

			return "";
		}


		/// <summary>
		/// Finds the logical disk equal to _driveLetter and, only if its physical disk reports the
		/// USB interface, stores the serial parsed from its PNP device ID.
		/// </summary>
		private void matchDriveLetterWithSerial()
		{
			ManagementObjectSearcher query = new ManagementObjectSearcher(
				"SELECT * FROM Win32_LogicalDiskToPartition");

			foreach (ManagementObject o in query.Get())
			{
				string[] words = null;
				String dependent = getValueInQuotes(o["Dependent"].ToString());
				words = getValueInQuotes(o["Antecedent"].ToString()).Split(',');
				// Parsed for every volume before the drive letter is compared, so each Antecedent
				// must have the "Disk #n, ..." shape.
				string physDriveNo = words[0].Remove(0, 6).Trim();

				if (dependent == _driveLetter)
				{
					ManagementObjectSearcher query1 = new ManagementObjectSearcher(
						"SELECT * FROM Win32_DiskDrive");

					foreach (ManagementObject o2 in query1.Get())
					{
						// The single & evaluates both comparisons for each disk. With bool
						// operands the outcome equals that of &&.
						if (o2["Name"].ToString() == @"\\.\PHYSICALDRIVE" + physDriveNo & o2["InterfaceType"].ToString() == "USB")
						{
							_serialNumber = parseSerialFromDeviceID(o2["PNPDeviceID"].ToString());
						}
					}
				}
			}
		}

		/// <summary>
		/// Takes the last backslash-separated segment and the text before its first '&amp;'. For
		/// example, "USBSTOR\DISK&amp;VEN_X&amp;PROD_Y\ABC123&amp;0" gives "ABC123&amp;0", then
		/// "ABC123". A segment without '&amp;' is returned whole.
		/// </summary>
		private string parseSerialFromDeviceID(string devicePNPdeviceId)
		{
			string[] words = devicePNPdeviceId.Split('\\');
			int cnt = words.Length-1;
			string[] subwords = words[cnt].Split('&');
			string serialNumber = subwords[0];
			return serialNumber;
		}

		private string parseSerialFromDeviceSerial(string deviceSerialNumber)
		{
			string serialNumber = deviceSerialNumber.Trim();
			return serialNumber;
		}

		/// <summary>
		/// Returns the text between the first two double quotes, e.g.
		/// Win32_LogicalDisk.DeviceID="E:" gives E:. The input needs at least two quotes, otherwise
		/// the Substring length is negative and Substring throws.
		/// </summary>
		private string getValueInQuotes(string inValue)
		{
			string returnValue = "";
			int begin = 0;
			int end = 0;

			begin = inValue.IndexOf("\"");
			end = inValue.IndexOf("\"", begin + 1);

			returnValue = inValue.Substring(begin + 1, ((end - begin) - 1));

			return returnValue;
		}

	/// <summary>
	/// Builds four groups of five characters drawn from the digit-and-letter alphabet, joined by
	/// dashes, giving 23 characters in the form XXXXX-XXXXX-XXXXX-XXXXX.
	/// </summary>
	public string cf_makeSerial()
	{
		string r = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		int t = 4;
		int l = 5;
		System.Random _rndNoGen=new System.Random();
		int i;
		string rndNo="";
		
		for(int k=1; k<=t; k++) {
			for(int m=0; m<l; m++) {
				i=_rndNoGen.Next(0,35);
				rndNo=rndNo+r.Substring(i,1);
			}
			// The dash is added only between groups, so no trailing dash follows the fourth group.
			if (k<t) rndNo=rndNo+"-";
		}
        return rndNo;
	}


	/// <summary>
	/// Builds a 20-character code in four dash-separated groups from a serial in the cf_makeSerial
	/// layout and a device ID. It reads the serial at positions that skip the dashes, so a_serial
	/// needs at least 23 characters.
	/// </summary>
	private string cf_makeKey(string a_serial, string a_deviceId)
	{
		string r1 = "ZH81A6HUEQPEWK181hFJ5HGSMC9KGURDLXQO"; //rotor for no 1
		string se = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		int t = 4;
		int l = 5;
		int to, o1, o2, o3;
		string licenseCode = "";

		for (int k = 0; k < t; k++)
		{
			if (k != 0)
			{
				licenseCode = licenseCode + "-";
			}
			for (int m = 0; m < l; m++)
			{
				// to = k*6+m steps over the dash positions: for k=1, m=0, to is 6, the first
				// character after the first dash.
				to = k * (l + 1) + m;
				o1 = se.IndexOf(a_serial.Substring(to, 1));
				o2 = o1 + se.IndexOf(r1.Substring(to, 1));
				// The device ID is cycled by modulo, so an ID shorter than 23 characters repeats
				// from its start.
				o3 = se.IndexOf(a_deviceId.Substring(to % a_deviceId.Length, 1));
				// The indices are summed and wrapped at 36. For example, serial index 3 plus rotor
				// index 20 plus device index 15 gives 38, and 38 mod 36 is 2, so the character "2"
				// is emitted.
				licenseCode = licenseCode + se.Substring((o2 + o3) % 36, 1);
			}
		}

		return licenseCode;
	}

	/// <summary>
	/// Rewrites a_key in place. Each position inside the message mixes the key character with a
	/// character of a_crypt selected by the message character plus a moving rotor offset. Positions
	/// past the message copy the key unchanged, so the result is as long as the longer of key and
	/// message. Characters missing from a_index give -1 from IndexOf.
	/// </summary>
	private int cf_crypt(ref string a_key, string a_crypt, string a_index, int a_rotor, string a_message)
	{
		string s = "";
		int ml1 = a_crypt.Length;
		int ml2 = a_key.Length;
		int ml3 = a_message.Length;
		int o2 = a_rotor;
		int j, o1, o3;

		for (int k = 0; k < ml3 || k < ml2; k++)
		{
			if (k >= ml3)
			{
				s = s + a_key[k];
			}
			else
			{
				o1 = a_index.IndexOf(a_key.Substring(k, 1));
				j = a_index.IndexOf(a_message.Substring(k, 1));
				j += o2;
				// On overflow j resets to 0 rather than wrapping. With a 62-character crypt
				// string, j = 64 becomes 0, not 2.
				if (j >= ml1) j = 0;
				o2++;   // = rotor right
				// The rotor advances one step per message character and wraps to 0 at the crypt
				// length.
				if (o2 >= ml1) o2 = 0;
				o3 = a_index.IndexOf(a_crypt.Substring(j, 1));
				o3 += o1;
				// The sum is reduced by the crypt length once when it reaches it, and the result
				// indexes a_index to pick the output character.
				if (o3 >= ml1) o3 = o3 - ml1;
				s = s + a_index[o3];
			}
		}
		a_key = s;
		// Returns the rotor position so that the next call continues where this one stopped.
		return o2;
	}


	/// <summary>
	/// Produces the feature key compared by both check methods. It turns the FILETIME values into
	/// whole seconds, pads every input by repeating it, then runs six chained cf_crypt passes over
	/// a local copy of the 24-character seed r1. An empty USB serial yields "ERR-INVALID-SERIAL"
	/// instead of a key.
	/// </summary>
	public string cf_makeKey( string a_USBserialNumber, string a_unitSerial, string a_unitModel, string a_feature, long l_start, long l_end, long l_now)
	{
		string r1 = "8MWLSGlri274L1LfwT2TR55D"; //rotor for no 1
		string se = "ZHt81A6jUEQPeWsKf2khFJ5GmSMqCzX9vYguR3cpioTaDb0LwVxO7nIyBdN4rl"; // rotor length = 62 
		string sei = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz -._()"; // rotor length = 68 
		string r_t = a_USBserialNumber;   // rotor for mesage part 1st
		string r_o = a_unitSerial;         // rotor for message part 2nd
		string r_m = a_unitModel; // rotor for message part 3rd
		string r_f = a_feature;		// rotor for message part 4th
		string r_s, r_e, r_n, licenseCode;

		long i1, i2, i3;
		// FILETIME counts 100-nanosecond ticks, so dividing by 10,000,000 gives seconds. A missing
		// date passed as 0 becomes "000000000000".
		i1 = l_start / 10000000;
		r_s = i1.ToString("000000000000");
		i2 = l_end / 10000000;
		r_e = i2.ToString("000000000000");
		i3 = l_now / 10000000;
		r_n = i3.ToString("000000000000");
		if (a_USBserialNumber.Length > 0)
		{
			// The 12-digit date strings are doubled to exactly 24 characters, e.g.
			// "000000000000000000000000" for an absent start.
			while (r_s.Length < 24)    
			{
				r_s = r_s + r_s;
			}
			if (r_s.Length > 24) r_s = r_s.Remove(24);
			while (r_e.Length < 24)
			{
				r_e = r_e + r_e;
			}
			if (r_e.Length > 24) r_e = r_e.Remove(24);
			// Each padding loop appends its source again and needs a non-empty source to grow. A
			// 6-character serial such as "ABC123" repeats four times to exactly 24 characters, and
			// a 20-character one becomes 40 and is cut to 24.
			while (r_t.Length < 24)    // pad it to 24 characters 20+4
			{
				r_t = r_t + a_USBserialNumber;
			}
			if (r_t.Length > 24) r_t = r_t.Remove(24);
			while (r_o.Length < 16)    // pad it to 16 characters 12+4
			{
				r_o = r_o + a_unitSerial;
			}
			if (r_o.Length > 16) r_o = r_o.Remove(16);
			while (r_m.Length < 16)    // pad it to 16 characters  12+4
			{
				r_m = r_m + a_unitModel;
			}
			if (r_m.Length > 16) r_m = r_m.Remove(16);
			while (r_f.Length < 8)    // pad it to 8 characters 4+4
			{
				r_f = r_f + a_feature;
			}
			if (r_f.Length > 8) r_f = r_f.Remove(8);
			// The rotor starts at 7, and each pass hands its final rotor position to the next, so
			// the order of these six calls changes the key.
			int x = 7;

			x = cf_crypt(ref r1, se, sei, x, r_t);
			x = cf_crypt(ref r1, se, sei, x, r_s);
			// r_m+r_f is 32 characters, longer than the 24-character key, so the key grows to 32
			// and later passes work on that length.
			x = cf_crypt(ref r1, se, sei, x, r_m+r_f);
			x = cf_crypt(ref r1, se, sei, x, r_f+r_f+r_f);
			x = cf_crypt(ref r1, se, sei, x, r_e);
			x = cf_crypt(ref r1, se, sei, x, r_o);

			// Only the first 24 characters are used, split 6-4-4-4-6 into a 28-character code such
			// as "AAAAAA-BBBB-CCCC-DDDD-EEEEEE".
			licenseCode = r1.Substring(0, 6) + "-" + r1.Substring(6, 4) + "-" + r1.Substring(10, 4) + "-" + r1.Substring(14, 4) + "-" + r1.Substring(18, 6);
		}
		else
		{
			licenseCode = "ERR-INVALID-SERIAL";
		}
		return licenseCode;
	}

		/// <summary>
		/// Returns 1 when some license record for a_feature is within its dates and has a matching
		/// key. It returns 0 when none does but the feature is named among the options, and -1 when
		/// it is not. With bCheckInstalledOnly, only that option lookup decides, so the result is 1
		/// or -1.
		/// </summary>
		public int cf_checkLicense(ref PelnoVoLicenseInfo a_info, string a_feature, bool bCheckInstalledOnly)
		{
			bool isDefinedInOptions = false;

			string[] supportedDateFormats = { "yyyy-MM-dd hh:mm:ss", "yyyy-MM-dd hh:mm", "yyyy-MM-dd" };
			// Options are matched by name only. Their installed value is not consulted here.
			for (int i = 0; i < a_info.unitNoOptions; i++)
			{
				if (a_info.unitOptions[i].optName == a_feature)
				{
					isDefinedInOptions = true;
					break;
				}
			}
			if (bCheckInstalledOnly)
			{
				if (!isDefinedInOptions)
				{
					return -1;
				}
				else
				{
					return 1;
				}
			}

			long n_now= DateTime.Now.ToFileTimeUtc();
			long n_start;
			long n_end;
			DateTime dtStamp;
			string t_generated;
			// Several records may share a feature name. The first one that passes the date checks
			// and the key comparison returns 1.
			for (int i = 0; i < a_info.unitNoLicenses; i++)
			{
				if (a_info.unitLicenses[i].featureName == a_feature)
				{

					string s_start = a_info.unitLicenses[i].featureStart;
					n_start = 0;
					string s_end = a_info.unitLicenses[i].featureEnd;
					n_end = 0;

					if (s_start != "")
					{
						// Invariant culture with "hh" (12-hour) patterns. A record with an
						// unparsable or future start is skipped, and an empty start leaves the
						// bound at 0.
						if (DateTime.TryParseExact(s_start, supportedDateFormats, System.Globalization.CultureInfo.InvariantCulture,
										System.Globalization.DateTimeStyles.AllowWhiteSpaces, out dtStamp))
						{
							n_start = dtStamp.ToFileTimeUtc();
							if (n_start > n_now)
							{
								continue;
							}
						}
						else
						{
							continue;
						}
					}
					if (s_end != "")
					{
						if (DateTime.TryParseExact(s_end, supportedDateFormats, System.Globalization.CultureInfo.InvariantCulture,
										System.Globalization.DateTimeStyles.AllowWhiteSpaces, out dtStamp))
						{
							n_end= dtStamp.ToFileTimeUtc();
							if (n_now> n_end)
							{
								continue;
							}
						}
						else
						{
							continue;
						}
					}

					// The key is regenerated from the same unit data and dates, and the record's
					// stored key must equal it exactly.
					t_generated = cf_makeKey(a_info.USBserialNumber, a_info.unitSerial, a_info.unitModel, a_feature, n_start, n_end, n_now);
					if (t_generated == a_info.unitLicenses[i].featureKey)
					{
						return 1;
					}
				}
			}
			if (!isDefinedInOptions)
			{
				return -1;
			}
			else
			{
				return 0;
			}

		}


		/// <summary>
		/// Validates one candidate key for a_lic and reports why it fails. Unlike cf_checkLicense,
		/// it rejects no date range against the current time and only uses the dates to build the
		/// key.
		/// </summary>
		public int cf_checkLicenseKey( ref PelnoVoLicenseInfo a_info, ref PelnoVoFeatureLicense a_lic, string a_key, bool bIgnoreOptions)
		{
			string[] supportedDateFormats = { "yyyy-MM-dd hh:mm:ss", "yyyy-MM-dd hh:mm", "yyyy-MM-dd" };
			bool isDefinedInOptions;

			if (!bIgnoreOptions)
			{
				isDefinedInOptions = false;
				for (int i = 0; i < a_info.unitNoOptions; i++)
				{
					if (a_info.unitOptions[i].optName == a_lic.featureName)
					{
						// The option must also be marked installed as "YES" or "FEATURE", compared
						// case-insensitively through ToUpper.
						if(a_info.unitOptions[i].optInstalled.ToUpper()=="YES" || a_info.unitOptions[i].optInstalled.ToUpper() == "FEATURE")
						{
							isDefinedInOptions = true;
							break;
						}
					}
				}
				if (!isDefinedInOptions)
				{
					return -1;      // not defined in options
				}
			}
			
			long n_now = DateTime.Now.ToFileTimeUtc();
			string s_start = a_lic.featureStart;
			long n_start = 0;
			string s_end = a_lic.featureEnd;
			long n_end = 0;
			DateTime dtStamp;
			string t_generated;

			if (s_start != "")
			{
				if (DateTime.TryParseExact(s_start, supportedDateFormats, System.Globalization.CultureInfo.InvariantCulture,
								System.Globalization.DateTimeStyles.AllowWhiteSpaces, out dtStamp))
				{
					n_start = dtStamp.ToFileTimeUtc();
				}
				else
				{
					return -2;      // start date cannot be parse
				}
			}
			if (s_end != "")
			{
				if (DateTime.TryParseExact(s_end, supportedDateFormats, System.Globalization.CultureInfo.InvariantCulture,
								System.Globalization.DateTimeStyles.AllowWhiteSpaces, out dtStamp))
				{
					n_end = dtStamp.ToFileTimeUtc();
				}
				else
				{
					return -3;      // end date cannot be parse
				}
			}

			t_generated = cf_makeKey(a_info.USBserialNumber, a_info.unitSerial, a_info.unitModel, a_lic.featureName, n_start, n_end, n_now);
			
			if (t_generated == a_key)
			{
				return 1;           // key match
			}
			else
			{
				return 0;			// key does not match
			}
		}

		/// <summary>
		/// Reads the first Unit element of an XML file into a_info. It returns -1 when the file is
		/// missing or unreadable, 1 when a unit serial was taken from it, and 0 otherwise.
		/// a_fileType is stored with each license and controls which unit fields may be filled.
		/// </summary>
		private int cf_load(string a_XmlFilename, ref PelnoVoLicenseInfo a_info,int a_fileType, bool a_bResetPhysical)
		{
			bool isDefinedInOptions= false;

			// The reset happens before the file is checked, so a missing file still leaves the
			// unit fields empty.
			if (a_bResetPhysical)
			{
				a_info.unitSerial = "";
				a_info.unitModel = "";
				a_info.unitVersion = "";
				a_info.unitDateOfManufacture = "";
			}

			if (!File.Exists(a_XmlFilename))
			{
				return -1;
			}

			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities are not fetched while loading.
				doc.XmlResolver = null;

				try
				{
					doc.Load(a_XmlFilename);
				}
				catch
				{
					Console.WriteLine("{0} cf_load ERR File={1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_XmlFilename);
					return -1;
				}
				XmlNodeList products = doc.GetElementsByTagName("Unit");

				for (int i = 0; i < products.Count; i++)
				{
					XmlNode product = products[i];

					XmlAttributeCollection productAttrCollection = product.Attributes;

					// Type 2 files never set unit fields. Other types fill them only while the
					// serial is still empty, and each attribute only while its own field is empty.
					if (a_fileType != 2 && a_info.unitSerial == "")
					{
						XmlAttribute at = productAttrCollection["serial"];
						if (at != null)
						{
							a_info.unitSerial = at.Value.ToString();
							isDefinedInOptions = true;

							at = productAttrCollection["model"];
							if (at != null && a_info.unitModel=="")
								a_info.unitModel = at.Value.ToString();

							at = productAttrCollection["revision"];
							if (at != null && a_info.unitVersion == "")
								a_info.unitVersion = at.Value.ToString();

							at = productAttrCollection["dateOfManufacture"];
							if (at != null && a_info.unitDateOfManufacture == "")
								a_info.unitDateOfManufacture = at.Value.ToString();
						}
					}
					foreach (XmlNode product2 in product.ChildNodes)
					{
						switch (product2.Name)
						{
							case "unitModel":
								if (a_fileType != 2 && a_info.unitModel == "")
								{
									if (product2.FirstChild != null)
										a_info.unitModel = product2.FirstChild.Value;
									else
										a_info.unitModel = "";
								}
								break;
							case "unitRevision":
								if (a_fileType != 2 && a_info.unitVersion == "")
								{
									if (product2.FirstChild != null)
										a_info.unitVersion = product2.FirstChild.Value;
									else
										a_info.unitVersion = "";
								}
								break;
							case "unitSerial":
								if (a_fileType != 2 && a_info.unitSerial == "")
								{
									if (product2.FirstChild != null)
									{
										isDefinedInOptions = true;
										a_info.unitSerial = product2.FirstChild.Value;
									}
									else
										a_info.unitSerial = "";
								}
								break;
							case "dateOfManufacture":       // unitDateOfManufacture
								if (a_fileType != 2 && a_info.unitDateOfManufacture == "")
								{
									if (product2.FirstChild != null)
										a_info.unitDateOfManufacture = product2.FirstChild.Value;
									else
										a_info.unitDateOfManufacture = "";
								}
								break;
							case "OptionList":
								foreach (XmlNode product2a in product2.ChildNodes)
								{
									switch (product2a.Name)
									{
										case "Option":
											XmlAttributeCollection optionAttrCollection = product2a.Attributes;
											XmlAttribute optAt = optionAttrCollection["name"];
											if (optAt != null)
											{
												string t_optName =	optAt.Value.ToString();
												optAt = optionAttrCollection["requires"];
												// Once name is present, requires and installed are
												// read without null checks, so an Option lacking
												// either attribute throws.
												string t_optRequires = optAt.Value.ToString();
												optAt = optionAttrCollection["installed"];
												string t_optInstalled = optAt.Value.ToString();

												a_info.addOption( a_XmlFilename,t_optName, t_optRequires, t_optInstalled);
											}
											break;

									}
								}
								break;                        
							case "Licenses":
								foreach (XmlNode node in product2.ChildNodes)
								{
									switch (node.Name)
									{
										case "Feature":
											XmlAttributeCollection licAttrCollection = node.Attributes;
											XmlAttribute licAt = licAttrCollection["name"];
											if (licAt != null)
											{
												string t_featureName = licAt.Value.ToString();
												licAt = licAttrCollection["startDate"];
												string t_featureStart = licAt.Value.ToString();
												licAt = licAttrCollection["endDate"];
												string t_featureEnd = licAt.Value.ToString();
												licAt = licAttrCollection["featureKey"];
												// As with options, a Feature that has a name must
												// also carry startDate, endDate and featureKey.
												string t_featureKey = licAt.Value.ToString();

												// The file path is recorded as the source, and the
												// file type is passed so that cf_save can later
												// filter these records.
												a_info.addLicense(a_fileType,a_XmlFilename, t_featureName, t_featureStart, t_featureEnd, t_featureKey, false);
											}
											break;
									}
								}
								break;                        
							default:
								break;
						}
					}

					// Only the first Unit element is processed.
					break;
				}

			}

			if (isDefinedInOptions == false)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}

		/// <summary>
		/// Merges options and licenses from the first Unit of another file, recording a_sourceFile
		/// as their origin and passing true as addLicense's last argument. Unit fields are
		/// untouched. It returns 1 when at least one named Feature was added, 0 when none was and
		/// -1 when the file is missing or unreadable.
		/// </summary>
		public int cf_loadLicenseFromFile(string a_XmlFilename, ref PelnoVoLicenseInfo a_info, int a_fileType,string a_sourceFile)
		{
			bool isDefinedInOptions = false;

			if (!File.Exists(a_XmlFilename))
			{
				return -1;
			}

			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;

				try
				{
					doc.Load(a_XmlFilename);
				}
				catch
				{
					Console.WriteLine("{0} cf_load ERR File={1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_XmlFilename);
					return -1;
				}
				XmlNodeList products = doc.GetElementsByTagName("Unit");

				for (int i = 0; i < products.Count; i++)
				{
					XmlNode product = products[i];

					foreach (XmlNode product2 in product.ChildNodes)
					{
						switch (product2.Name)
						{
							case "OptionList":
								foreach (XmlNode product2a in product2.ChildNodes)
								{
									switch (product2a.Name)
									{
										case "Option":
											XmlAttributeCollection optionAttrCollection = product2a.Attributes;
											XmlAttribute optAt = optionAttrCollection["name"];
											if (optAt != null)
											{
												string t_optName = optAt.Value.ToString();
												optAt = optionAttrCollection["requires"];
												string t_optRequires = optAt.Value.ToString();
												optAt = optionAttrCollection["installed"];
												string t_optInstalled = optAt.Value.ToString();

												a_info.addOption(a_sourceFile, t_optName, t_optRequires, t_optInstalled);
											}
											break;

									}
								}
								break;
							case "Licenses":
								foreach (XmlNode node in product2.ChildNodes)
								{
									switch (node.Name)
									{
										case "Feature":
											XmlAttributeCollection licAttrCollection = node.Attributes;
											XmlAttribute licAt = licAttrCollection["name"];
											if (licAt != null)
											{
												isDefinedInOptions = true;
												string t_featureName = licAt.Value.ToString();
												licAt = licAttrCollection["startDate"];
												string t_featureStart = licAt.Value.ToString();
												licAt = licAttrCollection["endDate"];
												string t_featureEnd = licAt.Value.ToString();
												licAt = licAttrCollection["featureKey"];
												string t_featureKey = licAt.Value.ToString();

												a_info.addLicense(a_fileType,a_sourceFile, t_featureName, t_featureStart, t_featureEnd, t_featureKey, true);
											}
											break;
									}
								}
								break;
						}
					}
					// As in cf_load, later Unit elements are ignored.
					break;
				}
			}

			if (isDefinedInOptions == false)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}

	/// <summary>
	/// Writes the unit fields, every option and every license with its source file to the console.
	/// </summary>
	public void cf_dump(ref PelnoVoLicenseInfo a_info)
	{
		if (a_info == null) return;

		Console.WriteLine("{0} cf_dump model={1} rev={2} dom={3} unitSN={4} usbSN={5}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), a_info.unitModel, a_info.unitVersion, a_info.unitDateOfManufacture, a_info.unitSerial, a_info.USBserialNumber);

		for( int i=0; i<a_info.unitNoOptions; i++)
		{
			Console.WriteLine("{0} cf_dump OPT {1} requires='{2}' isInstalled={3} definedIn={4}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
				a_info.unitOptions[i].optName, a_info.unitOptions[i].optRequires, a_info.unitOptions[i].optInstalled, a_info.unitOptions[i].sourceLicenseFile);
		}

		for (int i = 0; i < a_info.unitNoLicenses; i++)
		{
			Console.WriteLine("{0} cf_dump LIC {1} Start={2} End={3} Key={4} definedIn={5}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
				a_info.unitLicenses[i].featureName, a_info.unitLicenses[i].featureStart, a_info.unitLicenses[i].featureEnd, a_info.unitLicenses[i].featureKey, a_info.unitLicenses[i].sourceLicenseFile);
		}
	}

	/// <summary>
	/// Writes a_info as a Product/Unit XML file and returns false if saving throws. The existing
	/// file is deleted first, so a failed save leaves no file at that path. A failure to create the
	/// directory is ignored and surfaces as a failed save.
	/// </summary>
	public bool cf_save(int a_FileType, string a_XmlFilename, ref PelnoVoLicenseInfo a_info, bool a_includeDeviceSerial)
		{


			if (File.Exists(a_XmlFilename))
			{
				File.Delete(a_XmlFilename);
			}
			else
			{
				string t = fentaVex.dirname(a_XmlFilename);
				try
				{
					Directory.CreateDirectory(t);
				}
				catch
				{ }
			}

			XmlDocument doc = new XmlDocument();

			XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
			doc.AppendChild(docNode);
			XmlNode productsNode = doc.CreateElement("Product");
			doc.AppendChild(productsNode);

			XmlNode UnitNode = doc.CreateElement("Unit");

			XmlAttribute productAttr;

			productAttr= doc.CreateAttribute("model");
			productAttr.Value = a_info.unitModel;
			UnitNode.Attributes.Append(productAttr);

			productAttr = doc.CreateAttribute("serial");
			productAttr.Value = a_info.unitSerial;
			UnitNode.Attributes.Append(productAttr);

			productAttr = doc.CreateAttribute("revision");
			productAttr.Value = a_info.unitVersion;
			UnitNode.Attributes.Append(productAttr);

			productAttr = doc.CreateAttribute("dateOfManufacture");
			productAttr.Value = a_info.unitDateOfManufacture ;
			UnitNode.Attributes.Append(productAttr);

			productsNode.AppendChild(UnitNode);

			XmlNode optionsListNode;
			XmlNode optionNode;

			// User files (type 2) get no OptionList.
			if (a_FileType != 2)
			{
				optionsListNode = doc.CreateElement("OptionList");
				UnitNode.AppendChild(optionsListNode);

				for (int i = 0; i < a_info.unitNoOptions; i++)
				{
					optionNode = doc.CreateElement("Option");

					XmlAttribute optionAttr;

					optionAttr = doc.CreateAttribute("name");
					optionAttr.Value = a_info.unitOptions[i].optName;
					optionNode.Attributes.Append(optionAttr);

					optionAttr = doc.CreateAttribute("requires");
					optionAttr.Value = a_info.unitOptions[i].optRequires;
					optionNode.Attributes.Append(optionAttr);

					optionAttr = doc.CreateAttribute("installed");
					optionAttr.Value = a_info.unitOptions[i].optInstalled;
					optionNode.Attributes.Append(optionAttr);

					optionsListNode.AppendChild(optionNode);
				}
			}

			XmlNode licensesNode = doc.CreateElement("Licenses");
			XmlAttribute licenseAttr;

			UnitNode.AppendChild(licensesNode);

			for (int i = 0; i < a_info.unitNoLicenses; i++)
			{
				// Combined, the three tests write only type-2 records into a type-2 file, every
				// record except type 2 into a type-0 file, and records whose type is neither 0 nor
				// 2 into a type-1 file. Records keyed "REMOVED" are never written.
				if(	a_info.unitLicenses[i].sourceFileType == 2 || a_FileType != 2 )		// filter dataBlocks to support Master/UserLicense Files
				{
					if( a_info.unitLicenses[i].sourceFileType != 2 || a_FileType == 2 )
					{
						if( a_info.unitLicenses[i].sourceFileType != 0 || a_FileType == 0 )
						{
							if (a_info.unitLicenses[i].featureKey != "REMOVED")
							{
								XmlNode featureNode = doc.CreateElement("Feature");

								licenseAttr = doc.CreateAttribute("name");
								licenseAttr.Value = a_info.unitLicenses[i].featureName;
								featureNode.Attributes.Append(licenseAttr);

								// desc and comment are always written empty.
								licenseAttr = doc.CreateAttribute("desc");
								licenseAttr.Value = "";
								featureNode.Attributes.Append(licenseAttr);

								licenseAttr = doc.CreateAttribute("comment");
								licenseAttr.Value = "";
								featureNode.Attributes.Append(licenseAttr);

								licenseAttr = doc.CreateAttribute("startDate");
								licenseAttr.Value = a_info.unitLicenses[i].featureStart;
								featureNode.Attributes.Append(licenseAttr);

								licenseAttr = doc.CreateAttribute("endDate");
								licenseAttr.Value = a_info.unitLicenses[i].featureEnd;
								featureNode.Attributes.Append(licenseAttr);

								licenseAttr = doc.CreateAttribute("featureKey");
								licenseAttr.Value = a_info.unitLicenses[i].featureKey;
								featureNode.Attributes.Append(licenseAttr);

								licensesNode.AppendChild(featureNode);
							}
						}
					}
				}
			}

			// The USB serial element is written only on request and never into a user file.
			// cf_load does not read it back.
			if (a_includeDeviceSerial && a_FileType != 2)
			{
				XmlNode deviceNode = doc.CreateElement("USBserialNumber");
				deviceNode.AppendChild(doc.CreateTextNode(a_info.USBserialNumber));

				UnitNode.AppendChild(deviceNode);
			}

			try
			{
				doc.Save(a_XmlFilename);
				return true;
			}
			catch
			{

				return false;
			}
		}

	}
}
