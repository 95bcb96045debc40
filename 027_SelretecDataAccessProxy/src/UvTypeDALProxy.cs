/*
 * Delegates CRUD for UvType to the IUvTypeService that the ServiceLocator resolves. Each method
 * sets the service's User to the optional identity (null if omitted) before the operation, and
 * returns the service's list or single object unchanged.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;

namespace Selretec.DataAccessProxy
{
    public class UvTypeDALProxy
    {
        /// <summary>
        /// The user argument may be left out, in which case the service receives a null User for
        /// this query.
        /// </summary>
        public static List<UvType> Get(UvType uvType, UserIdentity user = null)
        {
            IUvTypeService service = (IUvTypeService)ServiceLocator.GetInstance(typeof(IUvTypeService));
            service.User = user;
            return service.Get(uvType);
        }

        public static UvType Insert(UvType uvType, UserIdentity user = null)
        {
            IUvTypeService service = (IUvTypeService)ServiceLocator.GetInstance(typeof(IUvTypeService));
            service.User = user;
            return service.Insert(uvType);
        }

        public static UvType Update(UvType uvType, UserIdentity user = null)
        {
            IUvTypeService service = (IUvTypeService)ServiceLocator.GetInstance(typeof(IUvTypeService));
            service.User = user;
            return service.Update(uvType);
        }

        public static UvType Delete(UvType uvType, UserIdentity user = null)
        {
            IUvTypeService service = (IUvTypeService)ServiceLocator.GetInstance(typeof(IUvTypeService));
            service.User = user;
            return service.Delete(uvType);
        }
    }
}
