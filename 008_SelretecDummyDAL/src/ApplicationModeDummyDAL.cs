namespace Selretec.DummyDAL
{
    using System.Collections.Generic;
    using ServiceStack.OrmLite;
    using Selretec.Rest.DTO;
    using Selretec.IDAL;

    /// <summary>
    /// Accepts application mode calls without storing anything. ConnectionString and Provider are
    /// never read.
    /// </summary>
    public class ApplicationModeDummyDAL : IApplicationModeDAL
    {
        public string ConnectionString { get; set; }

        public IOrmLiteDialectProvider Provider { get; set; }
		
		/// <summary>
		/// Get and Provide ApplicationMode Details.
		/// </summary>
		/// <param name="ApplicationMode">NotNull, Application mode based on unique in Lookup Table adm_Application_Mode.</param>
		/// <returns>List of ApplicationMode</returns>
        public List<ApplicationMode> Get(ApplicationMode applicationMode)
        {
			//// Return List
            var lstApplicationMode = new List<ApplicationMode>();
            // Always empty, unlike the stores that keep data, which return null when nothing
            // matches.
            return lstApplicationMode;
        }
		
		/// <summary>
		/// Insert and provide ApplicationMod.
		/// </summary>
		/// <param name="ApplicationMode">NotNull, Complete Application Mode Details with proper information</param> 
        public ApplicationMode Insert(ApplicationMode applicationMode)
        {
            // Nothing is stored and no id or dates are assigned.
            return applicationMode;
        }
		
		/// <summary>
		/// Update and Provide ApplicationMode.
		/// </summary>
		/// <param name="ApplicationMode">NotNull, Complete Application Mode Details with proper information</param> 
        public ApplicationMode Update(ApplicationMode applicationMode)
        {
            // The argument is returned unchanged.
            return applicationMode;
        }
		
		/// <summary>
		/// Permanent Delete the ApplicationMode.
		/// </summary>
		/// <param name="ApplicationMode">NotNull, Complete Application Mode Details with proper information</param> 
        public ApplicationMode Delete(ApplicationMode applicationMode)
        {
            // Nothing is removed; the argument is returned unchanged.
            return applicationMode;
        }        
    }
}
