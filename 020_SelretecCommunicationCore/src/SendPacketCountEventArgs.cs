/*
 * Event data holding a packet counter for packet-count notifications.
 */
using System;

namespace Selretec.CommunicationCore
{
    public class SendPacketCountEventArgs : EventArgs
    {
         /// <summary>
        /// パケット数(カウンタ)
        /// </summary>
        public uint packetCount;





    }
}
