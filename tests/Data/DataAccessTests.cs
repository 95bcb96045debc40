/*
 * Round-trips one calibration record through CalibrationDALProxy. It inserts a COMPLETED WHITE
 * calibration for the configured tenant and user, then reads it back by tenant and ConnectId. It
 * checks that the store assigned an id and a creation date, and that the Selretec.DummyDAL
 * assembly was loaded to serve the calls.
 */
using System;
using Selretec.DataAccessProxy;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Xunit;

namespace Tests.Data
{
    public class DataAccessTests
    {
        [Fact]
        public void CalibrationProxyReachesDummyStoreThroughPluginsLoadedFromBin()
        {
            var tenantId = ConfigurationHelper.GetTenantId();
            // A fresh GUID as ConnectId keeps rows from earlier runs out of the query, so
            // Assert.Single can demand exactly one match.
            var connectId = Guid.NewGuid().ToString();
            var user = new UserIdentity { TenantId = tenantId, UserId = ConfigurationHelper.GetUserId() };
            var inserted = CalibrationDALProxy.Insert(new Calibration { TenantId = tenantId, UserId = user.UserId, ConnectId = connectId, CalibrationType = "WHITE", CalibrationStatus = "COMPLETED" }, user);

            var found = CalibrationDALProxy.Get(new Calibration { TenantId = tenantId, ConnectId = connectId }, user);

            var row = Assert.Single(found);
            Assert.False(string.IsNullOrEmpty(inserted.CalibrationId));
            Assert.Equal(inserted.CalibrationId, row.CalibrationId);
            Assert.Equal("COMPLETED", row.CalibrationStatus);
            Assert.NotNull(row.CreatedDate);
            Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "Selretec.DummyDAL");
        }
    }
}
