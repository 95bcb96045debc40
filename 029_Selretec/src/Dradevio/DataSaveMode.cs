/*
 * Picks how data is saved: AutoSave is 0 and ManuSave is 1.
 */
namespace Dradevio
{
    public enum DataSaveMode : int
    {
        AutoSave = 0,
        ManuSave = 1
    }
}
