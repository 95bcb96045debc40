/*
 * Answers the BaudRate data-layer calls without a database: reads find nothing, Update and Delete
 * echo their argument, and Insert only assigns a key.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.ISelretecDAL;
using Selretec.DAL.Utilities;
using ServiceStack.OrmLite;

namespace Selretec.TelroLor
{
    public class BaudRateDummyDAL : IBaudRateDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<BaudRate> Get(BaudRate baudRate) 
        {
            // Always empty, whatever the argument holds, so callers must cope with zero rows.
            List<BaudRate> lstBaudRate = new List<BaudRate>();
            return lstBaudRate;
        }

        public BaudRate Update(BaudRate baudRate) 
        {
            // Nothing is written; the returned object is the one passed in.
            return baudRate;
        }

        public BaudRate Insert(BaudRate baudRate) 
        {
            baudRate.BaudRateId = CommonHelper.GetRowKey();
            return baudRate;
        }

        public BaudRate Delete(BaudRate baudRate) 
        {
            return baudRate;
        }
    }
}
