/*
 * Mimics the StopBit data layer with no persistence: Get always yields an empty list and the write
 * methods return their argument untouched.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class StopBitDummyDAL : IStopBitDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<StopBit> Get(StopBit stopBit) 
        {
            List<StopBit> lstStopBit = new List<StopBit>();
            // The stopBit filter is not consulted.
            return lstStopBit;
        }

        public StopBit Update(StopBit stopBit)
        {
            return stopBit;
        }

        public StopBit Insert(StopBit stopBit)
        {
            // Insert assigns no key.
            return stopBit;
        }
        
        public StopBit Delete(StopBit stopBit)
        {
            return stopBit;
        }
    }
}
