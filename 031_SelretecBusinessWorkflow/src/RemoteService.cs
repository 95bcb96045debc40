/*
 * Switches a device's remote mode around device jobs, using two channels: the communication proxy
 * that talks to the device and a rule engine workflow. LockRemote disables the device first and
 * then runs the disable workflow. UnlockRemote does the reverse: it runs the enable workflow first
 * and then enables the device. Both public methods store the caller's identity in a field before
 * calling the private helpers, which read it from there. Exceptions are logged and swallowed,
 * except when the job being processed is itself the matching remote-mode request.
 */
using Selretec.RuleEngineProxy;
using System;
using Selretec.Rest.DTO;
using Selretec.CommunicationProxy;
using Selretec.Utilities;

namespace Selretec.BusinessWorkflow
{
    public class RemoteService
    {
        private UserIdentity myUserIdentity;

        public void LockRemote(UserIdentity userIdentity, DeviceJob devicejob)
        {
            // Connect jobs skip locking altogether, and the identity field is left as it was.
            if (devicejob.FunctionalityName == "DEVICE_CONNECT")
            {
                return;
            }
            this.myUserIdentity = userIdentity;

            try
            {
                if (devicejob.InputSettings.ContainsKey("IDS_OBJ_REMOTECOMMAND") && devicejob.InputSettings["IDS_OBJ_REMOTECOMMAND"] != null)
                {
                    // If the stored value is not a RemoteCommand, the cast yields null. The
                    // property access on the next line then throws, and the catch below handles
                    // it.
                    RemoteCommand remoteCommand = devicejob.InputSettings["IDS_OBJ_REMOTECOMMAND"] as RemoteCommand;
                    // Disabling happens only when remote is currently enabled and the device
                    // supports it. Otherwise the job runs without any remote-mode change.
                    if (remoteCommand.IsRemoteEnable && remoteCommand.IsRemoteAvailableForDevice)
                    {
                        this.DisableRemote(remoteCommand);
                        RuleEngineWorkflowProxy.Execute(userIdentity, "REMOTE_MODE_DISABLE", devicejob.InputSettings);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Exception while executing LockRemote"), ex);
                // Failures are propagated only for an explicit disable request. For every other
                // job type the lock is treated as best effort and processing continues.
                if (devicejob.FunctionalityName == "REMOTE_MODE_DISABLE")
                {
                    throw ex;
                }
            }
        }

        public void UnlockRemote(UserIdentity userIdentity, DeviceJob devicejob)
        {
            // Unlocking is skipped after disconnect, connect or disable jobs, and when the
            // identity has no instrument id.
            if (devicejob.FunctionalityName == "DEVICE_DISCONNECT" ||
                devicejob.FunctionalityName == "DEVICE_CONNECT" ||
                devicejob.FunctionalityName == "REMOTE_MODE_DISABLE" ||
                string.IsNullOrEmpty(userIdentity.InstrumentId))
            {
                return;
            }
            this.myUserIdentity = userIdentity;

            try
            {
                if (devicejob.InputSettings.ContainsKey("IDS_OBJ_REMOTECOMMAND") && devicejob.InputSettings["IDS_OBJ_REMOTECOMMAND"] != null)
                {
                    RemoteCommand remoteCommand = devicejob.InputSettings["IDS_OBJ_REMOTECOMMAND"] as RemoteCommand;

                    // An explicit enable request forces the flag on, so the device is enabled even
                    // if the command arrived with remote off. The device must still report remote
                    // as available.
                    if (devicejob.FunctionalityName == "REMOTE_MODE_ENABLE")
                    {
                        remoteCommand.IsRemoteEnable = true;
                    }

                    if (remoteCommand.IsRemoteEnable && remoteCommand.IsRemoteAvailableForDevice)
                    {
                        RuleEngineWorkflowProxy.Execute(userIdentity, "REMOTE_MODE_ENABLE", devicejob.InputSettings);
                        EnableRemote(remoteCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Exception while executing UnlockRemote"), ex);
                if (devicejob.FunctionalityName == "REMOTE_MODE_ENABLE")
                {
                    throw ex;
                }
            }
        }

        private RemoteCommand EnableRemote(RemoteCommand remoteCommand)
        {
            remoteCommand = RemoteCommProxy.EnableRemote(remoteCommand, this.myUserIdentity);
            if (!string.IsNullOrEmpty(remoteCommand.ErrorMessage))
            {
                // If the device rejects enabling, the disable workflow is run with null input
                // settings.
                RuleEngineWorkflowProxy.Execute(this.myUserIdentity, "REMOTE_MODE_DISABLE", null);
            }
            return remoteCommand;
        }

        private RemoteCommand DisableRemote(RemoteCommand remoteCommand)
        {
            remoteCommand = RemoteCommProxy.DisableRemote(remoteCommand, this.myUserIdentity);
            return remoteCommand;
        }
    }
}
