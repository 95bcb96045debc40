/*
 * Thin service for application graph records. Each method gets the graph data-access object from
 * the service locator, points it at a connection and provider, and passes the record straight
 * through. Get returns the matching list. Insert and Update first stamp a UTC time on the caller's
 * object, and Delete forwards the record unchanged. Each method returns whatever the data-access
 * object returns.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.ISelretecDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;

namespace Selretec.DataAccessCore
{
	public class ApplicationGraphService : IApplicationGraphService
    {
		public UserIdentity User { get; set; }

        /// <summary>
        /// The passed graph is the query filter, and the data-access object decides how its fields
        /// narrow the result.
        /// </summary>
        public List<ApplicationGraph> Get(ApplicationGraph applicationGraph)
        {
			IApplicationGraphDAL applicationGraphDAL = (IApplicationGraphDAL)ServiceLocator.GetInstance(typeof(IApplicationGraphDAL));
			// Reads use the storage connection string from configuration, while writes below use
			// the Selretec connection string; both use the Selretec provider.
			applicationGraphDAL.ConnectionString = ConfigurationHelper.GetStorageConnectionString();
			applicationGraphDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());

			List<ApplicationGraph> lstApplicationGraph = applicationGraphDAL.Get(applicationGraph);
			return lstApplicationGraph;
        }

        /// <summary>
        /// CreatedDate on the caller's own object is overwritten with the current UTC time before
        /// the insert, so any value the caller set is discarded.
        /// </summary>
        public ApplicationGraph Insert(ApplicationGraph applicationGraph)
        {
			IApplicationGraphDAL applicationGraphDAL = (IApplicationGraphDAL)ServiceLocator.GetInstance(typeof(IApplicationGraphDAL));
			applicationGraphDAL.ConnectionString = Helper.GetSelretecConnectionString();
			applicationGraphDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			applicationGraph.CreatedDate = DateTime.UtcNow;
			ApplicationGraph returnApplicationGraph = applicationGraphDAL.Insert(applicationGraph);
			return returnApplicationGraph;
        }

        /// <summary>
        /// Like Insert, this changes the argument: UpdatedDate becomes the current UTC time
        /// whatever it held before.
        /// </summary>
        public ApplicationGraph Update(ApplicationGraph applicationGraph)
        {
			IApplicationGraphDAL applicationGraphDAL = (IApplicationGraphDAL)ServiceLocator.GetInstance(typeof(IApplicationGraphDAL));
			applicationGraphDAL.ConnectionString = Helper.GetSelretecConnectionString();
			applicationGraphDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			applicationGraph.UpdatedDate = DateTime.UtcNow;
			ApplicationGraph returnApplicationGraph = applicationGraphDAL.Update(applicationGraph);
			return returnApplicationGraph;
        }

        /// <summary>
        /// Delete sets no timestamp and hands the record over as received.
        /// </summary>
        public ApplicationGraph Delete(ApplicationGraph applicationGraph)
        {
			IApplicationGraphDAL applicationGraphDAL = (IApplicationGraphDAL)ServiceLocator.GetInstance(typeof(IApplicationGraphDAL));
			applicationGraphDAL.ConnectionString = Helper.GetSelretecConnectionString();
			applicationGraphDAL.Provider = Helper.GetDBProvider(Helper.GetSelretecProvider());
			ApplicationGraph returnApplicationGraph = applicationGraphDAL.Delete(applicationGraph);
			return returnApplicationGraph;
        }
    }
}
