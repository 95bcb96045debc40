/*
 * Exception that adds one read-only integer error ID, set by its only constructor.
 */
using System;

namespace CalAppPlatform
{
    public class HardwareCreationException : Exception
    {
        public HardwareCreationException(int errorID)
            : base()
        {
            this.ErrorID = errorID;
        }
        public int ErrorID { get; private set; }
    }
}
