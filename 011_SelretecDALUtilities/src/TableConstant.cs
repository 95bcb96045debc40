/*
 * Holds the storage names as string constants: a connection setting key, the two key column names
 * and one field per table. Callers pass these values instead of literals, so each table is named
 * in one place. Being const, each value is copied into calling assemblies at compile time. An
 * edited value takes effect in those callers only after they are rebuilt.
 */
namespace Selretec.DAL.Utilities
{
    public static class TableConstant
    {
        /// <summary>
        /// Unlike the fields below, this holds the name of a connection setting, not a table, so it
        /// should not be passed where a table name is expected.
        /// </summary>
        public const string TableConnectionName = "StorageConnectionString";

        /// <summary>
        /// Column names for the two key properties; code that builds filters or entities by key can
        /// use these instead of spelling the names out.
        /// </summary>
        public const string PartitionKey = "PartitionKey";
        public const string RowKey = "RowKey";

        /// <summary>
        /// From here on, every value except TenantModuleVersionTable's equals its member name with
        /// the Table suffix dropped, e.g. UserTable is User and OnlineAgentTable is OnlineAgent.
        /// </summary>
        public const string UserTable = "User";
        public const string OnlineUserTable = "OnlineUser";
        public const string UserEnvironmentTable = "UserEnvironment";
        public const string AgentTable = "Agent";
        public const string OnlineAgentTable = "OnlineAgent";
        public const string DeviceJobTable = "DeviceJob";
        public const string AverageDeviceJobTable = "AverageDeviceJob";
        public const string ApplicationModeTable = "ApplicationMode";
        public const string CalibrationTable = "Calibration";
        public const string InstrumentConnectTable = "InstrumentConnect";
        public const string SampleTable = "Sample";
        public const string SampleDataPropertyTable = "SampleDataProperty";
        public const string StartUpOptionMetaDataTable = "StartUpOptionMetaData";
        public const string TargetTable = "Target";
        public const string TargetDataPropertyTable = "TargetDataProperty";
        public const string UserGraphTable = "UserGraph";
        public const string UserInstrumentStatusHistoryTable = "UserInstrumentStatusHistory";
        public const string UserInstrumentStatusTable = "UserInstrumentStatus";
        public const string AutoNameMetaDataTable = "AutoNameMetaData";
        public const string DecimalPlaceMetaDataTable = "DecimalPlaceMetaData";
        public const string InstrumentSettingTable = "InstrumentSetting";
        public const string MeasurementModeMetaDataTable = "MeasurementModeMetaData";
        public const string ObserverIlluminantMetaDataTable = "ObserverIlluminantMetaData";
        public const string PageSetupMetaDataTable = "PageSetupMetaData";
        public const string PeriodicCalibrationSettingTable = "PeriodicCalibrationSetting";
        public const string RemoteSettingTable = "RemoteSetting";
        public const string SerialPrinterSettingTable = "SerialPrinterSetting";
        public const string UserComSettingTable = "UserComSetting";
        public const string UserLocalizationMetaDataTable = "UserLocalizationMetaData";
        public const string WindowDocumentTable = "WindowDocument";
        public const string WindowDocumentDataListTable = "WindowDocumentDataList";
        public const string WindowDocumentGraphTable = "WindowDocumentGraph";
        public const string IlluminantTable = "Illuminant";
        public const string ApplicationGraphTable = "ApplicationGraph";
        public const string BaudRateTable = "BaudRate";
        public const string CalibrationModeTable = "CalibrationMode";
        public const string DensityWhiteReferenceTable = "DensityWhiteReference";
        public const string GeometryTable = "Geometry";
        public const string ComTypeTable = "ComType";
        public const string DataLengthTable = "DataLength";
        public const string MeasurementConditionTable = "MeasurementCondition";
        public const string ObserverTable = "Observer";
        public const string OpacityTable = "Opacity";
        public const string ParityTable = "Parity";
        public const string SpecularComponentTable = "SpecularComponent";
        public const string StopBitTable = "StopBit";
        public const string UvCutTable = "UvCut";
        public const string UvTypeTable = "UvType";
        public const string InstrumentAreaTable = "InstrumentArea";
        public const string InstrumentCapabilityTable = "InstrumentCapability";
        public const string InstrumentListTable = "InstrumentList";
        public const string InstrumentSpeedTable = "InstrumentSpeed";
        public const string InstrumentSyncTable = "InstrumentSync";
        public const string DataListCategoryTable = "DataListCategory";
        public const string DataListItemTable = "DataListItem";
        public const string DataListTabTable = "DataListTab";
        public const string MeasurementAreaTable = "MeasurementArea";
        public const string TenantDetailsTable = "TenantDetails";
        public const string TenantConnectionStringTable = "TenantConnectionString";
        /// <summary>
        /// The member name says ModuleVersion but the value is TenantTierVersion, so any use of
        /// this field addresses the table named TenantTierVersion, and renaming the field does not
        /// change that.
        /// </summary>
        public const string TenantModuleVersionTable = "TenantTierVersion";
        public const string TenantInstrumentTable = "TenantInstrument";
        public const string TenantUISettingTable = "TenantUISetting";
        /// <summary>
        /// Holds the same text as DbNameConstant.TenantSetting, yet the two are independent
        /// constants, so editing one leaves the other unchanged.
        /// </summary>
        public const string TenantSettingTable = "TenantSetting";
        public const string TenantTierNotificationTable = "TenantTierNotification";
        /// <summary>
        /// Adding a table means adding a field like this one, and keeping the suffix-drop pattern
        /// lets the value be read straight off the member name.
        /// </summary>
        public const string DataViewFieldMetaDataTable = "DataViewFieldMetaData";
    }
}
