/*
 * Holds one stream source's settings as public fields with defaults, read from the registry at
 * construction and written back by save. The constructor and save with arguments remember the hive
 * and key path, so a later save() writes to the last place given. load with arguments reads
 * another key without moving that place. Each field maps to one registry value: strings under gs_
 * names, and the title overrides under gl_ names, read with getInt and written with setLong. Each
 * read passes the field's current value as its last argument.
 */
namespace PelnoVo
{
	/// <summary>
	/// One stream source's settings (an IP camera or a switcher input), kept as values under its
	/// own registry sub key in the pattern of tbl_encoderConfig. url is the main stream; url1 to
	/// url4 are the alternate streams.
	/// </summary>
	public class tbl_rtspConfig
	{
		private string m_registryHive;
		/// <summary>
		/// Full key path: the base and the key joined by a backslash.
		/// </summary>
		private string m_registryBase;

		public string url = "";
		public string url1 = "";
		public string url2 = "";
		public string url3 = "";
		public string url4 = "";
		public int url1_titleOverride = 0;
		public int url2_titleOverride = 0;
		public int url3_titleOverride = 0;
		public int url4_titleOverride = 0;
		/// <summary>
		/// One aspect ratio per alternate stream, each starting as "16x9".
		/// </summary>
		public string aspectRatio1 = "16x9";
		public string aspectRatio2 = "16x9";
		public string aspectRatio3 = "16x9";
		public string aspectRatio4 = "16x9";
		public string ipAddress = "";
		public string sourceType = "";
		public string protocol = "rtsp";
		public string user = "";
		public string passwd = "";
		/// <summary>
		/// The port is kept as a string, starting at "554".
		/// </summary>
		public string port = "554";
		public string friendlyName = "";

		public tbl_rtspConfig(string a_regHive, string a_regBase, string a_regKey)
		{
			m_registryHive = a_regHive;
			m_registryBase = a_regBase + "\\" + a_regKey;
			// Loading in the constructor means the fields hold the stored values as soon as the
			// object exists.
			loadFromRegistry(m_registryHive, m_registryBase);
		}

		/// <summary>
		/// a_index 1 to 4 gives that alternate url; any other index gives the first alternate
		/// that is set, or "" when there is none.
		/// </summary>
		public string getAltUrl(int a_index)
		{
			string[] alt = { url1, url2, url3, url4 };
			if (a_index >= 1 && a_index <= 4)
			{
				return alt[a_index - 1];
			}
			foreach (string s in alt)
			{
				if (!string.IsNullOrEmpty(s)) return s;
			}
			return "";
		}

		public void load(string a_regHive, string a_regBase, string a_regKey)
		{
			// Leaves m_registryHive and m_registryBase unchanged, so save() still writes to the
			// key from construction or from the last save with arguments.
			loadFromRegistry(a_regHive, a_regBase + "\\" + a_regKey);
		}

		public void save()
		{
			saveToRegistry(m_registryHive, m_registryBase);
		}

		public void save(string a_regHive, string a_regBase, string a_regKey)
		{
			m_registryHive = a_regHive;
			// Rebinds the object so that every later save() targets this new key.
			m_registryBase = a_regBase + "\\" + a_regKey;
			saveToRegistry(m_registryHive, m_registryBase);
		}

		private void loadFromRegistry(string h, string b)
		{
			// Reads go in the same order and use the same value names as saveToRegistry. A renamed
			// value must change in both methods.
			url = QSRRegistry.getString(h, b, "gs_url", url);
			url1 = QSRRegistry.getString(h, b, "gs_url1", url1);
			url2 = QSRRegistry.getString(h, b, "gs_url2", url2);
			url3 = QSRRegistry.getString(h, b, "gs_url3", url3);
			url4 = QSRRegistry.getString(h, b, "gs_url4", url4);
			url1_titleOverride = QSRRegistry.getInt(h, b, "gl_url1_titleOverride", url1_titleOverride);
			url2_titleOverride = QSRRegistry.getInt(h, b, "gl_url2_titleOverride", url2_titleOverride);
			url3_titleOverride = QSRRegistry.getInt(h, b, "gl_url3_titleOverride", url3_titleOverride);
			url4_titleOverride = QSRRegistry.getInt(h, b, "gl_url4_titleOverride", url4_titleOverride);
			aspectRatio1 = QSRRegistry.getString(h, b, "gs_aspectRatio1", aspectRatio1);
			aspectRatio2 = QSRRegistry.getString(h, b, "gs_aspectRatio2", aspectRatio2);
			aspectRatio3 = QSRRegistry.getString(h, b, "gs_aspectRatio3", aspectRatio3);
			aspectRatio4 = QSRRegistry.getString(h, b, "gs_aspectRatio4", aspectRatio4);
			ipAddress = QSRRegistry.getString(h, b, "gs_ipAddress", ipAddress);
			sourceType = QSRRegistry.getString(h, b, "gs_sourceType", sourceType);
			protocol = QSRRegistry.getString(h, b, "gs_protocol", protocol);
			user = QSRRegistry.getString(h, b, "gs_user", user);
			passwd = QSRRegistry.getString(h, b, "gs_passwd", passwd);
			port = QSRRegistry.getString(h, b, "gs_port", port);
			friendlyName = QSRRegistry.getString(h, b, "gs_friendlyName", friendlyName);
		}

		private void saveToRegistry(string h, string b)
		{
			QSRRegistry.setString(h, b, "gs_url", url);
			QSRRegistry.setString(h, b, "gs_url1", url1);
			QSRRegistry.setString(h, b, "gs_url2", url2);
			QSRRegistry.setString(h, b, "gs_url3", url3);
			QSRRegistry.setString(h, b, "gs_url4", url4);
			// The title overrides are written with setLong but read back with getInt.
			QSRRegistry.setLong(h, b, "gl_url1_titleOverride", url1_titleOverride);
			QSRRegistry.setLong(h, b, "gl_url2_titleOverride", url2_titleOverride);
			QSRRegistry.setLong(h, b, "gl_url3_titleOverride", url3_titleOverride);
			QSRRegistry.setLong(h, b, "gl_url4_titleOverride", url4_titleOverride);
			QSRRegistry.setString(h, b, "gs_aspectRatio1", aspectRatio1);
			QSRRegistry.setString(h, b, "gs_aspectRatio2", aspectRatio2);
			QSRRegistry.setString(h, b, "gs_aspectRatio3", aspectRatio3);
			QSRRegistry.setString(h, b, "gs_aspectRatio4", aspectRatio4);
			QSRRegistry.setString(h, b, "gs_ipAddress", ipAddress);
			QSRRegistry.setString(h, b, "gs_sourceType", sourceType);
			QSRRegistry.setString(h, b, "gs_protocol", protocol);
			QSRRegistry.setString(h, b, "gs_user", user);
			QSRRegistry.setString(h, b, "gs_passwd", passwd);
			QSRRegistry.setString(h, b, "gs_port", port);
			QSRRegistry.setString(h, b, "gs_friendlyName", friendlyName);
		}
	}
}
