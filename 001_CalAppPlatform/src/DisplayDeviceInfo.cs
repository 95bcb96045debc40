/*
 * Describes one display model as it is read from and written to XML by XmlSerializer.
 * DisplayDeviceInfo is the root: it holds identity attributes, arrays of controls, commands,
 * formats, datapoint sets, cube LUT entries and memory slots, and the Input and Setup children.
 * Inputs list their resolutions, and DisplayDeviceSetup holds connection and option flags. Most
 * setup flags are bools carried through a paired string property, so unreadable text becomes false
 * rather than failing the load. MemorySetting's operators give memory slots value equality.
 */
namespace CalAppPlatform
{
/// <summary>
/// Root object for one device entry. Members marked XmlIgnore are neither read nor written by the
/// serializer.
/// </summary>
public class DisplayDeviceInfo
{
    /// <summary>
    /// Backing store for Input. It has no initializer, so it stays null when the file has no Input
    /// elements.
    /// </summary>
    private DisplayDeviceInput[] inputField;
    /// <summary>
    /// Arrays with no initializer, such as this one, CGT and Formats, stay null when their element
    /// is missing. The arrays below start empty, so they can be looped over without a null check.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItem("Control", IsNullable = false)]
    [System.Xml.Serialization.XmlArray]
    public DisplayControl_XML[] Controls;
    [System.Xml.Serialization.XmlArrayItem("cmd", IsNullable = false)]
    [System.Xml.Serialization.XmlArray]
    public CGTCommand[] CGT;
    [System.Xml.Serialization.XmlArrayItem("Format", IsNullable = false)]
    [System.Xml.Serialization.XmlArray]
    public CubeFileFormat[] Formats;
    /// <summary>
    /// Written as a single Formats1D child element, not as an array.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute]
    public LUT1DFormats Formats1D;
    /// <summary>
    /// Read from a Datapoints element whose children are Datapoint items. Because IsNullable is
    /// false, a null array is left out on write instead of being written as a nil element.
    /// </summary>
    [System.Xml.Serialization.XmlArray("Datapoints", IsNullable = false)]
    [System.Xml.Serialization.XmlArrayItem("Datapoint")]
    public DatapointSetDescription[] DatapointsOriginal = new DatapointSetDescription[] { };
    /// <summary>
    /// Since there can be a subset, this is to keep track of the orignals
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public DatapointSetDescription[] ActiveDatapoints = new DatapointSetDescription[] { };
    /// <summary>
    /// The field name becomes the element name, and each entry is written as a Levels child.
    /// CGTCubeDatapoints below has the same shape.
    /// </summary>
    [System.Xml.Serialization.XmlArray(IsNullable = false)]
    [System.Xml.Serialization.XmlArrayItem("Levels")]
    public DatapointSetDescription[] CubeDatapoints = new DatapointSetDescription[] { };
    [System.Xml.Serialization.XmlArray(IsNullable = false)]
    [System.Xml.Serialization.XmlArrayItem("Levels")]
    public DatapointSetDescription[] CGTCubeDatapoints = new DatapointSetDescription[] { };
    /// <summary>
    /// Ignored by the serializer and starts empty, like the other datapoint arrays.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public DatapointSetDescription[] ActiveCubeDatapoints = new DatapointSetDescription[] { };
    //Cube Lut Checkpoint
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItem("CubeLut", IsNullable = false)]
    [System.Xml.Serialization.XmlArray]
    public XmlKeyValueNode[] CubeLuts = new XmlKeyValueNode[] { };

    /// <summary>
    /// Each Memory item maps its Key attribute to Name and its Value attribute to MemoryID.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItem("Memory", IsNullable = false)]
    [System.Xml.Serialization.XmlArray]
    public MemorySetting[] Memories = new MemorySetting[] { };


    /// <summary>
    /// The serializer runs this constructor before reading, so CMS keeps this default object when
    /// the file has no CMS element. Setup has no default, so it is null in that case.
    /// </summary>
    public DisplayDeviceInfo()
    {
        this.CMS = new CMS_Description();
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute()]
    public DisplayDeviceSetup Setup { get; set; }
    [System.Xml.Serialization.XmlElementAttribute()]
    public CMS_Description CMS { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Input", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public DisplayDeviceInput[] Input
    {
        // Input elements sit directly under the device element with no wrapping element, because
        // the array carries XmlElement rather than XmlArray.
        get
        {
            return this.inputField;
        }
        set
        {
            this.inputField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Key { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Manufacture { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Model { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int Value { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Dll { get; set; }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Type { get; set; }
    /// <summary>
    /// False when the attribute is absent. As a plain bool attribute it is parsed by the serializer
    /// itself, unlike the string-backed flags in DisplayDeviceSetup.
    /// </summary>
    private bool _IsSimulated_Cube = false;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool IsSimulated_Cube
    {
        get
        {
            return this._IsSimulated_Cube;
        }
        set
        {
            this._IsSimulated_Cube = value;
        }
    }
    /// <summary>
    /// Starts as "2_CONTRAST" and keeps that value unless the file supplies a LuminanceDDC
    /// attribute.
    /// </summary>
    private string _LuminanceDDC = "2_CONTRAST";
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string LuminanceDDC
    {
        get
        {
            return this._LuminanceDDC;
        }
        set
        {
            this._LuminanceDDC = value;
        }
    }
}

/// <summary>
/// One selectable input. Resolutions is read from a Resolutions wrapper holding Resolution items
/// and stays null if that wrapper is absent.
/// </summary>
public class DisplayDeviceInput
{

    private DisplayDeviceInputResolution[] resolutionsField;

    private string keyField;

    private string displayStringField;

    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Resolution", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
    public DisplayDeviceInputResolution[] Resolutions
    {
        get
        {
            return this.resolutionsField;
        }
        set
        {
            this.resolutionsField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Key
    {
        get
        {
            return this.keyField;
        }
        set
        {
            this.keyField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string DisplayString
    {
        get
        {
            return this.displayStringField;
        }
        set
        {
            this.displayStringField = value;
        }
    }
}

/// <summary>
/// All three values are kept as raw strings, so WhitePoint is neither checked nor converted here.
/// </summary>
public class DisplayDeviceInputResolution
{

    private string keyField;

    private string whitePointField;

    private string displayStringField;

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Key
    {
        get
        {
            return this.keyField;
        }
        set
        {
            this.keyField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string WhitePoint
    {
        get
        {
            return this.whitePointField;
        }
        set
        {
            this.whitePointField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string DisplayString
    {
        get
        {
            return this.displayStringField;
        }
        set
        {
            this.displayStringField = value;
        }
    }
}

/// <summary>
/// Flat set of attributes on the Setup element. Most bool flags pair an ignored field with a string
/// property, so the text in the file is parsed leniently.
/// </summary>
public class DisplayDeviceSetup
{

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string RGB;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Gamut;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Luminance;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Contrast;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Brightness;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Color;
    [System.Xml.Serialization.XmlAttribute()]
    public string Tint;
    /// <summary>
    /// GridX and GridY are int attributes read by the serializer and are 0 when absent.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int GridX;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int GridY;
    /// <summary>
    /// The serializer ignores the bool itself. QueryGamut_XML below carries it as the QueryGamut
    /// attribute, and the same pair layout repeats for each flag through Socket.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public bool QueryGamut;
    [System.Xml.Serialization.XmlAttribute("QueryGamut")]
    public string QueryGamut_XML
    {
        // Written as "True" or "False", the forms bool.ToString produces.
        get { return this.QueryGamut.ToString(); }
        set
        {
            // bool.TryParse ignores case and surrounding spaces, so "true" and " TRUE " both set
            // the flag. On text it cannot parse, such as "1" or "yes", it writes false into the
            // field.
            bool.TryParse(value, out this.QueryGamut);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool QueryLuminance;
    [System.Xml.Serialization.XmlAttribute("QueryLuminance")]
    public string QueryLuminance_XML
    {
        get { return this.QueryLuminance.ToString(); }
        set
        {
            bool.TryParse(value, out this.QueryLuminance);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool QueryDatapoints;
    [System.Xml.Serialization.XmlAttribute("QueryDatapoints")]
    public string QueryDatapoints_XML
    {
        get { return this.QueryDatapoints.ToString(); }
        set
        {
            bool.TryParse(value, out this.QueryDatapoints);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool QueryCubeDatapoints;
    [System.Xml.Serialization.XmlAttribute("QueryCubeDatapoints")]
    public string QueryCubeDatapoints_XML
    {
        get { return this.QueryCubeDatapoints.ToString(); }
        set
        {
            bool.TryParse(value, out this.QueryCubeDatapoints);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool EnableUGSCheckbox;
    [System.Xml.Serialization.XmlAttribute("EnableUGSCheckbox")]
    public string EnableUGSCheckbox_XML
    {
        get { return this.EnableUGSCheckbox.ToString(); }
        set
        {
            bool.TryParse(value, out this.EnableUGSCheckbox);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool EnableUnityGrayscale;
    [System.Xml.Serialization.XmlAttribute("EnableUnityGrayscale")]
    public string EnableUnityGrayscale_XML
    {
        get { return this.EnableUnityGrayscale.ToString(); }
        set
        {
            bool.TryParse(value, out this.EnableUnityGrayscale);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool QueryRGB;
    [System.Xml.Serialization.XmlAttribute("QueryRGB")]
    public string QueryRGB_XML
    {
        get { return this.QueryRGB.ToString(); }
        set
        {
            bool.TryParse(value, out this.QueryRGB);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool Addressable;
    [System.Xml.Serialization.XmlAttribute("Addressable")]
    public string AddressableXML
    {
        get { return this.Addressable.ToString(); }
        set
        {
            bool.TryParse(value, out this.Addressable);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool HSB;
    [System.Xml.Serialization.XmlAttribute("HSB")]
    public string HSB_XML
    {
        get { return this.HSB.ToString(); }
        set
        {
            bool.TryParse(value, out this.HSB);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool RGB_CMS;
    [System.Xml.Serialization.XmlAttribute("RGB_CMS")]
    public string RGB_CMS_XML
    {
        get { return this.RGB_CMS.ToString(); }
        set
        {
            bool.TryParse(value, out this.RGB_CMS);
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Notes { get; set; }

    [System.Xml.Serialization.XmlIgnore]
    public bool QueryCapability;
    [System.Xml.Serialization.XmlAttribute("QueryCapability")]
    public string QueryCapability_XML
    {
        get { return this.QueryCapability.ToString(); }
        set
        {
            bool.TryParse(value, out this.QueryCapability);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool IR;
    [System.Xml.Serialization.XmlAttribute("IR")]
    public string IR_XML
    {
        get { return this.IR.ToString(); }
        set
        {
            bool.TryParse(value, out this.IR);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool EXE;
    [System.Xml.Serialization.XmlAttribute("EXE")]
    public string EXE_XML
    {
        get { return this.EXE.ToString(); }
        set
        {
            bool.TryParse(value, out this.EXE);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool Com;
    [System.Xml.Serialization.XmlAttribute("Com")]
    public string Com_XML
    {
        get { return this.Com.ToString(); }
        set
        {
            bool.TryParse(value, out this.Com);
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public bool Socket;
    [System.Xml.Serialization.XmlAttribute("Socket")]
    public string Socket_XML
    {
        get { return this.Socket.ToString(); }
        set
        {
            bool.TryParse(value, out this.Socket);
        }
    }

    /// <summary>
    /// Same pattern for a number: int.TryParse leaves 0 in Port for text such as "abc" or an empty
    /// string, and the property writes the number back as text.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public int Port;
    [System.Xml.Serialization.XmlAttribute("Port")]
    public string Port_XML
    {
        get { return this.Port.ToString(); }
        set
        {
            int.TryParse(value, out this.Port);
        }
    }

    /// <summary>
    /// Kept as raw text; nothing here checks its form.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Address;

    [System.Xml.Serialization.XmlIgnore]
    public bool CacheSplineWrites;
    [System.Xml.Serialization.XmlAttribute("CacheSplineWrites")]
    public string CacheSplineWrites_XML
    {
        get { return this.CacheSplineWrites.ToString(); }
        set
        {
            // Unlike the flags above, the field is assigned only on a successful parse. Unreadable
            // text therefore keeps the current value, which is false unless set earlier.
            bool result;
            if (bool.TryParse(value, out result))
            {
                this.CacheSplineWrites= result;
            }
        }
    }

    /// <summary>
    /// From here on the flags are plain bool attributes read by the serializer, which expects XML
    /// Schema boolean text (true, false, 1 or 0). Each one keeps its backing field's default when
    /// the attribute is absent.
    /// </summary>
    bool _SupportsVirtualLUT = false;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool SupportsVirtualLUT
    {
        get
        {
            return this._SupportsVirtualLUT;
        }
        set
        {
            this._SupportsVirtualLUT = value;
        }
    }

    bool _SupportsCGT = false;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool SupportsCGT
    {
        get
        {
            return this._SupportsCGT;
        }
        set
        {
            this._SupportsCGT = value;
        }
    }

    /// <summary>
    /// Defaults to true, so an entry without this attribute is treated as set.
    /// </summary>
    bool _LEGACY_ICC = true;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool LEGACY_ICC
    {
        get
        {
            return this._LEGACY_ICC;
        }
        set
        {
            this._LEGACY_ICC = value;
        }
    }

    bool _PatchsetPQOptimization = false;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool PatchsetPQOptimization
    {
        get
        {
            return this._PatchsetPQOptimization;
        }
        set
        {
            this._PatchsetPQOptimization = value;
        }
    }

    /// <summary>
    /// A string, not a bool. It is "None" when the attribute is missing, and nothing here limits
    /// which text it may hold.
    /// </summary>
    private string _EnablePatchsetPQOptimization = "None";
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string EnablePatchsetPQOptimization
    {
        get
        {
            return this._EnablePatchsetPQOptimization;
        }
        set
        {
            this._EnablePatchsetPQOptimization = value;
        }
    }

    bool _EnableUniformityGrid = false;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool EnableUniformityGrid
    {
        get
        {
            return this._EnableUniformityGrid;
        }
        set
        {
            this._EnableUniformityGrid = value;
        }
    }

    /// <summary>
    /// CGTPatchRandomize and CGTDriftTrack below default to true, while CGTLimited defaults to
    /// false.
    /// </summary>
    bool _CGTPatchRandomize = true;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool CGTPatchRandomize
    {
        get
        {
            return this._CGTPatchRandomize;
        }
        set
        {
            this._CGTPatchRandomize = value;
        }
    }

    bool _CGTLimited = false;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool CGTLimited
    {
        get
        {
            return this._CGTLimited;
        }
        set
        {
            this._CGTLimited = value;
        }
    }


    bool _CGTDriftTrack = true;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool CGTDriftTrack
    {
        get
        {
            return this._CGTDriftTrack;
        }
        set
        {
            this._CGTDriftTrack = value;
        }
    }


    bool _HasICC = false;
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool HasICC
    {
        get
        {
            return this._HasICC;
        }
        set
        {
            this._HasICC = value;
        }
    }

    /// <summary>
    /// Auto-property with no initializer, so it is false when absent.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool SupportsCalmanDiscovery { get; set; }

    /// <summary>
    /// An enum attribute holds the member name as text; when absent the value is Percentage.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute()]
    public GrayscalePriorityInterpolationMethod GSInterpolation = GrayscalePriorityInterpolationMethod.Percentage;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ResetMessage { get; set; }
}

/// <summary>
/// Named memory slot. The equality below treats two instances with the same Name and MemoryID as
/// the same slot, so Contains, IndexOf and dictionary lookups match by content.
/// </summary>
public class MemorySetting
{
    [System.Xml.Serialization.XmlAttribute("Key")]
    public string Name { get; set; }
    [System.Xml.Serialization.XmlAttribute("Value")]
    public int MemoryID { get; set;}

    public static bool operator ==(MemorySetting lhObj, MemorySetting rhObj)
    {
        // Casting to object avoids calling this operator recursively. Two nulls are equal, and one
        // null is not.
        if ((object)lhObj == null || (object)rhObj == null)
        {
            return (object)lhObj == (object)rhObj;
        }

        // Names use ordinary string equality, which is case-sensitive, so "Memory1" and "memory1"
        // differ.
        if (lhObj.Name == rhObj.Name && lhObj.MemoryID == rhObj.MemoryID)
        {
            return true;
        }

        return false;
    }
    public static bool operator !=(MemorySetting lhObj, MemorySetting rhObj)
    {
        return !(lhObj == rhObj);
    }
    /// <summary>
    /// Combines the same two fields that == compares, so equal settings hash alike. For MemoryID 5
    /// and a null Name the result is 5.GetHashCode(), which is 5.
    /// </summary>
    public override int GetHashCode()
    {
        int result = this.MemoryID.GetHashCode();
        if (this.Name != null)
        {
            result ^= this.Name.GetHashCode();
        }
        return result;
    }
    /// <summary>
    /// An argument that is not a MemorySetting becomes null through the as cast, and == then
    /// returns false because this is not null.
    /// </summary>
    public override bool Equals(object obj)
    {
        var tempObj = obj as MemorySetting;
        return this == tempObj;
    }
}
}
