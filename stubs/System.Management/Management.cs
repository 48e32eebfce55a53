// Stand-in for WMI (System.Management) on a machine that has none: only the members the program
// calls. A query answers from this machine's real state, and a Linux machine has no Windows
// disks, partitions or plug-and-play entities, so every query it makes answers with no objects.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
	public class QualifierData
	{
		public string Name { get; }
		public object Value { get; }
		public QualifierData(string name, object value) { Name = name; Value = value; }
	}

	public class PropertyData
	{
		public string Name { get; }
		public object Value { get; }
		public List<QualifierData> Qualifiers { get; } = new List<QualifierData>();
		public PropertyData(string name, object value) { Name = name; Value = value; }
	}

	public class PropertyDataCollection : IEnumerable
	{
		private readonly List<PropertyData> m_items = new List<PropertyData>();
		internal void Add(PropertyData p) { m_items.Add(p); }
		public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
	}

	public class ManagementObject
	{
		public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

		public object GetPropertyQualifierValue(string propertyName, string qualifierName)
		{
			foreach (PropertyData p in Properties)
				if (p.Name == propertyName)
					foreach (QualifierData q in p.Qualifiers) if (q.Name == qualifierName) return q.Value;
			return null;
		}

		public object this[string name]
		{
			get
			{
				foreach (PropertyData p in Properties) if (p.Name == name) return p.Value;
				return null;
			}
		}
	}

	public class ManagementObjectCollection : IEnumerable
	{
		private readonly List<ManagementObject> m_items;
		internal ManagementObjectCollection(List<ManagementObject> items) { m_items = items; }
		public int Count { get { return m_items.Count; } }
		public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
	}

	public class ManagementObjectSearcher
	{
		private readonly string m_query;
		public ManagementObjectSearcher(string queryString) { m_query = queryString; }

		/// <summary>
		/// The classes the program asks for (Win32_LogicalDiskToPartition, Win32_DiskDrive,
		/// Win32_PnPEntity) describe Windows disks and devices; this machine has none.
		/// </summary>
		public ManagementObjectCollection Get()
		{
			return new ManagementObjectCollection(new List<ManagementObject>());
		}
	}
}
