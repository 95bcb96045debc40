// Tenant stores, loaded per tenant from the DLL that TenantStorageDllName names (Selretec.DummyDAL). Flat: the loader registers each class under its first interface.
using System.Collections.Generic;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;

namespace Selretec.IDAL
{
    /// <summary>
    /// Every store in this file has the same shape: a ConnectionString, an OrmLite dialect
    /// provider, and Get, Insert, Update and Delete over one DTO type. Get takes an instance of
    /// that type and returns a List of it, so callers handle zero, one or many entries. Because
    /// registration uses the first interface, a class implementing one of these stores must list
    /// its DAL interface first in its base list.
    /// </summary>
    public interface IApplicationModeDAL
    {
        /// <summary>
        /// Both properties are settable on each store instance, so every store carries its own
        /// connection string and dialect.
        /// </summary>
        string ConnectionString { get; set; }
        /// <summary>
        /// IOrmLiteDialectProvider is the ServiceStack.OrmLite abstraction for a database dialect,
        /// so changing it changes the SQL flavour without changing this contract.
        /// </summary>
        IOrmLiteDialectProvider Provider { get; set; }
        List<ApplicationMode> Get(ApplicationMode applicationMode);
        /// <summary>
        /// Insert, Update and Delete return a single ApplicationMode rather than a count or flag,
        /// so any result the implementation reports comes back in that object.
        /// </summary>
        ApplicationMode Insert(ApplicationMode applicationMode);
        ApplicationMode Update(ApplicationMode applicationMode);
        ApplicationMode Delete(ApplicationMode applicationMode);
    }

    /// <summary>
    /// Same members as IApplicationModeDAL; only the entity type, AutoNameMetaData, differs.
    /// </summary>
    public interface IAutoNameMetaDataDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<AutoNameMetaData> Get(AutoNameMetaData autoNameMetaData);
        AutoNameMetaData Insert(AutoNameMetaData autoNameMetaData);
        AutoNameMetaData Update(AutoNameMetaData autoNameMetaData);
        AutoNameMetaData Delete(AutoNameMetaData autoNameMetaData);
    }

    /// <summary>
    /// The entity type is AverageDeviceJob, though the parameters are named deviceJob; DeviceJob
    /// itself is handled by the separate IDeviceJobDAL.
    /// </summary>
    public interface IAverageDeviceJobDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<AverageDeviceJob> Get(AverageDeviceJob deviceJob);
        AverageDeviceJob Insert(AverageDeviceJob deviceJob);
        AverageDeviceJob Update(AverageDeviceJob deviceJob);
        AverageDeviceJob Delete(AverageDeviceJob deviceJob);
    }

    /// <summary>
    /// Calibration store; besides the four shared operations it has one query whose result is a
    /// different DTO.
    /// </summary>
    public interface ICalibrationDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<Calibration> Get(Calibration calibration);
        Calibration Insert(Calibration calibration);
        Calibration Update(Calibration calibration);
        Calibration Delete(Calibration calibration);
        /// <summary>
        /// Takes a Calibration and returns a LastCalibration, a type distinct from Calibration, so
        /// the caller reads the result from that one object rather than from a list.
        /// </summary>
        LastCalibration GetLastCalibrationDate(Calibration calibration);
    }

    /// <summary>
    /// Handles DecimalPlaceSetting, not a type named DecimalPlaceMetaData; the parameter names keep
    /// the MetaData wording, so match this store to its entity by the type.
    /// </summary>
    public interface IDecimalPlaceMetaDataDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<DecimalPlaceSetting> Get(DecimalPlaceSetting decimalPlaceMetaData);
        DecimalPlaceSetting Insert(DecimalPlaceSetting decimalPlaceMetaData);
        DecimalPlaceSetting Update(DecimalPlaceSetting decimalPlaceMetaData);
        DecimalPlaceSetting Delete(DecimalPlaceSetting decimalPlaceMetaData);
    }

    /// <summary>
    /// DeviceJob is the DTO that IDeviceJobBusiness.ProcessDeviceJob and
    /// IDeviceHandlerService.ExecuteJob accept, so this store and those contracts share one entity
    /// shape.
    /// </summary>
    public interface IDeviceJobDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<DeviceJob> Get(DeviceJob deviceJob);
        DeviceJob Insert(DeviceJob deviceJob);
        DeviceJob Update(DeviceJob deviceJob);
        DeviceJob Delete(DeviceJob deviceJob);
    }

    /// <summary>
    /// Holds InstrumentConnect entries and has only the shared members.
    /// </summary>
    public interface IInstrumentConnectDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<InstrumentConnect> Get(InstrumentConnect instrumentConnect);
        InstrumentConnect Insert(InstrumentConnect instrumentConnect);
        InstrumentConnect Update(InstrumentConnect instrumentConnect);
        InstrumentConnect Delete(InstrumentConnect instrumentConnect);
    }

    /// <summary>
    /// InstrumentSetting has its own store, apart from IInstrumentConnectDAL, so the two are read
    /// and written by separate calls.
    /// </summary>
    public interface IInstrumentSettingDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<InstrumentSetting> Get(InstrumentSetting instrumentSetting);
        InstrumentSetting Insert(InstrumentSetting instrumentSetting);
        InstrumentSetting Update(InstrumentSetting instrumentSetting);
        InstrumentSetting Delete(InstrumentSetting instrumentSetting);
    }

    /// <summary>
    /// The measurement-mode, observer/illuminant, page-setup, start-up-option and user-localization
    /// metadata stores add nothing to the shared pattern beyond their entity type.
    /// </summary>
    public interface IMeasurementModeMetaDataDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<MeasurementModeMetaData> Get(MeasurementModeMetaData measurementModeMetaData);
        MeasurementModeMetaData Insert(MeasurementModeMetaData measurementModeMetaData);
        MeasurementModeMetaData Update(MeasurementModeMetaData measurementModeMetaData);
        MeasurementModeMetaData Delete(MeasurementModeMetaData measurementModeMetaData);
    }

    public interface IObserverIlluminantMetaDataDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<ObserverIlluminantMetaData> Get(ObserverIlluminantMetaData observerIlluminantMetaData);
        ObserverIlluminantMetaData Insert(ObserverIlluminantMetaData observerIlluminantMetaData);
        ObserverIlluminantMetaData Update(ObserverIlluminantMetaData observerIlluminantMetaData);
        ObserverIlluminantMetaData Delete(ObserverIlluminantMetaData observerIlluminantMetaData);
    }

    public interface IPageSetupMetaDataDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<PageSetupMetaData> Get(PageSetupMetaData pageSetupMetaData);
        PageSetupMetaData Insert(PageSetupMetaData pageSetupMetaData);
        PageSetupMetaData Update(PageSetupMetaData pageSetupMetaData);
        PageSetupMetaData Delete(PageSetupMetaData pageSetupMetaData);
    }

    /// <summary>
    /// One of three stores with an existence check, together with IUserComSettingDAL and
    /// IUserInstrumentStatusDAL.
    /// </summary>
    public interface IPeriodicCalibrationSettingDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<PeriodicCalibrationSetting> Get(PeriodicCalibrationSetting periodicCalibrationSetting);
        PeriodicCalibrationSetting Insert(PeriodicCalibrationSetting periodicCalibrationSetting);
        PeriodicCalibrationSetting Update(PeriodicCalibrationSetting periodicCalibrationSetting);
        PeriodicCalibrationSetting Delete(PeriodicCalibrationSetting periodicCalibrationSetting);
        /// <summary>
        /// The existence check returns a string, not a bool, so callers compare against whatever
        /// string the implementation returns; IsComSettingRecordExist and
        /// IsInstrumentStatusRecordExist follow the same convention.
        /// </summary>
        string IsperiodicCalibrationSettingRecordExist(PeriodicCalibrationSetting periodicCalibrationSetting);
    }

    /// <summary>
    /// RemoteSetting is stored here, while IRemoteService enables and disables remote mode through
    /// RemoteCommand, so the two do not share an entity type.
    /// </summary>
    public interface IRemoteSettingDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<RemoteSetting> Get(RemoteSetting remoteSetting);
        RemoteSetting Insert(RemoteSetting remoteSetting);
        RemoteSetting Update(RemoteSetting remoteSetting);
        RemoteSetting Delete(RemoteSetting remoteSetting);
    }

    /// <summary>
    /// Sample entries have their own store.
    /// </summary>
    public interface ISampleDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<Sample> Get(Sample sample);
        Sample Insert(Sample sample);
        Sample Update(Sample sample);
        Sample Delete(Sample sample);
    }

    /// <summary>
    /// SampleDataProperty is stored apart from Sample, so writing both takes calls on two stores.
    /// </summary>
    public interface ISampleDataPropertyDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<SampleDataProperty> Get(SampleDataProperty sampleDataProperty);
        SampleDataProperty Insert(SampleDataProperty sampleDataProperty);
        SampleDataProperty Update(SampleDataProperty sampleDataProperty);
        SampleDataProperty Delete(SampleDataProperty sampleDataProperty);
    }

    /// <summary>
    /// Store for SerialPrinterSetting with only the shared members.
    /// </summary>
    public interface ISerialPrinterSettingDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<SerialPrinterSetting> Get(SerialPrinterSetting serialPrinterSetting);
        SerialPrinterSetting Insert(SerialPrinterSetting serialPrinterSetting);
        SerialPrinterSetting Update(SerialPrinterSetting serialPrinterSetting);
        SerialPrinterSetting Delete(SerialPrinterSetting serialPrinterSetting);
    }

    public interface IStartUpOptionMetaDataDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<StartUpOptionMetaData> Get(StartUpOptionMetaData startUpOptionMetaData);
        StartUpOptionMetaData Insert(StartUpOptionMetaData startUpOptionMetaData);
        StartUpOptionMetaData Update(StartUpOptionMetaData startUpOptionMetaData);
        StartUpOptionMetaData Delete(StartUpOptionMetaData startUpOptionMetaData);
    }

    public interface ITargetDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<Target> Get(Target target);
        Target Insert(Target target);
        Target Update(Target target);
        Target Delete(Target target);
    }

    /// <summary>
    /// TargetDataProperty is stored apart from Target, as SampleDataProperty is stored apart from
    /// Sample.
    /// </summary>
    public interface ITargetDataPropertyDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<TargetDataProperty> Get(TargetDataProperty targetDataProperty);
        TargetDataProperty Insert(TargetDataProperty targetDataProperty);
        TargetDataProperty Update(TargetDataProperty targetDataProperty);
        TargetDataProperty Delete(TargetDataProperty targetDataProperty);
    }

    /// <summary>
    /// UserComSetting is the DTO that IUserComSettingService.OpenComSeting and CloseComSeting take
    /// and return, so this store and that service share one entity shape.
    /// </summary>
    public interface IUserComSettingDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<UserComSetting> Get(UserComSetting userComSetting);
        UserComSetting Insert(UserComSetting userComSetting);
        UserComSetting Update(UserComSetting userComSetting);
        UserComSetting Delete(UserComSetting userComSetting);
        /// <summary>
        /// Returns a string result rather than a bool, like the other existence checks in this
        /// file.
        /// </summary>
        string IsComSettingRecordExist(UserComSetting userComSetting);
    }

    /// <summary>
    /// Store for UserGraph entries with only the shared members.
    /// </summary>
    public interface IUserGraphDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<UserGraph> Get(UserGraph userGraph);
        UserGraph Insert(UserGraph userGraph);
        UserGraph Update(UserGraph userGraph);
        UserGraph Delete(UserGraph userGraph);
    }

    public interface IUserInstrumentStatusDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<UserInstrumentStatus> Get(UserInstrumentStatus userInstrumentStatus);
        UserInstrumentStatus Insert(UserInstrumentStatus userInstrumentStatus);
        UserInstrumentStatus Update(UserInstrumentStatus userInstrumentStatus);
        UserInstrumentStatus Delete(UserInstrumentStatus userInstrumentStatus);
        /// <summary>
        /// String-valued existence check for a UserInstrumentStatus, matching the convention of the
        /// other two checks.
        /// </summary>
        string IsInstrumentStatusRecordExist(UserInstrumentStatus userInstrumentStatus);
    }

    /// <summary>
    /// History entries have their own store; unlike IUserInstrumentStatusDAL it has no existence
    /// check.
    /// </summary>
    public interface IUserInstrumentStatusHistoryDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<UserInstrumentStatusHistory> Get(UserInstrumentStatusHistory userInstrumentStatusHistory);
        UserInstrumentStatusHistory Insert(UserInstrumentStatusHistory userInstrumentStatusHistory);
        UserInstrumentStatusHistory Update(UserInstrumentStatusHistory userInstrumentStatusHistory);
        UserInstrumentStatusHistory Delete(UserInstrumentStatusHistory userInstrumentStatusHistory);
    }

    public interface IUserLocalizationMetaDataDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<UserLocalizationMetaData> Get(UserLocalizationMetaData userLocalizationMetaData);
        UserLocalizationMetaData Insert(UserLocalizationMetaData userLocalizationMetaData);
        UserLocalizationMetaData Update(UserLocalizationMetaData userLocalizationMetaData);
        UserLocalizationMetaData Delete(UserLocalizationMetaData userLocalizationMetaData);
    }

    /// <summary>
    /// WindowDocument, WindowDocumentDataList and WindowDocumentGraph each have a separate store,
    /// so a document, its data list and its graph are saved through three calls.
    /// </summary>
    public interface IWindowDocumentDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<WindowDocument> Get(WindowDocument windowDocument);
        WindowDocument Insert(WindowDocument windowDocument);
        WindowDocument Update(WindowDocument windowDocument);
        WindowDocument Delete(WindowDocument windowDocument);
    }

    public interface IWindowDocumentDataListDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<WindowDocumentDataList> Get(WindowDocumentDataList windowDocumentDataList);
        WindowDocumentDataList Insert(WindowDocumentDataList windowDocumentDataList);
        WindowDocumentDataList Update(WindowDocumentDataList windowDocumentDataList);
        WindowDocumentDataList Delete(WindowDocumentDataList windowDocumentDataList);
    }

    public interface IWindowDocumentGraphDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        /// <summary>
        /// Get returns a List of WindowDocumentGraph, so the caller handles zero, one or many
        /// graphs for a query.
        /// </summary>
        List<WindowDocumentGraph> Get(WindowDocumentGraph windowDocumentGraph);
        WindowDocumentGraph Insert(WindowDocumentGraph windowDocumentGraph);
        WindowDocumentGraph Update(WindowDocumentGraph windowDocumentGraph);
        WindowDocumentGraph Delete(WindowDocumentGraph windowDocumentGraph);
    }
}
