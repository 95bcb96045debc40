/*
 * Provides an InstrumentList data layer that keeps no records; each call is independent of earlier
 * ones, and none of the four methods alters the argument it receives.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class InstrumentListDummyDAL : IInstrumentListDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<InstrumentList> Get(InstrumentList instrumentList)
        {
            // The filter argument is ignored and zero items come back.
            List<InstrumentList> lstInstrumentList = new List<InstrumentList>();
            return lstInstrumentList;
        }

        public InstrumentList Update(InstrumentList instrumentList)
        {
            return instrumentList;
        }

        public InstrumentList Insert(InstrumentList instrumentList)
        {
            return instrumentList;
        }

        public InstrumentList Delete(InstrumentList instrumentList)
        {
            // Nothing is deleted.
            return instrumentList;
        }
    }
}
