using System;

namespace Selretec.CommunicationCore
{
    /// <summary>
    /// Bridge-side copy of SerialPortEventArgs, so bridge subscribers do not depend on the core
    /// type.
    /// </summary>
    public class ComEventArgs : EventArgs
    {
        // change state flag ( 0:nochage 1:added 2:removed 3:opened )
        public int changeState;

    }
}
