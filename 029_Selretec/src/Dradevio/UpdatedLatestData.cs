/*
 * Tells whether newer data exists: NoExist is 0 and Exist is 1.
 */
namespace Dradevio
{
    public enum UpdatedLatestData : int
    {
        NoExist = 0,
        Exist = 1
    }
}
