/*
 * Sends PageSetupMetaData reads and writes to the IPageSetupMetaDataService that ServiceLocator
 * resolves. Each method resolves a fresh transient service, gives it the caller's UserIdentity,
 * then returns the service's answer unchanged. No state is shared between calls.
 */
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using System.Collections.Generic;

namespace Selretec.DataAccessProxy
{
    /// <summary>
    /// Holds only static methods and no fields.
    /// </summary>
    public class PageSetupMetaDataDALProxy
    {
        #region PageSetupMetaData

        /// <summary>
        /// Gets an existing PageSetupMetaData
        /// </summary>
        /// <param name="pageSetupMetaDataObj">PageSetupMetaData</param>
        /// <returns>pageSetupMetaData</returns>
        public static List<PageSetupMetaData> Get(PageSetupMetaData pageSetupMetaData, UserIdentity user)
        {
            // A missing registration for IPageSetupMetaDataService makes the container throw here,
            // before the user is set.
            IPageSetupMetaDataService pageSetupMetaDataService = (IPageSetupMetaDataService)ServiceLocator.GetInstance(typeof(IPageSetupMetaDataService));
            pageSetupMetaDataService.User = user;
            // The list returned by Get may hold zero, one or several entries, depending on the
            // service.
            return pageSetupMetaDataService.Get(pageSetupMetaData);
        }

        /// <summary>
        /// Add's a new PageSetupMetaData
        /// </summary>
        /// <param name="pageSetupMetaDataObj">PageSetupMetaData</param>
        /// <returns>Added PageSetupMetaData</returns>
        public static PageSetupMetaData Insert(PageSetupMetaData pageSetupMetaData, UserIdentity user)
        {
            IPageSetupMetaDataService pageSetupMetaDataService = (IPageSetupMetaDataService)ServiceLocator.GetInstance(typeof(IPageSetupMetaDataService));
            pageSetupMetaDataService.User = user;
            // Insert returns the object the service produced, not the one passed in.
            return pageSetupMetaDataService.Insert(pageSetupMetaData);
        }

        /// <summary>
        /// Updates an existing PageSetupMetaData
        /// </summary>
        /// <param name="pageSetupMetaDataObj">PageSetupMetaData</param>
        /// <returns>Updated PageSetupMetaData</returns>
        public static PageSetupMetaData Update(PageSetupMetaData pageSetupMetaData, UserIdentity user)
        {
            IPageSetupMetaDataService pageSetupMetaDataService = (IPageSetupMetaDataService)ServiceLocator.GetInstance(typeof(IPageSetupMetaDataService));
            pageSetupMetaDataService.User = user;
            return pageSetupMetaDataService.Update(pageSetupMetaData);
        }

        /// <summary>
        /// Deletes an existing PageSetupMetaData
        /// </summary>
        /// <param name="pageSetupMetaDataObj">PageSetupMetaData</param>
        /// <returns>Deleted PageSetupMetaData</returns>
        public static PageSetupMetaData Delete(PageSetupMetaData pageSetupMetaData, UserIdentity user)
        {
            IPageSetupMetaDataService pageSetupMetaDataService = (IPageSetupMetaDataService)ServiceLocator.GetInstance(typeof(IPageSetupMetaDataService));
            // A null user is assigned as is; the proxy never checks it.
            pageSetupMetaDataService.User = user;
            return pageSetupMetaDataService.Delete(pageSetupMetaData);
        }

        #endregion
    }
}
