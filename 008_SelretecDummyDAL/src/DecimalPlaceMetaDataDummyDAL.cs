/*
 * Implements IDecimalPlaceMetaDataDAL over DecimalPlaceSetting objects with nothing behind it:
 * what Insert, Update or Delete receive is not kept, so Get always returns a new empty list.
 */
namespace Selretec.DummyDAL
{
    using Selretec.IDAL;
    using ServiceStack.OrmLite;
    using Selretec.Rest.DTO;
    using System.Collections.Generic;

    public class DecimalPlaceMetaDataDummyDAL : IDecimalPlaceMetaDataDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider{ get; set; }

        /// <summary>
        /// Empty, never null, whatever filter values the argument carries.
        /// </summary>
        public List<DecimalPlaceSetting> Get(DecimalPlaceSetting decimalPlaceMetaData)
        {
            List<DecimalPlaceSetting> decimalPlaceInfoList = new List<DecimalPlaceSetting>();
            return decimalPlaceInfoList;
        }

        /// <summary>
        /// Returns the argument itself, so no id or date is assigned on insert.
        /// </summary>
        public DecimalPlaceSetting Insert(DecimalPlaceSetting decimalPlaceMetaData)
        {
            return decimalPlaceMetaData;
        }

        public DecimalPlaceSetting Update(DecimalPlaceSetting decimalPlaceMetaData)
        {
            return decimalPlaceMetaData;
        }

        public DecimalPlaceSetting Delete(DecimalPlaceSetting decimalPlaceMetaData)
        {
            return decimalPlaceMetaData;
        }
    }
}
