/*
 * Holds fixed sizes, status codes, timing values and device description strings used by the
 * communication code as named constants; nothing here has state or behaviour.
 */
using System;
namespace Selretec.CommunicationCore
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and only code in this assembly
    /// can read these constants.
    /// </summary>
    class CommunicationDefine
    {
        // Constants
        public const ushort MaxSendParamLength = 128;
        public const ushort MaxReceiveParamLength = 128;

        public const ushort CommandLength = 4;
        public const ushort ParamSizeLength = 4;
        public const ushort TotalDataSizeLength = 4;
        public const ushort DividePacketIndexLength = 4;
        public const ushort DividePacketTotalSizeLength = 4;
        public const ushort CheckSumLength = 4;
        public const ushort RetDataLength = 4;
        public const ushort StatusLength = 4;
        //Send
        public const short FixedSendHeaderDataSize = 20;   // sizeof( TagSendData )
        /// <summary>
        /// Equals the 20-byte fixed header plus the 4-byte CommandLength: 20 + 4 = 24.
        /// </summary>
        public const ushort FixedSendDataSize = 24;    // sizeof( TagSendData ) + TAG_CMND_SIZE
        /// <summary>
        /// Room left for free-format data in one send message: MaxSendParamLength 128 minus
        /// FixedSendDataSize 24 gives 104.
        /// </summary>
        public const ushort MaxSendFreeFormatSize = 104;    // MAX_MSG_LENGTH - CS_SEND_FIIXED_DATA_SIZE
        //Receive
        public const ushort FixedRecvDataSize = 28;    // sizeof( TagRecvData ) + TAG_CMND_SIZE
        public const ushort RecvDataSaveSize = 16;    // MAX_MSG_LENGTH - CS_RECV_FIIXED_DATA_SIZE

        // Status Constants in CMeasCmndServer
        public const Int32 Ready = 0;
        public const Int32 Success = 1;
        public const Int32 Sending = 2;
        public const Int32 Receiving = 3;
        public const Int32 GetReady = 4;   // Measure Command Ready
        public const Int32 NoChange = 0;
        public const Int32 Increase = 1;
        public const Int32 Decrease = 2;
        public const Int32 AutoConnectDevice = 3;
        /// <summary>
        /// Each reply code is four characters, trailing spaces included, matching the 4-byte
        /// RetDataLength.
        /// </summary>
        public const string OK = "OK  ";
        public const string WARNING = "WR1 ";
        public const string CriticalError = "ER1 ";
        public const string NormalError = "ER2 ";
        // COM Port ints
        public const int ComPortCheckInterval = 500;
        public const int RepeatCount = 3;

        public const string InstrumentNameTemp = "Measuring Instruments";

        public const string CA310NameTemp = "COLOR ANALYZER CA Series";
        public const string CS2000NameTemp = "USB CDC Comport Emulation Driver";
        public const string CM5NameTemp = "Spectrophotometer CM-5/Chroma Meter CR-5 Series";
    }
}
