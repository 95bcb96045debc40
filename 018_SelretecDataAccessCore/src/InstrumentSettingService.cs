/*
 * Reads and writes InstrumentSetting records in the database of the tenant each record names.
 * Every method repeats one sequence. It looks up a TenantContext from the record's TenantId and
 * stores it in TContext. It then gets from ServiceLocator an IInstrumentSettingDAL matched to that
 * tenant's provider name and tier version. It gives the DAL the tenant connection string and a
 * dialect provider derived from the same provider name. Last, it calls the DAL method of the same
 * name and returns its result. The only state kept between calls is TContext, which each call
 * replaces.
 */
using System.Collections.Generic;
using Selretec.Rest.DTO;
using Selretec.IDataAccessServiceContract;
using Selretec.Utilities;
using SimpleInjector;
using Selretec.ISelretecDAL;
using Selretec.IDAL;
using ServiceStack.OrmLite;

namespace Selretec.DataAccessCore
{
    public class InstrumentSettingService : IInstrumentSettingService
    {
        public UserIdentity User { get; set; }

        public TenantContext TContext { get; set; }

        public List<InstrumentSetting> Get(InstrumentSetting instrumentSetting)
        {
            // Resolving per call lets one service instance handle records from several tenants,
            // with each record's TenantId deciding its database.
            TContext = new TenantContextService().GetDalTenantContext(instrumentSetting.TenantId);

            // The cast to IInstrumentSettingDAL throws InvalidCastException when the located
            // instance is of another type.
            var instrumentSettingDAL = (IInstrumentSettingDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IInstrumentSettingDAL));

            instrumentSettingDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            // Helper.GetDBProvider must return an IOrmLiteDialectProvider or this cast throws.
            // Both settings are made before the DAL call, since that call receives only the
            // record.
            instrumentSettingDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var instrumentattr = instrumentSettingDAL.Get(instrumentSetting);
            return instrumentattr;

        }

        public InstrumentSetting Insert(InstrumentSetting instrumentSetting)
        {
            TContext = new TenantContextService().GetDalTenantContext(instrumentSetting.TenantId);

            var instrumentSettingDAL = (IInstrumentSettingDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IInstrumentSettingDAL));

            instrumentSettingDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            instrumentSettingDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            // The DAL's result is returned without further processing.
            var instrattr = instrumentSettingDAL.Insert(instrumentSetting);
            return instrattr;

        }

        public InstrumentSetting Update(InstrumentSetting instrumentSetting)
        {
            TContext = new TenantContextService().GetDalTenantContext(instrumentSetting.TenantId);

            var instrumentSettingDAL = (IInstrumentSettingDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IInstrumentSettingDAL));

            instrumentSettingDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            instrumentSettingDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var instrattr = instrumentSettingDAL.Update(instrumentSetting);
            return instrattr;

        }

        public InstrumentSetting Delete(InstrumentSetting instrumentSetting)
        {
            TContext = new TenantContextService().GetDalTenantContext(instrumentSetting.TenantId);

            var instrumentSettingDAL = (IInstrumentSettingDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IInstrumentSettingDAL));

            instrumentSettingDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            instrumentSettingDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);
            var instrattr = instrumentSettingDAL.Delete(instrumentSetting);
            return instrattr;

        }
    }
}
