/*
 * Four data-length keys, declared from 8 down to 5; the trailing digit is the only difference
 * between them.
 */
namespace Selretec.Constants
{
    public static class MeasureDataLengthConstant
    {
        public const string IDS_DATA_LENGTH_8 = "IDS_DATA_LENGTH_8";
        public const string IDS_DATA_LENGTH_7 = "IDS_DATA_LENGTH_7";
        public const string IDS_DATA_LENGTH_6 = "IDS_DATA_LENGTH_6";
        public const string IDS_DATA_LENGTH_5 = "IDS_DATA_LENGTH_5";
    }
}
