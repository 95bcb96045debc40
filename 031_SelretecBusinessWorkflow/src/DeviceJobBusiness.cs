/*
 * Runs one device job through a fixed list of workflow steps and returns a response built from
 * that job. ProcessDeviceJob stores the user, tenant context, job and a mapped response in fields,
 * then walks five named steps in order. The steps that do work are the instrument rule-engine
 * call, then the functionality process flow, then the color calculation. Those three catch their
 * own exceptions and record the message in deviceJob.FailMessage, which later steps check before
 * running, and each of them puts its results in the response's OutputValue dictionary. The
 * rule-engine step locks the remote before instrument calls and unlocks it on most paths.
 */
using Selretec.BusinessWorkflow;
using Selretec.ColorProxy;
using Selretec.ContextServices;
using Selretec.DataAccessProxy;
using Selretec.IBusiness;
using Selretec.InstrumentProxy;
using Selretec.Rest.DTO;
using Selretec.Utilities;
using Newtonsoft.Json;
using ServiceStack;
using ServiceStack.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Xml.Linq;
using Selretec.Constants;
using Selretec.RuleEngineProxy;
using Platform.VirtualFileSystem;

namespace Selretec.BusinessWorkflow
{
    /// <summary>
    /// Holds the state of one job at a time in instance fields; ProcessDeviceJob overwrites them on
    /// each call, so two jobs running on the same instance at once would read each other's job,
    /// user and response.
    /// </summary>
    public class DeviceJobBusiness : IDeviceJobBusiness
    {
        /// <summary>
        /// Step being run; the step methods read its IsLogEnabled flag to decide whether to write
        /// their completion log line.
        /// </summary>
        WorkflowStep currentStep;
        DeviceJob deviceJob;
        /// <summary>
        /// Response returned to the caller; steps add their results to its OutputValue dictionary
        /// under fixed keys, and Dictionary.Add throws if a key is already present.
        /// </summary>
        DeviceJobResponse deviceJobResponse;
        DeviceWorkFlow deviceJobWorkFlow;
        TenantContext myTenantContext;
        UserIdentity myUserIdentity;

        /// <summary>
        /// Failures caught inside steps come back to the caller as FailMessage, while an unknown
        /// step name, or an exception from a step that does not catch, propagates out of this
        /// method.
        /// </summary>
        public DeviceJobResponse ProcessDeviceJob(UserIdentity user, DeviceJob deviceJobObj)
        {
            SpeedMeasurement.sw.Restart();
            this.deviceJob = deviceJobObj;
            this.myUserIdentity = user;
            this.myTenantContext = this.myUserIdentity.UserTenantContext;
            // ServiceStack's TranslateTo creates a new DeviceJobResponse and copies the properties
            // whose names match the job, so the response starts with the job's own values before
            // steps add output.
            this.deviceJobResponse = deviceJobObj.TranslateTo<DeviceJobResponse>();
            List<DeviceWorkFlow> deviceWorkFlow = new List<DeviceWorkFlow>();

            // Order matters: the function process flow reads the DeviceResponseDictionary that the
            // rule-engine step stores, and color calculation reads entries such as
            // IDS_OBJ_MEAS_TARGET from OutputValue, so it must come after the steps that fill it.
            DeviceWorkFlow standardWorkFlow = new DeviceWorkFlow()
            {
               
                WorkFlowSteps = new List<WorkflowStep>()
                    {
                        {
                        new WorkflowStep() {  MethodName = "INSERT_DEVICEJOB_INPROGRESS"}},
                        {new WorkflowStep() {  MethodName = "EXECUTE_INSTRUMENT_RULE_ENGINE"}},
                        {new WorkflowStep() {  MethodName = "UPDATE_DEVICE_JOB"}},
                        {new WorkflowStep() {  MethodName = "EXECUTE_FUNCTION_PROCESS_FLOW"}},
                        {new WorkflowStep() {  MethodName = "EXECUTE_CALCULATECOLOR"}},
                    }
            };

            deviceWorkFlow.Add(standardWorkFlow);
            // The list holds only the standard workflow here, so First always returns it.
            this.deviceJobWorkFlow = deviceWorkFlow.First();

            foreach (WorkflowStep workflowStep in deviceJobWorkFlow.WorkFlowSteps)
            {
                currentStep = workflowStep;

                // Each step name maps to one private method; a name with no case throws
                // ArgumentException and stops the remaining steps. CHECK_ONLINE_AGENT and
                // SEND_MAIL have cases but are not in the standard list.
                switch (workflowStep.MethodName)
                {
                    case "CHECK_ONLINE_AGENT":
                        this.CheckOnlineAgent();
                        break;
                    case "EXECUTE_INSTRUMENT_RULE_ENGINE":
                        this.ExecuteInstrumentRuleEngine();
                        break;
                    case "EXECUTE_FUNCTION_PROCESS_FLOW":
                        this.ExecuteFunctionProcessFlow();
                        break;
                    case "SEND_MAIL":
                        this.SendMail();
                        break;
                    case "EXECUTE_CALCULATECOLOR":
                        this.ExecuteCalculateColor();
                        break;
                    default:
                        throw new ArgumentException(string.Format("{0} Workflow method name not supported in Device Job Service", workflowStep.MethodName));
                    case "INSERT_DEVICEJOB_INPROGRESS":
                        break;
                    case "UPDATE_DEVICE_JOB":
                        break;
                }
            }

            // Steps record errors on the job, not on the response created at the start, so the
            // message is copied across here before returning.
            deviceJobResponse.FailMessage = deviceJob.FailMessage;
            return deviceJobResponse;
        }
        /// <summary>
        /// Looks up online agents by the job's ToAgentId and throws ArgumentException when the
        /// lookup returns null or an empty list; nothing here catches it, so it ends
        /// ProcessDeviceJob.
        /// </summary>
        void CheckOnlineAgent()
        {           

            OnlineAgent pOnlineAgent = new OnlineAgent() { Id = deviceJob.ToAgentId };
            List<OnlineAgent> pOnlineAgents = OnlineAgentDALProxy.Get(pOnlineAgent,myUserIdentity);

            // The log is written before the online check, so "Complete" is logged even for an
            // agent that then fails the check.
            if (currentStep.IsLogEnabled)
            {
                Logger.Info(string.Format("CheckOnlineAgent - Complete for TenantID - {0}, AgentId - {1}", deviceJob.TenantId, deviceJob.ToAgentId));
            }

            if (pOnlineAgents == null || pOnlineAgents.Count <= 0)
            {              
                throw new ArgumentException("Agent is not online");
            }
        }

        void ExecuteFunctionProcessFlow()
        {
            // Runs when there is no failure or when FailMessage is exactly "ER1 " or "ER2 " with
            // the trailing space; for example "ER2 " continues, while "ER2" or "timeout" returns
            // without changes.
            if (!string.IsNullOrEmpty(deviceJob.FailMessage) && !(deviceJob.FailMessage.Equals("ER1 ") || deviceJob.FailMessage.Equals("ER2 ")))
            {
                return;
            }

            try
            {
                // The process gets the functionality name, the user's instrument id, the user, the
                // responses saved by the rule-engine step and the job's input settings.
                FunctionalitySetting functionalitySetting = new FunctionalitySetting();
                functionalitySetting.FunctionalityName = this.deviceJob.FunctionalityName;
                functionalitySetting.InstrumentId = this.myUserIdentity.InstrumentId;
                functionalitySetting.User = this.myUserIdentity;
                functionalitySetting.DeviceResponseDictionary = this.deviceJob.DeviceResponseDictionary; 
                functionalitySetting.Settings = deviceJob.InputSettings;
                switch (deviceJob.FunctionalityName)
                {
                    // The disconnect service runs only when the instrument process reported no
                    // ErrorMessage; otherwise the switch breaks and keeps that setting with its
                    // error.
                    case "DEVICE_DISCONNECT":
                        functionalitySetting = FunctionalityProcessInsProxy.ExceuteProcess(functionalitySetting);
                        if (!string.IsNullOrEmpty(functionalitySetting.ErrorMessage)) break;
                        DisconnectService disconnect = new DisconnectService();
                        functionalitySetting = disconnect.Execute(functionalitySetting);
                        break;

                    // Skips the instrument process and only runs the disconnect service.
                    case "SIMPLE_DEVICE_DISCONNECT":
                        DisconnectService disconnectService = new DisconnectService();
                        functionalitySetting = disconnectService.Execute(functionalitySetting);
                        break;

                    case "GET_DEVICE_LIST":
                        //Override instrument name for connection.
                        functionalitySetting.InstrumentId = "CONNECT";
                        functionalitySetting = FunctionalityProcessInsProxy.ExceuteProcess(functionalitySetting);
                        break;

                    // Measurement functional capture data only
                    case "MEASURE_TARGET_AVERAGE":
                    // Measurement and calculation functionalities do their work in the rule-engine
                    // step, so nothing is called here and only the unprocessed setting's
                    // ReturnResponse is checked below.
                    case "MEASURE_TARGET_INTERVAL":
                    case "MEASURE_TARGET_INT_AVG":
                        break;
                    case "MEASURE_SAMPLE_AVERAGE":
                    case "MEASURE_SAMPLE_INTERVAL":
                    case "MEASURE_SAMPLE_INT_AVG":
                        break;
                    case "CALC_COLOR_VALUE_CALIB_COEF":
                    case "CALC_COLOR_VALUE":
                        break;

                    // Every other functionality name goes through the instrument process.
                    default:
                        functionalitySetting = FunctionalityProcessInsProxy.ExceuteProcess(functionalitySetting);                       
                        break;
                }

                // Each returned key is added to OutputValue; a key already present makes Add
                // throw, and the catch below turns that into FailMessage.
                if (functionalitySetting.ReturnResponse != null && functionalitySetting.ReturnResponse.Count > 0)
                {
                    foreach (var res in functionalitySetting.ReturnResponse)
                    {
                        deviceJobResponse.OutputValue.Add(res.Key, res.Value);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in this step is stored as FailMessage, which makes
                // ExecuteCalculateColor skip its work.
                this.deviceJob.FailMessage = e.Message;
                Logger.Error(string.Format("Exception while executing ExecuteFunctionProcessFlow"), e);
            }
        }

        /// <summary>
        /// Runs the instrument-side part of the job, chosen by FunctionalityName, and stores device
        /// responses and failures on the job for the later steps.
        /// </summary>
        void ExecuteInstrumentRuleEngine()
        {
            List<ResponseDictionary> dependencyResponse = null;
            RemoteService removeService = new RemoteService();

            try{
                // The lock is taken before any instrument call. It is released on the success path
                // after the switch, and by the catches below when a step fails.
                removeService.LockRemote(myUserIdentity, deviceJob);

                switch (deviceJob.FunctionalityName)
                {

                    case "DEVICE_CONNECT":
                        ConnectService connectService = new ConnectService();
                        // ConnectService receives both fields by ref, so it can replace deviceJob
                        // and deviceJobResponse themselves, and the code after this call works on
                        // whatever objects it leaves there.
                        dependencyResponse = connectService.Execute(myUserIdentity, ref deviceJob, ref deviceJobResponse);
                        break;

                    case "GET_DEVICE_LIST":
                        ConnectService comDeviceList = new ConnectService();
                        dependencyResponse = comDeviceList.GetComDeviceList(myUserIdentity);
                        break;

                    case "DEVICE_DISCONNECT":
                        dependencyResponse = RuleEngineWorkflowProxy.Execute(myUserIdentity, deviceJob.FunctionalityName,deviceJob.InputSettings);
                        break;

                    case "MEASURE_TARGET_AVERAGE":
                    case "MEASURE_TARGET_INTERVAL":
                    case "MEASURE_TARGET_INT_AVG":
                    case "MEASURE_SAMPLE_AVERAGE":
                    case "MEASURE_SAMPLE_INTERVAL":
                    case "MEASURE_SAMPLE_INT_AVG":
                        // All six measurement variants share one measurement routine whose result
                        // is not assigned, so dependencyResponse stays null and the response check
                        // below is skipped.
                        AverageIntervalMeasure averagemeasure = new AverageIntervalMeasure();
                        averagemeasure.ExecuteMeasurement(myUserIdentity, deviceJob);
                        break;

                    // Input settings are first replaced by the color value calculation's result,
                    // and the calibration coefficients are then computed from those new settings
                    // into the response.
                    case "CALC_COLOR_VALUE_CALIB_COEF":
                        CalculateService cal = new CalculateService();
                        deviceJob.InputSettings = cal.ColorValueCalculate(myUserIdentity, deviceJob.InputSettings);
                        cal.CalculateColorValueCalibCoef(myUserIdentity, deviceJob.InputSettings, ref deviceJobResponse);

                        break;

                    case "CALC_AND_SET_COLOR_VALUE_CALIB_COEF":
                        CalculateService cal2 = new CalculateService();
                        deviceJob.InputSettings = cal2.ColorValueCalculate(myUserIdentity, deviceJob.InputSettings);
                        // Add calibration output to deviceJob.InputSettings
                        cal2.CalculateColorValueCalibCoefAndSetting(myUserIdentity, ref deviceJob);
                        // Call Write target data to internal functionality
                        dependencyResponse = RuleEngineWorkflowProxy.Execute(myUserIdentity, deviceJob.FunctionalityName,deviceJob.InputSettings);

                        break;
                    case "WRITE_TARGET_DATA":
                        CalculateService caltarget = new CalculateService();
                        // Computes target color values from InputSettings before the same settings
                        // go to the rule engine.
                        caltarget.CalculateTargetColorValue(myUserIdentity, deviceJob.InputSettings);
                        dependencyResponse = RuleEngineWorkflowProxy.Execute(myUserIdentity, deviceJob.FunctionalityName,deviceJob.InputSettings);
                        break;
                    case "CALC_COLOR_VALUE":
                        CalculateService calcol = new CalculateService();
                        calcol.CalculateAllColorFromXYZ(myUserIdentity, deviceJob.InputSettings, ref deviceJobResponse, true);
                        break;
                    // These three make no instrument call here; dependencyResponse stays null and
                    // they still reach the unlock after the switch.
                    case "SIMPLE_DEVICE_DISCONNECT":
                    case "REMOTE_MODE_ENABLE":
                    case "REMOTE_MODE_DISABLE":
                        break;

                    default:
                        dependencyResponse = RuleEngineWorkflowProxy.Execute(myUserIdentity, deviceJob.FunctionalityName,deviceJob.InputSettings);                        
                        break;
                }

                // Responses replace DeviceResponseDictionary only when the list is non-empty, so a
                // null or empty result keeps what the job already had.
                if (dependencyResponse != null && dependencyResponse.Count > 0)
                {
                    deviceJob.DeviceResponseDictionary = dependencyResponse;

                    // Only a single-entry response with an ErrorMessage marks the job failed; for
                    // example one entry carrying "E" sets FailMessage to "E", while two entries
                    // that both carry errors leave FailMessage unchanged.
                    if (dependencyResponse.Count == 1 && !string.IsNullOrEmpty(dependencyResponse.First().ErrorMessage))
                    {
                        deviceJob.FailMessage = dependencyResponse.First().ErrorMessage;
                    }
                }

                // On success, measurement jobs return without unlocking, so the remote stays
                // locked between measurements; every other functionality unlocks here.
                switch (deviceJob.FunctionalityName)
                {
                    case "MEASURE_TARGET_AVERAGE":
                    case "MEASURE_TARGET_INTERVAL":
                    case "MEASURE_TARGET_INT_AVG":
                    case "MEASURE_SAMPLE_AVERAGE":
                    case "MEASURE_SAMPLE_INTERVAL":
                    case "MEASURE_SAMPLE_INT_AVG":
                        break;

                    default:
                        removeService.UnlockRemote(myUserIdentity, deviceJob);
                        break;
                }
            }
            catch (RuleEngineCommException rulecommE)
            {
                this.deviceJob.FailMessage = this.deviceJob.FailMessage = rulecommE.Message;
                // A communication failure stores the message and exposes its error code to the
                // caller under IDS_OBJ_VIEW_COMM_STATUS in OutputValue.
                ViewCommunicationStatus viewCommunicationStatus = new ViewCommunicationStatus();
                viewCommunicationStatus.CommunicationErrorCode = rulecommE.ErrorCode;
                deviceJobResponse.OutputValue.Add("IDS_OBJ_VIEW_COMM_STATUS", (object)viewCommunicationStatus);
                Logger.Error(string.Format("Exception while executing ExecuteInstrumentRuleEngine"), rulecommE);
                // A failed job releases the remote it locked (an enable job has already tried).
                if (deviceJob.FunctionalityName != "REMOTE_MODE_ENABLE")
                {
                    removeService.UnlockRemote(myUserIdentity, deviceJob);
                }
            }
            catch (Exception e)
            {

                this.deviceJob.FailMessage = e.Message;
                // A message starting with this prefix also yields a return value with ResponseCode
                // "ER2 " and DeviceStatus "2147483648", which is 2 to the power 31 cast to uint,
                // the 32-bit value with only its top bit set.
                if (deviceJob.FailMessage.StartsWith("Send data is RangeError"))
                {
                    Dictionary<string, object> pReturnValue = new Dictionary<string, object>();
                    pReturnValue.Add("ResponseCode", "ER2 ");
                    pReturnValue.Add("DeviceStatus", ((uint)Math.Pow(2, 31)).ToString());
                    deviceJobResponse.OutputValue.Add("IdsObjReturnValue", pReturnValue);
                }
                Logger.Error(string.Format("Exception while executing ExecuteInstrumentRuleEngine"), e);
                // A failed job releases the remote it locked (an enable job has already tried).
                if (deviceJob.FunctionalityName != "REMOTE_MODE_ENABLE")
                {
                    removeService.UnlockRemote(myUserIdentity, deviceJob);
                }
            }
        }

        /// <summary>
        /// Loads workflows from an XML file whose path is the tenant setting DeviceWorkFlowPath for
        /// the job's tenant and the tenant's current tier version.
        /// </summary>
        List<DeviceWorkFlow> GetTenantWorkflow()
        {
            bool isStandaloneService = ConfigurationHelper.IsBusinessStandAlone();
            TenantSettingMetaData tenantSettingMetaData = new TenantSettingMetaData()
            {
                TenantId = deviceJob.TenantId,
                Key = "DeviceWorkFlowPath",
                VersionId = myTenantContext.CurrentTenantTierVersion.VersionId
            };

            List<TenantSettingMetaData> tenantSettingsMetaData = TenantSettingMetaDataDALProxy.Get(tenantSettingMetaData, myUserIdentity);

            // A null result throws; an empty list passes this check and makes First below throw
            // InvalidOperationException.
            if (tenantSettingsMetaData == null)
            {
                throw new ArgumentException(string.Format("tenantSetting is null for Key - {0} VersionId - {1} TenantId - {2}", "DeviceWorkFlowPath", myTenantContext.CurrentTenantTierVersion.VersionId, deviceJob.TenantId));
            }

            var deviceConfigPath = tenantSettingsMetaData.First().Value;

            // In standalone mode the configured path is resolved through a virtual file system
            // view over the application's base directory and turned into a native path before
            // loading.
            if (isStandaloneService)
            {
                var fileSystem = FileSystemManager.Default.ResolveDirectory(AppDomain.CurrentDomain.BaseDirectory);
                var view = fileSystem.CreateView("NXBUSINESS_INSTALLED_PATH");
                FileSystemManager.Default.AddFileSystem(view);
                var deviceJobWorkFlow = FileSystemManager.Default.ResolveFile(deviceConfigPath);
                deviceConfigPath = deviceJobWorkFlow.GetNativePath();
            }

            // Each DeviceWorkFlow element becomes one workflow, and every descendant under its
            // WorkflowSteps elements becomes a step in document order; Sequence is read but not
            // used to sort. A missing attribute throws NullReferenceException, and a non-numeric
            // Sequence or non-boolean IsLogEnabled makes Parse throw FormatException.
            List<DeviceWorkFlow> deviceWorkFlow = XElement.Load(deviceConfigPath).Elements("DeviceWorkFlow")
                                          .Select(i => new DeviceWorkFlow
                                          {
                                              WorkFlowSteps = i.Elements("WorkflowSteps").Descendants().Select(li => new WorkflowStep
                                              {
                                                  Sequence = int.Parse(li.Attribute("Sequence").Value),
                                                  TargetNamespace = li.Attribute("TargetNamespace").Value,
                                                  MethodName = li.Attribute("MethodName").Value,
                                                  IsLogEnabled = bool.Parse(li.Attribute("IsLogEnabled").Value)
                                              }).ToList()
                                          }).ToList();

            return deviceWorkFlow;
        }

        /// <summary>
        /// Marks the job NEW with the current UTC time and inserts it, then replaces the deviceJob
        /// field with the object the data layer returns, so later reads use that object.
        /// </summary>
        void InsertDeviceJobInprogress()
        {         
            deviceJob.RequestedDate = DateTime.UtcNow;
            deviceJob.JobStatus = "NEW";

            deviceJob = DeviceJobDALProxy.Insert(deviceJob,myUserIdentity);

            if (currentStep.IsLogEnabled)
            {
                Logger.Info(string.Format("InsertDeviceJobInprogress - Complete for TenantID - {0}, AgentId - {1}", deviceJob.TenantId, deviceJob.ToAgentId));
            }
        }

        void ProcessCommunication()
        {
            if (!string.IsNullOrEmpty(deviceJob.FailMessage))
            {
                return;
            }
        }

        /// <summary>
        /// Returns at once when an earlier step failed; otherwise it only writes its log line when
        /// logging is on for the step.
        /// </summary>
        void ProcessQueue()
        {
            if (!string.IsNullOrEmpty(deviceJob.FailMessage))
            {
                return;
            }

            if (currentStep.IsLogEnabled)
            {
                Logger.Info(string.Format("ProcessQueue - Complete for TenantID - {0}, AgentId - {1}", deviceJob.TenantId, deviceJob.ToAgentId));
            }
        }

        void SendMail()
        {
            try
            {
                string from = "sender@mail.example";
                string to = "recipient@mail.example";
                MailMessage mailMessage = new MailMessage(
                    from,
                    to
                    );

                SmtpClient smtpClient = new SmtpClient()
                {
                    Port = 25,
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    UseDefaultCredentials = false,
                    Host = "smtp.google.com"
                };

                mailMessage.Subject = "this is a test email.";
                mailMessage.Body = "this is my test email body";
                smtpClient.Send(mailMessage);
            }
            catch { }
            if (currentStep.IsLogEnabled)
            {
                Logger.Info(string.Format("SendMail - Complete for TenantID - {0}, AgentId - {1}", deviceJob.TenantId, deviceJob.ToAgentId));
            }
        }

        /// <summary>
        /// Saves the finished job with status COMPLETED and the UTC completion time, returning
        /// early when FailMessage is set or the job is one of the continuous measurements.
        /// </summary>
        void UpdateDeviceJob()
        {
            if (!string.IsNullOrEmpty(deviceJob.FailMessage))
            {
                return;
            }

            switch (deviceJob.FunctionalityName)
            {
                case "MEASURE_TARGET_AVERAGE":
                case "MEASURE_TARGET_INTERVAL":
                case "MEASURE_TARGET_INT_AVG":
                case "MEASURE_SAMPLE_AVERAGE":
                case "MEASURE_SAMPLE_INTERVAL":
                case "MEASURE_SAMPLE_INT_AVG":
                    {
                        // Do not update DB in between during continuous measurement
                        return;
                    }
            }

            this.deviceJob.RequestCompletedDate = DateTime.UtcNow;
            deviceJob.JobStatus = "COMPLETED";

            if (!string.IsNullOrEmpty(deviceJob.FailMessage))
            {
                deviceJob.JobStatus = "FAILED";
                var response = RuleEngineContext.ResponseDictionaryService.GetAllResponse();
                if (response != null && response.Count > 0)
                {
                    deviceJob.DeviceResponse = JsonConvert.SerializeObject(response);
                }
            }

            // The stored DeviceResponse is the JSON of the responses kept by the rule-engine step,
            // written only when that list has entries.
            if (this.deviceJob.DeviceResponseDictionary != null && this.deviceJob.DeviceResponseDictionary.Count > 0)
            {
                deviceJob.DeviceResponse = JsonConvert.SerializeObject(this.deviceJob.DeviceResponseDictionary);
            }
            
            // The field is replaced by the object the data layer returns.
            deviceJob = DeviceJobDALProxy.Update(deviceJob, myUserIdentity);

            if (currentStep.IsLogEnabled)
            {
                Logger.Info(string.Format("UpdateDeviceJob - Complete for TenantID - {0}, AgentId - {1}", deviceJob.TenantId, deviceJob.ToAgentId));
            }
        }

        /// <summary>
        /// Runs the color calculation that fits FunctionalityName on the data already in
        /// InputSettings and the response; names with no case do nothing, and any exception becomes
        /// FailMessage.
        /// </summary>
        void ExecuteCalculateColor()
        {

            // Skips the whole step after any earlier failure, including the "ER1 " and "ER2 "
            // messages that still let the function process flow run.
            if (!string.IsNullOrEmpty(deviceJob.FailMessage))
            {
                return;
            }

            CalculateService cal = new CalculateService();
            try
            {
                switch (this.deviceJob.FunctionalityName)
                {
                    // Single measurements use the measured target or sample from the response;
                    // uploads build one input per target; OBSERVER_ILLUMINANT recalculates from a
                    // multi-input sent in the settings.
                    case "MEASURE_SAMPLE":
                    case "MEASURE_TARGET":
                    case "REMOTE_MEASURE_TARGET":
                    case "REMOTE_MEASURE_SAMPLE":
                        CalculateColorValues();
                        break;

                    case "UPLOAD_TARGET":
                    case "UPLOAD_SAMPLE":
                        CalculateBatchColorValues();
                        break;
                    case "OBSERVER_ILLUMINANT":
                        this.ReCalculateColorValues();
                        break;
                    case "GET_COLOR_VALUE_CALIB_COEF_ALL_DATA":
                        cal.AdjustMeasDataToMasterColorSpace(myUserIdentity, deviceJob.InputSettings, ref deviceJobResponse);
                        break;

                    case "READ_LATEST_DATA":
                    case "READ_LATEST_NON_USER_CALIBRATED_DATA":
                    case "READ_SAMPLE_DATA":
                    case "READ_TARGET_DATA":
                        cal.CalculateColorFromXYZ(myUserIdentity, deviceJob.InputSettings, ref deviceJobResponse);
                        break;

                    case "READ_LATEST_DATA_INCLUDE_TARGET":
                    case "READ_LATEST_DATA_INCLUDE_CONDITION":
                    case "READ_SAMPLE_DATA_INCLUDE_TARGET":
                    case "READ_SAMPLE_DATA_INCLUDE_CONDITION":
                        cal.CalculateColorFromSampleAndTargetXYZ(myUserIdentity, deviceJob.InputSettings, ref deviceJobResponse);
                        break;
                    case "READ_LATEST_DATA_ALL_COLOR_SPACE":
                    case "READ_SAMPLE_DATA_ALL_COLOR_SPACE":
                        cal.CalculateAllColorFromXYZ(myUserIdentity, deviceJob.InputSettings, ref deviceJobResponse);
                        break;
                    case "READ_RANGE_SAMPLE_DATA":
                        cal.CalculateAllColorForRangeData(myUserIdentity, deviceJob.InputSettings, ref deviceJobResponse);
                        break;
                    case "READ_TARGET_INPUT_DATA":
                        cal.ConvertOfLuminanceUnit(myUserIdentity, deviceJob.InputSettings, ref deviceJobResponse);                        
                        break;
                }
            }
            catch (Exception e)
            {
                this.deviceJob.FailMessage = e.Message;
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Builds the color input from settings plus the measured target or sample in the response,
        /// calculates, and stores both input and output in the response.
        /// </summary>
        void CalculateColorValues()
        {
            // Needs more than one OutputValue entry; with zero or one entry nothing is calculated
            // and no error is raised.
            if (this.deviceJobResponse != null && this.deviceJobResponse.OutputValue!=null && this.deviceJobResponse.OutputValue.Count > 1)
            {               
                // The indexer throws KeyNotFoundException when the key is absent, which
                // ExecuteCalculateColor turns into FailMessage; the as-cast gives null for an
                // object of another type. The cast returns the object held in InputSettings, so
                // setting SelectedTarget and LinkedSamples below changes the job's settings too.
                var calInput = this.deviceJob.InputSettings["IDS_OBJ_CALCULATE_COLOR_INPUT"] as CalculateColorInput;               
                if (this.deviceJobResponse.OutputValue.ContainsKey("IDS_OBJ_MEAS_TARGET"))
                {
                    calInput.SelectedTarget = this.deviceJobResponse.OutputValue["IDS_OBJ_MEAS_TARGET"] as Target;
                }
                if (this.deviceJobResponse.OutputValue.ContainsKey("IDS_OBJ_MEAS_SAMPLE"))
                {
                    var sample = this.deviceJobResponse.OutputValue["IDS_OBJ_MEAS_SAMPLE"] as Sample;
                    
                    // LinkedSamples is replaced, not extended, so the input carries only this
                    // measured sample, keyed by its SampleId.
                    calInput.LinkedSamples = new Dictionary<string,Sample>();
                    calInput.LinkedSamples.Add(sample.SampleId, sample);
                }

                var calOutput = CalculateColorProxy.Calculate(calInput, myUserIdentity);
                // Add throws if either key is already in OutputValue, which ExecuteCalculateColor
                // then records as FailMessage.
                this.deviceJobResponse.OutputValue.Add("IDS_OBJ_CALCULATE_COLOR_INPUT", calInput);
                this.deviceJobResponse.OutputValue.Add("IDS_OBJ_CALCULATE_COLOR_OUTPUT", calOutput);
            }
        }

        /// <summary>
        /// Builds one color input per uploaded target and recalculates them in one call, storing
        /// multi-input and multi-output in the response.
        /// </summary>
        void CalculateBatchColorValues()
        {
            if (this.deviceJobResponse != null && this.deviceJobResponse.OutputValue != null && this.deviceJobResponse.OutputValue.Count > 1)
            {
                var calMultiInput = new CalculateColorMultiInput();
                calMultiInput.AllTarget = new Dictionary<string, CalculateColorInput>();
                // Without the upload key or with an empty list, AllTarget stays empty and
                // ReCalculate is still called with it.
                if (this.deviceJobResponse.OutputValue.ContainsKey("IDS_OBJ_UPLOAD_TARGET"))
                {
                    var targets = this.deviceJobResponse.OutputValue["IDS_OBJ_UPLOAD_TARGET"] as List<Target>;
                    if (targets != null && targets.Count > 0)
                    {
                        CalculateColorInput calInput;
                        foreach (var target in targets)
                        {
                            // Each target gets its own copy of the CalculateColorInput from
                            // InputSettings. A duplicate TargetId makes Add throw.
                            calInput = (this.deviceJob.InputSettings["IDS_OBJ_CALCULATE_COLOR_INPUT"] as CalculateColorInput).TranslateTo<CalculateColorInput>();
                            calInput.SelectedTarget = target;
                            calMultiInput.AllTarget.Add(target.TargetId, calInput);
                        }
                    }
                }

                var calMultiOutput = CalculateColorProxy.ReCalculate(calMultiInput, myUserIdentity);
                this.deviceJobResponse.OutputValue.Add("IDS_OBJ_CALCULATE_COLOR_MULTI_INPUT", calMultiInput);
                this.deviceJobResponse.OutputValue.Add("IDS_OBJ_CALCULATE_COLOR_MULTI_OUTPUT", calMultiOutput);
            }
        }

        /// <summary>
        /// Recalculates from a multi-input taken straight from InputSettings; unlike the two
        /// methods above it has no OutputValue count check, and a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        void ReCalculateColorValues()
        {
            var calMultiInput = this.deviceJob.InputSettings["IDS_OBJ_CALCULATE_COLOR_MULTI_INPUT"] as CalculateColorMultiInput;
            var calMultiOutput = CalculateColorProxy.ReCalculate(calMultiInput, myUserIdentity);
            this.deviceJobResponse.OutputValue.Add("IDS_OBJ_CALCULATE_COLOR_MULTI_INPUT", calMultiInput);
            this.deviceJobResponse.OutputValue.Add("IDS_OBJ_CALCULATE_COLOR_MULTI_OUTPUT", calMultiOutput);
        }
    }
}
