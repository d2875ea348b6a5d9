// Stand-in for WMI behind System.Management, which these machines lack: it answers from a data
// file that stands for the machine's WMI repository (WMI_DATA, else wmi.json beside this
// assembly), with only the members that RackAssistant.Computer uses.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        private readonly string _name;

        public ManagementClass(string path)
        {
            _name = path;
        }

        /// Instances of the class; class names are compared without regard to case, as WMI does.
        public ManagementObjectCollection GetInstances()
        {
            string path = Environment.GetEnvironmentVariable("WMI_DATA");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Path.GetDirectoryName(typeof(ManagementClass).Assembly.Location), "wmi.json");
            }
            JToken instances = JObject.Parse(File.ReadAllText(path)).GetValue(_name, StringComparison.OrdinalIgnoreCase);
            return new ManagementObjectCollection(instances?.Select(i => new ManagementObject((JObject)i)).ToArray() ?? new ManagementObject[0]);
        }

        /// Nothing is held open here: the data file is read whole on each query.
        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly ManagementObject[] _items;

        internal ManagementObjectCollection(ManagementObject[] items)
        {
            _items = items;
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        internal ManagementObject(JObject properties)
        {
            Properties = new PropertyDataCollection(properties);
        }

        public PropertyDataCollection Properties { get; }

        public object this[string propertyName] => Properties[propertyName].Value;
    }

    public class PropertyDataCollection
    {
        private readonly JObject _properties;

        internal PropertyDataCollection(JObject properties)
        {
            _properties = properties;
        }

        /// A property that is missing reads as null; arrays read as string arrays, as IpAddress is.
        public PropertyData this[string propertyName]
        {
            get
            {
                JToken value = _properties.GetValue(propertyName, StringComparison.OrdinalIgnoreCase);
                return new PropertyData(value is JArray array ? array.Select(v => (string)v).ToArray() : (value as JValue)?.Value);
            }
        }
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
