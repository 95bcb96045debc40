/*
 * Acts as the Parity data layer without a store: reads find nothing, and each write method returns
 * the Parity object it was given, unmodified.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class ParityDummyDAL : IParityDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<Parity> Get(Parity parity) 
        {
            List<Parity> lstParity = new List<Parity>();
            // Zero rows, whatever the filter.
            return lstParity;
        }

        public Parity Update(Parity parity) 
        {
            return parity;
        }

        public Parity Insert(Parity parity) 
        {
            // Insert sets no key.
            return parity;
        }

        public Parity Delete(Parity parity) 
        {
            return parity;
        }
    }
}
