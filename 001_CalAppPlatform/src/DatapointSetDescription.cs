/*
 * Models data point sets loaded from XML: a mask string naming the active points, step sizes, a
 * supported range, per-bit RGB and luma point definitions, and post-processing steps.
 * Get_RGB_Point and Get_Luma_Point turn the mask into an 8-bit BitArray through AppUtility. They
 * then resolve a requested bit to an ILUT_PointInfo, either a synthesized default or an explicit
 * XML entry. AutomatiableControlDescription holds the min, default, max, step and scalar values of
 * a control. LUT_Point_XML adds a bit index to it, and GamutRGBControlDescription adds a low
 * default tied to Min. CMS_Description groups HSL and RGB control descriptions and their starting
 * values.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public class DatapointSetDescription
    {
        /// <summary>
        /// CTOR
        /// </summary>
        public DatapointSetDescription()
        {
            IsAligned = true;
            // SupportedRanges has a protected setter, so outside subclasses only Range_XML can
            // change it; a missing Range attribute leaves PC.
            SupportedRanges = NominalRanges.PC;      
            Key = "";
            Virtual = false;
        }

        [XmlAttribute("Key")]
        public string Key { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Value")]
        public string DataPointMask { get; set; }

        /// <summary>
        /// This is the start and end stepsize, for dynamic data points
        /// </summary>
        [XmlAttribute("StepSize")]
        public string StepSize_String
        {
            get { return StepSize.ToString(CultureInfo.InvariantCulture); }
            // Parsed with invariant culture, so "0.5" reads the same on any locale; unparseable
            // text is ignored and StepSize keeps its value (0 on a new instance).
            set { double a; if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out a)) StepSize = a; }
        }

        [XmlAttribute]
        public bool Virtual { get; set; }

        /// <summary>
        /// this is for dynamic
        /// </summary>
        [XmlAttribute]
        public double StepNative { get; set; }

        /// <summary>
        /// this is for dynamic
        /// </summary>
        [XmlIgnore]
        public double StepSize { get; set; }

        [XmlAttribute("Range")]
        public string Range_XML
        {
            get { return this.SupportedRanges.ToString(); }
            set
            {
                NominalRanges r;
               
                    if (AppUtility.EnumTryParse<NominalRanges>(value, out r))
                    {
                    // Only Both, PC and None are accepted; any other parsed value, or text that
                    // fails to parse, leaves SupportedRanges unchanged.
                    if (r == NominalRanges.Both || r == NominalRanges.PC || r == NominalRanges.None)
                    {
                        this.SupportedRanges = r;
                    }
                }                
            }
        }

        /// <summary>
        /// this must be initalized, or an error occurs
        /// </summary>
        [XmlIgnore]
        public NominalRanges SupportedRanges { get; protected set; }


        [XmlAttribute]
        public bool IsDefault { get; set; }

        [XmlAttribute]
        public bool IsNative { get; set; }

        [XmlIgnore]
        public BitArray DataPointBitArray
        {
            // Rebuilt from DataPointMask on every read, so a change to the mask shows up at once.
            get { return AppUtility.StringToBitArray(this.DataPointMask); }
        }

        [XmlAttribute]
        public bool IsAligned { get; set; }


        [XmlIgnore]
        public BitArray DataPoint_8Bit_BitArray
        {
            // Also derived on every read; GetLUT_Point indexes it by bit and uses its last active
            // index as the top of the range.
            get { return AppUtility.Get_8Bit_Array(DataPointBitArray); }
        }

        [XmlArray("PostProcessing")]
        [XmlArrayItem("PPStep")]
        public PPStep[] PostProcessing;

        /// <summary>
        /// Starts empty, so an absent RGB_Points element leads GetLUT_Point to synthesize default
        /// points.
        /// </summary>
        [XmlArray("RGB_Points")]
        [XmlArrayItem("LUT_Point")]
        public LUT_Point_XML[] RGB_Points = new LUT_Point_XML[0];

        public ILUT_PointInfo Get_RGB_Point(int bit, bool isVideo)
        {           
            return GetLUT_Point(bit, DataPoint_8Bit_BitArray, RGB_Points, isVideo, this.StepSize, this.StepNative);
        }

        [XmlArray("LUMA_Points")]
        [XmlArrayItem("LUT_Point")]
        public LUT_Point_XML[] Luma_Points = new LUT_Point_XML[0];
        

        public ILUT_PointInfo Get_Luma_Point(int bit, bool isVideo)
        {
            return GetLUT_Point(bit, DataPoint_8Bit_BitArray, Luma_Points, isVideo, this.StepSize, this.StepNative);
        }

        /// <summary>
        /// Three outcomes. If the bit is not active in the 8-bit mask, it throws
        /// ArgumentOutOfRangeException listing the active bits. If the bit is active and no points
        /// are defined, it returns a new point with Min 0, Default at the bit's percentage, Max at
        /// the highest active bit's percentage and the set's step sizes. If the bit is active and
        /// points exist, it returns the entry with that Bit, or throws ArgumentException listing
        /// the defined bits.
        /// </summary>
        static ILUT_PointInfo GetLUT_Point(int bit, BitArray activePoints_8Bit, LUT_Point_XML[] points, bool isVideo, double stepSize, double stepNative)
        {
            // Computed from the highest active bit before the requested bit is checked, so every
            // synthesized point in a set shares the same Max.
            double max = AppUtility.GetPercentActualFromBit(activePoints_8Bit.GetActiveBitIndexes().Last(), true, isVideo);

            if (activePoints_8Bit[bit])
            {
                if (points.Length == 0)
                {
                    //this is the default behavior
                    //if you add a bit that isn't specified it gets this default behavior

                    double defValue = AppUtility.GetPercentActualFromBit(bit, true, isVideo);

                    double maxValue = AppUtility.GetPercentActualFromBit(byte.MaxValue, true, isVideo);

                    // A fresh object is built on each call, so changes to the returned point are
                    // not kept in the set.
                    var dyn = new LUT_Point_XML()
                    {
                        Bit = bit,
                        Min = 0,
                        Default = defValue,
                        Max = max,
                        StepSize = stepSize,
                        StepNative = stepNative,
                    };

                    return dyn;
                }
                else if (points.Length > 0)
                {
                    // If the XML lists the same Bit twice, the first entry wins.
                    LUT_Point_XML point = points.FirstOrDefault(x => x.Bit == bit);
                    if (null != point)
                    {
                        return point;
                    }
                    else
                    {
                        throw new ArgumentException("RGB_Points does not contain an entry for bit " + bit +
                            ". Entries for '" + string.Join(", ", points.Select(p => p.Bit.ToString()).ToArray()) + "'.");
                    }
                }
            }

            // Reached only when the bit is inactive, because both branches above return or throw.
            throw new ArgumentOutOfRangeException("bit", bit.ToString(), "DynamicControls entires " + string.Join(", ", activePoints_8Bit.GetActiveBitIndexesAsShorts()));
        }

        /// <summary>
        /// Compares Key, Name, DataPointMask, StepSize and StepNative only; range, flags, points
        /// and post-processing are not compared. The casts to object keep the null and identity
        /// checks from calling this operator again.
        /// </summary>
        public static bool operator ==(DatapointSetDescription lhObj, DatapointSetDescription rhObj)
        {
            // Two nulls are equal; a null against a non-null instance is unequal.
            if ((object)lhObj == null || (object)rhObj == null) return (object)lhObj == (object)rhObj;
            if ((object)lhObj == (object)rhObj) return true;
            if (lhObj.Key != rhObj.Key ||
                lhObj.Name != rhObj.Name) return false;

            if (lhObj.DataPointMask != rhObj.DataPointMask ||
                lhObj.StepSize != rhObj.StepSize ||
                lhObj.StepNative != rhObj.StepNative) return false;

            return true;
        }

        public static bool operator !=(DatapointSetDescription lhObj, DatapointSetDescription rhObj)
        {
            return !(lhObj == rhObj);
        }

        public override int GetHashCode()
        {
            // Uses Key, which == also requires to match; a null Key falls back to the
            // reference-based hash.
            return Key == null ? base.GetHashCode() : Key.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The "as" cast turns any other type into null, and since this is not null, Equals
            // returns false for it.
            return this == obj as DatapointSetDescription;
        }

        public override string ToString()
        {
            return string.Format("'{0}' Key, '{1}' level", Key, Range_XML);
        }

        /// <summary>
        /// One post-processing step, read from the PPStep attributes.
        /// </summary>
        public class PPStep
        {
            [XmlAttribute]
            public string Name;

            [XmlAttribute]
            public bool Enabled;
        }
    }

    public class LUT_Point_XML : AutomatiableControlDescription, ILUT_PointInfo
    {
        public LUT_Point_XML() 
        {
            // -1 remains when neither XML nor the other constructor sets a bit.
            Bit = -1;
        }

        public LUT_Point_XML(int bit, IAutomatiableControlDescription source)
            : base(source)
        {
            Bit = bit;
        }

        [XmlAttribute]
        public int Bit { get; set; }
    }

    public class AutomatiableControlDescription : IAutomatiableControlDescription
    {
        public AutomatiableControlDescription()
        {
            Min = 0;
            // Default starts as NaN, so a missing Default attribute leaves NaN rather than 0; Max
            // is on a 0–100 percent scale.
            Default = double.NaN;
            Max = 100; //100%
            StepSize = 0.30;
            StepNative = 0.1;
            LinearScalar = 1;
        }

        public AutomatiableControlDescription(IAutomatiableControlDescription source)
        {
            Min = source.Min;
            Default = source.Default;
            Max = source.Max;
            StepSize = source.StepSize;
            StepNative = source.StepNative;
            LinearScalar = source.LinearScalar;
        }

        [XmlAttribute]
        public virtual double Min { get; set; }

        [XmlAttribute]
        public double Default { get; set; }

        [XmlAttribute]
        public double Max { get; set; }

        [XmlAttribute]
        public double StepSize { get; set; }

        [XmlAttribute]
        public double StepNative { get; set; }

        [XmlAttribute]
        public double LinearScalar { get; set; }
    }
    
    public class GamutRGBControlDescription : AutomatiableControlDescription
    {
        public GamutRGBControlDescription(){}
        public GamutRGBControlDescription(IAutomatiableControlDescription source): base(source)
        {
            // This explicit assignment replaces the DefaultLow set when the base constructor
            // assigned Min; a source that is not a gamut description gives source.Min.
            if (source is GamutRGBControlDescription)
            {
                this.DefaultLow = (source as GamutRGBControlDescription).DefaultLow;                
            }
            else
            {
                this.DefaultLow = source.Min;
            }
        }
        /// <summary>
        /// True once DefaultLow has been assigned, including the assignment made from the Min
        /// setter.
        /// </summary>
        bool lowSet;

        [XmlAttribute]
        public double DefaultLow 
        {
            get { return _DefaultLow; }
            set { _DefaultLow = value; lowSet = true; }
        }
        double _DefaultLow;

        [XmlAttribute]
        public override double Min
        {
            get { return _Min; }
            set 
            { 
                // Only the first Min assignment reaches DefaultLow, because that assignment sets
                // lowSet. The base constructor's Min = 0 already runs through this override, so
                // DefaultLow becomes 0 and later Min values (e.g. Min=5 from XML) leave it at 0
                // unless DefaultLow is set directly.
                if (!lowSet) 
                    DefaultLow = value; 

                _Min = value; 
            }
        }
        double _Min;
    }

    public class CMS_Description
    {
        public CMS_Description()
        {
            // HSL gets default ranges even when no HSL element is read; RGB_CMS stays null unless
            // an RGB element is present.
            HSL_CMS = new CMS_HSL_Description();
            RGB_CMS = null;
        }

        [XmlElement("HSL")]
        public CMS_HSL_Description HSL_CMS { get; set; }

        [XmlElement("RGB")]
        public CMS_RGB_Description RGB_CMS { get; set; }

    }

    public class CMS_HSL_Description
    {
        public CMS_HSL_Description()
        {
            // Hue starts at the midpoint 50 of its 0–100 range, while Sat and Lum start at the
            // top, 100.
            Hue = new AutomatiableControlDescription { Min = 0, Default = 50, Max = 100 };
            Sat = new AutomatiableControlDescription { Min = 0, Default = 100, Max = 100 };
            Lum = new AutomatiableControlDescription { Min = 0, Default = 100, Max = 100 };
            OverlyInteractive = false;            
        }

        [XmlElement]
        public AutomatiableControlDescription Hue { get; set; }

        [XmlElement]
        public AutomatiableControlDescription Sat { get; set; }

        [XmlElement]
        public AutomatiableControlDescription Lum { get; set; }

        [XmlAttribute]
        public bool MaxSatAtDefault { get; set; } 

        [XmlAttribute]
        public bool OverlyInteractive { get; set; } //Some sets, isloates the primaries, should interact with the HueSatControl. this tells it to do that
    }

    public class CMS_RGB_Description
    {
        [XmlAttribute]
        public bool IsMatrix { get; set;  }

        [XmlAttribute]
        public bool IsVirtual { get; set; }

        [XmlAttribute]
        public bool UseSinglePass { get; set; }        

        [XmlElement] 
        public AutomatiableControlDescription RGB_Description { get; set; }

        public CMS_RGB_Description()
        {
            // The RGB control starts at the midpoint 50 on a 0–100 scale, with every flag off.
            RGB_Description = new AutomatiableControlDescription { Min = 0, Default = 50, Max = 100 };
            IsMatrix = false;
            IsVirtual = false;
            UseSinglePass = false;
        }
    }
}
