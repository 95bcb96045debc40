/*
 * Names four stimulus units, numbered 0 to 3 in declaration order.
 */
namespace ClientPlatform
{
    public enum StimulusUnits
    {
        percent,
        bit,
        IRE_NTSC,
        IRE_PAL
    }
}
