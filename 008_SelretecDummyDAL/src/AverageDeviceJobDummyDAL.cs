namespace Selretec.DummyDAL
{
    using System.Collections.Generic;
    using ServiceStack.OrmLite;
    using Selretec.Rest.DTO;
    using Selretec.IDAL;
	
	/// <summary>
	/// Master Class of AverageDeviceJob.
	/// </summary>
    public class AverageDeviceJobDummyDAL : IAverageDeviceJobDAL
    {
        /// <summary>
        /// Never read; kept only to satisfy the interface, like Provider.
        /// </summary>
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }
		
		/// <summary>
		/// Get and Provide AverageDeviceJob Details.
		/// </summary>
		/// <param name="AverageDeviceJob">NotNull, AverageDeviceJob based on DeviceJobId, TenantId, ServiceName, Status, JobName, and cretedDate.</param>
		/// <returns>List of AverageDeviceJob</returns>
        public List<AverageDeviceJob> Get(AverageDeviceJob deviceJob)
        {            
			//// Return List
            var resultAverageDeviceJob = new List<AverageDeviceJob>();
            // Always a new empty list, whatever the filter, because no averages are stored here.
            return resultAverageDeviceJob;
        }
		
		/// <summary>
		/// Insert and provide AverageDeviceJob.
		/// </summary>
		/// <param name="AverageDeviceJob">NotNull, Complete AverageDeviceJob Details with proper information</param> 
        public AverageDeviceJob Insert(AverageDeviceJob deviceJob)
        {
            // Nothing is stored; unlike DeviceJobDummyDAL, no id is generated here.
            return deviceJob;
        }

		/// <summary>
		/// Update and Provide AverageDeviceJob.
		/// </summary>
		/// <param name="AverageDeviceJob">NotNull, Complete DeviceJob Details with proper information</param> 
        public AverageDeviceJob Update(AverageDeviceJob deviceJob)
        {
            // The argument is returned unchanged.
            return deviceJob;
        }
		
		/// <summary>
		/// Permanent Delete the AverageDeviceJob.
		/// </summary>
		/// <param name="AverageDeviceJob">NotNull, Complete DeviceJob Details with proper information</param> 
        public AverageDeviceJob Delete(AverageDeviceJob deviceJob)
        {
            // Nothing is removed; the argument is returned unchanged.
            return deviceJob;
        }        
    }
}
