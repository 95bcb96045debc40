namespace Selretec.CommunicationCore
{
    /// <summary>
    /// Managed view of the send packet's length and divided-packet fields.
    /// </summary>
    struct TagSendData
    {
        //Cmnd data header
        public uint SendParamLength;

        //Divide big data send
        public uint SendTotalDataLength;

        public uint SendDividedPacketIndex;
        public uint SendDividedPacketTotalLength;
    }
}
