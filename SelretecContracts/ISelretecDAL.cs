// Central stores, loaded from the DLL that ActiveStorage names (Selretec.TelroLor). Flat: the loader registers each class under its first interface.
using System.Collections.Generic;
using Selretec.Rest.DTO;
using ServiceStack.OrmLite;

namespace Selretec.ISelretecDAL
{
    /// <summary>
    /// Store for Agent records. Every store in this namespace has the same shape: its own
    /// ConnectionString and OrmLite dialect provider, a Get that takes one entity and returns a
    /// collection, and Insert, Update and Delete that each take and return a single entity.
    /// </summary>
    public interface IAgentDAL
    {
        /// <summary>
        /// ConnectionString and Provider are public get/set properties, so an existing store can be
        /// pointed at another database or SQL dialect. The interface sets no order between setting
        /// them and calling the data methods.
        /// </summary>
        string ConnectionString { get; set; }
        /// <summary>
        /// IOrmLiteDialectProvider is ServiceStack.OrmLite's per-database dialect, which decides
        /// the SQL that OrmLite produces for one database engine.
        /// </summary>
        IOrmLiteDialectProvider Provider { get; set; }
        /// <summary>
        /// Get takes a whole Agent rather than a key and returns a List, so a caller has to handle
        /// zero, one or many Agents in the result.
        /// </summary>
        List<Agent> Get(Agent agent);
        /// <summary>
        /// Insert, Update and Delete each return an Agent instead of void or an affected-row count.
        /// </summary>
        Agent Insert(Agent agent);
        Agent Update(Agent agent);
        /// <summary>
        /// Delete takes the Agent to remove and hands back an Agent. The interface does not say
        /// what happens when no matching record exists.
        /// </summary>
        Agent Delete(Agent agent);
    }

    /// <summary>
    /// Store for ApplicationGraph records. Only the entity type differs from IAgentDAL.
    /// </summary>
    public interface IApplicationGraphDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<ApplicationGraph> Get(ApplicationGraph applicationGraph);
        ApplicationGraph Insert(ApplicationGraph applicationGraph);
        ApplicationGraph Update(ApplicationGraph applicationGraph);
        ApplicationGraph Delete(ApplicationGraph applicationGraph);
    }

    /// <summary>
    /// Store for BaudRate records. BaudRate, Parity, StopBit and DataLength each have their own
    /// store of the same shape, so the typing keeps any one of them from being passed to another's
    /// store.
    /// </summary>
    public interface IBaudRateDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<BaudRate> Get(BaudRate baudRate);
        BaudRate Insert(BaudRate baudRate);
        BaudRate Update(BaudRate baudRate);
        BaudRate Delete(BaudRate baudRate);
    }

    /// <summary>
    /// Store for CalibrationMode records, with the six members common to all stores here.
    /// </summary>
    public interface ICalibrationModeDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<CalibrationMode> Get(CalibrationMode calibrationMode);
        CalibrationMode Insert(CalibrationMode calibrationMode);
        CalibrationMode Update(CalibrationMode calibrationMode);
        CalibrationMode Delete(CalibrationMode calibrationMode);
    }

    /// <summary>
    /// Store for ComType records.
    /// </summary>
    public interface IComTypeDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<ComType> Get(ComType comType);
        ComType Insert(ComType comType);
        ComType Update(ComType comType);
        ComType Delete(ComType comType);
    }

    /// <summary>
    /// Store for DataLength records. It is one of the four separate stores noted at IBaudRateDAL.
    /// </summary>
    public interface IDataLengthDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<DataLength> Get(DataLength dataLength);
        DataLength Insert(DataLength dataLength);
        DataLength Update(DataLength dataLength);
        DataLength Delete(DataLength dataLength);
    }

    /// <summary>
    /// Store for DataListCategory records. DataListCategory, DataListItem and DataListTab are three
    /// separate stores, so a caller that needs all three makes three Get calls, each on that
    /// store's own connection settings.
    /// </summary>
    public interface IDataListCategoryDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<DataListCategory> Get(DataListCategory dataListCategory);
        DataListCategory Insert(DataListCategory dataListCategory);
        DataListCategory Update(DataListCategory dataListCategory);
        DataListCategory Delete(DataListCategory dataListCategory);
    }

    /// <summary>
    /// Store for DataListItem records. See IDataListCategoryDAL for the related stores.
    /// </summary>
    public interface IDataListItemDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<DataListItem> Get(DataListItem dataListItem);
        DataListItem Insert(DataListItem dataListItem);
        DataListItem Update(DataListItem dataListItem);
        DataListItem Delete(DataListItem dataListItem);
    }

    /// <summary>
    /// Store for DataListTab records, the third of the data-list stores.
    /// </summary>
    public interface IDataListTabDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<DataListTab> Get(DataListTab dataListTab);
        DataListTab Insert(DataListTab dataListTab);
        DataListTab Update(DataListTab dataListTab);
        DataListTab Delete(DataListTab dataListTab);
    }

    /// <summary>
    /// Store for DataViewFieldMetaData records.
    /// </summary>
    public interface IDataViewFieldMetaDataDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<DataViewFieldMetaData> Get(DataViewFieldMetaData dataViewFieldMetaData);
        DataViewFieldMetaData Insert(DataViewFieldMetaData dataViewFieldMetaData);
        DataViewFieldMetaData Update(DataViewFieldMetaData dataViewFieldMetaData);
        DataViewFieldMetaData Delete(DataViewFieldMetaData dataViewFieldMetaData);
    }

    /// <summary>
    /// Store for DefaultCapabilityMetaData records. The parameters are named instrumentCapability,
    /// but each is typed DefaultCapabilityMetaData, and the type is what governs what may be
    /// passed.
    /// </summary>
    public interface IDefaultCapabilityMetaDataDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<DefaultCapabilityMetaData> Get(DefaultCapabilityMetaData instrumentCapability);
        DefaultCapabilityMetaData Insert(DefaultCapabilityMetaData instrumentCapability);
        DefaultCapabilityMetaData Update(DefaultCapabilityMetaData instrumentCapability);
        DefaultCapabilityMetaData Delete(DefaultCapabilityMetaData instrumentCapability);
    }

    /// <summary>
    /// Store for DensityWhiteReference records.
    /// </summary>
    public interface IDensityWhiteReferenceDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<DensityWhiteReference> Get(DensityWhiteReference densityWhiteReference);
        DensityWhiteReference Insert(DensityWhiteReference densityWhiteReference);
        DensityWhiteReference Update(DensityWhiteReference densityWhiteReference);
        DensityWhiteReference Delete(DensityWhiteReference densityWhiteReference);
    }

    /// <summary>
    /// Store for Geometry records.
    /// </summary>
    public interface IGeometryDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<Geometry> Get(Geometry geometry);
        Geometry Insert(Geometry geometry);
        Geometry Update(Geometry geometry);
        Geometry Delete(Geometry geometry);
    }

    /// <summary>
    /// Store for Illuminant records.
    /// </summary>
    public interface IIlluminantDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<Illuminant> Get(Illuminant illuminant);
        Illuminant Insert(Illuminant illuminant);
        Illuminant Update(Illuminant illuminant);
        Illuminant Delete(Illuminant illuminant);
    }

    /// <summary>
    /// Store for InstrumentArea records. It is a separate entity and store from
    /// IMeasurementAreaDAL, even though both names end in Area.
    /// </summary>
    public interface IInstrumentAreaDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<InstrumentArea> Get(InstrumentArea instrumentArea);
        InstrumentArea Insert(InstrumentArea instrumentArea);
        InstrumentArea Update(InstrumentArea instrumentArea);
        InstrumentArea Delete(InstrumentArea instrumentArea);
    }

    /// <summary>
    /// Store for InstrumentList records.
    /// </summary>
    public interface IInstrumentListDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<InstrumentList> Get(InstrumentList instrumentList);
        InstrumentList Insert(InstrumentList instrumentList);
        InstrumentList Update(InstrumentList instrumentList);
        InstrumentList Delete(InstrumentList instrumentList);
    }

    /// <summary>
    /// Store for InstrumentSpeed records.
    /// </summary>
    public interface IInstrumentSpeedDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<InstrumentSpeed> Get(InstrumentSpeed instrumentSpeed);
        InstrumentSpeed Insert(InstrumentSpeed instrumentSpeed);
        InstrumentSpeed Update(InstrumentSpeed instrumentSpeed);
        InstrumentSpeed Delete(InstrumentSpeed instrumentSpeed);
    }

    /// <summary>
    /// Store for InstrumentSync records.
    /// </summary>
    public interface IInstrumentSyncDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<InstrumentSync> Get(InstrumentSync instrumentSync);
        InstrumentSync Insert(InstrumentSync instrumentSync);
        InstrumentSync Update(InstrumentSync instrumentSync);
        InstrumentSync Delete(InstrumentSync instrumentSync);
    }

    /// <summary>
    /// Store for MeasurementArea records. See IInstrumentAreaDAL for the other area store.
    /// </summary>
    public interface IMeasurementAreaDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<MeasurementArea> Get(MeasurementArea measurementArea);
        MeasurementArea Insert(MeasurementArea measurementArea);
        MeasurementArea Update(MeasurementArea measurementArea);
        MeasurementArea Delete(MeasurementArea measurementArea);
    }

    /// <summary>
    /// Store for MeasurementCondition records.
    /// </summary>
    public interface IMeasurementConditionDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<MeasurementCondition> Get(MeasurementCondition measurementCondition);
        MeasurementCondition Insert(MeasurementCondition measurementCondition);
        MeasurementCondition Update(MeasurementCondition measurementCondition);
        MeasurementCondition Delete(MeasurementCondition measurementCondition);
    }

    /// <summary>
    /// Store for Observer records.
    /// </summary>
    public interface IObserverDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<Observer> Get(Observer observer);
        Observer Insert(Observer observer);
        Observer Update(Observer observer);
        Observer Delete(Observer observer);
    }

    /// <summary>
    /// Store for OnlineAgent records. It is a separate entity and store from Agent in IAgentDAL, so
    /// writing through one store does not touch the other's interface.
    /// </summary>
    public interface IOnlineAgentDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<OnlineAgent> Get(OnlineAgent onlineAgent);
        OnlineAgent Insert(OnlineAgent onlineAgent);
        OnlineAgent Update(OnlineAgent onlineAgent);
        OnlineAgent Delete(OnlineAgent onlineAgent);
    }

    /// <summary>
    /// Store for OnlineUser records, separate from IUserDAL. Get's parameter is named onlineUser
    /// while Insert, Update and Delete name theirs user; all four are typed OnlineUser.
    /// </summary>
    public interface IOnlineUserDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<OnlineUser> Get(OnlineUser onlineUser);
        OnlineUser Insert(OnlineUser user);
        OnlineUser Update(OnlineUser user);
        OnlineUser Delete(OnlineUser user);
    }

    /// <summary>
    /// Store for Opacity records.
    /// </summary>
    public interface IOpacityDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<Opacity> Get(Opacity opacity);
        Opacity Insert(Opacity opacity);
        Opacity Update(Opacity opacity);
        Opacity Delete(Opacity opacity);
    }

    /// <summary>
    /// Store for Parity records, one of the four separate stores noted at IBaudRateDAL.
    /// </summary>
    public interface IParityDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<Parity> Get(Parity parity);
        Parity Insert(Parity parity);
        Parity Update(Parity parity);
        Parity Delete(Parity parity);
    }

    /// <summary>
    /// Store for SpecularComponent records.
    /// </summary>
    public interface ISpecularComponentDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<SpecularComponent> Get(SpecularComponent specularComponent);
        SpecularComponent Insert(SpecularComponent specularComponent);
        SpecularComponent Update(SpecularComponent specularComponent);
        SpecularComponent Delete(SpecularComponent specularComponent);
    }

    /// <summary>
    /// Store for StopBit records.
    /// </summary>
    public interface IStopBitDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<StopBit> Get(StopBit stopBit);
        StopBit Insert(StopBit stopBit);
        StopBit Update(StopBit stopBit);
        StopBit Delete(StopBit stopBit);
    }

    /// <summary>
    /// Store for TenantConnectionString records. The store's own ConnectionString property is the
    /// database this store reads and writes; the TenantConnectionString entities are the data it
    /// holds, and this interface does not link the two.
    /// </summary>
    public interface ITenantConnectionStringDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        /// <summary>
        /// Get returns a plain List here, unlike ITenantDetailsDAL, so matching several tenant
        /// entries needs a search of the list.
        /// </summary>
        List<TenantConnectionString> Get(TenantConnectionString tenantConnectionString);
        TenantConnectionString Insert(TenantConnectionString tenantConnectionString);
        TenantConnectionString Update(TenantConnectionString tenantConnectionString);
        TenantConnectionString Delete(TenantConnectionString tenantConnectionString);
    }

    /// <summary>
    /// Store for TenantDetails records. Unlike every other store here, its Get returns a Dictionary
    /// keyed by string, so results are looked up by key and no two results can share a key.
    /// </summary>
    public interface ITenantDetailsDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        /// <summary>
        /// Reading a key that is absent from the returned Dictionary through its indexer throws
        /// KeyNotFoundException; TryGetValue or ContainsKey avoids that. The enumeration order of a
        /// .NET Dictionary is not defined, so callers that need ordered results must sort them
        /// themselves.
        /// </summary>
        Dictionary<string, TenantDetails> Get(TenantDetails tenantDetails);
        TenantDetails Insert(TenantDetails tenantDetails);
        TenantDetails Update(TenantDetails tenantDetails);
        TenantDetails Delete(TenantDetails tenantDetails);
    }

    /// <summary>
    /// Store for TenantInstrument records.
    /// </summary>
    public interface ITenantInstrumentDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<TenantInstrument> Get(TenantInstrument tenantInstrument);
        TenantInstrument Insert(TenantInstrument tenantInstrument);
        TenantInstrument Update(TenantInstrument tenantInstrument);
        TenantInstrument Delete(TenantInstrument tenantInstrument);
    }

    /// <summary>
    /// Store for TenantSettingMetaData records. The interface name drops MetaData, but every member
    /// uses TenantSettingMetaData.
    /// </summary>
    public interface ITenantSettingDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<TenantSettingMetaData> Get(TenantSettingMetaData tenantSettingMetaData);
        TenantSettingMetaData Insert(TenantSettingMetaData tenantSettingMetaData);
        TenantSettingMetaData Update(TenantSettingMetaData tenantSettingMetaData);
        TenantSettingMetaData Delete(TenantSettingMetaData tenantSettingMetaData);
    }

    /// <summary>
    /// Store for TenantTierNotification records. The parameters are named tenantNotification but
    /// typed TenantTierNotification.
    /// </summary>
    public interface ITenantTierNotificationDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<TenantTierNotification> Get(TenantTierNotification tenantNotification);
        TenantTierNotification Insert(TenantTierNotification tenantNotification);
        TenantTierNotification Update(TenantTierNotification tenantNotification);
        TenantTierNotification Delete(TenantTierNotification tenantNotification);
    }

    /// <summary>
    /// Store for TenantTierVersion records. BackEndExample creates one through
    /// TenantTierVersionDALProxy with TenantId, TierCode, VersionId, DeploymentType, InputUrlPath
    /// and DllPath set, then reads Id, VersionId and DllPath from the returned entity.
    /// </summary>
    public interface ITenantTierVersionDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<TenantTierVersion> Get(TenantTierVersion tenantTierVersion);
        TenantTierVersion Insert(TenantTierVersion tenantTierVersion);
        TenantTierVersion Update(TenantTierVersion tenantTierVersion);
        TenantTierVersion Delete(TenantTierVersion tenantTierVersion);
    }

    /// <summary>
    /// Store for TenantUISettingMetaData records. Like ITenantSettingDAL, the interface name omits
    /// MetaData.
    /// </summary>
    public interface ITenantUISettingDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<TenantUISettingMetaData> Get(TenantUISettingMetaData tenantUISettingMetaData);
        TenantUISettingMetaData Insert(TenantUISettingMetaData tenantUISettingMetaData);
        TenantUISettingMetaData Update(TenantUISettingMetaData tenantUISettingMetaData);
        TenantUISettingMetaData Delete(TenantUISettingMetaData tenantUISettingMetaData);
    }

    /// <summary>
    /// Store for User records. BackEndExample sets TenantId, UserName and Password on the User it
    /// inserts through UserDALProxy.
    /// </summary>
    public interface IUserDAL
    {
        string ConnectionString { get; set; }
        /// <summary>
        /// The fully qualified name is the same IOrmLiteDialectProvider type that the other stores
        /// reach through the using directive.
        /// </summary>
        ServiceStack.OrmLite.IOrmLiteDialectProvider Provider { get; set; }
        List<User> Get(User user);
        User Insert(User user);
        User Update(User user);
        User Delete(User user);
    }

    /// <summary>
    /// Store for UserEnvironment records. Its provider type is also written fully qualified.
    /// </summary>
    public interface IUserEnvironmentDAL
    {
        string ConnectionString { get; set; }
        ServiceStack.OrmLite.IOrmLiteDialectProvider Provider { get; set; }
        List<UserEnvironment> Get(UserEnvironment userEnvironment);
        UserEnvironment Insert(UserEnvironment userEnvironment);
        UserEnvironment Update(UserEnvironment userEnvironment);
        UserEnvironment Delete(UserEnvironment userEnvironment);
    }

    /// <summary>
    /// Store for UvCut records.
    /// </summary>
    public interface IUvCutDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<UvCut> Get(UvCut uvCut);
        UvCut Insert(UvCut uvCut);
        UvCut Update(UvCut uvCut);
        UvCut Delete(UvCut uvCut);
    }

    /// <summary>
    /// Store for UvType records, the last store of the common shape.
    /// </summary>
    public interface IUvTypeDAL
    {
        string ConnectionString { get; set; }
        IOrmLiteDialectProvider Provider { get; set; }
        List<UvType> Get(UvType uvType);
        UvType Insert(UvType uvType);
        UvType Update(UvType uvType);
        UvType Delete(UvType uvType);
    }
}
