/*
 * Describes command formats: how data is laid out when sent and how a response is read.
 * SendDataParameter and ResponseDataParameter are both keyed by string name.
 */
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{

    public class SendDataInfo
    {
        public string SendDataId { get; set; }
        public string Order { get; set; }
        public int TotalLength { get; set; }
        public int NoOfData { get; set; }
        /// <summary>
        /// Keyed by int, unlike the string-keyed maps below.
        /// </summary>
        public Dictionary<int, CommandTypeInfo> DataCommandTypeInfo { get; set; }
    }

    public class ResponseDataParameter
    {
        public int TotalResponseDataCount { get; set; }
        public Dictionary<string, ResponseDataInfo> ResponseFormat { get; set; }
    }

    public class SendDataParameter
    {
        public Dictionary<string, SendDataInfo> SendDataFormat { get; set; }
    }
}
