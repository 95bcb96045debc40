/*
 * Serves DefaultCapabilityMetaData data-layer calls with no store behind them, so nothing written
 * through Insert, Update or Delete is ever returned by Get.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class DefaultCapabilityMetaDataDummyDAL : IDefaultCapabilityMetaDataDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<DefaultCapabilityMetaData> Get(DefaultCapabilityMetaData instrumentCapability) 
        {
            // An empty list, new on each call, regardless of the criteria passed in.
            List<DefaultCapabilityMetaData> lstInstrumentCapability = new List<DefaultCapabilityMetaData>();
            return lstInstrumentCapability;
        }

        public DefaultCapabilityMetaData Update(DefaultCapabilityMetaData instrumentCapability) 
        {
            return instrumentCapability;
        }

        public DefaultCapabilityMetaData Insert(DefaultCapabilityMetaData instrumentCapability) 
        {
            // The new key is written to DefaultCapabilityId, replacing any value the caller set;
            // the argument is then returned.
            instrumentCapability.DefaultCapabilityId = CommonHelper.GetRowKey();
            return instrumentCapability;
        }

        public DefaultCapabilityMetaData Delete(DefaultCapabilityMetaData instrumentCapability)
        {
            return instrumentCapability;
        }
    }
}
