/*
 * Forwards user environment reads and writes to an IUserEnvironmentDAL, configured for the
 * Selretec database on each call. Patch builds on the other methods. It uses Get to find the
 * active entries for the same tenant, tier and instrument, marks each one inactive through Update,
 * then adds the new entry through Insert. The new entry thus takes the place of the entries found
 * as the active one.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using System;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
    public class UserEnvironmentService : IUserEnvironmentService
    {
        public UserIdentity User { get; set; }

        public List<UserEnvironment> Get(UserEnvironment userEnvironment)
        {
            IUserEnvironmentDAL userEnvironmentDAL = (IUserEnvironmentDAL)ServiceLocator.GetInstance(typeof(IUserEnvironmentDAL));
            userEnvironmentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            userEnvironmentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var lstUserEnvironment = userEnvironmentDAL.Get(userEnvironment);
            return lstUserEnvironment;
        }

        public UserEnvironment Insert(UserEnvironment userEnvironment)
        {
            IUserEnvironmentDAL userEnvironmentDAL = (IUserEnvironmentDAL)ServiceLocator.GetInstance(typeof(IUserEnvironmentDAL));
            userEnvironmentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            userEnvironmentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var userEnvironmentObj = userEnvironmentDAL.Insert(userEnvironment);
            return userEnvironmentObj;
        }

        public UserEnvironment Update(UserEnvironment userEnvironment)
        {
            IUserEnvironmentDAL userEnvironmentDAL = (IUserEnvironmentDAL)ServiceLocator.GetInstance(typeof(IUserEnvironmentDAL));
            userEnvironmentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            userEnvironmentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var userEnvironmentObj = userEnvironmentDAL.Update(userEnvironment);
            return userEnvironmentObj;
        }

        public UserEnvironment Delete(UserEnvironment userEnvironment)
        {
            IUserEnvironmentDAL userEnvironmentDAL = (IUserEnvironmentDAL)ServiceLocator.GetInstance(typeof(IUserEnvironmentDAL));
            userEnvironmentDAL.ConnectionString = Helper.GetSelretecConnectionString();
            userEnvironmentDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
            var userEnvironmentObj = userEnvironmentDAL.Delete(userEnvironment);
            return userEnvironmentObj;
        }

        public UserEnvironment Patch(UserEnvironment userEnvironment)
        {
            // A separate query object is built so that only tenant, tier, instrument and Status
            // true are used as the filter, not the other fields of the incoming entry.
            UserEnvironment userEnvironmentParameter = new UserEnvironment();
            userEnvironmentParameter.TenantId = userEnvironment.TenantId;
            userEnvironmentParameter.TierCode = userEnvironment.TierCode;
            userEnvironmentParameter.InstrumentCode = userEnvironment.InstrumentCode;
            userEnvironmentParameter.Status = true;
            var lstUserEnvironment = Get(userEnvironmentParameter);
            if (lstUserEnvironment != null && lstUserEnvironment.Count > 0)
            {
                // Each active match is stamped with the current UTC time and set inactive before
                // the new entry goes in. Every Update resolves its own DAL, so these writes are
                // separate calls, and nothing in this method reverts them if the Insert below
                // fails.
                foreach (var item in lstUserEnvironment)
                {
                    item.UpdatedOn = DateTime.UtcNow;
                    item.Status = false;
                    Update(item);
                }
            }
            // The incoming entry is made active whatever Status it carried, and its CreatedOn is
            // set here rather than taken from the caller. The object returned is the one Insert
            // gives back.
            userEnvironment.Status = true;
            userEnvironment.CreatedOn = DateTime.UtcNow;

            userEnvironment = Insert(userEnvironment);
            return userEnvironment;
        }
    }
}
