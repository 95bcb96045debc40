// Stand-in for the WMI classes of the framework's System.Management (Mono's throw
// NotImplementedException). Win32_PnPEntity lists the serial ports present in the working folder:
// each entry COM<n> that opens (a device node, or a link to a stand-in's pseudo-terminal), named
// by the text in COM<n>.name that its device wrote there, else "Communications Port (COM<n>)".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object GetPropertyValue(string propertyName)
        {
            object value;
            return properties.TryGetValue(propertyName, out value) ? value : null;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementClass : IDisposable
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            var items = new List<ManagementObject>();
            if (className != "Win32_PnPEntity")
            {
                return new ManagementObjectCollection(items);
            }
            string folder = Directory.GetCurrentDirectory();
            foreach (string path in Directory.GetFileSystemEntries(folder, "COM*"))
            {
                string port = Path.GetFileName(path);
                // File.Exists follows the link, so a port whose device has gone is not listed.
                if (!Regex.IsMatch(port, "^COM[1-9][0-9]{0,2}$") || !File.Exists(path))
                {
                    continue;
                }
                string nameFile = path + ".name";
                string name = File.Exists(nameFile) ? File.ReadAllText(nameFile).Trim() : "Communications Port (" + port + ")";
                items.Add(new ManagementObject(new Dictionary<string, object> { { "Name", name } }));
            }
            return new ManagementObjectCollection(items);
        }

        public void Dispose()
        {
        }
    }
}
