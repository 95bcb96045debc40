using System;
using System.Configuration;

namespace Selretec.Utilities
{
    /// <summary>
    /// ConfigurationManagerHelper for Roles
    /// </summary>
    public static class ConfigurationHelper
    {
        /// <summary>
        /// Gets the user id for single user system.
        /// </summary>
        /// <returns></returns>
        public static string GetUserId()
        {
            // Methods that call SelretecConfiguration read the process-wide built-in dictionary,
            // which gives an empty string for an unknown key. Methods that call
            // ConfigurationManager.AppSettings read the app config, which gives null when the key
            // is absent.
            return SelretecConfiguration.GetValue("UserId");
        }

        /// <summary>
        /// Gets the tenant id for single user system.
        /// </summary>
        /// <returns></returns>
        public static string GetTenantId()
        {
            return SelretecConfiguration.GetValue("TenantId");
        }

        /// <summary>
        /// DALs the service mode.
        /// </summary>
        /// <returns></returns>
        public static string DALServiceMode()
        {
            return SelretecConfiguration.GetValue("DALServiceMode");
        }

        /// <summary>
        /// Gets the name of the tenant storage dll.
        /// </summary>
        /// <returns></returns>
        public static string GetTenantStorageDllName()
        {
            return SelretecConfiguration.GetValue("TenantStorageDllName");
        }

        /// <summary>
        /// Determines whether [is dal stand alone].
        /// </summary>
        /// <returns></returns>
        public static bool IsDALStandAlone()
        {
            // Convert.ToBoolean accepts only "true" or "false", in any case and with surrounding
            // spaces, and turns null into false. Any other text, including an empty string, throws
            // FormatException.
            return Convert.ToBoolean(SelretecConfiguration.GetValue("IsDALStandAlone"));
        }

        /// <summary>
        /// Determines whether [is business stand alone].
        /// </summary>
        /// <returns></returns>
        public static bool IsBusinessStandAlone()
        {
            return Convert.ToBoolean(SelretecConfiguration.GetValue("IsBusinessStandAlone"));
        }

        /// <summary>
        /// Determines whether [is instrument stand alone].
        /// </summary>
        /// <returns></returns>
        public static bool IsInstrumentStandAlone()
        {
            return Convert.ToBoolean(SelretecConfiguration.GetValue("IsInstrumentStandAlone"));
        }

        /// <summary>
        /// Determines whether [is color stand alone].
        /// </summary>
        /// <returns></returns>
        public static bool IsColorStandAlone()
        {
            return Convert.ToBoolean(SelretecConfiguration.GetValue("IsColorStandAlone"));
        }

        /// <summary>
        /// Determines whether [is communication stand alone].
        /// </summary>
        /// <returns></returns>
        public static bool IsCommunicationStandAlone()
        {
            return Convert.ToBoolean(SelretecConfiguration.GetValue("IsCommunicationStandAlone"));
        }

        /// <summary>
        /// Determines whether [is queue stand alone].
        /// </summary>
        /// <returns></returns>
        public static bool IsQueueStandAlone()
        {
            return Convert.ToBoolean(SelretecConfiguration.GetValue("IsQueueStandAlone"));
        }

        /// <summary>
        /// Determines whether is notification stand alone
        /// </summary>
        /// <returns>boolean value</returns>
        public static bool IsNotificationStandAlone()
        {
            // IsNotificationStandAlone is not one of the built-in entries. Until it is added
            // through SelretecConfiguration.SetValue, GetValue returns an empty string here, and
            // that empty string is read as false.
            string value = SelretecConfiguration.GetValue("IsNotificationStandAlone");
            return !string.IsNullOrEmpty(value) && Convert.ToBoolean(value);
        }

        /// <summary>
        /// Determines whether [is ui stand alone].
        /// </summary>
        /// <returns></returns>
        public static bool IsUIStandAlone()
        {
            return Convert.ToBoolean(SelretecConfiguration.GetValue("IsUIStandAlone"));
        }

        /// <summary>
        /// Gets the log storage name.
        /// </summary>
        /// <returns></returns>
        public static string GetLogStorageName()
        {
            // Read from app settings, not the built-in dictionary, so a missing key gives null.
            return ConfigurationManager.AppSettings.Get("LogStorageName");
        }

        /// <summary>
        /// Gets the name of the active storage.
        /// </summary>
        /// <returns></returns>
        public static string GetActiveStorage()
        {
            // Reads the live dictionary on every call, so a SetValue override made earlier is
            // returned here.
            return SelretecConfiguration.GetValue("ActiveStorage");
        }

        /// <summary>
        /// Gets the queue service URL.
        /// </summary>
        /// <returns></returns>
        public static string GetQueueServiceUrl()
        {
            return ConfigurationManager.AppSettings.Get("QueueServiceURL");
        }

        /// <summary>
        /// Gets the service URL for Data Access Layer.
        /// </summary>
        /// <returns>returns service url for DAL</returns>
        public static string GetDataAccessServiceUrl()
        {
            return ConfigurationManager.AppSettings.Get("DataAccessServiceURL");
        }

        /// <summary>
        /// Gets the service URL for Instrument Managment.
        /// </summary>
        /// <returns>returns service url for Instrument</returns>
        public static string GetInstrumentServiceUrl()
        {
            return ConfigurationManager.AppSettings.Get("InstrumentServiceURL");
        }

        /// <summary>
        /// Gets the service URL for Communication.
        /// </summary>
        /// <returns>returns service url for Communication</returns>
        public static string GetCommunicationServiceUrl()
        {
            return ConfigurationManager.AppSettings.Get("CommunicationServiceURL");
        }

        /// <summary>
        /// Gets the service URL for Calculate Color.
        /// </summary>
        /// <returns>returns service url for Calculate Color</returns>
        public static string GetCalculateColorServiceUrl()
        {
            return ConfigurationManager.AppSettings.Get("CalculateColorServiceURL");
        }

        /// <summary>
        /// Gets the service URL for Business.
        /// </summary>
        /// <returns>returns service url for Business</returns>
        public static string GetBusinessServiceUrl()
        {
            return ConfigurationManager.AppSettings.Get("BusinessServiceURL");
        }

        /// <summary>
        /// Gets running mode for Business service.
        /// </summary>
        /// <returns></returns>
        public static string BusinessServiceMode()
        {
            // BusinessServiceMode and CommunicationServiceMode come from the built-in dictionary.
            // The other ...ServiceMode methods read app settings.
            return SelretecConfiguration.GetValue("BusinessServiceMode");
        }
        /// <summary>
        /// Gets running mode for UI service.
        /// </summary>
        /// <returns></returns>
        public static string UIServiceMode()
        {
            // Read from app settings, and the built-in dictionary has no UIServiceMode entry, so
            // SetValue cannot change the result.
            return ConfigurationManager.AppSettings.Get("UIServiceMode");
        }

        /// <summary>
        /// Gets running mode for Communication Service.
        /// </summary>
        /// <returns></returns>
        public static string CommunicationServiceMode()
        {
            return SelretecConfiguration.GetValue("CommunicationServiceMode");
        }

        /// <summary>
        /// Gets running mode for Color Service.
        /// </summary>
        /// <returns></returns>
        public static string ColorServiceMode()
        {
            // The built-in dictionary has a ColorServiceMode entry, but this method reads app
            // settings, so neither that entry nor any SetValue override is seen here.
            return ConfigurationManager.AppSettings.Get("ColorServiceMode");
        }

        /// <summary>
        /// Gets running mode for Queue service.
        /// </summary>
        /// <returns></returns>
        public static string QueueServiceMode()
        {
            // As with ColorServiceMode, only app settings are read, and the built-in
            // QueueServiceMode entry is ignored.
            return ConfigurationManager.AppSettings.Get("QueueServiceMode");
        }

        /// <summary>
        /// Gets running mode for Instrument Service.
        /// </summary>
        /// <returns></returns>
        public static string InstrumentServiceMode()
        {
            // As with ColorServiceMode, only app settings are read, and the built-in
            // InstrumentServiceMode entry is ignored.
            return ConfigurationManager.AppSettings.Get("InstrumentServiceMode");
        }

        /// <summary>
        /// Gets the service URL for Notification Service.
        /// </summary>
        /// <returns>returns service url for NotificationService</returns>
        public static string GetNotificationServiceUrl()
        {
            return ConfigurationManager.AppSettings.Get("NotificationServiceURL");
        }

        /// <summary>
        /// Gets the storage connection string.
        /// </summary>
        /// <returns></returns>
        public static string GetStorageConnectionString()
        {
            // Returns the value current at call time, so a SetValue override affects only later
            // calls.
            return SelretecConfiguration.GetValue("StorageConnectionString");
        }

        /// <summary>
        /// Gets the queue routing key.
        /// </summary>
        /// <returns>returns routing key</returns>
        public static string GetQueueRoutingKey()
        {
            return ConfigurationManager.AppSettings.Get("QueueRoutingKey");
        }

        /// <summary>
        /// Gets the rabbit mq queue expiration.
        /// </summary>
        /// <returns>return Queue Expiration as number in milliseconds</returns>
        public static string GetRabbitMQQueueExpiration()
        {
            // Returned as raw text that callers must parse. A missing key gives null, not a
            // number.
            return ConfigurationManager.AppSettings.Get("RabbitMQQueueExpiration");
        }

        /// <summary>
        /// Gets the rabbit mq message persistence.
        /// </summary>
        /// <returns>returns MQMessagePersistence as number</returns>
        public static string GetRabbitMQMessagePersistence()
        {
            return ConfigurationManager.AppSettings.Get("RabbitMQMessagePersistence");
        }

        /// <summary>
        /// Gets the rabbit mq message durable.
        /// </summary>
        /// <returns>returns MessageDurable as a boolean</returns>
        public static string GetRabbitMQMessageDurable()
        {
            return ConfigurationManager.AppSettings.Get("RabbitMQMessageDurable");
        }

        /// <summary>
        /// Gets the queue requested heartbeat.from app.config
        /// </summary>
        /// <returns>returns Heartbeat interval in seconds</returns>
        public static string GetQueueRequestedHeartbeat()
        {
            // The app settings key is RabbitMQMRequestedHeartbeat, and the config entry must use
            // exactly that name.
            return ConfigurationManager.AppSettings.Get("RabbitMQMRequestedHeartbeat");
        }

        /// <summary>
        /// Gets the name of the provisioning queue.
        /// </summary>
        public static string GetProvisioningQueueName()
        {
            return ConfigurationManager.AppSettings.Get("ProvisioningQueueName");
        }

        /// <summary>
        /// Gets the is Agent app enable or not
        /// </summary>
        /// <returns>returns whether the Agent app is enable or not</returns>
        public static bool IsAgentApp()
        {
            // A missing key reads as false, but a key present with an empty value throws
            // FormatException.
            return Convert.ToBoolean(ConfigurationManager.AppSettings.Get("IsAgentApp"));
        }

        /// <summary>
        /// Gets the Trend Graph GroupTrait
        /// </summary>
        /// <returns>Returns Group ID</returns>
        public static string GetTrendGraphGroupTrait()
        {
            // Convert.ToString returns a string argument unchanged, so a missing key still gives
            // null rather than an empty string.
            return Convert.ToString(ConfigurationManager.AppSettings.Get("TrendGraph_GroupTrait"));
        }

        /// <summary>
        /// Gets the Trend Graph XAxes Title
        /// </summary>
        /// <returns>Returns Title for XAxes</returns>
        public static string GetTrendGraphXAxisTitle()
        {
            return Convert.ToString(ConfigurationManager.AppSettings.Get("TrendGraph_XAxisTitle"));
        }

        /// <summary>
        /// Gets the Trend Graph selected listitem trait
        /// </summary>
        /// <returns>Returns LIstItem selection trait</returns>
        public static string GetTrendGraphUserSelListItem()
        {
            return Convert.ToString(ConfigurationManager.AppSettings.Get("TrendGraph_SelListItem"));
        }

        /// <summary>
        /// Gets the L*a*b* Graph GroupTrait
        /// </summary>
        /// <returns>Returns Group ID</returns>
        public static string GetLABGraphGroupTrait()
        {
            return Convert.ToString(ConfigurationManager.AppSettings.Get("LABGraph_GroupTrait"));
        }

        /// <summary>
        /// Gets the condition weather Trend Graph OR LAB Graph
        /// </summary>
        /// <returns>Returns TRUE for Trend Graph FALSE for LAB Graph</returns>
        public static bool IsTrendGraph_OR_Histogram()
        {
            // A missing key reads as false.
            return Convert.ToBoolean(ConfigurationManager.AppSettings.Get("IsTrendGraph_OR_Histogram"));
        }

        /// <summary>
        /// Gets the Histogram YAxes Title
        /// </summary>
        /// <returns>Returns Title for Histogram</returns>
        public static string GetHistogramYAxisTitle()
        {
            return Convert.ToString(ConfigurationManager.AppSettings.Get("Histogram_YAxisTitle"));
        }

        /// <summary>
        /// Gets the DeltaL*a*b* Graph GroupTrait
        /// </summary>
        /// <returns>Returns Group ID</returns>
        public static string GetDeltaLABGraphGroupTrait()
        {
            return Convert.ToString(ConfigurationManager.AppSettings.Get("DeltaLABGraph_GroupTrait"));
        }

        /// <summary>
        /// Gets the status for DEL A Tolerance is checked/unchecked
        /// </summary>
        /// <returns>Returns CHECKED/UNCHECKED for Del A Tolerance</returns>
        public static bool IsDelAToleranceChecked()
        {
            return Convert.ToBoolean(ConfigurationManager.AppSettings.Get("IsDelA_Tolerance"));
        }

        /// <summary>
        /// Gets the status for DEL B Tolerance is checked/unchecked
        /// </summary>
        /// <returns>Returns CHECKED/UNCHECKED for Del B Tolerance</returns>
        public static bool IsDelBToleranceChecked()
        {
            return Convert.ToBoolean(ConfigurationManager.AppSettings.Get("IsDelB_Tolerance"));
        }

        /// <summary>
        /// Gets the Upper limit for Del A Tolerance
        /// </summary>
        /// <returns>Returns Del A Tolerance Upper limit</returns>
        public static double GetToleranceDelAUpperLimit()
        {
            return Convert.ToDouble(ConfigurationManager.AppSettings.Get("DeltaLABGraph_Tolerance_DelA_UpperLimit"));
        }

        /// <summary>
        /// Gets the Lower limit for Del A Tolerance
        /// </summary>
        /// <returns>Returns Del A Tolerance Lower limit</returns>
        public static double GetToleranceDelALowerLimit()
        {
            // A missing lower limit also reads as 0. If both keys are absent, the range is 0 to 0.
            return Convert.ToDouble(ConfigurationManager.AppSettings.Get("DeltaLABGraph_Tolerance_DelA_LowerLimit"));
        }

        /// <summary>
        /// Gets the Upper limit for Del B Tolerance
        /// </summary>
        /// <returns>Returns Del B Tolerance Upper limit</returns>
        public static double GetToleranceDelBUpperLimit()
        {
            return Convert.ToDouble(ConfigurationManager.AppSettings.Get("DeltaLABGraph_Tolerance_DelB_UpperLimit"));
        }

        /// <summary>
        /// Gets the Lower limit for Del B Tolerance
        /// </summary>
        /// <returns>Returns Del B Tolerance Lower limit</returns>
        public static double GetToleranceDelBLowerLimit()
        {
            return Convert.ToDouble(ConfigurationManager.AppSettings.Get("DeltaLABGraph_Tolerance_DelB_LowerLimit"));
        }

        /// <summary>
        /// Gets the tolerance warning level
        /// </summary>
        /// <returns>Returns tolerance warning level</returns>
        public static double GetToleranceWarningLevel()
        {
            return Convert.ToDouble(ConfigurationManager.AppSettings.Get("DeltaLABGraph_Tolerance_WarningLevel"));
        }

        /// <summary>
        /// Gets the status for DEL EAB Tolerance is checked/unchecked
        /// </summary>
        /// <returns>Returns CHECKED/UNCHECKED for Del EAB Tolerance</returns>
        public static bool IsDelEABToleranceChecked()
        {
            // As with the Del A and Del B flags, a missing key reads as false and an empty value
            // throws.
            return Convert.ToBoolean(ConfigurationManager.AppSettings.Get("IsDelEAB_Tolerance"));
        }

        /// <summary>
        /// Gets the Upper limit for Del EAB Tolerance
        /// </summary>
        /// <returns>Returns Del EAB Tolerance Upper limit</returns>
        public static double GetToleranceDelEABUpperLimit()
        {
            // Del EAB has only an upper limit in this class.
            return Convert.ToDouble(ConfigurationManager.AppSettings.Get("DeltaLABGraph_Tolerance_DelEAB_UpperLimit"));
        }

        /// <summary>
        /// Gets the status for DEL L Tolerance is checked/unchecked
        /// </summary>
        /// <returns>Returns CHECKED/UNCHECKED for Del L Tolerance</returns>
        public static bool IsDelLToleranceChecked()
        {
            return Convert.ToBoolean(ConfigurationManager.AppSettings.Get("IsDelL_Tolerance"));
        }

        /// <summary>
        /// Gets the Upper limit for Del L Tolerance
        /// </summary>
        /// <returns>Returns Del L Tolerance Upper limit</returns>
        public static double GetToleranceDelLUpperLimit()
        {
            return Convert.ToDouble(ConfigurationManager.AppSettings.Get("DeltaLABGraph_Tolerance_DelL_UpperLimit"));
        }

        /// <summary>
        /// Gets the Lower limit for Del L Tolerance
        /// </summary>
        /// <returns>Returns Del L Tolerance Lower limit</returns>
        public static double GetToleranceDelLLowerLimit()
        {
            return Convert.ToDouble(ConfigurationManager.AppSettings.Get("DeltaLABGraph_Tolerance_DelL_LowerLimit"));
        }

        /// <summary>
        /// Gets the Spectral Graph GroupTrait
        /// </summary>
        /// <returns>Returns Group ID</returns>
        public static string GetSpectralGraphGroupTrait()
        {
            return Convert.ToString(ConfigurationManager.AppSettings.Get("SpectralGraph_GroupTrait"));
        }

        /// <summary>
        /// Gets the Spectral Graph XAxes Title
        /// </summary>
        /// <returns>Returns Title for XAxes</returns>
        public static string GetSpectralGraphXAxisTitle()
        {
            return Convert.ToString(ConfigurationManager.AppSettings.Get("SpectralGraph_XAxisTitle"));
        }

        /// <summary>
        /// Gets the Spectral Graph YAxes Title
        /// </summary>
        /// <returns>Returns Title for YAxes</returns>
        public static string GetSpectralGraphYAxisTitle()
        {
            return Convert.ToString(ConfigurationManager.AppSettings.Get("SpectralGraph_YAxisTitle"));
        }


        /// <summary>
        /// Gets the Spectral Graph SecYAxes Title
        /// </summary>
        /// <returns>Returns Title for SecYAxes</returns>
        public static string GetSpectralGraphSecYAxisTitle()
        {
            return Convert.ToString(ConfigurationManager.AppSettings.Get("SpectralGraph_SecYAxisTitle"));
        }

    }
}
