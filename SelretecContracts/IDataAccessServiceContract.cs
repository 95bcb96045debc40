// Data-access services, loaded by the Selretec.DataAccessProxy proxies from Selretec.DataAccessCore.dll. Flat: the proxy registers each class under its last interface.
using System.Collections.Generic;
using Selretec.Rest.DTO;

namespace Selretec.IDataAccessServiceContract
{
    /// <summary>
    /// The agent contract sets the shape that most contracts below repeat: a settable User identity
    /// plus Get, Insert, Update and Delete, each taking an instance of one DTO type. Get hands back
    /// a List, while the three write methods hand back a single Agent instead of void. A caller
    /// therefore receives an object from every write and can read whatever the implementation
    /// placed in it.
    /// </summary>
    public interface IAgentService
    {
        /// <summary>
        /// User is a read-write property, not an argument of the data methods, so the identity is
        /// held by the service instance. Later calls through that instance see whatever
        /// UserIdentity was last assigned to it. Callers that share one instance also share this
        /// value.
        /// </summary>
        UserIdentity User { get; set; }
        /// <summary>
        /// Get receives an Agent rather than an id or a separate query type, so whatever the lookup
        /// needs travels inside a DTO of the same type as the results. The List return lets one
        /// call yield no match, one match or several.
        /// </summary>
        List<Agent> Get(Agent agent);
        Agent Insert(Agent agent);
        Agent Update(Agent agent);
        /// <summary>
        /// Delete takes and returns the whole DTO, not a key, so callers pass and receive the same
        /// Agent shape used by Insert and Update.
        /// </summary>
        Agent Delete(Agent agent);
    }

    /// <summary>
    /// Same four-operation shape as the agent contract, for ApplicationGraph; UserGraph at the user
    /// graph contract and WindowDocumentGraph near the end are separate contracts with their own
    /// DTO types.
    /// </summary>
    public interface IApplicationGraphService
    {
        UserIdentity User { get; set; }
        List<ApplicationGraph> Get(ApplicationGraph applicationGraph);
        ApplicationGraph Insert(ApplicationGraph applicationGraph);
        ApplicationGraph Update(ApplicationGraph applicationGraph);
        ApplicationGraph Delete(ApplicationGraph applicationGraph);
    }

    public interface IApplicationModeService
    {
        UserIdentity User { get; set; }
        List<ApplicationMode> Get(ApplicationMode applicationMode);
        ApplicationMode Insert(ApplicationMode applicationMode);
        ApplicationMode Update(ApplicationMode applicationMode);
        ApplicationMode Delete(ApplicationMode applicationMode);
    }

    /// <summary>
    /// AutoNameMetaData follows the plain Get/Insert/Update/Delete shape; nothing beyond those four
    /// methods and the User property is declared here.
    /// </summary>
    public interface IAutoNameMetaDataService
    {
        UserIdentity User { get; set; }
        List<AutoNameMetaData> Get(AutoNameMetaData autoNameMetaData);
        AutoNameMetaData Insert(AutoNameMetaData autoNameMetaData);
        AutoNameMetaData Update(AutoNameMetaData autoNameMetaData);
        AutoNameMetaData Delete(AutoNameMetaData autoNameMetaData);
    }

    /// <summary>
    /// Its parameters are named deviceJob, the same name the DeviceJob contract uses, but the type
    /// is AverageDeviceJob. The two interfaces are unrelated types, so an implementation of one
    /// can't be reached through the other.
    /// </summary>
    public interface IAverageDeviceJobService
    {
        UserIdentity User { get; set; }
        List<AverageDeviceJob> Get(AverageDeviceJob deviceJob);
        AverageDeviceJob Insert(AverageDeviceJob deviceJob);
        AverageDeviceJob Update(AverageDeviceJob deviceJob);
        AverageDeviceJob Delete(AverageDeviceJob deviceJob);
    }

    /// <summary>
    /// BaudRate, ComType, DataLength, Parity and StopBit each get their own contract of identical
    /// shape rather than sharing one generic interface, so adding a method to one of them does not
    /// change the others.
    /// </summary>
    public interface IBaudRateService
    {
        UserIdentity User { get; set; }
        List<BaudRate> Get(BaudRate baudRate);
        BaudRate Insert(BaudRate baudRate);
        BaudRate Update(BaudRate baudRate);
        BaudRate Delete(BaudRate baudRate);
    }

    public interface ICalibrationModeService
    {
        UserIdentity User { get; set; }
        List<CalibrationMode> Get(CalibrationMode calibrationMode);
        CalibrationMode Insert(CalibrationMode calibrationMode);
        CalibrationMode Update(CalibrationMode calibrationMode);
        CalibrationMode Delete(CalibrationMode calibrationMode);
    }

    /// <summary>
    /// Besides the four standard operations, this contract adds one read that returns a different
    /// DTO type.
    /// </summary>
    public interface ICalibrationService
    {
        UserIdentity User { get; set; }
        List<Calibration> Get(Calibration calibration);
        Calibration Insert(Calibration calibration);
        Calibration Update(Calibration calibration);
        Calibration Delete(Calibration calibration);
        /// <summary>
        /// GetLastCalibrationDate takes a Calibration but returns a LastCalibration, and as a
        /// single object rather than a List. Unlike Get, the caller receives one result here, and
        /// its type is not the type it passed in.
        /// </summary>
        LastCalibration GetLastCalibrationDate(Calibration calibration);
    }

    public interface IComTypeService
    {
        UserIdentity User { get; set; }
        List<ComType> Get(ComType comType);
        ComType Insert(ComType comType);
        ComType Update(ComType comType);
        ComType Delete(ComType comType);
    }

    public interface IDataLengthService
    {
        UserIdentity User { get; set; }
        List<DataLength> Get(DataLength dataLength);
        DataLength Insert(DataLength dataLength);
        DataLength Update(DataLength dataLength);
        DataLength Delete(DataLength dataLength);
    }

    public interface IDataListCategoryService
    {
        UserIdentity User { get; set; }
        List<DataListCategory> Get(DataListCategory dataListCategory);
        DataListCategory Insert(DataListCategory dataListCategory);
        DataListCategory Update(DataListCategory dataListCategory);
        DataListCategory Delete(DataListCategory dataListCategory);
    }

    public interface IDataListItemService
    {
        UserIdentity User { get; set; }
        List<DataListItem> Get(DataListItem dataListItem);
        DataListItem Insert(DataListItem dataListItem);
        DataListItem Update(DataListItem dataListItem);
        DataListItem Delete(DataListItem dataListItem);
    }

    public interface IDataListTabService
    {
        UserIdentity User { get; set; }
        List<DataListTab> Get(DataListTab dataListTab);
        DataListTab Insert(DataListTab dataListTab);
        DataListTab Update(DataListTab dataListTab);
        DataListTab Delete(DataListTab dataListTab);
    }

    public interface IDataViewFieldMetaDataService
    {
        UserIdentity User { get; set; }
        List<DataViewFieldMetaData> Get(DataViewFieldMetaData dataViewFieldMetaData);
        DataViewFieldMetaData Insert(DataViewFieldMetaData dataViewFieldMetaData);
        DataViewFieldMetaData Update(DataViewFieldMetaData dataViewFieldMetaData);
        DataViewFieldMetaData Delete(DataViewFieldMetaData dataViewFieldMetaData);
    }

    /// <summary>
    /// Although named for decimal-place metadata, every method here works on DecimalPlaceSetting;
    /// only the parameter names keep the metadata wording.
    /// </summary>
    public interface IDecimalPlaceMetaDataService
    {
        UserIdentity User { get; set; }
        /// <summary>
        /// Get, Insert, Update and Delete each take one DecimalPlaceSetting, matching the
        /// single-item pattern of the other contracts.
        /// </summary>
        List<DecimalPlaceSetting> Get(DecimalPlaceSetting decimalPlaceMetaData);
        DecimalPlaceSetting Insert(DecimalPlaceSetting decimalPlaceMetaData);
        DecimalPlaceSetting Update(DecimalPlaceSetting decimalPlaceMetaData);
        DecimalPlaceSetting Delete(DecimalPlaceSetting decimalPlaceMetaData);
        /// <summary>
        /// Upsert is the only member here that works on DecimalPlaceSettingList, taking a whole
        /// list and returning one. Batch writes go through this method, while the other write
        /// methods handle one setting per call.
        /// </summary>
        DecimalPlaceSettingList Upsert(DecimalPlaceSettingList lstDecimalPlaceSetting);
    }

    public interface IDefaultCapabilityMetaDataService
    {
        UserIdentity User { get; set; }
        /// <summary>
        /// The parameter is named instrumentCapability while its type is DefaultCapabilityMetaData.
        /// The same name is used for all four methods, so the type, not the name, fixes what the
        /// caller must pass.
        /// </summary>
        List<DefaultCapabilityMetaData> Get(DefaultCapabilityMetaData instrumentCapability);
        DefaultCapabilityMetaData Insert(DefaultCapabilityMetaData instrumentCapability);
        DefaultCapabilityMetaData Update(DefaultCapabilityMetaData instrumentCapability);
        DefaultCapabilityMetaData Delete(DefaultCapabilityMetaData instrumentCapability);
    }

    public interface IDensityWhiteReferenceService
    {
        UserIdentity User { get; set; }
        List<DensityWhiteReference> Get(DensityWhiteReference densityWhiteReference);
        DensityWhiteReference Insert(DensityWhiteReference densityWhiteReference);
        DensityWhiteReference Update(DensityWhiteReference densityWhiteReference);
        DensityWhiteReference Delete(DensityWhiteReference densityWhiteReference);
    }

    /// <summary>
    /// DeviceJob uses the plain four-operation shape; AverageDeviceJob, declared earlier, has its
    /// own separate contract.
    /// </summary>
    public interface IDeviceJobService
    {
        UserIdentity User { get; set; }
        List<DeviceJob> Get(DeviceJob deviceJob);
        DeviceJob Insert(DeviceJob deviceJob);
        DeviceJob Update(DeviceJob deviceJob);
        DeviceJob Delete(DeviceJob deviceJob);
    }

    public interface IGeometryService
    {
        UserIdentity User { get; set; }
        List<Geometry> Get(Geometry geometry);
        Geometry Insert(Geometry geometry);
        Geometry Update(Geometry geometry);
        Geometry Delete(Geometry geometry);
    }

    public interface IIlluminantService
    {
        UserIdentity User { get; set; }
        List<Illuminant> Get(Illuminant illuminant);
        Illuminant Insert(Illuminant illuminant);
        Illuminant Update(Illuminant illuminant);
        Illuminant Delete(Illuminant illuminant);
    }

    public interface IInstrumentAreaService
    {
        UserIdentity User { get; set; }
        List<InstrumentArea> Get(InstrumentArea instrumentArea);
        InstrumentArea Insert(InstrumentArea instrumentArea);
        InstrumentArea Update(InstrumentArea instrumentArea);
        InstrumentArea Delete(InstrumentArea instrumentArea);
    }

    /// <summary>
    /// InstrumentArea, InstrumentConnect, InstrumentList, InstrumentSetting, InstrumentSpeed and
    /// InstrumentSync each have a separate contract with the standard four operations and no extra
    /// members.
    /// </summary>
    public interface IInstrumentConnectService
    {
        UserIdentity User { get; set; }
        List<InstrumentConnect> Get(InstrumentConnect instrumentConnect);
        InstrumentConnect Insert(InstrumentConnect instrumentConnect);
        InstrumentConnect Update(InstrumentConnect instrumentConnect);
        InstrumentConnect Delete(InstrumentConnect instrumentConnect);
    }

    public interface IInstrumentListService
    {
        UserIdentity User { get; set; }
        List<InstrumentList> Get(InstrumentList instrumentList);
        InstrumentList Insert(InstrumentList instrumentList);
        InstrumentList Update(InstrumentList instrumentList);
        InstrumentList Delete(InstrumentList instrumentList);
    }

    public interface IInstrumentSettingService
    {
        UserIdentity User { get; set; }
        List<InstrumentSetting> Get(InstrumentSetting instrumentSetting);
        InstrumentSetting Insert(InstrumentSetting instrumentSetting);
        InstrumentSetting Update(InstrumentSetting instrumentSetting);
        InstrumentSetting Delete(InstrumentSetting instrumentSetting);
    }

    public interface IInstrumentSpeedService
    {
        UserIdentity User { get; set; }
        List<InstrumentSpeed> Get(InstrumentSpeed instrumentSpeed);
        InstrumentSpeed Insert(InstrumentSpeed instrumentSpeed);
        InstrumentSpeed Update(InstrumentSpeed instrumentSpeed);
        InstrumentSpeed Delete(InstrumentSpeed instrumentSpeed);
    }

    public interface IInstrumentSyncService
    {
        UserIdentity User { get; set; }
        List<InstrumentSync> Get(InstrumentSync instrumentSync);
        InstrumentSync Insert(InstrumentSync instrumentSync);
        InstrumentSync Update(InstrumentSync instrumentSync);
        InstrumentSync Delete(InstrumentSync instrumentSync);
    }

    public interface IMeasurementAreaService
    {
        UserIdentity User { get; set; }
        List<MeasurementArea> Get(MeasurementArea measurementArea);
        MeasurementArea Insert(MeasurementArea measurementArea);
        MeasurementArea Update(MeasurementArea measurementArea);
        MeasurementArea Delete(MeasurementArea measurementArea);
    }

    public interface IMeasurementConditionService
    {
        UserIdentity User { get; set; }
        List<MeasurementCondition> Get(MeasurementCondition measurementCondition);
        MeasurementCondition Insert(MeasurementCondition measurementCondition);
        MeasurementCondition Update(MeasurementCondition measurementCondition);
        MeasurementCondition Delete(MeasurementCondition measurementCondition);
    }

    public interface IMeasurementModeMetaDataService
    {
        UserIdentity User { get; set; }
        List<MeasurementModeMetaData> Get(MeasurementModeMetaData measurementModeMetaData);
        MeasurementModeMetaData Insert(MeasurementModeMetaData measurementModeMetaData);
        MeasurementModeMetaData Update(MeasurementModeMetaData measurementModeMetaData);
        MeasurementModeMetaData Delete(MeasurementModeMetaData measurementModeMetaData);
    }

    /// <summary>
    /// This contract declares neither Insert, Update nor Delete, and its Get returns one
    /// MeasurementModeSetting rather than a List. Callers must handle a single object from reads,
    /// and every write goes through Upsert.
    /// </summary>
    public interface IMeasurementModeSettingService
    {
        UserIdentity User { get; set; }
        MeasurementModeSetting Get(MeasurementModeSetting measurementModeSetting);
        /// <summary>
        /// Upsert is the only write declared here; it takes and returns one setting.
        /// </summary>
        MeasurementModeSetting Upsert(MeasurementModeSetting measurementModeSetting);
    }

    public interface IObserverIlluminantMetaDataService
    {
        UserIdentity User { get; set; }
        List<ObserverIlluminantMetaData> Get(ObserverIlluminantMetaData observerIlluminantMetaData);
        ObserverIlluminantMetaData Insert(ObserverIlluminantMetaData observerIlluminantMetaData);
        ObserverIlluminantMetaData Update(ObserverIlluminantMetaData observerIlluminantMetaData);
        ObserverIlluminantMetaData Delete(ObserverIlluminantMetaData observerIlluminantMetaData);
    }

    public interface IObserverService
    {
        UserIdentity User { get; set; }
        List<Observer> Get(Observer observer);
        Observer Insert(Observer observer);
        Observer Update(Observer observer);
        Observer Delete(Observer observer);
    }

    /// <summary>
    /// The parameter name onlineagent is all lower case, unlike the camel-cased names elsewhere.
    /// Only the type OnlineAgent matters to callers of this and the OnlineUser contract below.
    /// </summary>
    public interface IOnlineAgentService
    {
        UserIdentity User { get; set; }
        List<OnlineAgent> Get(OnlineAgent onlineagent);
        OnlineAgent Insert(OnlineAgent onlineagent);
        OnlineAgent Update(OnlineAgent onlineagent);
        OnlineAgent Delete(OnlineAgent onlineagent);
    }

    public interface IOnlineUserService
    {
        UserIdentity User { get; set; }
        List<OnlineUser> Get(OnlineUser onlineUser);
        OnlineUser Insert(OnlineUser onlineUser);
        OnlineUser Update(OnlineUser onlineUser);
        OnlineUser Delete(OnlineUser onlineUser);
    }

    public interface IOpacityService
    {
        UserIdentity User { get; set; }
        List<Opacity> Get(Opacity opacity);
        Opacity Insert(Opacity opacity);
        Opacity Update(Opacity opacity);
        Opacity Delete(Opacity opacity);
    }

    public interface IPageSetupMetaDataService
    {
        UserIdentity User { get; set; }
        List<PageSetupMetaData> Get(PageSetupMetaData pageSetupMetaData);
        PageSetupMetaData Insert(PageSetupMetaData pageSetupMetaData);
        PageSetupMetaData Update(PageSetupMetaData pageSetupMetaData);
        PageSetupMetaData Delete(PageSetupMetaData pageSetupMetaData);
    }

    public interface IParityService
    {
        UserIdentity User { get; set; }
        List<Parity> Get(Parity parity);
        Parity Insert(Parity parity);
        Parity Update(Parity parity);
        Parity Delete(Parity parity);
    }

    /// <summary>
    /// This contract keeps all four standard operations and adds Upsert, so callers can choose
    /// separate Insert and Update calls or one Upsert.
    /// </summary>
    public interface IPeriodicCalibrationSettingService
    {
        UserIdentity User { get; set; }
        List<PeriodicCalibrationSetting> Get(PeriodicCalibrationSetting periodicCalibrationSetting);
        PeriodicCalibrationSetting Insert(PeriodicCalibrationSetting periodicCalibrationSetting);
        PeriodicCalibrationSetting Update(PeriodicCalibrationSetting periodicCalibrationSetting);
        PeriodicCalibrationSetting Delete(PeriodicCalibrationSetting periodicCalibrationSetting);
        /// <summary>
        /// Upsert returns a single PeriodicCalibrationSetting, not a List, matching Insert and
        /// Update rather than Get.
        /// </summary>
        PeriodicCalibrationSetting Upsert(PeriodicCalibrationSetting periodicCalibrationSetting);
    }

    public interface IRemoteSettingService
    {
        UserIdentity User { get; set; }
        List<RemoteSetting> Get(RemoteSetting remoteSetting);
        RemoteSetting Insert(RemoteSetting remoteSetting);
        RemoteSetting Update(RemoteSetting remoteSetting);
        RemoteSetting Delete(RemoteSetting remoteSetting);
        /// <summary>
        /// RemoteSetting also pairs Upsert with Insert and Update. Each of the three takes and
        /// returns one RemoteSetting.
        /// </summary>
        RemoteSetting Upsert(RemoteSetting remoteSetting);
    }

    public interface ISampleDataPropertyService
    {
        UserIdentity User { get; set; }
        List<SampleDataProperty> Get(SampleDataProperty sampleDataProperty);
        SampleDataProperty Insert(SampleDataProperty sampleDataProperty);
        SampleDataProperty Update(SampleDataProperty sampleDataProperty);
        SampleDataProperty Delete(SampleDataProperty sampleDataProperty);
    }

    /// <summary>
    /// Sample and SampleDataProperty are separate contracts, as are Target and TargetDataProperty
    /// below. A property DTO is read and written through its own service, not through its parent's.
    /// </summary>
    public interface ISampleService
    {
        UserIdentity User { get; set; }
        List<Sample> Get(Sample sample);
        Sample Insert(Sample sample);
        Sample Update(Sample sample);
        Sample Delete(Sample sample);
    }

    public interface ISerialPrinterSettingService
    {
        UserIdentity User { get; set; }
        List<SerialPrinterSetting> Get(SerialPrinterSetting serialPrinterSetting);
        SerialPrinterSetting Insert(SerialPrinterSetting serialPrinterSetting);
        SerialPrinterSetting Update(SerialPrinterSetting serialPrinterSetting);
        SerialPrinterSetting Delete(SerialPrinterSetting serialPrinterSetting);
    }

    public interface ISpecularComponentService
    {
        UserIdentity User { get; set; }
        List<SpecularComponent> Get(SpecularComponent specularComponent);
        SpecularComponent Insert(SpecularComponent specularComponent);
        SpecularComponent Update(SpecularComponent specularComponent);
        SpecularComponent Delete(SpecularComponent specularComponent);
    }

    public interface IStartUpOptionMetaDataService
    {
        UserIdentity User { get; set; }
        List<StartUpOptionMetaData> Get(StartUpOptionMetaData startUpOptionMetaData);
        StartUpOptionMetaData Insert(StartUpOptionMetaData startUpOptionMetaData);
        StartUpOptionMetaData Update(StartUpOptionMetaData startUpOptionMetaData);
        StartUpOptionMetaData Delete(StartUpOptionMetaData startUpOptionMetaData);
    }

    public interface IStopBitService
    {
        UserIdentity User { get; set; }
        List<StopBit> Get(StopBit stopBit);
        StopBit Insert(StopBit stopBit);
        StopBit Update(StopBit stopBit);
        StopBit Delete(StopBit stopBit);
    }

    public interface ITargetDataPropertyService
    {
        UserIdentity User { get; set; }
        List<TargetDataProperty> Get(TargetDataProperty targetDataProperty);
        TargetDataProperty Insert(TargetDataProperty targetDataProperty);
        TargetDataProperty Update(TargetDataProperty targetDataProperty);
        TargetDataProperty Delete(TargetDataProperty targetDataProperty);
    }

    public interface ITargetService
    {
        UserIdentity User { get; set; }
        List<Target> Get(Target target);
        Target Insert(Target target);
        Target Update(Target target);
        Target Delete(Target target);
    }

    /// <summary>
    /// TenantConnectionString follows the standard four-operation shape and returns whole DTOs from
    /// every write.
    /// </summary>
    public interface ITenantConnectionStringService
    {
        UserIdentity User { get; set; }
        List<TenantConnectionString> Get(TenantConnectionString tenantConnectionString);
        TenantConnectionString Insert(TenantConnectionString tenantConnectionString);
        TenantConnectionString Update(TenantConnectionString tenantConnectionString);
        TenantConnectionString Delete(TenantConnectionString tenantConnectionString);
    }

    /// <summary>
    /// Both members here return a single TenantContext, and there are no write methods.
    /// </summary>
    public interface ITenantContextService
    {
        UserIdentity User { get; set; }
        TenantContext Get(TenantContext tenantContext);
        /// <summary>
        /// GetDalTenantContext is keyed by a plain string, where most other lookups in this
        /// namespace take a DTO instance. Callers need only the id, not a populated TenantContext.
        /// </summary>
        TenantContext GetDalTenantContext(string tenantId);
    }

    public interface ITenantDetailsService
    {
        UserIdentity User { get; set; }
        /// <summary>
        /// Get returns a Dictionary keyed by string instead of a List. Callers look results up by
        /// key rather than iterate, and since Dictionary keys are unique, two results can't share a
        /// key in one return value.
        /// </summary>
        Dictionary<string, TenantDetails> Get(TenantDetails tenantDetails);
        /// <summary>
        /// The write methods return a single TenantDetails, like the other contracts, even though
        /// Get returns a dictionary.
        /// </summary>
        TenantDetails Insert(TenantDetails tenantDetails);
        TenantDetails Update(TenantDetails tenantDetails);
        TenantDetails Delete(TenantDetails tenantDetails);
    }

    public interface ITenantInstrumentService
    {
        UserIdentity User { get; set; }
        List<TenantInstrument> Get(TenantInstrument tenantInstrument);
        TenantInstrument Insert(TenantInstrument tenantInstrument);
        TenantInstrument Update(TenantInstrument tenantInstrument);
        TenantInstrument Delete(TenantInstrument tenantInstrument);
    }

    public interface ITenantSettingMetaDataService
    {
        UserIdentity User { get; set; }
        List<TenantSettingMetaData> Get(TenantSettingMetaData tenantSettingMetaData);
        TenantSettingMetaData Insert(TenantSettingMetaData tenantSettingMetaData);
        TenantSettingMetaData Update(TenantSettingMetaData tenantSettingMetaData);
        TenantSettingMetaData Delete(TenantSettingMetaData tenantSettingMetaData);
    }

    /// <summary>
    /// TenantSetting is read-only through this contract: one Get that returns a single object, with
    /// no write methods.
    /// </summary>
    public interface ITenantSettingService
    {
        UserIdentity User { get; set; }
        /// <summary>
        /// The result is one TenantSetting rather than a List, so an empty outcome can't be an
        /// empty collection here.
        /// </summary>
        TenantSetting Get(TenantSetting tenantSetting);
    }

    /// <summary>
    /// The parameter name tenantNotification drops the word Tier that the type
    /// TenantTierNotification carries.
    /// </summary>
    public interface ITenantTierNotificationService
    {
        UserIdentity User { get; set; }
        List<TenantTierNotification> Get(TenantTierNotification tenantNotification);
        TenantTierNotification Insert(TenantTierNotification tenantNotification);
        TenantTierNotification Update(TenantTierNotification tenantNotification);
        TenantTierNotification Delete(TenantTierNotification tenantNotification);
    }

    public interface ITenantTierVersionService
    {
        UserIdentity User { get; set; }
        List<TenantTierVersion> Get(TenantTierVersion tenantTierVersion);
        TenantTierVersion Insert(TenantTierVersion tenantTierVersion);
        TenantTierVersion Update(TenantTierVersion tenantTierVersion);
        TenantTierVersion Delete(TenantTierVersion tenantTierVersion);
    }

    /// <summary>
    /// TenantUIConfig is also read-only here, with a single-object Get. Its parameter is named
    /// tenantUIMetaData although the type is TenantUIConfig.
    /// </summary>
    public interface ITenantUIConfigService
    {
        UserIdentity User { get; set; }
        TenantUIConfig Get(TenantUIConfig tenantUIMetaData);
    }

    public interface ITenantUISettingMetaDataService
    {
        UserIdentity User { get; set; }
        List<TenantUISettingMetaData> Get(TenantUISettingMetaData tenantUISetting);
        TenantUISettingMetaData Insert(TenantUISettingMetaData tenantUISetting);
        TenantUISettingMetaData Update(TenantUISettingMetaData tenantUISetting);
        TenantUISettingMetaData Delete(TenantUISettingMetaData tenantUISetting);
    }

    /// <summary>
    /// UserComSetting joins the contracts that offer Upsert next to Insert and Update, each
    /// returning one UserComSetting.
    /// </summary>
    public interface IUserComSettingService
    {
        UserIdentity User { get; set; }
        List<UserComSetting> Get(UserComSetting userComSetting);
        UserComSetting Insert(UserComSetting userComSetting);
        UserComSetting Update(UserComSetting userComSetting);
        UserComSetting Delete(UserComSetting userComSetting);
        UserComSetting Upsert(UserComSetting userComSetting);
    }

    /// <summary>
    /// UserEnvironment has Update and also Patch. Both take and return the whole DTO, so the shown
    /// signature does not limit Patch to a subset of fields.
    /// </summary>
    public interface IUserEnvironmentService
    {
        UserIdentity User { get; set; }
        List<UserEnvironment> Get(UserEnvironment userEnvironment);
        UserEnvironment Insert(UserEnvironment userEnvironment);
        UserEnvironment Update(UserEnvironment userEnvironment);
        UserEnvironment Delete(UserEnvironment userEnvironment);
        /// <summary>
        /// Patch is the only method of this name in the namespace. Other contracts offer Update or
        /// Upsert for changes.
        /// </summary>
        UserEnvironment Patch(UserEnvironment userEnvironment);
    }

    public interface IUserGraphService
    {
        UserIdentity User { get; set; }
        List<UserGraph> Get(UserGraph userGraph);
        UserGraph Insert(UserGraph userGraph);
        UserGraph Update(UserGraph userGraph);
        UserGraph Delete(UserGraph userGraph);
    }

    /// <summary>
    /// The history DTO has its own full four-operation contract, and the status contract below also
    /// accepts it through one extra method.
    /// </summary>
    public interface IUserInstrumentStatusHistoryService
    {
        UserIdentity User { get; set; }
        List<UserInstrumentStatusHistory> Get(UserInstrumentStatusHistory userInstrumentStatusHistory);
        UserInstrumentStatusHistory Insert(UserInstrumentStatusHistory userInstrumentStatusHistory);
        UserInstrumentStatusHistory Update(UserInstrumentStatusHistory userInstrumentStatusHistory);
        UserInstrumentStatusHistory Delete(UserInstrumentStatusHistory userInstrumentStatusHistory);
    }

    public interface IUserInstrumentStatusService
    {
        UserIdentity User { get; set; }
        List<UserInstrumentStatus> Get(UserInstrumentStatus userInstrumentStatus);
        UserInstrumentStatus Insert(UserInstrumentStatus userInstrumentStatus);
        UserInstrumentStatus Update(UserInstrumentStatus userInstrumentStatus);
        UserInstrumentStatus Delete(UserInstrumentStatus userInstrumentStatus);
        /// <summary>
        /// UpdateInstrumentStatusWithHistory takes and returns UserInstrumentStatusHistory, the DTO
        /// of the history contract above, not UserInstrumentStatus. It is declared separately from
        /// this contract's own Update, which takes a status object.
        /// </summary>
        UserInstrumentStatusHistory UpdateInstrumentStatusWithHistory(UserInstrumentStatusHistory userInstrumentStatusHistory);
    }

    public interface IUserLocalizationMetaDataService
    {
        UserIdentity User { get; set; }
        List<UserLocalizationMetaData> Get(UserLocalizationMetaData userLocalizationMetaData);
        UserLocalizationMetaData Insert(UserLocalizationMetaData userLocalizationMetaData);
        UserLocalizationMetaData Update(UserLocalizationMetaData userLocalizationMetaData);
        UserLocalizationMetaData Delete(UserLocalizationMetaData userLocalizationMetaData);
    }

    /// <summary>
    /// Here the DTO type is named User, the same as the UserIdentity property every contract
    /// declares. Inside an implementing class, the bare name User in an expression reaches the
    /// property, so static members of the DTO type would need a qualified name there.
    /// </summary>
    public interface IUserService
    {
        UserIdentity User { get; set; }
        /// <summary>
        /// Get takes and returns the User DTO, while the User property holds a UserIdentity.
        /// Callers should not confuse the two despite the shared name.
        /// </summary>
        List<User> Get(User user);
        User Insert(User user);
        User Update(User user);
        User Delete(User user);
    }

    /// <summary>
    /// UvCut and UvType are separate contracts of the standard shape with no extra members.
    /// </summary>
    public interface IUvCutService
    {
        UserIdentity User { get; set; }
        List<UvCut> Get(UvCut uvCut);
        UvCut Insert(UvCut uvCut);
        UvCut Update(UvCut uvCut);
        UvCut Delete(UvCut uvCut);
    }

    public interface IUvTypeService
    {
        UserIdentity User { get; set; }
        List<UvType> Get(UvType uvType);
        UvType Insert(UvType uvType);
        UvType Update(UvType uvType);
        UvType Delete(UvType uvType);
    }

    /// <summary>
    /// This contract has no Get and no DTO-returning writes, only the User property and one
    /// command.
    /// </summary>
    public interface IVersionProvisioningService
    {
        UserIdentity User { get; set; }
        /// <summary>
        /// Execute is the only member in this namespace that returns bool instead of a DTO, list or
        /// dictionary. The caller learns the outcome only as true or false.
        /// </summary>
        bool Execute(VersionProvision versionProvision);
    }

    /// <summary>
    /// WindowDocument, WindowDocumentDataList and WindowDocumentGraph each have a separate
    /// contract. Working with a window document and its lists or graphs takes calls to more than
    /// one service.
    /// </summary>
    public interface IWindowDocumentDataListService
    {
        UserIdentity User { get; set; }
        List<WindowDocumentDataList> Get(WindowDocumentDataList windowDocumentDataList);
        WindowDocumentDataList Insert(WindowDocumentDataList windowDocumentDataList);
        WindowDocumentDataList Update(WindowDocumentDataList windowDocumentDataList);
        WindowDocumentDataList Delete(WindowDocumentDataList windowDocumentDataList);
    }

    public interface IWindowDocumentGraphService
    {
        UserIdentity User { get; set; }
        List<WindowDocumentGraph> Get(WindowDocumentGraph windowDocumentGraph);
        WindowDocumentGraph Insert(WindowDocumentGraph windowDocumentGraph);
        WindowDocumentGraph Update(WindowDocumentGraph windowDocumentGraph);
        WindowDocumentGraph Delete(WindowDocumentGraph windowDocumentGraph);
    }

    /// <summary>
    /// WindowDocument keeps the plain four-operation shape and closes the namespace.
    /// </summary>
    public interface IWindowDocumentService
    {
        UserIdentity User { get; set; }
        List<WindowDocument> Get(WindowDocument windowDocument);
        WindowDocument Insert(WindowDocument windowDocument);
        WindowDocument Update(WindowDocument windowDocument);
        WindowDocument Delete(WindowDocument windowDocument);
    }
}
