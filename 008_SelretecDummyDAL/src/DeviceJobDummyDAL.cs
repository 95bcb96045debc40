namespace Selretec.DummyDAL
{
    using Selretec.DAL.Utilities;
    using Selretec.IDAL;
    using Selretec.Rest.DTO;
    using ServiceStack.OrmLite;
    using System.Collections.Generic;


	/// <summary>
	/// Master Class of DeviceJob.
	/// </summary>
    public class DeviceJobDummyDAL : IDeviceJobDAL
    {

        /// <summary>
        /// Never read; kept only to satisfy the interface.
        /// </summary>
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }
		
		/// <summary>
		/// Get and Provide DeviceJob Details.
		/// </summary>
		/// <param name="ComSetting">NotNull, DeviceJob based on Id, TenantId, ServiceName, Status, JobName, and cretedDate.</param>
		/// <returns>List of DeviceJob</returns>
        public List<DeviceJob> Get(DeviceJob deviceJob)
        {            
			//// Return List
            var resultComSetting = new List<DeviceJob>();
            // Always a new empty list, because jobs are never stored.
            return resultComSetting;
        }
		
		/// <summary>
		/// Insert and provide DeviceJob.
		/// </summary>
		/// <param name="DeviceJob">NotNull, Complete DeviceJob Details with proper information</param> 
        public DeviceJob Insert(DeviceJob deviceJob)
        {
            // An id is assigned when empty, but the job is never stored, so later Get calls won't
            // find it.
            if (string.IsNullOrEmpty(deviceJob.Id))
                deviceJob.Id = CommonHelper.GetRowKey();
            
            return deviceJob;
        }

		
		/// <summary>
		/// Update and Provide DeviceJob.
		/// </summary>
		/// <param name="DeviceJob">NotNull, Complete DeviceJob Details with proper information</param> 
       public DeviceJob Update(DeviceJob deviceJob)
        {
            // The argument is returned unchanged.
            return deviceJob;
        }
		
		/// <summary>
		/// Permanent Delete the DeviceJob.
		/// </summary>
		/// <param name="DeviceJob">NotNull, Complete DeviceJob Details with proper information</param> 
        public DeviceJob Delete(DeviceJob deviceJob)
        {

           // Nothing is removed; the argument is returned unchanged.
           return deviceJob;
        }        
    }
}
