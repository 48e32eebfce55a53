/*
 * Every getter goes through getString and getValue, which opens the key read-only and yields null
 * for a missing key or value; getLong parses that text, and getInt and getBool build on getLong.
 * Setters go through setValue, which creates the key path as needed.
 */
using System;
using Microsoft.Win32;

namespace PelnoVo
{
	/// <summary>
	/// Reads and writes the program's settings as values under a registry key. The hive comes as
	/// "HKCU" or "HKLM"; a missing key or value gives back the default.
	/// </summary>
	public static class QSRRegistry
	{
		private static RegistryKey hive(string a_hive)
		{
			// Any hive text other than HKLM, in any letter case, selects the current user hive.
			return (a_hive.ToUpper() == "HKLM") ? Registry.LocalMachine : Registry.CurrentUser;
		}

		private static object getValue(string a_hive, string a_path, string a_name)
		{
			using (RegistryKey key = hive(a_hive).OpenSubKey(a_path))
			{
				return key?.GetValue(a_name);
			}
		}

		private static void setValue(string a_hive, string a_path, string a_name, object a_value, RegistryValueKind a_kind)
		{
			using (RegistryKey key = hive(a_hive).CreateSubKey(a_path))
			{
				// A null value is written as an empty string.
				key.SetValue(a_name, a_value ?? "", a_kind);
			}
		}

		public static string getString(string a_hive, string a_path, string a_name, string a_default)
		{
			object v = getValue(a_hive, a_path, a_name);
			return v == null ? a_default : v.ToString();
		}

		public static long getLong(string a_hive, string a_path, string a_name, long a_default)
		{
			long l;
			// Text that does not parse as a long, such as "abc", also gives the default; "42"
			// gives 42.
			return long.TryParse(getString(a_hive, a_path, a_name, null), out l) ? l : a_default;
		}

		public static int getInt(string a_hive, string a_path, string a_name, int a_default)
		{
			return (int)getLong(a_hive, a_path, a_name, a_default);
		}

		public static bool getBool(string a_hive, string a_path, string a_name, bool a_default)
		{
			// Any non-zero number reads as true, so a stored 2 gives true.
			return getLong(a_hive, a_path, a_name, a_default ? 1 : 0) != 0;
		}

		public static void setString(string a_hive, string a_path, string a_name, string a_value)
		{
			setValue(a_hive, a_path, a_name, a_value, RegistryValueKind.String);
		}

		public static void setLong(string a_hive, string a_path, string a_name, long a_value)
		{
			setValue(a_hive, a_path, a_name, a_value, RegistryValueKind.QWord);
		}

		public static void setBool(string a_hive, string a_path, string a_name, bool a_value)
		{
			setValue(a_hive, a_path, a_name, a_value ? 1 : 0, RegistryValueKind.DWord);
		}

		public static void deleteKey(string a_hive, string a_path, string a_name)
		{
			using (RegistryKey key = hive(a_hive).OpenSubKey(a_path, true))
			{
				// Removes one value, not the key; a missing key or value is ignored.
				key?.DeleteValue(a_name, false);
			}
		}
	}
}
