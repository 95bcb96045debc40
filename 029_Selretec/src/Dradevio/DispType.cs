/*
 * Chooses how values are shown: Abs 0, Diff 1, Ratio 2.
 */
namespace Dradevio
{
    public enum DispType : int
    {
        Abs = 0,
        Diff = 1,
        Ratio = 2
    }
}
