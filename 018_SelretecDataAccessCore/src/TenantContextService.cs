/*
 * Builds a TenantContext for a tenant, holding its details and the connection string to use. Get
 * loads tenant details and matching connection strings in two parallel tasks and waits for both.
 * It then rejects unknown tenants and picks a connection string only when exactly one matches.
 * GetDalTenantContext fixes the lookup to the TenantSetting table connection for the DAL tier. It
 * reuses the context cached in ContextService when that context belongs to the same tenant,
 * instead of calling Get. It then attaches a DAL tier version whose DLL name comes from Helper.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Selretec.Rest;
using Selretec.ContextServices;
using System.Threading.Tasks;

namespace Selretec.DataAccessCore
{

    public class TenantContextService : ITenantContextService
    {
        public UserIdentity User
        {
            get; set;
        }

        /// <summary>
        /// Requires a non-empty TenantId. ConnectionType, ConnectionName and ProviderName on the
        /// input narrow the connection string query, and the other fields are copied into the
        /// result.
        /// </summary>
        public TenantContext Get(TenantContext tenantContext)
        {
            if (string.IsNullOrEmpty(tenantContext.TenantId))
                throw new ArgumentException("TenantId is null in tenantContext");

            TenantContext tenantContextObj = new TenantContext();
            TenantConnectionString tenantConnectionString = null;
            // Never assigned in this method, so the context returned by Get always has a null
            // CurrentTenantTierVersion.
            TenantTierVersion tenantTierVersion = null;
            Dictionary<string, TenantDetails> dicTenantDetail = null;
            List<TenantConnectionString> lstTenantConnectionString = null;

            #region All Service Call in isolated Thread
            List<System.Threading.Tasks.Task> tasks = new List<System.Threading.Tasks.Task>();
            System.Threading.Tasks.TaskFactory factory = new System.Threading.Tasks.TaskFactory();
            #region TenantDetail
            // Both lambdas write to the captured locals above. Reading them is only valid after
            // WaitAll below returns.
            Task task = factory.StartNew(() =>
            {
                try
                {
                    string tenantId = tenantContext.TenantId;
                    TenantDetails tenantDetails = new TenantDetails() { TenantId = tenantId };
                    TenantDetailsService tenantDetails_ServiceObj = new TenantDetailsService();
                    dicTenantDetail = tenantDetails_ServiceObj.Get(tenantDetails);
                }
                catch (Exception ex)
                {
                    // A failure is logged and swallowed, which leaves dicTenantDetail null; the
                    // validation below turns that into an Invalid TenantId exception.
                    Logger.Error("Exception While Loading Tenant Context TenantDetails in DAL ", ex);
                }
            });
            tasks.Add(task);
            #endregion
            #region TenantConnectionString
            Task task1 = factory.StartNew(() =>
            {
                try
                {
                    lstTenantConnectionString = GetTenantConnectionString(tenantContext);
                }
                catch (Exception ex)
                {
                    // A failure here is only logged. The list stays null and the context is
                    // returned with no connection strings.
                    Logger.Error("Exception While Loading Tenant Context ConnectionString in DAL ", ex);
                }
            });
            tasks.Add(task1);
            #endregion
            Task.WaitAll(tasks.ToArray());
            #endregion

            #region Validation TenantDetail
            // A null result and an empty dictionary are both treated as an unknown tenant. Only
            // the first entry of the dictionary is used.
            if (dicTenantDetail == null)
                throw new ArgumentException(string.Format("Invalid TenantId - {0}", tenantContext.TenantId));

            TenantDetails tenantDetail = dicTenantDetail.Values.FirstOrDefault();
            if (tenantDetail == null)
                throw new ArgumentException(string.Format("Invalid TenantId - {0}", tenantContext.TenantId));

            // Exactly one match is required. With zero matches, or with two or more (for example
            // two rows sharing the same type and name), CurrentTenantConnectionString stays null
            // while the full list is still returned.
            if (lstTenantConnectionString != null && lstTenantConnectionString.Count == 1)
                tenantConnectionString = lstTenantConnectionString.First();
            #endregion

            #region Setting TenantContext
            tenantContextObj.TenantId = tenantContext.TenantId;
            tenantContextObj.ConnectionName = tenantContext.ConnectionName;
            tenantContextObj.ConnectionType = tenantContext.ConnectionType;
            tenantContextObj.TierCode = tenantContext.TierCode;
            tenantContextObj.VersionId = tenantContext.VersionId;
            tenantContextObj.TenantDetails = tenantDetail;
            tenantContextObj.TenantAllConnectionStrings = lstTenantConnectionString;
            tenantContextObj.CurrentTenantConnectionString = tenantConnectionString;
            tenantContextObj.CurrentTenantTierVersion = tenantTierVersion;
            #endregion
            return tenantContextObj;
        }


        public TenantContext GetDalTenantContext(string tenantId)
        {
            TenantContext tenantContextDAL = new TenantContext();
            tenantContextDAL.TenantId = tenantId;
            tenantContextDAL.ConnectionType = "Table";
            tenantContextDAL.ConnectionName = "TenantSetting";
            tenantContextDAL.TierCode = "DAL";
            // The cache is used only when the context held in ContextService has the same tenant
            // id. In that case its already loaded details and connection strings are reused
            // without a database call.
            if (ContextService.UserTenantContext != null && ContextService.UserTenantContext.TenantId == tenantId)
            {
                tenantContextDAL = GetFromContextService(tenantContextDAL);
            }
            else
            {
                // On a miss, the context is loaded and stored under a new UserIdentity in
                // ContextService, replacing any identity held there.
                tenantContextDAL = Get(tenantContextDAL);
                ContextService.UserIdentityObj = new UserIdentity();
                ContextService.UserIdentityObj.UserTenantContext = tenantContextDAL;
            }
            // The tier version is built here rather than loaded, with TierCode DAL and the storage
            // DLL name from Helper. It overwrites any value the context already had.
            tenantContextDAL.CurrentTenantTierVersion = new TenantTierVersion();
            tenantContextDAL.CurrentTenantTierVersion.TenantId = tenantId;
            tenantContextDAL.CurrentTenantTierVersion.TierCode = "DAL";
            tenantContextDAL.CurrentTenantTierVersion.DllName = Helper.GetTenantStorageDllName();
            // Throws when no single connection string matched, such as when the TenantSetting row
            // is missing or duplicated.
            if (tenantContextDAL.CurrentTenantConnectionString == null)
                throw new ArgumentException("TenantConnectionString is null in tenantContext For DAL");

            if (tenantContextDAL.CurrentTenantTierVersion == null)
                throw new ArgumentException("TenantModuleVersion is null in tenantContext For DAL");

            return tenantContextDAL;
        }


        private static List<TenantTierVersion> GetTenantTierVersion(TenantContext tenantContext)
        {
            TenantTierVersionService tenantTierVersion_ServiceObj = new TenantTierVersionService();
            TenantTierVersion tenantTierVersion = new TenantTierVersion() { TierCode = tenantContext.TierCode, TenantId = tenantContext.TenantId, VersionId = tenantContext.VersionId, Status = true };
            var lstTenantTierVersion = tenantTierVersion_ServiceObj.Get(tenantTierVersion);
            return lstTenantTierVersion;
        }

        private static List<TenantConnectionString> GetTenantConnectionString(TenantContext tenantContext)
        {
            TenantConnectionStringService tenantConnectionString_ServiceObj = new TenantConnectionStringService();
            TenantConnectionString tenantConnectionString = new TenantConnectionString();
            tenantConnectionString.TenantId = tenantContext.TenantId;
            tenantConnectionString.ConnectionType = tenantContext.ConnectionType;
            tenantConnectionString.ConnectionName = tenantContext.ConnectionName;
            tenantConnectionString.ProviderName = tenantContext.ProviderName;
            tenantConnectionString.Status = true;
            var lstTenantConnectionString = tenantConnectionString_ServiceObj.Get(tenantConnectionString);
            return lstTenantConnectionString;
        }

        private static TenantContext GetFromContextService(TenantContext tenantContextDAL)
        {
            // Copies the cached details and lists by reference, then applies the same exactly-one
            // rule as Get. The cached strings are filtered by ConnectionType and by
            // ConnectionName, and each filter is applied only when that value is non-empty.
            tenantContextDAL.TenantDetails = ContextService.UserTenantContext.TenantDetails;
            tenantContextDAL.TenantAllConnectionStrings = ContextService.UserTenantContext.TenantAllConnectionStrings;
            tenantContextDAL.TenantAllTierVersions = ContextService.UserTenantContext.TenantAllTierVersions;
            if (tenantContextDAL.TenantAllConnectionStrings != null && tenantContextDAL.TenantAllConnectionStrings.Count > 0)
            {
                var tenantConnectionStrings = tenantContextDAL.TenantAllConnectionStrings.AsEnumerable<TenantConnectionString>();
                if (!string.IsNullOrEmpty(tenantContextDAL.ConnectionType))
                    tenantConnectionStrings = tenantConnectionStrings.Where(lst => lst.ConnectionType == tenantContextDAL.ConnectionType);
                if (!string.IsNullOrEmpty(tenantContextDAL.ConnectionName))
                    tenantConnectionStrings = tenantConnectionStrings.Where(lst => lst.ConnectionName == tenantContextDAL.ConnectionName);
                if (tenantConnectionStrings != null)
                {
                    // Count() enumerates the filtered sequence and First() enumerates it again.
                    // With zero or several matches, the current connection string stays unset.
                    if (tenantConnectionStrings.Count() == 1)
                    {
                        tenantContextDAL.CurrentTenantConnectionString = tenantConnectionStrings.First();
                    }
                }

            }
            return tenantContextDAL;
        }
    }
}
