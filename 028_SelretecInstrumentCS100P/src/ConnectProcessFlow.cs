/*
 * Builds the records for a device connect from the caller's user identity and the device
 * responses, and puts them into the setting's ReturnResponse before writing them to storage.
 * ExceuteProcess runs the builders in a fixed order because later ones read what earlier ones left
 * in fields. The COM setting JSON feeds the connect record, and the connect id written back into
 * userIdentity is stamped on each calibration. The four storage calls then run in parallel, and
 * each catches and logs its own errors, so a storage failure does not reach the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Selretec.Constants;
using Selretec.DataAccessProxy;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Selretec.Instrument.CS100P
{
    public class ConnectProcessFlow
    {
        UserIdentity userIdentity;
        UserComSetting userComsetting;
        InstrumentConnect connect;
        UserInstrumentStatus dalInstrumentStatus;
        List<Calibration> lstCalibration;
        PeriodicCalibrationSetting periodicCalibrationSetting;
        LastCalibration lastCalibration;
        FunctionalitySetting myFunctionalitySetting;
        ViewCommunicationStatus viewCommunicationStatus;
        DeviceCapability deviceCapability;
        Dictionary<string, object> returnValueDict;

        /// <summary>
        /// Entry point. It gives functionalitySetting a fresh ReturnResponse dictionary and returns
        /// the same object it was given. Each response key is added once to that new dictionary, so
        /// Add cannot meet a duplicate key here. Storage writes come last, after the response is
        /// assembled, and the method returns only when all of them have finished.
        /// </summary>
        public FunctionalitySetting ExceuteProcess(FunctionalitySetting functionalitySetting)
        {
            this.myFunctionalitySetting = functionalitySetting;
            userIdentity = functionalitySetting.User;
            functionalitySetting.ReturnResponse = new Dictionary<string, object>();

            // Must run before GetConnectObject, which copies userComsetting.SettingValue into the
            // connect record.
            GetUserComSetting();

            // Must run before GetCalibrationObject, because it generates the connect id and stores
            // it in userIdentity.ConnectId, which each calibration copies.
            GetConnectObject();

            GetCalibrationObject();

            GetLastCalibration();
            GetViewCommunicationStatus();
            functionalitySetting.ReturnResponse.Add("IDS_OBJ_CALIBRATION", lstCalibration);
            functionalitySetting.ReturnResponse.Add("IDS_OBJ_LASTCALIBRATION", lastCalibration);
            functionalitySetting.ReturnResponse.Add("IDS_OBJ_CONNECT", connect);
            functionalitySetting.ReturnResponse.Add("IDS_OBJ_USERCOMSETTING", userComsetting);
            functionalitySetting.ReturnResponse.Add("IDS_OBJ_INSTRUMENTSTATUS", dalInstrumentStatus);
            functionalitySetting.ReturnResponse.Add("IDS_OBJ_VIEW_COMM_STATUS", viewCommunicationStatus);
            // Reads the last device response, whereas GetViewCommunicationStatus above read the
            // first one.
            GetReturnDeviceStatusData();
            functionalitySetting.ReturnResponse.Add("IdsObjReturnValue", returnValueDict);
            DoUpdateDAL();

            return functionalitySetting;
        }

        /// <summary>
        /// Copies DeviceStatus and ResponseCode, as strings, from the last device response into a
        /// new returnValueDict. Each is added only when its key is present, so with neither key the
        /// dictionary stays empty. Last() throws if DeviceResponseDictionary has no entries.
        /// </summary>
        void GetReturnDeviceStatusData()
        {
            returnValueDict = new Dictionary<string, object>();
            if (myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("DeviceStatus"))
            {
                returnValueDict.Add("DeviceStatus", myFunctionalitySetting.DeviceResponseDictionary.Last().Response["DeviceStatus"].ToString());
            }
            if (myFunctionalitySetting.DeviceResponseDictionary.Last().Response.ContainsKey("ResponseCode"))
            {
                returnValueDict.Add("ResponseCode", myFunctionalitySetting.DeviceResponseDictionary.Last().Response["ResponseCode"].ToString());
            }
        }

        /// <summary>
        /// Takes the ResponseCode of the first device response and passes it through
        /// InstrumentSuccessCodeConstant.GetSuccessCode to set CommunicationErrorCode. Unlike
        /// GetReturnDeviceStatusData, it reads the key without a ContainsKey check, so the sequence
        /// must not be empty and its first response must carry a ResponseCode.
        /// </summary>
        void GetViewCommunicationStatus()
        {
            viewCommunicationStatus = new ViewCommunicationStatus();
            var responseCode = myFunctionalitySetting.DeviceResponseDictionary.First().Response["ResponseCode"].ToString();
            viewCommunicationStatus.CommunicationErrorCode = InstrumentSuccessCodeConstant.GetSuccessCode(responseCode);
        }

        /// <summary>
        /// Gets the user com setting.
        /// </summary>
        void GetUserComSetting()
        {
            // Each call creates a new COM setting record with its own id, owned by the current
            // user and tenant.
            userComsetting = new UserComSetting();
            userComsetting.UserComSettingId = Helper.GetGuid();
            userComsetting.TenantId = userIdentity.TenantId;
            userComsetting.ComSettings = new Dictionary<string, string>();

            userComsetting.UserId = userIdentity.UserId;
            userComsetting.TenantId = userIdentity.TenantId;
            userComsetting.CreatedBy = userIdentity.UserId;

            // Every value except the port is a fixed resource key; only IDS_COMPORT comes from the
            // user identity.
            userComsetting.ComSettings.Add("IDS_COMTYPE", "IDS_COM_USB");
            userComsetting.ComSettings.Add("IDS_COMPORT", userIdentity.ComPort);
            userComsetting.ComSettings.Add("IDS_BAUDRATE", "IDS_BUAD_9600");
            userComsetting.ComSettings.Add("IDS_DATALENGTH", "IDS_DATA_LENGTH_8");
            userComsetting.ComSettings.Add("IDS_STOPBIT", "IDS_STOP_1  ");
            userComsetting.ComSettings.Add("IDS_PARITY", "IDS_PARITY_NONE");

            // SettingValue is the JSON object form of ComSettings, with the six keys added above
            // as its properties. GetConnectObject copies this string, not the dictionary.
            userComsetting.SettingValue = JsonConvert.SerializeObject(userComsetting.ComSettings);
        }

        void GetConnectObject()
        {
            // Creates the connect record with a new id and marks it connected without looking at
            // the device responses.
            connect = new InstrumentConnect();
            connect.InstrumentConnectId = Helper.GetGuid();
            connect.TenantId = userIdentity.TenantId;
            connect.UserId = userIdentity.UserId;
            connect.InstrumentCode = userIdentity.InstrumentId;
            connect.ConnectStatus = "IDS_CONNSTATUS_CONNECTED";
            // Writes the new connect id back into the shared userIdentity, so the calibrations and
            // the storage calls tag their records with this connection.
            userIdentity.ConnectId = connect.InstrumentConnectId;
            var deviceResponseDictionary = myFunctionalitySetting.DeviceResponseDictionary;
            // Relies on GetUserComSetting having already set SettingValue; run in the other order,
            // this would copy an unset value.
            connect.ComSetting = userComsetting.SettingValue;
            connect.CreatedBy = userIdentity.UserId;
        }

        /// <summary>
        /// Builds two calibration records, a zero one and a white one. Both are not required and
        /// not done, and each has its own new id plus the connect id set by GetConnectObject.
        /// </summary>
        void GetCalibrationObject()
        {
            lstCalibration = new List<Calibration>();
                Calibration Calibobj = new Calibration();
                Calibobj.CalibrationId = Helper.GetGuid();
                Calibobj.CalibrationType = "IDS_CALTYPE_ZERO";
                Calibobj.IsRequired = false;
                Calibobj.CalibrationStatus = "IDS_CALSTATUS_NOTDONE";
                
                Calibobj.TenantId = userIdentity.TenantId;
                Calibobj.UserId = userIdentity.UserId;
                Calibobj.InstrumentCode = userIdentity.InstrumentId;
                Calibobj.CreatedBy = userIdentity.UserId;
                Calibobj.ConnectId = userIdentity.ConnectId;
                lstCalibration.Add(Calibobj);


                Calibobj = new Calibration();
                Calibobj.CalibrationId = Helper.GetGuid();
                Calibobj.CalibrationType = "IDS_CALTYPE_WHITE";
                Calibobj.IsRequired = false;
                Calibobj.CalibrationStatus = "IDS_CALSTATUS_NOTDONE";
             
                Calibobj.TenantId = userIdentity.TenantId;
                Calibobj.UserId = userIdentity.UserId;
                Calibobj.InstrumentCode = userIdentity.InstrumentId;
                Calibobj.CreatedBy = userIdentity.UserId;
                Calibobj.ConnectId = userIdentity.ConnectId;
                lstCalibration.Add(Calibobj);
        }

        // This function is to create & initialize last calibration object
        void GetLastCalibration()
        {
            // Used only as a query filter that selects the last completed white calibration for
            // this user, tenant and instrument.
            Calibration filterObj = new Calibration();
          
                filterObj.CalibrationType = "IDS_CALTYPE_WHITE";
                filterObj.UserId = userIdentity.UserId;
                filterObj.TenantId = userIdentity.TenantId;
                filterObj.CalibrationStatus = "IDS_CALSTATUS_COMPLETED";
                filterObj.InstrumentCode = userIdentity.InstrumentId;
                // The proxy's result is stored as is and later returned under
                // IDS_OBJ_LASTCALIBRATION.
                lastCalibration = CalibrationDALProxy.GetLastCalibrationDate(filterObj, userIdentity);
         
        }

        /// <summary>
        /// Gets the DAL instrument status object.
        /// </summary>
        void GetDALInstrumentStatusObject()
        {
            // Builds an instrument status record from the instrument's capability table, the GETD
            // device response and the group traits for the instrument's bank id.
            deviceCapability = new DeviceCapability();
            deviceCapability.InstrumentId = myFunctionalitySetting.InstrumentId;
            // The capability returned by GetDeviceCapability replaces the request object, which
            // only carried InstrumentId.
            deviceCapability = new InstrumentCapability().GetDeviceCapability(deviceCapability);
            // FirstOrDefault yields null when no response has CommandId GETD, and the time fields
            // are read from it next. A GETD response with Year, Month, Day, Hour, Minute and
            // Second keys is therefore required.
            var responseDeviceStatus = myFunctionalitySetting.DeviceResponseDictionary.Where(lst => lst.CommandId == "GETD").FirstOrDefault();
            // The capability dictionary must hold IDS_CAP_BANKID, IDS_CAP_MEASURETYPE and the
            // three wavelength keys read below.
            var instrumentGroupTrait = deviceCapability.Capability["IDS_CAP_BANKID"].ToString();
            // Joins the six time fields with colons in the order
            // Year:Month:Day:Hour:Minute:Second.
            var currentTime = responseDeviceStatus.Response["Year"] + ":" + responseDeviceStatus.Response["Month"] + ":" + responseDeviceStatus.Response["Day"] + ":" + responseDeviceStatus.Response["Hour"] + ":" + responseDeviceStatus.Response["Minute"] + ":" + responseDeviceStatus.Response["Second"];
            var lstGroupTrait = new GroupTraitService().GetGroupTrait(instrumentGroupTrait);


            dalInstrumentStatus = new UserInstrumentStatus();
            dalInstrumentStatus.UserInstrumentStatusId = Helper.GetGuid();
            dalInstrumentStatus.TenantId = userIdentity.TenantId;
            dalInstrumentStatus.UserId = userIdentity.UserId;
            dalInstrumentStatus.InstrumentCode = userIdentity.InstrumentId;
            dalInstrumentStatus.ConnectId = userIdentity.ConnectId;
            dalInstrumentStatus.CreatedBy = userIdentity.UserId;
            // Most entries start as empty strings. The rest take a fixed measure mode, the joined
            // time, the bank id, the group traits or capability values.
            dalInstrumentStatus.InstrumentStatus = new Dictionary<string, object>();
            dalInstrumentStatus.InstrumentStatus.Add("SerialNo", String.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("ROMVersion", String.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_MEASUREMODE", "IDS_MODE_REF");
            dalInstrumentStatus.InstrumentStatus.Add("IDS_GEOMETRY", currentTime);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_MEASUREAREA", string.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_SPECULARCOMPONENT", String.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_UVTYPE", string.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_UVCUT", string.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_BANKID", instrumentGroupTrait);
            dalInstrumentStatus.InstrumentStatus.Add("WhiteCalibrationPlateID", String.Empty);
            // Group traits are stored as a JSON string, or as an empty string when the service
            // returns null or an empty list.
            dalInstrumentStatus.InstrumentStatus.Add("IDS_GROUPTRAIT", (lstGroupTrait != null && lstGroupTrait.Count > 0) ? JsonConvert.SerializeObject(lstGroupTrait) : string.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_MEASUREDATATYPE", deviceCapability.Capability["IDS_CAP_MEASURETYPE"]);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_ILLUMINANT1", string.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_ILLUMINANT2", string.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_USERCALIBRATION", String.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_MEASURECONDITION", String.Empty);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_STARTWAVELENGTH", deviceCapability.Capability["IDS_CAP_STARTWAVELENGTH"]);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_ENDWAVELENGTH", deviceCapability.Capability["IDS_CAP_ENDWAVELENGTH"]);
            dalInstrumentStatus.InstrumentStatus.Add("IDS_WAVELENGTH_INTERVAL", deviceCapability.Capability["IDS_CAP_WAVELENGTH_INTERVAL"]);
        }

        void DoUpdateDAL()
        {
            // Runs the four storage writes at once on separate tasks and blocks until all have
            // finished. Their order is not fixed, so none may depend on another being written
            // first. They only read fields built earlier, and each method catches its own
            // exceptions, so WaitAll returns normally even when a write fails.
            List<Task> lstTask = new List<Task>();
            TaskFactory factory = new TaskFactory();

            lstTask.Add(factory.StartNew(() => { InsertInstrumentConnect(); }));
            lstTask.Add(factory.StartNew(() => { UpsertUserComSetting(); }));
            lstTask.Add(factory.StartNew(() => { UpdateInstrumentStatus(); }));
            lstTask.Add(factory.StartNew(() => { InsertCalibration(); }));
            Task.WaitAll(lstTask.ToArray());
        }

        void InsertCalibration()
        {
            // One try block wraps the whole loop, so if an insert throws, the remaining
            // calibrations are not inserted and the error is only logged. An empty list does
            // nothing, and null items are skipped.
            try
            {
                if (lstCalibration.Count > 0)
            {
                foreach (Calibration item in this.lstCalibration)
                {
                    if (item != null)
                    {
                        CalibrationDALProxy.Insert(item, userIdentity);
                    }
                }
            }
        }
            catch (Exception ex)
            {
                Selretec.Utilities.Logger.Error("Error while executing Insert method (Calibration) in Instrument Service", ex);
            }
        }

        /// <summary>
        /// Updates the instrument status.
        /// </summary>
        void UpdateInstrumentStatus()
        {
            try
            {
                // Writes only when dalInstrumentStatus has been set; otherwise nothing is stored
                // and nothing is logged. The status dictionary is stored as a JSON string, with
                // the functionality name recorded as the scenario.
                if (dalInstrumentStatus != null)
            {
                UserInstrumentStatusDALProxy.UpdateInstrumentStatusWithHistory(new UserInstrumentStatusHistory()
                {
                    UserInstrumentStatusId = dalInstrumentStatus.UserInstrumentStatusId,
                    TenantId = userIdentity.TenantId,
                    UserId = userIdentity.UserId,
                    ConnectId = userIdentity.ConnectId,
                    StatusValue = JsonConvert.SerializeObject(dalInstrumentStatus.InstrumentStatus),
                    Scenario = myFunctionalitySetting.FunctionalityName,
                    InstrumentCode = userIdentity.InstrumentId,
                    CreatedBy = userIdentity.UserId,
                }, userIdentity);

            }
        }
            catch (Exception ex)
            {
                Selretec.Utilities.Logger.Error("Error while executing UpdateInstrumentStatusWithHistory method in Instrument Service", ex);
            }
        }

        /// <summary>
        /// Upserts the user COM setting.
        /// </summary>
        void UpsertUserComSetting()
        {
            try
            {
                // Upserts only when both the COM setting and the connect record exist.
                if (userComsetting != null && connect != null)
                {
                    UserComSettingDALProxy.Upsert(userComsetting, userIdentity);
                }
            }
            catch (Exception ex)
            {
                Selretec.Utilities.Logger.Error("Error while executing Upsert method (UserComSetting) in Instrument Service", ex);
            }
        }

        /// <summary>
        /// Inserts the instrument connect.
        /// </summary>
        void InsertInstrumentConnect()
        {
            try
            {
                // An insert failure is logged, not rethrown, so the connect response that was
                // already built is still returned.
                if (connect != null)
                {
                    InstrumentConnectDALProxy.Insert(connect, userIdentity);
                }
            }
            catch (Exception ex)
            {
                Selretec.Utilities.Logger.Error("Error while executing Insert method (InstrumentConnect) in Instrument Service", ex);
            }
        }
    }
}
