/*
 * Checks the data-access proxies against one tenant's store. It covers a second upsert replacing
 * the first row, status history updating the current status, the newest calibration being picked,
 * and decimal-place rows each parsing their own stored JSON. The tests reach the data and business
 * tiers' per-tenant container maps and versioning locks by reflection. They replace or drop a
 * tenant's container, or hold a lock, to see what a lookup does. Each test makes a fresh user id,
 * so its filters match only rows it wrote.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Selretec.DataAccessProxy;
using Selretec.IDAL;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using ServiceStack.OrmLite;
using SimpleInjector;
using Xunit;

namespace Tests.BackEnd
{
    public class DataMendTests
    {
        /// <summary>
        /// Each call gives a new random user id under the configured tenant, so filtering on tenant
        /// and user id matches only this test's rows.
        /// </summary>
        static UserIdentity NewUser()
        {
            return new UserIdentity { TenantId = ConfigurationHelper.GetTenantId(), UserId = Guid.NewGuid().ToString() };
        }

        /// <summary>
        /// First throws when no assembly of that name is loaded yet; each test here makes a proxy
        /// call before looking one up.
        /// </summary>
        static Assembly Loaded(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == name);
        }

        [Fact]
        public void UpsertAndStatusHistoryStoreTheNewValues()
        {
            var user = NewUser();
            var first = UserComSettingDALProxy.Upsert(new UserComSetting { TenantId = user.TenantId, UserId = user.UserId, SettingValue = "{\"ComPort\":\"COM3\"}" }, user);
            // The second upsert for the same tenant and user must change the row the first one
            // made, not add one: Single and the unchanged id check this.
            UserComSettingDALProxy.Upsert(new UserComSetting { TenantId = user.TenantId, UserId = user.UserId, SettingValue = "{\"ComPort\":\"COM7\"}" }, user);

            var setting = Assert.Single(UserComSettingDALProxy.Get(new UserComSetting { TenantId = user.TenantId, UserId = user.UserId }, user));
            Assert.Equal(first.UserComSettingId, setting.UserComSettingId);
            // ComSettings is the parsed form of SettingValue, so the JSON stored by the second
            // upsert reads back as "COM7".
            Assert.Equal("COM7", setting.ComSettings["ComPort"]);

            // Two history writes in turn; Get must then return one current status that reflects
            // only the later serial, "B2".
            foreach (var serial in new[] { "A1", "B2" })
                UserInstrumentStatusDALProxy.UpdateInstrumentStatusWithHistory(new UserInstrumentStatusHistory { TenantId = user.TenantId, UserId = user.UserId, StatusValue = "{\"SerialNo\":\"" + serial + "\"}" }, user);

            var status = Assert.Single(UserInstrumentStatusDALProxy.Get(new UserInstrumentStatus { TenantId = user.TenantId, UserId = user.UserId }, user));
            Assert.Equal("B2", status.InstrumentStatus["SerialNo"]);
        }

        [Fact]
        public void LastCalibrationIsTheNewestOne()
        {
            var user = NewUser();
            // Dates go in out of order (2020, 2024, 2022), so the newest is neither the first nor
            // the last row inserted, and 2024 must still be the one returned.
            foreach (var year in new[] { 2020, 2024, 2022 })
                CalibrationDALProxy.Insert(new Calibration { TenantId = user.TenantId, UserId = user.UserId, CalibrationType = "IDS_CALTYPE_WHITE", CalibrationStatus = "IDS_CALSTATUS_COMPLETED", CalibrationDate = new DateTime(year, 1, 1) }, user);

            var last = CalibrationDALProxy.GetLastCalibrationDate(new Calibration { TenantId = user.TenantId, UserId = user.UserId, CalibrationType = "IDS_CALTYPE_WHITE", CalibrationStatus = "IDS_CALSTATUS_COMPLETED" }, user);

            Assert.Equal(new DateTime(2024, 1, 1), last.CalibrationDate);
        }

        public class TwoRowDecimalPlaceDAL : IDecimalPlaceMetaDataDAL
        {
            public string ConnectionString { get; set; }
            public IOrmLiteDialectProvider Provider { get; set; }
            public List<DecimalPlaceSetting> Get(DecimalPlaceSetting filter)
            {
                return new List<DecimalPlaceSetting>
                {
                    new DecimalPlaceSetting { DataListItemCode = "L", DecimalPlaceMetaDataValue = "{\"Digits\":\"1\"}" },
                    new DecimalPlaceSetting { DataListItemCode = "a", DecimalPlaceMetaDataValue = "{\"Digits\":\"3\"}" },
                };
            }
            public DecimalPlaceSetting Insert(DecimalPlaceSetting setting) { return setting; }
            public DecimalPlaceSetting Update(DecimalPlaceSetting setting) { return setting; }
            public DecimalPlaceSetting Delete(DecimalPlaceSetting setting) { return setting; }
        }

        [Fact]
        public void DecimalPlaceRowsCarryTheirOwnStoredSettings()
        {
            // A tenant of this test's own, whose tenant store is replaced by one holding two rows.
            var user = new UserIdentity { TenantId = Guid.NewGuid().ToString(), UserId = Guid.NewGuid().ToString() };
            // Called once before the swap; the reflective lookup on the next line needs the
            // data-core assembly among the loaded ones.
            DecimalPlaceMetaDataDALProxy.Get(new DecimalPlaceSetting { TenantId = user.TenantId }, user);
            var containers = (ConcurrentDictionary<string, Container>)Loaded("Selretec.DataAccessCore").GetType("Selretec.DataAccessCore.ServiceLocator").GetField("AllContainer").GetValue(null);
            var container = new Container();
            container.Register<IDecimalPlaceMetaDataDAL, TwoRowDecimalPlaceDAL>();
            containers[user.TenantId] = container;

            var filter = new DecimalPlaceSetting { TenantId = user.TenantId };
            var rows = DecimalPlaceMetaDataDALProxy.Get(filter, user);

            // Each row must carry its own parsed Digits, "1" then "3"; if the rows shared one
            // parsed dictionary both would show the same value.
            Assert.Equal(new[] { "1", "3" }, rows.Select(r => r.Collections["Digits"]));
            // The filter passed in stays unparsed: Collections is filled only on the rows that
            // come back.
            Assert.Null(filter.Collections);
        }

        /// <summary>
        /// Runs lookup on a second thread while this thread holds versioningLock. The lookup must
        /// still be running after 500 ms, which shows it is blocked on the lock. whileWaiting runs
        /// while the lock is still held. Once the lock block ends, the lookup must finish within 10
        /// s without throwing. Exceptions are kept in failure because one thrown on the worker
        /// thread would not fail the test.
        /// </summary>
        static void AssertWaitsFor(object versioningLock, ThreadStart lookup, Action whileWaiting = null)
        {
            Exception failure = null;
            var thread = new Thread(() => { try { lookup(); } catch (Exception e) { failure = e; } });
            lock (versioningLock)
            {
                thread.Start();
                Assert.False(thread.Join(500));
                if (whileWaiting != null)
                    whileWaiting();
            }
            Assert.True(thread.Join(10000));
            Assert.Null(failure);
        }

        [Fact]
        public void TenantLookupsWaitForTheVersioningLock()
        {
            var user = NewUser();
            var probe = new Calibration { TenantId = user.TenantId, UserId = user.UserId };
            // Loads the tenant's container so there is one for the versioning step to drop.
            CalibrationDALProxy.Get(probe, user);
            var dataCore = Loaded("Selretec.DataAccessCore");
            // Versioning drops the tenant's container while the lookup waits; the lookup loads it again.
            var dataContainers = (ConcurrentDictionary<string, Container>)dataCore.GetType("Selretec.DataAccessCore.ServiceLocator").GetField("AllContainer").GetValue(null);
            Container dropped;
            // The data tier's VersioningLock is private and static. The container is removed while
            // the lookup is blocked, so after the lock frees the lookup has to load the tenant
            // again rather than reuse a container it held before waiting.
            AssertWaitsFor(dataCore.GetType("Selretec.DataAccessCore.GlobalVariables").GetField("VersioningLock", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null),
                () => CalibrationDALProxy.Get(probe, user), () => dataContainers.TryRemove(user.TenantId, out dropped));

            // The business tier's own tenant locator, with a container already loaded for a tenant.
            Selretec.BusinessProxy.LogOutBALProxy.Process(new LogOut { TenantId = user.TenantId, UserName = "nobody" }, null);
            // The logout call just before goes through the business tier, so its core assembly is
            // loaded when looked up here.
            var businessCore = Loaded("Selretec.BusinessCore");
            var locator = businessCore.GetType("Selretec.BusinessCore.ServiceLocator");
            // Puts a ready container in the business locator's map for the tenant, so
            // GetTenantInstance finds one and does not need to load it.
            var container = new Container();
            container.Register<IDecimalPlaceMetaDataDAL, TwoRowDecimalPlaceDAL>();
            ((ConcurrentDictionary<string, Container>)locator.GetField("AllContainer").GetValue(null))[user.TenantId] = container;
            // Here the lock is public. GetTenantInstance is called by reflection with a version
            // record that holds only the tenant id, plus the interface wanted, and it must also
            // wait. Invoke wraps any exception in TargetInvocationException, which ends up in
            // failure.
            AssertWaitsFor(businessCore.GetType("Selretec.BusinessCore.GlobalVariables").GetField("VersioningLock").GetValue(null),
                () => locator.GetMethod("GetTenantInstance").Invoke(null, new object[] { new TenantTierVersion { TenantId = user.TenantId }, typeof(IDecimalPlaceMetaDataDAL) }));
        }
    }
}
