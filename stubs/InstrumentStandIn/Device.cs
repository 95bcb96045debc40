// Part of the instrument stand-in: the meter itself. It keeps what the commands set (settings,
// calibration channels, targets, support memos, stored samples, its clock) and answers the GETs
// from it. A measurement takes a while (state Measuring, then Idle) and reads a modelled light
// source whose luminance and chromaticity drift over time, corrected by the current user
// calibration channel's 3x3 coefficients. With the trigger on it measures by itself every second.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace InstrumentStandIn
{
    internal sealed class Device
    {
        private static readonly string[] Clock = { "Year", "Month", "Date", "Hour", "Minute", "Second" };
        // Commands whose data is kept per channel, and the parameter that names the channel.
        private static readonly Dictionary<string, string> Channel = new Dictionary<string, string>
        {
            { "UDTG", "UserCalibrationNo" }, { "UDTS", "UserCalibrationNo" }, { "STVG", "TargetNo" },
            { "STVS", "TargetNo" }, { "SUPG", "SupportNoteNo" }, { "SUPS", "SupportNoteNo" }
        };

        private readonly object sync = new object();
        private readonly Dictionary<string, Dictionary<int, Block>> map;
        private readonly string product;
        private readonly uint serial;
        private readonly Dictionary<string, object> settings = new Dictionary<string, object>();
        private readonly Dictionary<string, SortedDictionary<int, Dictionary<string, object>>> channels =
            new Dictionary<string, SortedDictionary<int, Dictionary<string, object>>>();
        private readonly List<Dictionary<string, object>> samples = new List<Dictionary<string, object>>();
        private readonly Stopwatch lightTime = Stopwatch.StartNew();
        private Dictionary<string, object> latest = new Dictionary<string, object>();
        private TimeSpan clockOffset = TimeSpan.Zero;
        private bool measuring;
        private bool uploaded;
        private bool continuous;

        public Device(Dictionary<string, Dictionary<int, Block>> map, string product, uint serial)
        {
            this.map = map;
            this.product = product;
            this.serial = serial;
            foreach (string name in Channel.Values.Distinct())
                channels[name] = new SortedDictionary<int, Dictionary<string, object>>();
            settings["SerialNo"] = (double)serial;
            settings["ProductName"] = product;
            settings["DeviceReceiveBufferLimit"] = 128.0;
            settings["DevicePacketBufferLimit"] = 128.0;
            settings["ResponseTimeLimit"] = 5000.0;
            settings["SoftMajorVersion"] = 1.0;
            settings["SaveMode"] = 1.0;
            foreach (string c in "XYZ".Select(c => "LevelCoefficient" + c))
                settings[c] = 1.0;
            new Thread(TriggerLoop) { IsBackground = true }.Start();
        }

        public string IdentificationLine()
        {
            return string.Join(",", "OK00", product, "0100", serial, "0", "0");
        }

        /// <summary>
        /// Answers one request payload (blocks of an Int32 id and its parameters).
        /// </summary>
        public byte[] Handle(string cmd, byte[] payload, out string ret)
        {
            var reply = new List<byte>();
            ret = "ER2 ";
            Dictionary<int, Block> blocks;
            if (!map.TryGetValue(cmd, out blocks))
                return new byte[0];
            lock (sync)
            {
                int i = 0;
                while (i + 4 <= payload.Length)
                {
                    int id = BitConverter.ToInt32(payload, i);
                    i += 4;
                    Block block;
                    if (!blocks.TryGetValue(id, out block))
                        return new byte[0];
                    var values = new Dictionary<string, object>();
                    foreach (Param p in block.Req)
                    {
                        object v = IdMap.Decode(p, payload, ref i);
                        if (v != null)
                            values[p.Name] = v;
                    }
                    Dictionary<string, object> record;
                    if (!Apply(cmd, id, values, out record))
                        return new byte[0];
                    reply.AddRange(BitConverter.GetBytes(id));
                    foreach (Param p in block.Res)
                        IdMap.Encode(p, Value(p.Name, record), reply);
                }
            }
            ret = "OK  ";
            return reply.ToArray();
        }

        private bool Apply(string cmd, int id, Dictionary<string, object> values, out Dictionary<string, object> record)
        {
            record = null;
            string channelKey;
            switch (cmd)
            {
                case "MEAS":
                    int mode = (int)Number(values, "Measurement");
                    continuous = mode == 2;
                    if (mode != 0)
                        StartMeasurement();
                    return true;
                case "MSCG":
                    record = latest;
                    uploaded = false;
                    return true;
                case "VALG":
                    if (id != 0)
                        return true;
                    int no = (int)Number(values, "SampleDataNo");
                    if (no < 1 || no > samples.Count)
                        return false;
                    record = samples[no - 1];
                    return true;
                case "DADE":
                    if (id == 0)
                        samples.Clear();
                    else
                        channels[id == 1 ? "UserCalibrationNo" : "TargetNo"].Clear();
                    return true;
                case "D1DE":
                    if (id == 0)
                    {
                        int sample = (int)Number(values, "SampleDataNo");
                        if (sample < 1 || sample > samples.Count)
                            return false;
                        samples.RemoveAt(sample - 1);
                    }
                    else
                    {
                        string key = id == 1 ? "UserCalibrationNo" : "TargetNo";
                        channels[key].Remove((int)Number(values, key));
                    }
                    return true;
            }
            if (Channel.TryGetValue(cmd, out channelKey))
            {
                int ch = (int)Number(values, channelKey);
                if (cmd.EndsWith("S"))
                    channels[channelKey][ch] = values;
                else if (!channels[channelKey].TryGetValue(ch, out record))
                    record = new Dictionary<string, object>();
                return true;
            }
            if (cmd.EndsWith("S") || cmd == "SETD")
            {
                if (values.ContainsKey("Year"))
                    SetClock(values);
                foreach (var v in values.Where(v => !Clock.Contains(v.Key)))
                    settings[v.Key] = v.Value;
            }
            return true;
        }

        private object Value(string name, Dictionary<string, object> record)
        {
            object v;
            if (record != null && record.TryGetValue(name, out v))
                return v;
            if (Clock.Contains(name))
                return ClockValues(DateTime.Now + clockOffset)[Array.IndexOf(Clock, name)];
            Match m = Regex.Match(name, "^(TargetNo|UserCalibrationNo)(\\d+)Availability$");
            if (m.Success)
                return channels[m.Groups[1].Value].ContainsKey(int.Parse(m.Groups[2].Value)) ? 1.0 : 0.0;
            switch (name)
            {
                case "MeasurementState": return measuring ? 1.0 : 0.0;
                case "IsUploadedLatestMeasurementData": return uploaded ? 1.0 : 0.0;
                case "StoredSampleDataNum": return (double)samples.Count;
            }
            return settings.TryGetValue(name, out v) ? v : null;
        }

        private static double Number(Dictionary<string, object> values, string name)
        {
            object v;
            return values.TryGetValue(name, out v) && v is double ? (double)v : 0.0;
        }

        private static double[] ClockValues(DateTime t)
        {
            return new double[] { t.Year - 2000, t.Month, t.Day, t.Hour, t.Minute, t.Second };
        }

        private void SetClock(Dictionary<string, object> values)
        {
            try
            {
                var t = Clock.Select(c => (int)Number(values, c)).ToArray();
                clockOffset = new DateTime(2000 + t[0], t[1], t[2], t[3], t[4], t[5]) - DateTime.Now;
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        private void StartMeasurement()
        {
            if (measuring)
                return;
            measuring = true;
            uploaded = false;
            double tenths = Number(settings, "ManualMeasurementTime");
            int ms = Number(settings, "MeasurementTimeMode") == 1 && tenths > 0 ? (int)(tenths * 100) : 300;
            Task.Delay(ms).ContinueWith(_ => FinishMeasurement());
        }

        private void FinishMeasurement()
        {
            lock (sync)
            {
                latest = Measure();
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "measured X={0:R} Y={1:R} Z={2:R}", latest["X"], latest["Y"], latest["Z"]));
                if (Number(settings, "SaveMode") == 1)
                    samples.Add(latest);
                measuring = false;
                uploaded = true;
                if (continuous)
                    StartMeasurement();
            }
        }

        private void TriggerLoop()
        {
            while (true)
            {
                Thread.Sleep(1000);
                lock (sync)
                {
                    if (Number(settings, "TriggerMode") == 1)
                        StartMeasurement();
                }
            }
        }

        private Dictionary<string, object> Measure()
        {
            // The light: about 80 cd/m2 near D65, slowly drifting in level and colour.
            double t = lightTime.Elapsed.TotalSeconds;
            double lum = 80 + 20 * Math.Sin(2 * Math.PI * t / 7);
            double x = 0.3127 + 0.01 * Math.Sin(2 * Math.PI * t / 11);
            double y = 0.3290 + 0.01 * Math.Cos(2 * Math.PI * t / 13);
            double[] raw = { x / y * lum, lum, (1 - x - y) / y * lum };
            var r = new Dictionary<string, object>();
            double[] now = ClockValues(DateTime.Now + clockOffset);
            for (int k = 0; k < 6; k++)
                r["MeasurementData_" + Clock[k]] = now[k];
            for (int k = 0; k < 3; k++)
                r["NonUserCalibrated" + "XYZ"[k]] = raw[k];

            double[] xyz = raw;
            Dictionary<string, object> cal;
            if (channels["UserCalibrationNo"].TryGetValue((int)Number(settings, "UserCalibrationNo"), out cal))
            {
                xyz = Enumerable.Range(0, 3).Select(row => Enumerable.Range(0, 3)
                    .Sum(col => Number(cal, "UserCalibrationCoefficient" + "XYZ"[row] + (col + 1)) * raw[col])).ToArray();
                foreach (var v in cal)
                    r[v.Key] = v.Value;
            }
            for (int k = 0; k < 3; k++)
                r["XYZ"[k].ToString()] = xyz[k];
            double sum = xyz.Sum();
            r["DisplaySampleValue1"] = xyz[1];
            r["DisplaySampleValue2"] = sum > 0 ? xyz[0] / sum : 0.0;
            r["DisplaySampleValue3"] = sum > 0 ? xyz[1] / sum : 0.0;

            Dictionary<string, object> target;
            if (channels["TargetNo"].TryGetValue((int)Number(settings, "TargetNo"), out target))
            {
                foreach (var v in target)
                    r[v.Key] = v.Value;
            }
            // The measurement conditions in force are stored with the data.
            foreach (Param p in map["MSCG"][0].Res)
            {
                if (!r.ContainsKey(p.Name) && settings.ContainsKey(p.Name))
                    r[p.Name] = settings[p.Name];
            }
            return r;
        }
    }
}
