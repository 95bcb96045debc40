/*
 * Describes a response block by its total length and item count, with one CommandTypeInfo per
 * integer key giving each data item's type details.
 */
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    public class ResponseDataInfo
    { 
        public string ResponseId { get; set; }
        public string OrderRange { get; set; }
        public int TotalLength { get; set; }
        public int NoOfData { get; set; }
        public Dictionary<int, CommandTypeInfo> DataCommandTypeInfo { get; set; } 
    }
}
