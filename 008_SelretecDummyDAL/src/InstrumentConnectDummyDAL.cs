/*
 * Keeps InstrumentConnect records in memory behind IInstrumentConnectDAL, in one static list
 * shared by every instance. Get, Update and Delete build the same query: each non-empty UserId,
 * InstrumentConnectId or TenantId on the input narrows the list by exact match, and empty fields
 * are skipped. Insert fills in a row key when the id is empty and appends the record. Update and
 * Delete act on the first match only.
 */
using Selretec.DAL.Utilities;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace Selretec.DummyDAL
{
    public class InstrumentConnectDummyDAL : IInstrumentConnectDAL
    {

        /// <summary>
        /// Static, so all instances share one store for the life of the process.
        /// </summary>
        private static readonly List<InstrumentConnect> lstInstrumentConnect = new List<InstrumentConnect>();

        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        /// <summary>
        /// An input with all three fields empty matches every record.
        /// </summary>
        public List<InstrumentConnect> Get(InstrumentConnect instrumentConnect)
        {
            IEnumerable<InstrumentConnect> tbl;
            tbl = lstInstrumentConnect;

            if (!string.IsNullOrEmpty(instrumentConnect.UserId))
                tbl = tbl.Where(lst => lst.UserId == instrumentConnect.UserId);
            if (!string.IsNullOrEmpty(instrumentConnect.InstrumentConnectId))
                tbl = tbl.Where(lst => lst.InstrumentConnectId == instrumentConnect.InstrumentConnectId);
            if (!string.IsNullOrEmpty(instrumentConnect.TenantId))
                tbl = tbl.Where(lst => lst.TenantId == instrumentConnect.TenantId);

            // The deferred filters run here. No match returns null, not an empty list.
            if (tbl == null || tbl.Count() <= 0)
                return null;


            // A new list, but its items are the stored objects, so editing one edits the store.
            List<InstrumentConnect> instaList = tbl.ToList();
            return instaList;
        }

        public InstrumentConnect Insert(InstrumentConnect instrumentConnect)
        {
            // Caller-supplied ids are kept and not checked for duplicates, and CreatedDate is left
            // as given.
            if (string.IsNullOrEmpty(instrumentConnect.InstrumentConnectId))
            {
                instrumentConnect.InstrumentConnectId = CommonHelper.GetRowKey();
            }

            lstInstrumentConnect.Add(instrumentConnect);

            return instrumentConnect;
        }

        /// <summary>
        /// Matches like Get and takes the first hit only; the input replaces it, keeping its id
        /// and CreatedDate.
        /// </summary>
        public InstrumentConnect Update(InstrumentConnect instrumentConnect)
        {
            IEnumerable<InstrumentConnect> tbl;
            tbl = lstInstrumentConnect;

            if (!string.IsNullOrEmpty(instrumentConnect.UserId))
                tbl = tbl.Where(lst => lst.UserId == instrumentConnect.UserId);
            if (!string.IsNullOrEmpty(instrumentConnect.InstrumentConnectId))
                tbl = tbl.Where(lst => lst.InstrumentConnectId == instrumentConnect.InstrumentConnectId);
            if (!string.IsNullOrEmpty(instrumentConnect.TenantId))
                tbl = tbl.Where(lst => lst.TenantId == instrumentConnect.TenantId);



            InstrumentConnect instaDB = tbl.FirstOrDefault();
            if (instaDB != null)
            {
                // Removing and re-adding moves the record to the end of the list, which can change
                // what a later first-match lookup finds.
                lstInstrumentConnect.Remove(instaDB);
                instrumentConnect.InstrumentConnectId = instaDB.InstrumentConnectId;
                instrumentConnect.CreatedDate = instaDB.CreatedDate;
                // The stored record is now the caller's own instance, so the caller's later edits
                // to it reach the store.
                instaDB = instrumentConnect;
                instaDB.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();

                lstInstrumentConnect.Add(instaDB);
            }

            return instaDB;
        }

        /// <summary>
        /// With all three fields empty this removes the first record in the list. It returns the
        /// removed record, or null if nothing matched.
        /// </summary>
        public InstrumentConnect Delete(InstrumentConnect instrumentConnect)
        {

            IEnumerable<InstrumentConnect> tbl;
            tbl = lstInstrumentConnect;

            if (!string.IsNullOrEmpty(instrumentConnect.UserId))
                tbl = tbl.Where(lst => lst.UserId == instrumentConnect.UserId);
            if (!string.IsNullOrEmpty(instrumentConnect.InstrumentConnectId))
                tbl = tbl.Where(lst => lst.InstrumentConnectId == instrumentConnect.InstrumentConnectId);
            if (!string.IsNullOrEmpty(instrumentConnect.TenantId))
                tbl = tbl.Where(lst => lst.TenantId == instrumentConnect.TenantId);


            InstrumentConnect instaDB = tbl.FirstOrDefault();

            if (instaDB != null)
                lstInstrumentConnect.Remove(instaDB);

            return instaDB;
        }

    }
}
