/*
 * Extracts versioned DAL plugin packages to disk and drops cached tenant containers so they are
 * rebuilt from the new files. Execute chooses the scope. With no argument, every active DAL tier
 * version is processed; otherwise only the versions matching the given id, tenant, version and
 * optional status are processed. Both paths hand the list to UnZipDll, which holds the global
 * versioning lock for the whole run.
 */
using Selretec.IDataAccessServiceContract;
using Selretec.Rest.DTO;
using Ionic.Zip;
using Selretec.Rest;
using Selretec.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Selretec.DataAccessCore
{
    public class VersionProvisioningService : IVersionProvisioningService
    {
        public UserIdentity User
        {
            get;
            set;
        }

        public static bool DoVersioning()
        {
            try
            {
                TenantTierVersionService TenantTierVersion_ServiceObj = new TenantTierVersionService();
                TenantTierVersion TenantTierVersionObj = new TenantTierVersion();
                TenantTierVersionObj.TierCode = "DAL";
                TenantTierVersionObj.Status = true;
                // Only TierCode and Status are set and no tenant is given, so the query is not
                // narrowed to one tenant.
                var dicTenantTierVersion = TenantTierVersion_ServiceObj.Get(TenantTierVersionObj);

                UnZipDll(dicTenantTierVersion);
                return true;
            }
            catch (Exception)
            {
                // Exceptions pass to the caller unchanged, including the ArgumentException for an
                // empty version list.
                throw;
            }
        }


        public static bool DoVersioningForTenant(VersionProvision versionProvision)
        {
            try
            {
                TenantTierVersionService TenantTierVersion_ServiceObj = new TenantTierVersionService();
                TenantTierVersion TenantTierVersionObj = new TenantTierVersion();
                TenantTierVersionObj.Id = versionProvision.Id;
                TenantTierVersionObj.TierCode = "DAL";
                TenantTierVersionObj.TenantId = versionProvision.TenantId;
                TenantTierVersionObj.VersionId = versionProvision.VersionId;
                // Status is added to the filter only when the caller supplied one.
                if (versionProvision.VersionStatus != null)
                    TenantTierVersionObj.Status = versionProvision.VersionStatus.Value;
                var dicTenantTierVersion = TenantTierVersion_ServiceObj.Get(TenantTierVersionObj);

                UnZipDll(dicTenantTierVersion);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// A null argument means all tenants. Success returns true, and failures surface as
        /// exceptions rather than as false.
        /// </summary>
        public bool Execute(VersionProvision versionProvision)
        {
            bool status = false;
            if (versionProvision != null)
            {
                status = DoVersioningForTenant(versionProvision);
            }
            else
            {
                status = DoVersioning();
            }
            return status;
        }

        private static void UnZipDll(List<TenantTierVersion> dicTenantTierVersion)
        {
            #region 
            // A null or empty list is an error, so a filter that matches nothing makes Execute
            // throw.
            if (dicTenantTierVersion == null || dicTenantTierVersion.Count <= 0)
            {
                throw new ArgumentException("TenantTierVersion not Available");
            }
            #endregion
            var lstPath = new List<string>();
            lock (GlobalVariables.VersioningLock)
            {
                foreach (var item in dicTenantTierVersion)
                {
                    // The target folder is the app base directory plus dllplugins, the version id
                    // and the item's DllPath.
                    var dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dllplugins", item.VersionId, item.DllPath);
                    // This key joins the target folder and the package source, so each package is
                    // extracted once per run. For example, with two tenants on the same version
                    // and package, the first extracts and drops its container, and the second only
                    // drops its container.
                    var PathWithMachineName = dllPath + "|" + item.InputUrlPath;
                    if (!lstPath.Contains(PathWithMachineName))
                    {
                        // Removal and extraction both run under the lock on
                        // ServiceLocator.AllContainer, in addition to the versioning lock.
                        lock (ServiceLocator.AllContainer)
                        {
                            if (ServiceLocator.AllContainer.ContainsKey(item.TenantId))
                            {
                                SimpleInjector.Container tenantContainer;
                                ServiceLocator.AllContainer.TryRemove(item.TenantId, out tenantContainer);
                            }
                            lstPath.Add(PathWithMachineName);
                            // Only packages of deployment type FolderPath are extracted: the zip
                            // at InputUrlPath is read and existing files are overwritten. Other
                            // types only have their container dropped.
                            if (item.DeploymentType == "FolderPath")
                            {
                                using (ZipFile zip = Ionic.Zip.ZipFile.Read(item.InputUrlPath))
                                {
                                    foreach (ZipEntry ent in zip)
                                    {
                                        ent.Extract(dllPath, ExtractExistingFileAction.OverwriteSilently);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The package was already extracted in this run; this tenant's container
                        // still has to be dropped so it is rebuilt from the new files.
                        lock (ServiceLocator.AllContainer)
                        {
                            SimpleInjector.Container tenantContainer;
                            ServiceLocator.AllContainer.TryRemove(item.TenantId, out tenantContainer);
                        }
                    }
                }
            }
        }
    }
}
