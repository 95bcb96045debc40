/*
 * Switches the color mode display, with Off as 0 and On as 1.
 */
namespace Dradevio
{
    public enum ColorModeDisplay : int
    {
        Off = 0,
        On = 1
    }
}
