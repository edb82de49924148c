// Stand-in for System.Management: WMI is a service of the Windows host, and Mono's assembly throws
// NotImplementedException. Only the members the launcher calls (Mail.getSystemInfo), answering the
// class Win32_OperatingSystem from this machine: the country of the current culture, the machine
// name and the user name.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace System.Management
{
	public class ObjectGetOptions
	{
		public bool UseAmendedQualifiers { get; set; }
	}

	public class PropertyData
	{
		internal PropertyData(string name, object value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; private set; }
		public object Value { get; private set; }
	}

	public class PropertyDataCollection : IEnumerable
	{
		private List<PropertyData> properties;

		internal PropertyDataCollection(List<PropertyData> properties)
		{
			this.properties = properties;
		}

		public PropertyData this[string propertyName]
		{
			get { return properties.Find(p => p.Name == propertyName); }
		}

		public IEnumerator GetEnumerator()
		{
			return properties.GetEnumerator();
		}
	}

	public class ManagementObject
	{
		public PropertyDataCollection Properties { get; internal set; }
	}

	public class ManagementObjectCollection : IEnumerable
	{
		private List<ManagementObject> objects;

		internal ManagementObjectCollection(List<ManagementObject> objects)
		{
			this.objects = objects;
		}

		public IEnumerator GetEnumerator()
		{
			return objects.GetEnumerator();
		}
	}

	public class ManagementClass : ManagementObject
	{
		private static readonly string[] names = { "CountryCode", "CSName", "RegisteredUser" };

		public ManagementClass(string path)
		{
			if (path != "Win32_OperatingSystem")
			{
				throw new ArgumentException("Classe WMI inconnue de la stand-in: " + path);
			}
			Options = new ObjectGetOptions();
			// A class holds its properties' names; its instances hold their values.
			Properties = new PropertyDataCollection(new List<string>(names).ConvertAll(n => new PropertyData(n, null)));
		}

		public ObjectGetOptions Options { get; set; }

		public ManagementObjectCollection GetInstances()
		{
			ManagementObject os = new ManagementObject();
			os.Properties = new PropertyDataCollection(new List<PropertyData> {
				new PropertyData("CountryCode", new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName),
				new PropertyData("CSName", Environment.MachineName),
				new PropertyData("RegisteredUser", Environment.UserName)
			});
			return new ManagementObjectCollection(new List<ManagementObject> { os });
		}
	}
}
