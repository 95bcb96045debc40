/*
 * Describes one automatable LUT point, adding its bit value to the control description.
 */
namespace CalAppPlatform
{
    public interface ILUT_PointInfo : IAutomatiableControlDescription
    {
        int Bit { get; }
    }
}
