// Part of the instrument stand-in: reads the command map IDMap/<code>.xml (the schema of the back
// end's IDMapParser) and turns parameter values into bytes and back, little-endian.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace InstrumentStandIn
{
    internal sealed class Param
    {
        public string Name;
        public string Type;
        public int Num;
    }

    internal sealed class Block
    {
        public List<Param> Req;
        public List<Param> Res;
    }

    internal static class IdMap
    {
        public static Dictionary<string, Dictionary<int, Block>> Load(string path)
        {
            return XDocument.Load(path).Root.Elements("Command").ToDictionary(
                c => (string)c.Attribute("Name"),
                c => c.Element("IdBlocks").Elements("IDBlock").ToDictionary(
                    b => (int)b.Attribute("Id"),
                    b => new Block { Req = Params(b.Element("ReqParam")), Res = Params(b.Element("ResParam")) }));
        }

        private static List<Param> Params(XElement list)
        {
            if (list == null)
                return new List<Param>();
            return list.Elements("Param").Select(p => new Param
            {
                Name = (string)p.Attribute("Name"),
                Type = (string)p.Element("type"),
                Num = (int?)p.Element("num") ?? 1
            }).ToList();
        }

        private static bool IsText(string type)
        {
            return type == "uchar8_km" || type == "String";
        }

        private static int Size(string type)
        {
            switch (type)
            {
                case "uint8_km": case "int8_km": return 1;
                case "uint16_km": case "uchar16_km": return 2;
                case "float64_km": case "uint64_km": return 8;
                default: return 4;
            }
        }

        /// <summary>
        /// Reads one parameter; a string, a double, or a double[] when num &gt; 1. Null when the
        /// data has ended.
        /// </summary>
        public static object Decode(Param p, byte[] data, ref int i)
        {
            if (IsText(p.Type))
            {
                int n = Math.Min(p.Num, data.Length - i);
                if (n <= 0)
                    return null;
                string s = Encoding.ASCII.GetString(data, i, n).TrimEnd(' ', '\0');
                i += n;
                return s;
            }
            var values = new List<double>();
            while (values.Count < Math.Max(p.Num, 1) && i + Size(p.Type) <= data.Length)
            {
                values.Add(Number(p.Type, data, i));
                i += Size(p.Type);
            }
            if (values.Count == 0)
                return null;
            return p.Num > 1 ? (object)values.ToArray() : values[0];
        }

        private static double Number(string type, byte[] d, int i)
        {
            switch (type)
            {
                case "uint8_km": return d[i];
                case "int8_km": return (sbyte)d[i];
                case "uint16_km": return BitConverter.ToUInt16(d, i);
                case "uchar16_km": return BitConverter.ToChar(d, i);
                case "uint32_km": return BitConverter.ToUInt32(d, i);
                case "float32_km": return BitConverter.ToSingle(d, i);
                case "float64_km": return BitConverter.ToDouble(d, i);
                case "uint64_km": return BitConverter.ToUInt64(d, i);
                default: return BitConverter.ToInt32(d, i);
            }
        }

        public static void Encode(Param p, object value, List<byte> output)
        {
            if (IsText(p.Type))
            {
                string s = (Convert.ToString(value) ?? "").PadRight(p.Num);
                output.AddRange(Encoding.ASCII.GetBytes(s.Substring(0, p.Num)));
                return;
            }
            double[] values = value as double[] ?? new[] { value == null ? 0.0 : Convert.ToDouble(value) };
            for (int k = 0; k < Math.Max(p.Num, 1); k++)
            {
                double v = k < values.Length ? values[k] : 0.0;
                switch (p.Type)
                {
                    case "uint8_km": output.Add((byte)(long)Math.Round(v)); break;
                    case "int8_km": output.Add(unchecked((byte)(sbyte)Math.Round(v))); break;
                    case "uint16_km": case "uchar16_km": output.AddRange(BitConverter.GetBytes((ushort)Math.Round(v))); break;
                    case "uint32_km": output.AddRange(BitConverter.GetBytes((uint)(long)Math.Round(v))); break;
                    case "float32_km": output.AddRange(BitConverter.GetBytes((float)v)); break;
                    case "float64_km": output.AddRange(BitConverter.GetBytes(v)); break;
                    case "uint64_km": output.AddRange(BitConverter.GetBytes((ulong)Math.Round(v))); break;
                    default: output.AddRange(BitConverter.GetBytes((int)Math.Round(v))); break;
                }
            }
        }
    }
}
