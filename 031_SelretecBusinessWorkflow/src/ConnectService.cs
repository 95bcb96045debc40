/*
 * Opens the user's chosen serial port, identifies the instrument on it and runs the connect
 * workflow; it also scans the connected ports to list the instruments it can identify. Execute
 * learns the port's instrument type and opens the port. It then queries instrument info under the
 * id "CONNECT", maps the product name to an instrument code and runs the DEVICE_CONNECT rule
 * workflow. For instruments whose type is not "New", it also prepares the remote command from the
 * device capability. GetComDeviceList closes the user's port, probes each "New"-type port by
 * opening, querying and closing it, then reopens the original port. Both methods write
 * InstrumentId and ComInstrumentType on the identity they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selretec.Rest.DTO;
using System.Dynamic;
using Selretec.ContextServices;
using Selretec.CommunicationProxy;
using Selretec.RuleEngineProxy;
using Selretec.Constants;
using Selretec.DataAccessProxy;
using Selretec.Utilities;
using Selretec.InstrumentProxy;
using System.Collections.Concurrent;

namespace Selretec.BusinessWorkflow
{
    public class ConnectService
    {
        /// <summary>
        /// Set at the start of each public method; every proxy call in that method passes it.
        /// </summary>
        private UserIdentity myUserIdentity;

        /// <summary>
        /// deviceJob is only read; the prepared remote command is written into
        /// deviceJobResponse.OutputValue.
        /// </summary>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, ref DeviceJob deviceJob, ref DeviceJobResponse deviceJobResponse)
        {
            List<ResponseDictionary> lstRuleResponseDict;

            myUserIdentity = userIdentity;

            UserComSetting userComSetting = new UserComSetting();

            //To Check Whether Instrument is At Com or USB 
            ComList comList = new ComList();

            // The port list is used here only to copy the instrument type of the user's port; if
            // the port is missing or has an empty type, the identity keeps its current type.
            comList = UserComSettingCommProxy.GetComList(comList, myUserIdentity);

            if (comList != null && comList.ConnectedComPorts != null)
            {
                var comPort = comList.ConnectedComPorts.Where(lst => lst.ComPort == myUserIdentity.ComPort).FirstOrDefault();

                if (comPort != null)
                {
                    if (!string.IsNullOrEmpty(comPort.ComInstrumentType))
                    {
                        myUserIdentity.ComInstrumentType = comPort.ComInstrumentType;
                    }
                }
            }

            userComSetting.ComSettings = new Dictionary<string, string>();
            userComSetting.ComSettings.Add("IDS_COMPORT", myUserIdentity.ComPort);

            userComSetting = UserComSettingCommProxy.OpenComSeting(userComSetting, myUserIdentity);

            // A non-empty FailMessage means the port did not open; the method stops with
            // IDS_MS_COM_ERR before talking to the instrument.
            if (!String.IsNullOrEmpty(userComSetting.FailMessage))
            {
                throw new RuleEngineCommException(userComSetting.FailMessage) { ErrorCode = "IDS_MS_COM_ERR" };
            }

            lstRuleResponseDict = new List<ResponseDictionary>();

            myUserIdentity.InstrumentId = "CONNECT";

            ResponseDictionary instrumentSerialNo = RuleEngineDeviceResponseService.GetInstrumentInfo(myUserIdentity, null);

            // A null reply or one with an error message ends the connect with a communication
            // error.
            if (instrumentSerialNo == null || !string.IsNullOrEmpty(instrumentSerialNo.ErrorMessage))
            {
                throw new RuleEngineCommException("IDS_MS_COM_ERR") { ErrorCode = "IDS_MS_COM_ERR" };
            }

            string instrumentModelProductName = string.Empty;

            string instrumentCode = string.Empty;

            instrumentModelProductName = instrumentSerialNo.Response["ProductName"].ToString();

            // The product name is looked up in the IDS_INSTRUMENTCODE mapping; an empty result
            // stops the method with a plain Exception.
            instrumentCode = InstrumentStringMappingConstant.GetValue("IDS_INSTRUMENTCODE", instrumentModelProductName);

            if (string.IsNullOrEmpty(instrumentCode))
            {
                throw new Exception("Invalid Instrument Code");
            }

            myUserIdentity.InstrumentId = instrumentCode;

            // The workflow runs under the mapped instrument id, and its result is what Execute
            // returns.
            lstRuleResponseDict = RuleEngineWorkflowProxy.Execute(myUserIdentity, "DEVICE_CONNECT", null);

            DeviceCapability deviceCapability = new DeviceCapability();

            // A capability cached in InstrumentContext for this instrument is reused; otherwise it
            // is fetched through the proxy.
            if (InstrumentContext.AllDeviceCapability == null || !InstrumentContext.AllDeviceCapability.ContainsKey(userIdentity.InstrumentId))
            {
                deviceCapability.InstrumentId = userIdentity.InstrumentId;

                deviceCapability.TenantId = userIdentity.TenantId;

                deviceCapability = InstrumentCapabilityInsProxy.GetCapability(deviceCapability, userIdentity);
            }
            else
            {
                deviceCapability = InstrumentContext.AllDeviceCapability[userIdentity.InstrumentId];
            }

            if (myUserIdentity.ComInstrumentType != "New")
            {
                // The as cast gives null when the setting is not a RemoteCommand, and the next
                // line would then throw NullReferenceException.
                RemoteCommand remoteCommand = deviceJob.InputSettings["IDS_OBJ_REMOTECOMMAND"] as RemoteCommand;

                remoteCommand.InstrumentCode = instrumentCode;

                bool functionReceiveFromDevice = false;

                // With no capability entries, functionReceiveFromDevice stays false, and
                // IsRemoteAvailableForDevice keeps the value it came in with.
                if (deviceCapability.Capability != null && deviceCapability.Capability.Count > 0)
                {
                    remoteCommand.IsRemoteAvailableForDevice = Convert.ToBoolean(deviceCapability.Capability["IDS_CAP_REMOTEENABLE"]);

                    functionReceiveFromDevice = Convert.ToBoolean(deviceCapability.Capability["IDS_CAP_REMOTE_SENDRECIEVE"]);
                }

                if (remoteCommand.IsRemoteAvailableForDevice == true)
                {
                    if (functionReceiveFromDevice == true)
                    {
                        // The command is read from the instrument only when both capability flags
                        // are true; a null reply leaves the existing Command in place.
                        RemoteCommand remotecommand = InstrumentInsProxy.GetRemoteCommand(remoteCommand, myUserIdentity);

                        if (remotecommand != null)
                        {
                            remoteCommand.Command = remotecommand.Command;
                        }
                    }
                }

                deviceJobResponse.OutputValue.Add("IDS_OBJ_REMOTECOMMAND", remoteCommand);
            }

            return lstRuleResponseDict;

        }

        /// <summary>
        /// Returns one ResponseDictionary per identified instrument, keyed by port with the value
        /// "code(serial)", for example port "COM3" to "X(123)".
        /// </summary>
        public List<ResponseDictionary> GetComDeviceList(UserIdentity user)
        {
            myUserIdentity = user;

            ComList comList = new ComList();

            List<ResponseDictionary> lstComInstrument = new List<ResponseDictionary>();

            comList = UserComSettingCommProxy.GetComList(comList, myUserIdentity);

            // With no connected ports the method returns at once and leaves the user's open port
            // untouched.
            if (comList.ConnectedComPorts.Count == 0)
            {
                return lstComInstrument;
            }

            //For Close All Comm

            UserComSetting userComSetting = new UserComSetting();

            // The caller's port and instrument id are saved so that they can be restored after
            // probing.
            string actualComPort = user.ComPort;

            string actualInstrumentId = user.InstrumentId;

            if (!String.IsNullOrEmpty(actualComPort))
            {
                userComSetting.ComSettings = new Dictionary<string, string>();

                userComSetting.ComSettings.Add("IDS_COMPORT", actualComPort);

                // The user's port is closed first so that probing and the later reopen start from
                // a closed port.
                userComSetting = UserComSettingCommProxy.CloseComSeting(userComSetting, myUserIdentity);
            }

            foreach (ComPortDetail comPortDetail in comList.ConnectedComPorts)
            {
                // Only "New"-type ports are probed; other ports never appear in the result. After
                // the loop, ComInstrumentType keeps the type of the last port listed.
                myUserIdentity.ComInstrumentType = comPortDetail.ComInstrumentType;

                if (myUserIdentity.ComInstrumentType == "New")
                {
                    userComSetting.ComSettings = new Dictionary<string, string>();

                    userComSetting.ComSettings.Add("IDS_COMPORT", comPortDetail.ComPort);

                    //To Check Comm
                    userComSetting = UserComSettingCommProxy.OpenComSeting(userComSetting, myUserIdentity);

                    if (string.IsNullOrEmpty(userComSetting.FailMessage))
                    {
                        InstrumentRuleEngine instrumentRuleEngine = new InstrumentRuleEngine();

                        myUserIdentity.InstrumentId = "CONNECT";

                        // Uses the same "CONNECT" placeholder query as Execute; a port whose reply
                        // fails or whose product name has no mapping is left out of the list.
                        ResponseDictionary instrumentSerialNo = RuleEngineDeviceResponseService.GetInstrumentInfo(myUserIdentity, null);

                        if (instrumentSerialNo != null && string.IsNullOrEmpty(instrumentSerialNo.ErrorMessage))
                        {
                            string instrumentCode = string.Empty;

                            string instrumentModel = string.Empty;

                            string instrumentModelProductName = string.Empty;

                            instrumentModelProductName = instrumentSerialNo.Response["ProductName"].ToString();

                            instrumentModel = instrumentSerialNo.Response["SerialNo"].ToString();

                            instrumentCode = InstrumentStringMappingConstant.GetValue("IDS_INSTRUMENTCODE", instrumentModelProductName);

                            if (!string.IsNullOrEmpty(instrumentCode))
                            {
                                string instrumentInfo = instrumentCode + "(" + instrumentModel + ")";

                                ResponseDictionary resDictionary = new ResponseDictionary();

                                // TryAdd on a fresh dictionary; if it fails, the method throws
                                // "Add Failed".
                                if (!resDictionary.Response.TryAdd(comPortDetail.ComPort, instrumentInfo))
                                {
                                    throw new Exception("Add Failed");
                                }

                                lstComInstrument.Add(resDictionary);
                            }
                        }

                        // The probed port is closed whether or not the instrument could be
                        // identified, so that the next port can be opened.
                        userComSetting = UserComSettingCommProxy.CloseComSeting(userComSetting, myUserIdentity);
                    }
                    else
                    {
                        // Closed even though the open reported a failure.
                        userComSetting = UserComSettingCommProxy.CloseComSeting(userComSetting, myUserIdentity);
                    }
                }
            }

            // The original port is reopened only if the caller had one, and InstrumentId, which
            // probing overwrote with "CONNECT", is set back to the caller's value.
            if (!String.IsNullOrEmpty(actualComPort))
            {
                userComSetting.ComSettings = new Dictionary<string, string>();

                userComSetting.ComSettings.Add("IDS_COMPORT", actualComPort);

                userComSetting = UserComSettingCommProxy.OpenComSeting(userComSetting, myUserIdentity);

                myUserIdentity.InstrumentId = actualInstrumentId;
            }

            return lstComInstrument;
        }//End of GetComDeviceList
    }
}
