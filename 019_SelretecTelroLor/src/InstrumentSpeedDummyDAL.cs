/*
 * Mimics the InstrumentSpeed data layer with no persistence: writes are echoed back unchanged and
 * reads return nothing, since no state is kept between calls.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class InstrumentSpeedDummyDAL : IInstrumentSpeedDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<InstrumentSpeed> Get(InstrumentSpeed instrumentSpeed)
        {
            // Always empty, whatever instrumentSpeed contains.
            List<InstrumentSpeed> lstInstrumentSpeed = new List<InstrumentSpeed>();
            return lstInstrumentSpeed;
        }

        public InstrumentSpeed Update(InstrumentSpeed instrumentSpeed)
        {
            return instrumentSpeed;
        }

        public InstrumentSpeed Insert(InstrumentSpeed instrumentSpeed)
        {
            // Insert assigns no key, so the returned object's key is whatever the caller supplied.
            return instrumentSpeed;
        }

        public InstrumentSpeed Delete(InstrumentSpeed instrumentSpeed)
        {
            return instrumentSpeed;
        }
    }
}
