/*
 * Satisfies IUserInstrumentStatusHistoryDAL without storing anything: Get returns a new empty list
 * and Delete returns its argument. Insert and Update only stamp fields on the object passed in
 * before returning it.
 */
using Selretec.DAL.Utilities;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;
using System.Collections.Generic;
using System.Web;

namespace Selretec.DummyDAL
{
    public class UserInstrumentStatusHistoryDummyDAL : IUserInstrumentStatusHistoryDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }

        public List<UserInstrumentStatusHistory> Get(UserInstrumentStatusHistory userInstrumentStatusHistory)
        {
            return new List<UserInstrumentStatusHistory>();
        }

        public UserInstrumentStatusHistory Insert(UserInstrumentStatusHistory userInstrumentStatusHistory)
        {
            // A missing id gets a fresh row key, and CreatedDate is overwritten on every call.
            // Nothing is kept, so Get never sees the record.
            if (string.IsNullOrEmpty(userInstrumentStatusHistory.UserInstrumentStatusHistoryId))
            {
                userInstrumentStatusHistory.UserInstrumentStatusHistoryId = CommonHelper.GetRowKey();
            }
            userInstrumentStatusHistory.CreatedDate = CommonHelper.GetCurrentUtcDateTime();
            return userInstrumentStatusHistory;
        }

        public UserInstrumentStatusHistory Update(UserInstrumentStatusHistory userInstrumentStatusHistory)
        {
            // Only UpdatedDate changes, and CreatedDate and the id stay as the caller sent them.
            userInstrumentStatusHistory.UpdatedDate = CommonHelper.GetCurrentUtcDateTime();
            return userInstrumentStatusHistory;
        }

        public UserInstrumentStatusHistory Delete(UserInstrumentStatusHistory userInstrumentStatusHistory)
        {
            return userInstrumentStatusHistory;
        }
    }
}
