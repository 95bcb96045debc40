/*
 * Forwards user communication-setting requests to the IUserComSettingService obtained from
 * ServiceLocator. Beyond get, insert, update and delete it exposes Upsert, forwarded the same way,
 * so the proxy itself makes no decision about existing records. Every method resolves the service
 * itself, assigns the caller's identity to User before calling, and returns the service's result
 * without change.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    public class UserComSettingDALProxy
    {
        public static List<UserComSetting> Get(UserComSetting userComSetting, UserIdentity user)
        {
            // The cast raises InvalidCastException if the locator returns something other than an
            // IUserComSettingService.
            IUserComSettingService userComSettingService = (IUserComSettingService)ServiceLocator.GetInstance(typeof(IUserComSettingService));
            userComSettingService.User = user;
            return userComSettingService.Get(userComSetting);
        }

        public static UserComSetting Insert(UserComSetting userComSetting, UserIdentity user)
        {
            IUserComSettingService userComSettingService = (IUserComSettingService)ServiceLocator.GetInstance(typeof(IUserComSettingService));
            userComSettingService.User = user;
            return userComSettingService.Insert(userComSetting);
        }

        public static UserComSetting Update(UserComSetting userComSetting, UserIdentity user)
        {
            IUserComSettingService userComSettingService = (IUserComSettingService)ServiceLocator.GetInstance(typeof(IUserComSettingService));
            userComSettingService.User = user;
            return userComSettingService.Update(userComSetting);
        }

        public static UserComSetting Delete(UserComSetting userComSetting, UserIdentity user)
        {
            IUserComSettingService userComSettingService = (IUserComSettingService)ServiceLocator.GetInstance(typeof(IUserComSettingService));
            userComSettingService.User = user;
            return userComSettingService.Delete(userComSetting);
        }

        public static UserComSetting Upsert(UserComSetting userComSetting, UserIdentity user)
        {
            // Upsert resolves the service again rather than reusing an earlier lookup, in line
            // with the other methods.
            IUserComSettingService userComSettingService = (IUserComSettingService)ServiceLocator.GetInstance(typeof(IUserComSettingService));
            userComSettingService.User = user;
            return userComSettingService.Upsert(userComSetting);
        }
    }
}
