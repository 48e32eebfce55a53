using System;

namespace PelnoVo
{
	/// <summary>
	/// What PelnoVoLicense reads from the licence files: the unit's identity, its options and its
	/// feature licences, each kept with the file it came from.
	/// </summary>
	public class PelnoVoLicenseInfo
	{
		public string unitModel = "";
		public string unitVersion = "";
		public string unitSerial = "";
		public string unitDateOfManufacture = "";
		public string USBserialNumber = "";
		public string licDrive = "";
		public string licenseFile = "";
		public string appLicenseFile = "";
		public string userLicenseFile = "";
		public bool productIsLicensed = false;

		public int unitNoOptions = 0;
		public PelnoVoOptionInfo[] unitOptions = new PelnoVoOptionInfo[0];
		public int unitNoLicenses = 0;
		public PelnoVoFeatureLicense[] unitLicenses = new PelnoVoFeatureLicense[0];

		public void addOption(string a_sourceFile, string a_name, string a_requires, string a_installed)
		{
			Array.Resize(ref unitOptions, unitNoOptions + 1);
			unitOptions[unitNoOptions++] = new PelnoVoOptionInfo { sourceLicenseFile = a_sourceFile, optName = a_name, optRequires = a_requires, optInstalled = a_installed };
		}

		/// <summary>
		/// With a_replace, a licence for the same feature already held is overwritten (a licence
		/// file loaded by the user updates the feature); otherwise the licence is added.
		/// </summary>
		public void addLicense(int a_fileType, string a_sourceFile, string a_name, string a_start, string a_end, string a_key, bool a_replace)
		{
			PelnoVoFeatureLicense lic = new PelnoVoFeatureLicense { sourceFileType = a_fileType, sourceLicenseFile = a_sourceFile, featureName = a_name, featureStart = a_start, featureEnd = a_end, featureKey = a_key };
			int i = a_replace ? Array.FindIndex(unitLicenses, 0, unitNoLicenses, l => l.featureName == a_name) : -1;
			if (i < 0)
			{
				Array.Resize(ref unitLicenses, unitNoLicenses + 1);
				i = unitNoLicenses++;
			}
			unitLicenses[i] = lic;
		}
	}
}
