namespace Selretec.Constants
{
    /// <summary>
    /// This class contains constants related to view names.
    /// </summary>
    public class Views
    {
        /// <summary>
        /// This constant defines the name of the login view.
        /// </summary>
        public const string NxLogin = "NXLogin";

        /// <summary>
        /// This constant defines the the name of the DashBoard view.
        /// </summary>
        public const string NxDashboard = "NXDashBoard";

        /// <summary>
        /// This constant defines the the name of the company window .
        /// </summary>
        public const string NxAgents = "Agents";

        /// <summary>
        /// This constant defines the name of the ddefault view.
        /// </summary>
        public const string NxDefault = "Default";

        /// <summary>
        /// This constant defines the name of tenant details view.
        /// </summary>
        public const string NxAdminTenantDetails = "TenantDetails";

        /// <summary>
        /// This constant defines the name of tenant UI setting view.
        /// </summary>
        public const string NxAdminTenantUISettings = "TenantUISettings";

        /// <summary>
        /// This constant defines the name of admin tenant instrument view.
        /// </summary>
        public const string NxAdminTenantInstruments = "TenantInstruments";

        /// <summary>
        /// This constant defines the name of admin Tenant Business view.
        /// </summary>
        public const string NxAdminTenantBusiness = "TenantBusiness";

        /// <summary>
        /// This constant defines the name of admin Tenant DAL view.
        /// </summary>
        public const string NxAdminTenantDAL = "TenantDAL";

        /// <summary>
        /// This constant defines the name of Tenant Connection string view.
        /// </summary>
        public const string NxTenantConnStr = "TenantConnectionString";   

        /// <summary>
        /// This constant defines the name of Connection string view.
        /// </summary>
        public const string NxAdminConnectionStr = "TenantConnectionString";
        
        /// <summary>
        /// This constant defines the name of tenant users view.
        /// </summary>
        public const string NxAdminTenantUsers = "TenantUsers";

        /// <summary>
        /// This constant defines the name of tenant online users view.
        /// </summary>
        public const string NxAdminTenantOnlineUsers = "TenantOnlineUsers";

        /// <summary>
        /// This constant defines the name of tenant user environment.
        /// </summary>
        public const string NxAdminTenantUserEnvironment = "TenantUserEnvironment";

        /// <summary>
        /// This constant defines the name of tenant agents view.
        /// </summary>
        public const string NxAdminTenantAgents = "TenantAgents";

        /// <summary>
        /// This constant defines the name of tenant online agents view.
        /// </summary>
        public const string NxAdminTenantOnlineAgents = "TenantOnlineAgents";

        /// <summary>
        /// This constant defines the name of Bug Solving Template.
        /// </summary>
        public const string InstrumentsBugTemplates = "InstrumentsBugTemplates";

        /// <summary>
        /// This constant defines the name of New Feature Template.
        /// </summary>
        public const string InstrumentsNewTemplates = "InstrumentsNewTemplates";

        /// <summary>
        /// This constant defines the name of New Feature green Template.
        /// </summary>
        public const string InstrumentsNewGreenTemplates = "InstrumentsNewTemplatesGreen";

        /// <summary>
        /// This constant defines the name of Bug Solving green Template.
        /// </summary>
        public const string InstrumentsBugGreenTemplates = "InstrumentsBugTemplatesGreen";

        /// <summary>
        /// This constant defines the name of Stand alone project Template.
        /// </summary>
        public const string InstrumentsStandAloneTemplates = "InstrumentsStandAloneTemplates";

        /// <summary>
        /// This constant defines the name of Bug Solving Template.
        /// </summary>
        public const string BusinessBugTemplates = "BusinessBugTemplates";

        /// <summary>
        /// This constant defines the name of New Feature Template.
        /// </summary>
        public const string BusinessNewTemplates = "BusinessNewTemplates";

        /// <summary>
        /// This constant defines the name of Bug Solving green Template.
        /// </summary>
        public const string BusinessBugGreenTemplates = "BusinessBugGreenTemplates";

        /// <summary>
        /// This constant defines the name of New Feature green Template.
        /// </summary>
        public const string BusinessNewGreenTemplates = "BusinessNewGreenTemplates";

        /// <summary>
        /// This constant defines the name of Bug Solving Template.
        /// </summary>
        public const string DalBugTemplates = "DalBugTemplates";

        /// <summary>
        /// This constant defines the name of New Feature Template.
        /// </summary>
        public const string DalNewTemplates = "DalNewTemplates";

        /// <summary>
        /// This constant defines the name of Bug Solving green Template.
        /// </summary>
        public const string DalBugGreenTemplates = "DalBugGreenTemplates";

        /// <summary>
        /// This constant defines the name of New Feature green Template.
        /// </summary>
        public const string DalNewGreenTemplates = "DalNewGreenTemplates";
    }
}
