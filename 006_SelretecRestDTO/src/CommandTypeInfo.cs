/*
 * Describes one data item's type, length and optional bounds; with no route attribute it is not a
 * request by itself.
 */
using System.Collections.Generic; 

namespace Selretec.Rest.DTO
{
    public class CommandTypeInfo
    {
        public string CommandTypeInfoId { get; set; }
        public int DataLength { get; set; }
        /// <summary>
        /// Nullable, so a missing bound stays null rather than reading as zero.
        /// </summary>
        public double? DataMax { get; set; }
        public double? DataMin { get; set; }
        public string DataType { get; set; }
        public List<string> UserDataList { get; set; }

    }
}
