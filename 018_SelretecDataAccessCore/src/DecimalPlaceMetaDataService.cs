/*
 * Stores per-window decimal place settings for a tenant, keeping each setting's dictionary of
 * values as a JSON string in DecimalPlaceMetaDataValue. Get, Insert, Update and Delete each
 * resolve the tenant context from the record's TenantId into TContext. Each then obtains a
 * tenant-specific IDecimalPlaceMetaDataDAL, sets its connection string and dialect provider, and
 * delegates to it. Get turns the stored JSON into Collections, and Insert and Update turn
 * Collections back into JSON, so callers work with the dictionary. Upsert builds on Get, Insert
 * and Update to merge a list of settings for one tenant, user and window with what is already
 * stored.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Selretec.Utilities;
using Selretec.ISelretecDAL;
using Selretec.IDAL;
using ServiceStack.OrmLite;

namespace Selretec.DataAccessCore
{
    public class DecimalPlaceMetaDataService : IDecimalPlaceMetaDataService
    {
        public UserIdentity User { get; set; }

        public TenantContext TContext { get; set; }

        public List<DecimalPlaceSetting> Get(DecimalPlaceSetting decimalPlaceMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(decimalPlaceMetaData.TenantId);

            var autoNameMetaDataDAL = (IDecimalPlaceMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IDecimalPlaceMetaDataDAL));

            autoNameMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            autoNameMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var decimalPlace = autoNameMetaDataDAL.Get(decimalPlaceMetaData);


            // A null list from the DAL skips parsing and is returned as null; Upsert treats that
            // the same as having no rows.
            if (decimalPlace != null)
            {
                // Each row's stored JSON value is parsed into its own Collections.
                foreach (DecimalPlaceSetting decimalPlaceSetting in decimalPlace)

                    decimalPlaceSetting.Collections = JsonConvert.DeserializeObject<Dictionary<string, string>>(decimalPlaceSetting.DecimalPlaceMetaDataValue);
            }

            return decimalPlace;
        }

        public DecimalPlaceSetting Insert(DecimalPlaceSetting decimalPlaceMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(decimalPlaceMetaData.TenantId);

            var decimalPlaceDAL = (IDecimalPlaceMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IDecimalPlaceMetaDataDAL));

            decimalPlaceDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            decimalPlaceDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            // Collections is serialized only when no JSON string is present, so a caller that sets
            // both keeps its own DecimalPlaceMetaDataValue.
            if (decimalPlaceMetaData.Collections != null && string.IsNullOrEmpty(decimalPlaceMetaData.DecimalPlaceMetaDataValue))
            { decimalPlaceMetaData.DecimalPlaceMetaDataValue = JsonConvert.SerializeObject(decimalPlaceMetaData.Collections); }

            // New rows always go out with UpdatedBy empty and UpdatedDate null, whatever the
            // caller put there.
            decimalPlaceMetaData.UpdatedBy = string.Empty;
            decimalPlaceMetaData.UpdatedDate = null;

            var decimalPlace = decimalPlaceDAL.Insert(decimalPlaceMetaData);
            return decimalPlace;
        }

        public DecimalPlaceSetting Update(DecimalPlaceSetting decimalPlaceMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(decimalPlaceMetaData.TenantId);

            var decimalPlaceDAL = (IDecimalPlaceMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IDecimalPlaceMetaDataDAL));

            decimalPlaceDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            decimalPlaceDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            // Unlike Insert, any non-null Collections replaces the JSON even when
            // DecimalPlaceMetaDataValue is already filled. Rows read through Get carry both, so
            // the dictionary is what gets saved.
            if (decimalPlaceMetaData.Collections != null)
            {
                decimalPlaceMetaData.DecimalPlaceMetaDataValue = JsonConvert.SerializeObject(decimalPlaceMetaData.Collections);
            }
            var decimalPlace = decimalPlaceDAL.Update(decimalPlaceMetaData);
            return decimalPlace;
        }

        public DecimalPlaceSetting Delete(DecimalPlaceSetting decimalPlaceMetaData)
        {
            TContext = new TenantContextService().GetDalTenantContext(decimalPlaceMetaData.TenantId);

            var autoNameMetaDataDAL = (IDecimalPlaceMetaDataDAL)ServiceLocator.GetTenantInstance(
                            TContext.CurrentTenantConnectionString.ProviderName,
                            TContext.CurrentTenantTierVersion, typeof(IDecimalPlaceMetaDataDAL));

            autoNameMetaDataDAL.ConnectionString = TContext.CurrentTenantConnectionString.ConnectionString;
            autoNameMetaDataDAL.Provider = (ServiceStack.OrmLite.IOrmLiteDialectProvider)Helper.GetDBProvider(TContext.CurrentTenantConnectionString.ProviderName);

            var decimalPlace = autoNameMetaDataDAL.Delete(decimalPlaceMetaData);
            return decimalPlace;
        }

        /// <summary>
        /// Merges incoming settings by DataListItemCode. Codes that are both stored and incoming
        /// are updated, incoming codes not yet stored are inserted, and stored codes absent from
        /// the input are left alone. Example: stored A and B with incoming B, C, C gives one Update
        /// for B and one Insert for the first C item.
        /// </summary>
        public DecimalPlaceSettingList Upsert(DecimalPlaceSettingList lstDecimalPlaceSetting)
        {
            // The lookup record carries only TenantId, UserId and WindowId from the list, while
            // Insert and Update later use each item's own TenantId.
            var decimalPlace = new DecimalPlaceSetting();
            decimalPlace.TenantId = lstDecimalPlaceSetting.TenantId;
            decimalPlace.UserId = lstDecimalPlaceSetting.UserId;
            decimalPlace.WindowId = lstDecimalPlaceSetting.WindowId;
            var databasedecimalPlaceSetting = this.Get(decimalPlace);
            // When nothing is stored, every incoming item is inserted, including items that share
            // a code.
            if (databasedecimalPlaceSetting == null || databasedecimalPlaceSetting.Count <= 0)
            {
                foreach (var item in lstDecimalPlaceSetting.DecimalPlaceSettingLst)
                {
                    this.Insert(item);
                }
            }
            else
            {
                var lstducount = databasedecimalPlaceSetting.Select(lst => lst.DataListItemCode).ToList();
                var lstInputductuts = lstDecimalPlaceSetting.DecimalPlaceSettingLst.Select(lst => lst.DataListItemCode).ToList();
                // Intersect and Except yield distinct codes, so each code is handled once. First
                // cannot fail in either loop, because each code was taken from the list it is then
                // searched in.
                var commonItemcode = lstducount.Intersect(lstInputductuts).ToList();
                foreach (var item in commonItemcode)
                {
                    // The stored row read by Get is the one updated, keeping all its fields except
                    // Collections. Collections takes the value from the first incoming item with
                    // the same code, and Update then converts it to JSON.
                    var ducObj = databasedecimalPlaceSetting.Where(lst => lst.DataListItemCode == item).First();
                    ducObj.Collections = lstDecimalPlaceSetting.DecimalPlaceSettingLst.Where(lst => lst.DataListItemCode == item).First().Collections;
                    this.Update(ducObj);
                }
                var diffdets = lstInputductuts.Except(lstducount).ToList();
                foreach (var item in diffdets)
                {
                    var ducObj = lstDecimalPlaceSetting.DecimalPlaceSettingLst.Where(lst => lst.DataListItemCode == item).First();
                    this.Insert(ducObj);
                }
            }
            // The input list is returned as given; results of the Insert and Update calls are not
            // collected.
            return lstDecimalPlaceSetting;

        }
    }

}
