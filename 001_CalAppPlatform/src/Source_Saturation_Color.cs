/*
 * Lists the saturation points of one gamut color. The color is stored as an enum but written to
 * XML as its name in the Color attribute. GetFullSaturationOnly builds a color with a single point
 * labelled 1.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CalAppPlatform
{
    public class Source_Saturation_Color
    {
        [XmlIgnore]
        public GamutColor Color { get; set; }

        [XmlAttribute("Color")]
        public string Color_XML
        {
            get
            {
                return Color.ToString();
            }
            set
            {
                // A string that does not parse leaves Color unchanged, so an unknown name read
                // from XML keeps the enum's default value on a new object.
                if (AppUtility.EnumTryParse(value, out GamutColor parsedColor))
                {
                    Color = parsedColor;
                }
            }
        }

        [XmlElement("Point")]
        public List<SourceSaturationPoint> Points { get; set; }

        public static Source_Saturation_Color GetFullSaturationOnly(GamutColor color)
        {
            Source_Saturation_Color fullSatColor = new Source_Saturation_Color()
            {
                Color = color                
            };
            AppUtility.GetRGB_Percent(color, out int red, out int green, out int blue);
            fullSatColor.Points = new List<SourceSaturationPoint>()
            {
                new SourceSaturationPoint()
                {
                    SaturationPercentLabel = 1,
                    Red = red,
                    Green = green,
                    Blue = blue
                }
            };

            return fullSatColor;
        }
    }
}
