/*
 * Acts as the InstrumentArea data layer with no storage: Get always returns an empty list, and
 * Update, Insert and Delete return their argument unchanged, so results never depend on earlier
 * calls.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class InstrumentAreaDummyDAL : IInstrumentAreaDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<InstrumentArea> Get(InstrumentArea instrumentArea)
        {
            List<InstrumentArea> lstInstrumentArea = new List<InstrumentArea>();
            return lstInstrumentArea;
        }

        public InstrumentArea Update(InstrumentArea instrumentArea)
        {
            return instrumentArea;
        }

        public InstrumentArea Insert(InstrumentArea instrumentArea)
        {
            // Insert leaves any key as the caller set it.
            return instrumentArea;
        }

        public InstrumentArea Delete(InstrumentArea instrumentArea)
        {
            return instrumentArea;
        }
    }
}
