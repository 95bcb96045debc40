namespace Selretec.Constants
{
    /// <summary>
    /// Serial communication states and results. A state is never negative, an error always is,
    /// so one status field can hold either (the bridge treats a negative status as the error).
    /// Error values are those of CommonError, which HostConn returns as well.
    /// </summary>
    public static class Def
    {
        public static class CommunicationStatus
        {
            /// <summary>
            /// Undone (no request yet) equals CommunicationResponse.Success, which is set once a port opens.
            /// </summary>
            public enum SerialCommunicationStatus
            {
                Undone = 0,
                Waiting,
                Sending,
                Receiving,
                Received,
                Close,
                Open,
                Detection,
                Disconnection,
                NoChange
            }

            public enum CommunicationResponse
            {
                Success = CommonError.OK,
                CommandWRNError1 = CommonError.WarningOK,
                CommunicationDeviceError = CommonError.NotOpenPortErr,
                NoResponseError = CommonError.RecvTimeout,
                CommandERRError = CommonError.CriticalErr,
                CommandERRError2 = CommonError.NormalErr,
                UnMatchCheckSumError = CommonError.ChecksumErr,
                Undone = CommonError.NoReceiveDataErr,
                RetDataDefineError = CommonError.ReceiveReturnDataErr,
                UnMatchConvertError = CommonError.DataFormatErr,
                Unknown = CommonError.ExceptionErr
            }

            public enum SerialCommunicationSequence
            {
                MaxRetry = 3
            }
        }
    }

    public enum ResBase
    {
        Success = CommonError.OK
    }

    public enum ResInstrumentControl
    {
        ComCommunicationDeviceError = CommonError.NotOpenPortErr,
        ComCommunicationTryingNow = CommonError.CommunicationStartFailed,
        ComCommunicationInvalidArg = CommonError.DataTypeErr,
        ComSystemError = CommonError.ExceptionErr
    }
}
