using System;

namespace Cal.CalDB.SQLite
{
    /// <summary>
    /// The file is not a calibration database this code can open.
    /// </summary>
    public class IncompatibleDB_Exception : Exception
    {
        public IncompatibleDB_Exception(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
