/*
 * Picks the observer angle, with Deg02 as 0 and Deg10 as 1.
 */
namespace Dradevio
{
    public enum Observer : int
    {
        Deg02 = 0,
        Deg10 = 1
    }
}
