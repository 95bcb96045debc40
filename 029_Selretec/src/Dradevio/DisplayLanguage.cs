/*
 * Picks the display language: ENG is 0, JPN 1, CHI 2.
 */
namespace Dradevio
{
    public enum DisplayLanguage : int
    {
        ENG = 0,
        JPN = 1,
        CHI = 2
    }
}
