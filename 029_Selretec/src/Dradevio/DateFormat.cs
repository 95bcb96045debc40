/*
 * Orders the date fields: YYMMDD is 0, MMDDYY 1, DDMMYY 2.
 */
namespace Dradevio
{
    public enum DateFormat : int
    {
        YYMMDD = 0,
        MMDDYY = 1,
        DDMMYY = 2
    }
}
