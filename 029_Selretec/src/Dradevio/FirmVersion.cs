/*
 * Names one part of a firmware version: Major 0, Minor 1, Free 2.
 */
namespace Dradevio
{
    public enum FirmVersion : int
    {
        Major = 0,
        Minor = 1,
        Free = 2
    }
}
