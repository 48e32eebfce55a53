using System.Collections.Generic;

namespace PelnoVo
{
	/// <summary>
	/// Named string values for template expansion (fentaVex.parseTemplate). add overwrites a
	/// name that is already there; query gives the default for a name that is not.
	/// </summary>
	public class qsrPropertyBag
	{
		private Dictionary<string, string> m_values = new Dictionary<string, string>();

		public void add(string a_key, string a_value)
		{
			m_values[a_key] = a_value;
		}

		public string query(string a_key, string a_default)
		{
			string v;
			return m_values.TryGetValue(a_key, out v) ? v : a_default;
		}
	}
}
