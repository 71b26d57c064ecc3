// Stand-in for WMI (System.Management). Mono ships the assembly but does not implement it: its
// ManagementObjectSearcher.Get() throws NotImplementedException. There is no WMI provider on this
// machine, so every query here finds no objects.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public IEnumerable<ManagementObject> Get()
        {
            return new ManagementObject[0];
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }
}
