// Stand-in for the Display coclass of the CALMANV5Lib COM server and its attached display. The
// simulated display keeps every setting (grayscale points, CMS controls, 3D LUT points, named
// controls) as a named value, saves and restores them as "name=value" lines, and accepts any
// existing file the host asks it to apply.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CALMANV5Lib
{
    public class Display
    {
        private readonly SortedDictionary<string, double> values = new SortedDictionary<string, double>(StringComparer.Ordinal);
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        private readonly Dictionary<string, double> staged3D = new Dictionary<string, double>();

        public int Create(int displayID, string dll, string ip, int commPort, int socketPort)
        {
            DisplayID = displayID;
            IsConnected = true;
            LastError = 0;
            return 1;
        }

        public void CancelConnect() { LastError = 1; }
        public void Destroy() { IsConnected = false; }

        public int DisplayID { get; private set; }
        public string Name { get { return "Stand-in display"; } }
        public bool IsConnected { get; private set; }
        public bool IsLicensed { get { return false; } }
        public bool RequiresActivation { get { return true; } }
        /// <summary>The licence of the display plug-in is the maker's; the stand-in refuses it.</summary>
        public int LicenseClient() { return 0; }
        public int LastError { get; private set; }
        public string SerialNumber { get { return "SD" + DisplayID; } }
        public string Status1 { get { return IsConnected ? "Connected" : "Disconnected"; } }
        public bool IsCalibrationModeDevice { get { return true; } }
        public bool IsFastUpdate { get { return true; } }
        /// <summary>Grayscale_ControlType.RGB and CMS_ControlPoints.WRGBCMY.</summary>
        public int RGB { get { return 1; } }
        public int Gamut { get { return 0; } }

        public double get_Value(string name)
        {
            return values.TryGetValue(name, out double value) ? value : 0;
        }

        public int SetValue(string name, double value, bool updateNow)
        {
            if (!IsConnected)
            {
                LastError = 2;
                return 0;
            }
            values[name] = value;
            return 1;
        }

        public string get_String(string name)
        {
            return strings.TryGetValue(name, out string value) ? value : "";
        }

        public int SetString(string name, string value, bool updateNow)
        {
            strings[name] = value;
            return IsConnected ? 1 : 0;
        }

        /// <summary>Every control of the simulated display runs 0..100 in steps of 1 from 50.</summary>
        public double get_Native(string what, string key)
        {
            switch (what)
            {
                case "Maximum": return 100;
                case "Increment": return 1;
                case "Default": return 50;
                default: return 0;
            }
        }

        /// <summary>Names of the values under a prefix, comma separated.</summary>
        public string get_List(string prefix)
        {
            return string.Join(",", values.Keys.Where(k => k.StartsWith(prefix, StringComparison.Ordinal)).Select(k => k.Substring(prefix.Length)));
        }

        /// <summary>Removes every value whose name starts with one of the prefixes.</summary>
        public int Reset(string prefixes)
        {
            foreach (string prefix in prefixes.Split(','))
                foreach (string name in values.Keys.Where(k => k.StartsWith(prefix, StringComparison.Ordinal)).ToList())
                    values.Remove(name);
            return IsConnected ? 1 : 0;
        }

        /// <summary>Records an existing file as applied under its kind (CVT, CGT, ICC, ...).</summary>
        public int ApplyFile(string kind, string path)
        {
            if (!IsConnected || !File.Exists(path))
            {
                LastError = 3;
                return 0;
            }
            strings[kind] = path;
            return 1;
        }

        public int SetThreeDLutPoint(string name, double value) { staged3D[name] = value; return 1; }

        public int WriteThreeDLut()
        {
            foreach (var point in staged3D)
                values[point.Key] = point.Value;
            staged3D.Clear();
            return IsConnected ? 1 : 0;
        }

        /// <summary>Writes the values under a prefix as "name=value" lines.</summary>
        public int Save(string prefix, string path)
        {
            File.WriteAllLines(path, values.Where(v => v.Key.StartsWith(prefix, StringComparison.Ordinal))
                .Select(v => v.Key + "=" + v.Value.ToString("R", CultureInfo.InvariantCulture)));
            return 1;
        }

        /// <summary>Reads "name=value" lines back; names outside the prefix are refused.</summary>
        public int Load(string prefix, string path)
        {
            if (!File.Exists(path))
            {
                LastError = 3;
                return 0;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('=');
                if (parts.Length != 2 || !parts[0].StartsWith(prefix, StringComparison.Ordinal))
                {
                    LastError = 4;
                    return 0;
                }
                values[parts[0]] = double.Parse(parts[1], CultureInfo.InvariantCulture);
            }
            return 1;
        }
    }

    public class DisplayClass : Display
    {
    }
}
