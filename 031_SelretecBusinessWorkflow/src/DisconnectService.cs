/*
 * Disconnects the current user's instrument by closing its serial/COM port through the
 * communication proxy, then marks the matching connection record as disconnected in the data
 * store. The steps run strictly in order: if closing the port reports a failure, an exception is
 * thrown before any record is touched. The caller gets back the same settings object, with a fresh
 * response dictionary holding the updated connection record and an OK communication status.
 */
using Selretec.CommunicationProxy;
using Selretec.DataAccessProxy;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selretec.BusinessWorkflow
{
    public class DisconnectService
    {
        private UserIdentity myUserIdentity;

        public FunctionalitySetting Execute(FunctionalitySetting functionalitySetting)
        {
            this.myUserIdentity = functionalitySetting.User;

            // A new dictionary replaces any earlier response, so the two Add calls below cannot
            // collide with existing keys.
            functionalitySetting.ReturnResponse = new Dictionary<string, object>();

            UserComSetting userComSetting = new UserComSetting();
            userComSetting.ComSettings = new Dictionary<string, string>();
            userComSetting.ComSettings.Add("IDS_COMPORT", this.myUserIdentity.ComPort);

            userComSetting = UserComSettingCommProxy.CloseComSeting(userComSetting, this.myUserIdentity);
            if (!string.IsNullOrEmpty(userComSetting.FailMessage))
            {
                // Any non-empty fail message aborts the disconnect here, leaving the stored
                // connection status unchanged.
                throw new ArgumentException(userComSetting.FailMessage);
            }

            InstrumentConnect instrumentConnect = new InstrumentConnect();
            instrumentConnect.TenantId = this.myUserIdentity.TenantId;
            instrumentConnect.InstrumentConnectId = this.myUserIdentity.ConnectId;
            List<InstrumentConnect> instrumentConnectList = InstrumentConnectDALProxy.Get(instrumentConnect, this.myUserIdentity);

            // First throws InvalidOperationException when no record matches this tenant and
            // connect id.
            instrumentConnect = instrumentConnectList.First();
            instrumentConnect.ConnectStatus = "IDS_CONNSTATUS_DISCONNECTED";
            instrumentConnect.UpdatedBy = this.myUserIdentity.UserId;

            InstrumentConnectDALProxy.Update(instrumentConnect, this.myUserIdentity);

            ViewCommunicationStatus viewCommunicationStatus = new ViewCommunicationStatus();
            viewCommunicationStatus.CommunicationErrorCode = "IDS_MS_OK00";

            functionalitySetting.ReturnResponse.Add("IDS_OBJ_CONNECT", instrumentConnect);
            functionalitySetting.ReturnResponse.Add("IDS_OBJ_VIEW_COMM_STATUS", viewCommunicationStatus);
            return functionalitySetting;
        }
    }
}
