/*
 * Stands in for the InstrumentSync data layer; no records are kept, so an inserted or updated
 * object is never seen by a later Get.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class InstrumentSyncDummyDAL : IInstrumentSyncDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<InstrumentSync> Get(InstrumentSync instrumentSync)
        {
            List<InstrumentSync> lstInstrumentSync = new List<InstrumentSync>();
            // A new empty list per call.
            return lstInstrumentSync;
        }

        public InstrumentSync Update(InstrumentSync instrumentSync)
        {
            return instrumentSync;
        }

        public InstrumentSync Insert(InstrumentSync instrumentSync)
        {
            // Returned as passed, with no key generated.
            return instrumentSync;
        }

        public InstrumentSync Delete(InstrumentSync instrumentSync)
        {
            // Nothing is removed.
            return instrumentSync;
        }
    }
}
