using System;
using System.Globalization;
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public class DisplayControl_XML
    {
        //<Control Type="Slider" Min="0" Max="100" Inc="0.01" Default="50" Permission="RW" Persistent="True" QueryMinMaxDef="False" Command="/WhiteDemo /RedGain &quot;%d&quot;" />
        /*
         * Permission
            R		Read Only
            W		Write Only
            RW		Read/Write
            RC		Read Only Contant (e.g. A model name)
         */

        [XmlAttribute]
        public string Type;

        /// <summary>
        /// Min, Max, Inc and Default are stored as doubles and written through invariant-culture
        /// string wrappers, so "0.01" round-trips on machines with a comma decimal separator.
        /// </summary>
        [XmlIgnore]
        public double Min;
        [XmlAttribute("Min")]
        public string Min_XML
        {
            get { return Min.ToString(CultureInfo.InvariantCulture); }
            // TryParse writes 0 into the field when the text does not parse, so a malformed Min
            // silently becomes 0.
            set { double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out this.Min); }
        }

        [XmlAttribute("Max")]
        public string Max_XML
        {
            get { return Max.ToString(CultureInfo.InvariantCulture); }
            // A malformed Max becomes 0 rather than keeping the default of 100, because TryParse
            // always assigns its out argument.
            set { double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out this.Max); }
        }
        [XmlIgnore]
        public double Max = 100;

        [XmlAttribute("Inc")]
        public string Increment_XML
        {
            get { return Increment.ToString(CultureInfo.InvariantCulture); }
            set { double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out this.Increment); }
        }
        [XmlIgnore]
        public double Increment;

        [XmlAttribute("Default")]
        public string Default_XML
        {
            get { return Default.ToString(CultureInfo.InvariantCulture); }
            set { double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out this.Default); }
        }
        [XmlIgnore]
        public double Default;



        [XmlAttribute]
        public string Permission;

        //a persistent command is ok to send before the device is fully setup, i.e. before measurements
        //this allows it to be included in a saved config file (i.e. diminsions)
        [XmlAttribute("Persistent")]
        public string Persistent_XML
        {
            get { return Persistent.ToString(); }
            // An unparsable value leaves Persistent false, since TryParse assigns false on
            // failure.
            set { bool.TryParse(value, out this.Persistent); }
        }
        [XmlIgnore]
        public bool Persistent;

        [XmlAttribute()] 
        public bool QueryMinMaxDef;

        [XmlAttribute]
        public double Linearity
        {
            get { return _Linearity; }
            set { this._Linearity = value; }
        }
        /// <summary>
        /// Defaults to 1 when the Linearity attribute is absent.
        /// </summary>
        public double _Linearity = 1;

        [XmlAttribute()]
        public string Command;


        [XmlAttribute()]
        public bool AlwaysInclude;

        /// <summary>
        /// This is required so that the apps can set the setting by name. These tags are defined in Displays App Config
        /// </summary>
        [XmlAttribute]
        public string Key;

        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public bool QueryValues;

        [XmlIgnore]
        public ResetTypes Reset;

        [XmlAttribute("Reset")]
        public string Reset_Xml
        {
            get { return Reset.ToString(); }
            set
            {
                ResetTypes r;                
                // An unknown reset name is ignored and Reset keeps its current value, the enum
                // default if never set.
                if (AppUtility.EnumTryParse<ResetTypes>(value, out r))
                {
                    Reset = r;
                }
            }
        }


        [XmlElement("ListItem")]
        public DisplayControlValue_XML[] AvailableValues;


        [XmlElement("Dependence")]
        public DisplayControlDependency_XML[] Dependencies;

    }
}
