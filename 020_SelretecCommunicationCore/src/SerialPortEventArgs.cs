using System;

namespace Selretec.CommunicationCore
{
    /// <summary>
    /// Event data raised by Communication when the monitored instrument port set changes or a port
    /// is opened.
    /// </summary>
    public class SerialPortEventArgs : EventArgs
    {
        // change state flag ( 0:nochage 1:added 2:removed 3:opened )
        public int changeState;

    }
}
