/*
 * Pairs a display name with the spline used to process images. The parameterless form gives the
 * placeholder "None" with a default-constructed spline, which is used until a LUT loads.
 */
using Cal.CalIO;

namespace Util_LUT_ImageViewer
{
    public class LutInfo
    {
        public PatternAdaptive3D_Spline ImageLUT { get; private set; }
        public string Name { get; private set; }

        public LutInfo()
        {
            Name = "None";
            ImageLUT = new PatternAdaptive3D_Spline();
        }

        public LutInfo(string name, PatternAdaptive3D_Spline lutData)
        {
            Name=name;
            ImageLUT = lutData;
        }
    }
}
