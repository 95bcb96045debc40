namespace Selretec.CommunicationCore
{
    /// <summary>
    /// Managed view of the receive packet header; the field order follows the receive layout in
    /// CommunicationDefine.
    /// </summary>
    struct TagRecvData//TAG_RECV_STRUCT
    {
        //Cmnd data header
        public string RecvCmndData;

        public uint RecvParamLength;

        public string RecvRetData;

        public uint RecvStatus;

        //Divide big data recv
        public uint RecvTotalDataLength;

        public uint RecvDividedPacketIndex;
        public uint RecvDividedPacketTotalLength;

        public byte[] RecvFreeStyleFormat;
        public uint RecvCheckSum;  //check sum majority result.
    }
}
