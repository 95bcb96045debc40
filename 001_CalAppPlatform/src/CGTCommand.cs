using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

#if NETFX_CORE
using Windows.Foundation;
#else
#endif

namespace CalAppPlatform
{
    public class CGTCommand
    {
        public CGTCommand() { }

        public CGTCommand(CGTCommand cgtcmd)
        {
            Key = cgtcmd.Key;
            PatchSet = cgtcmd.PatchSet;
            Command = cgtcmd.Command;
        }

        #region XmlAttr

        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public string PatchSet { get; set; }


        [XmlAttribute]
        public string Command { get; set; }

        #endregion

        #region Predicates

        string Type
        {
            get
            {
                int TYPEpos = Command.ToLower().LastIndexOf("/type");
                int nextSlash = Command.IndexOf("/", TYPEpos + 1);
                if (nextSlash == -1)
                {
                    nextSlash = Command.Length;
                }
                return Command.Substring(TYPEpos, nextSlash - TYPEpos).Trim();
            }
        }

        #region EOTF

        [XmlIgnore]
        public string EOTF_Full
        {
            get
            {
                int EOTFpos = Command.ToLower().LastIndexOf("/eotf");
                int nextSlash = Command.IndexOf("/", EOTFpos + 1);
                if (nextSlash == -1)
                {
                    nextSlash = Command.Length;
                }
                return Command.Substring(EOTFpos, nextSlash - EOTFpos).Trim();
            }
        }

        [XmlIgnore]
        public string EOTF
        {
            get
            {
                string full = EOTF_Full;
                return full.Split(' ')[1];
            }
        }

        [XmlIgnore]
        public double EOTF_exp
        {
            get
            {
                var split = EOTF_Full.Split(' ').ToList();
                string expStr = "0";
                if (split.Count > 2)
                    expStr = split[2];
                double exp = double.Parse(expStr, System.Globalization.CultureInfo.InvariantCulture);
                return exp;
            }
        }

        #endregion

        [XmlIgnore]
        public int CubeSize
        {
            get
            {
                if (this.Type.Contains("Cube"))
                {
                    return int.Parse(this.Type.Split(' ')[2]);
                }
                return 0;
            }
        }

        [XmlIgnore]
        public int BitDepth { get { return int.Parse(this.Type.Split(' ')[3]); } }

        [XmlIgnore]
        public string Format { get { return this.Type.Split(' ')[4]; } }

        [XmlIgnore]
        public bool IsMatrixLUT { get { return Command.ToLower().Contains("/matrixlut"); } }

        [XmlIgnore]
        public bool IsTG { get { return Command.ToLower().Contains("tg"); } }

        [XmlIgnore]
        public bool IsMatrixRamp { get { return this.Type.Contains("MatrixRamp"); } }

        [XmlIgnore]
        public bool IsCube { get { return this.Type.Contains("Cube"); } }

        [XmlIgnore]
        public bool IsCubeRamp { get { return this.Type.Contains("CubeRamp"); } }

        #endregion
    }
}
