/*
 * Runs a device measurement job as a series of rule-engine executions and reports progress to the
 * requesting connection through a hub adapter. A job is either one batch of averaged readings or a
 * timed series of intervals, each holding such a batch. ExecuteMeasurement checks the settings,
 * connects the hub, resets the shared MeasurementStatus and hands off to DoIntervalMeasure or
 * DoAverageMeasure; when averaging is on, the interval path calls DoAverageMeasure once per tick.
 * Each reading becomes an AverageDeviceJob record inserted in the background, and after a batch's
 * last reading DoFunctionalityProcess runs the functionality, adds color results and sends the
 * response. A cancel message from the hub, or a failure, cancels the shared token source, unlocks
 * the remote device, sends a Cancelled status and disconnects, and the steps check the token so
 * that work stops early after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Selretec.DataAccessProxy;
using Selretec.Rest.DTO;
using Selretec.RuleEngineProxy;
using Selretec.SignalRClient;
using Newtonsoft.Json;
using ServiceStack.Common;
using Selretec.Utilities;
using Selretec.InstrumentProxy;
using Selretec.ColorProxy;
using Selretec.ContextServices;

namespace Selretec.BusinessWorkflow
{
    /// <summary>
    /// Methods share state through the fields below rather than through parameters, and several of
    /// those fields are replaced as the job runs.
    /// </summary>
    public class AverageIntervalMeasure
    {

        /// <summary>
        /// Latest per-average record built in DoAverageMeasure; it is assigned before the job may
        /// complete and inserted only after the Completed status is sent.
        /// </summary>
        private AverageDeviceJob spectralDvcJobDAL;

        /// <summary>
        /// The job being measured; background updates replace it with the object
        /// DeviceJobDALProxy.Update returns.
        /// </summary>
        private DeviceJob deviceJob;

        /// <summary>
        /// Collects the rule responses for the functionality run and is replaced by the result of
        /// FunctionalityProcessInsProxy.ExceuteProcess.
        /// </summary>
        private FunctionalitySetting functionalitySetting;

        /// <summary>
        /// Response sent back over the hub; its OutputValue is replaced after each functionality
        /// run, and after a rule-engine error it is cleared to hold only the communication status.
        /// </summary>
        private DeviceJobResponse deviceJobResponse;

        private UserIdentity myUserIdentity;

        public void ExecuteMeasurement(UserIdentity user, DeviceJob deviceJobObj)
        {
            // These fields are assigned first because every later step, including the background
            // tasks and the cancel handler, reads them instead of parameters.
            deviceJob = deviceJobObj;
            myUserIdentity = user;
            deviceJobResponse = deviceJobObj.TranslateTo<DeviceJobResponse>();
            functionalitySetting = new FunctionalitySetting();

            // A missing key and a value of another type are both rejected before the hub connects.
            if (!deviceJob.InputSettings.ContainsKey("IDS_OBJ_MEASUREMENT_SETTING"))
            {
                throw new ArgumentException("Measurement Setting not found");
            }

            MeasurementSetting measureSetting = deviceJob.InputSettings["IDS_OBJ_MEASUREMENT_SETTING"] as MeasurementSetting;
            if (measureSetting == null)
            {
                throw new ArgumentException("Measurement Setting is null");
            }

            // The hub name joins the fixed prefix to the requester's name, e.g. FromConnectionName
            // "abc" gives "AverageCalc|abc"; a second call on the same instance appends again.
            connectionName = connectionName + "|" + measureSetting.FromConnectionName;
            measureHubAdapter.Connect(connectionName);
            // Subscribing before any measurement starts lets a cancel message arrive at any point;
            // NotifyCancel, TriggerCancelException and Disconnect remove the handler again.
            measureHubAdapter.RecieveCancelMeasurementEvent += measureHubAdapterRecieveCancelMeasurementEvent;

            measurementStatus.FromConnectionName = measureSetting.FromConnectionName;
            measurementStatus.IsAverageEnabled = measureSetting.IsAverageEnabled;
            measurementStatus.IsIntervalEnabled = measureSetting.IsIntervalEnabled;
            // Counts for disabled features are reported as zero, e.g. averaging off with
            // AverageCount 5 shows 0, while DoAverageMeasure still takes one reading.
            measurementStatus.AverageCount = !measurementStatus.IsAverageEnabled ? 0 : measureSetting.AverageCount;
            measurementStatus.IntervalCount = !measurementStatus.IsIntervalEnabled ? 0 : measureSetting.IntervalCount;
            measurementStatus.IntervalTime = measureSetting.IntervalTime;
            // The progress counters are reset because the status object lives as long as the
            // instance and is sent as-is after each change.
            measurementStatus.CurrentIntervalCount = 0;
            measurementStatus.CompletedIntervalCount = 0;
            measurementStatus.CurrentAverageCount = 0;
            measurementStatus.CompletedAverageCount = 0;
            measurementStatus.CurrentAverageStatus = string.Empty;
            measurementStatus.CurrentIntervalStatus = string.Empty;
            measurementStatus.FailMessage = string.Empty;
            // A single token from the shared source is handed to every step, so cancelling the
            // source stops pending readings and ticks.
            CancellationToken token = CancelTokenSource.Token;

            // With intervals on, each tick runs its own batch; otherwise a single batch runs with
            // interval number 0, which AverageDeviceJobObject leaves unset on the record.
            if (measureSetting.IsIntervalEnabled)
            {
                DoIntervalMeasure(measureSetting, token);
            }
            else
            {
                DoAverageMeasure(0, measureSetting, token);
            }
        }

        private CancellationTokenSource CancelTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Takes averageCount readings in turn, stores each rule response under its 1-based average
        /// number and runs the functionality once, on the last reading. currentIntervalCount is the
        /// 1-based interval the batch belongs to, or 0 outside interval mode.
        /// </summary>
        private void DoAverageMeasure(int currentIntervalCount, MeasurementSetting measureSetting, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                return;

            try
            {
                // With averaging off there is still one reading, so the last-reading test below
                // fires on the first pass: AverageCount 4 gives 1 reading with averaging off and 4
                // with it on.
                int averageCount = measureSetting.IsAverageEnabled ? measureSetting.AverageCount : 1;
                // Range emits 0 to averageCount-1, and each value becomes the 1-based count shown
                // in the status.
                IObservable<int> averageObservable = System.Reactive.Linq.Observable.Range(0, averageCount);
                averageObservable.Subscribe(currentAverage =>
                {
                    if (token.IsCancellationRequested)
                        return;

                    isFunctionalityProcessStarted = false;
                    measurementStatus.CurrentAverageCount = currentAverage + 1;
                    measurementStatus.CurrentAverageStatus = "Started";

                    measureHubAdapter.SendMeasurementStatus(connectionName,
                                                                measurementStatus.FromConnectionName,
                                                                measurementStatus);

                    // Once the token is cancelled, ExecuteRule returns null, and that null is
                    // still stored and recorded below.
                    var respDict = ExecuteRule(token);

                    // Created here only on the single-batch path; DoIntervalMeasure replaces it
                    // before each batch, because Add throws when an average number is already
                    // present, as it would be on the second interval.
                    if (functionalitySetting.AverageDeviceResponseDictionary == null)
                        functionalitySetting.AverageDeviceResponseDictionary = new Dictionary<int, List<ResponseDictionary>>();

                    functionalitySetting.AverageDeviceResponseDictionary.Add(measurementStatus.CurrentAverageCount, respDict);

                    // The record is built now but inserted only after the Completed status has
                    // been sent.
                    spectralDvcJobDAL = AverageDeviceJobObject(respDict, string.Empty, measurementStatus.CurrentAverageCount, currentIntervalCount);

                    if (token.IsCancellationRequested)
                        return;

                    // Only the last reading triggers the functionality, which consumes the whole
                    // AverageDeviceResponseDictionary; e.g. with averageCount 3 it runs when
                    // CurrentAverageCount reaches 3.
                    if (averageCount == measurementStatus.CurrentAverageCount)
                    {
                        DoFunctionalityProcess();
                        // In interval mode DoIntervalMeasure completes the job after the last
                        // interval instead.
                        if (!measureSetting.IsIntervalEnabled)
                        {
                            deviceJob.RequestCompletedDate = DateTime.UtcNow;
                            deviceJob.JobStatus = "COMPLETED";

                            // The job update runs on a background task, so the loop goes on to
                            // send the Completed status without waiting for the store.
                            Task.Factory.StartNew(() =>
                            {
                                deviceJob = DeviceJobDALProxy.Update(deviceJob, myUserIdentity);
                            });
                        }
                    }

                    measurementStatus.CompletedAverageCount = currentAverage + 1;
                    measurementStatus.CurrentAverageStatus = "Completed";

                    measureHubAdapter.SendMeasurementStatus(connectionName,
                                                                measurementStatus.FromConnectionName,
                                                                measurementStatus);

                    InsertAverageDeviceJob(spectralDvcJobDAL);

                    // After the batch's last reading, unless the current interval equals the
                    // configured interval count, the completed counter drops back to 0 for the
                    // next batch; with intervals on, this reset is sent straight away.
                    if (averageCount == measurementStatus.CompletedAverageCount && measureSetting.IntervalCount != measurementStatus.CurrentIntervalCount)
                    {
                        measurementStatus.CompletedAverageCount = 0;
                        if (measureSetting.IsIntervalEnabled)
                        {
                            measureHubAdapter.SendMeasurementStatus(connectionName,
                                                                    measurementStatus.FromConnectionName,
                                                                    measurementStatus);
                        }
                    }

                    isFunctionalityProcessStarted = false;
                }, () =>
                {
                    if (token.IsCancellationRequested)
                        return;

                    // Only the single-batch path unlocks and disconnects here; in interval mode
                    // the interval sequence's own completion does this, and after cancellation the
                    // cancel path has already done it.
                    if (!measureSetting.IsIntervalEnabled)
                    {
                        UnlockRemote();
                        Disconnect();
                    }
                }, token);
            }
            catch (Rest.DTO.RuleEngineCommException ex)
            {
                isFunctionalityProcessStarted = false;
                if (token.IsCancellationRequested)
                    return;

                var viewCommunicationStatus = new ViewCommunicationStatus();
                viewCommunicationStatus.CommunicationErrorCode = ex.ErrorCode;
                deviceJobResponse.OutputValue.Clear();
                deviceJobResponse.OutputValue.Add("IDS_OBJ_VIEW_COMM_STATUS", viewCommunicationStatus);
                measureHubAdapter.SendDeviceJobResponse(connectionName,
                                                              measurementStatus.FromConnectionName,
                                                              deviceJobResponse);

                // The returned record is not kept, because with a message AverageDeviceJobObject
                // inserts the failed record and marks the whole job FAILED itself.
                AverageDeviceJobObject(null, ex.Message, 0, measurementStatus.CurrentIntervalCount);

                // Errors are not rethrown, so a caller such as the interval tick handler continues
                // normally; since the token is now cancelled, that handler's next check returns
                // early.
                TriggerCancelException(ex);
                Logger.Error(string.Format("Exception while executing DoAverageMeasure"), ex);
            }
            catch (Exception ex)
            {
                isFunctionalityProcessStarted = false;
                if (token.IsCancellationRequested)
                    return;

                AverageDeviceJobObject(null, ex.Message, measurementStatus.CurrentAverageCount, currentIntervalCount);
                TriggerCancelException(ex);
                Logger.Error(string.Format("Exception while executing DoAverageMeasure"), ex);
            }
        }

        /// <summary>
        /// Runs IntervalCount ticks, the first at once and then one every IntervalTime; each tick
        /// takes one reading or a whole averaging batch, records it and reports Started and
        /// Completed, plus Waiting while intervals remain.
        /// </summary>
        private void DoIntervalMeasure(MeasurementSetting measureSetting, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                return;

            AverageDeviceJob intervalDvcJob = new AverageDeviceJob();
            // Timer with a zero due time fires at once and then every period, with tick values 0,
            // 1, 2 and so on; Take stops after IntervalCount ticks and completes the sequence.
            // E.g. IntervalCount 3 with a 10-second IntervalTime gives ticks at about 0, 10 and 20
            // seconds.
            var intervalObservable = System.Reactive.Linq.Observable.Timer(TimeSpan.FromSeconds(0), measureSetting.IntervalTime)
                                         .Timestamp()
                                         .Take(measureSetting.IntervalCount);

            // The tick handler captures this and resets it from the tick value after each tick, so
            // at the start of a tick it holds the 0-based number of that interval.
            int currentIntervalCount = 0;

            try
            {
                intervalObservable.Subscribe(onNext =>
                {
                    // Errors are caught per tick and torn down through TriggerCancelException,
                    // whose cancel also ends the subscription, because Subscribe was given the
                    // token.
                    try
                    {
                        isFunctionalityProcessStarted = false;
                        if (token.IsCancellationRequested)
                        {
                            return;
                        }

                        List<ResponseDictionary> respDict = null;
                        // Status counts are 1-based, so tick value 0 shows as interval 1, and the
                        // average counters are cleared for the batch that starts now.
                        measurementStatus.CurrentIntervalCount = currentIntervalCount + 1;
                        measurementStatus.CurrentIntervalStatus = "Started";
                        measurementStatus.CurrentAverageCount = 0;
                        measurementStatus.CompletedAverageCount = 0;
                        measurementStatus.CurrentAverageStatus = string.Empty;
                        measureHubAdapter.SendMeasurementStatus(connectionName,
                                                                    measurementStatus.FromConnectionName,
                                                                    measurementStatus);
                        // Without averaging, the tick takes one reading and passes it to the
                        // functionality as DeviceResponseDictionary; with averaging, the whole
                        // batch runs inside this tick and DoAverageMeasure runs the functionality
                        // on its last reading.
                        if (!measureSetting.IsAverageEnabled)
                        {
                            respDict = ExecuteRule(token);

                            if (token.IsCancellationRequested)
                                return;

                            intervalDvcJob = AverageDeviceJobObject(respDict, string.Empty, 0, measurementStatus.CurrentIntervalCount);
                            functionalitySetting.DeviceResponseDictionary = respDict;
                            DoFunctionalityProcess();
                        }
                        else
                        {
                            // A fresh dictionary for each interval keeps average numbers 1..N
                            // unique, since DoAverageMeasure adds them with Add.
                            functionalitySetting.AverageDeviceResponseDictionary = new Dictionary<int, List<ResponseDictionary>>();
                            DoAverageMeasure(currentIntervalCount + 1, measureSetting, token);
                        }

                        if (token.IsCancellationRequested)
                        {
                            isFunctionalityProcessStarted = false;
                            return;
                        }

                        // Unlike the single-batch path, the last interval's job update runs
                        // synchronously on the tick thread, before the Completed status is sent.
                        if (measureSetting.IntervalCount == measurementStatus.CurrentIntervalCount)
                        {
                            deviceJob.RequestCompletedDate = DateTime.UtcNow;
                            deviceJob.JobStatus = "COMPLETED";
                            deviceJob = DeviceJobDALProxy.Update(deviceJob, myUserIdentity);
                        }

                        measurementStatus.CompletedIntervalCount = currentIntervalCount + 1;
                        measurementStatus.CurrentIntervalStatus = "Completed";
                        measureHubAdapter.SendMeasurementStatus(connectionName,
                                                                measurementStatus.FromConnectionName,
                                                                measurementStatus);

                        // The next interval number comes from the tick value, e.g. tick value 1
                        // sets it to 2.
                        currentIntervalCount = Convert.ToInt32(onNext.Value) + 1;

                        // With averaging on, DoAverageMeasure has already inserted one record per
                        // reading, so the interval record is inserted only for single readings.
                        if (!measureSetting.IsAverageEnabled) InsertAverageDeviceJob(intervalDvcJob);

                        isFunctionalityProcessStarted = false;

                        // Waiting is sent only while intervals remain, e.g. with 3 intervals it
                        // follows the first and second but not the third.
                        if (measurementStatus.IntervalCount != measurementStatus.CompletedIntervalCount)
                        {
                            if (token.IsCancellationRequested)
                                return;

                            measurementStatus.CurrentIntervalStatus = "Waiting";
                            measurementStatus.CurrentAverageStatus = "Waiting";
                            measureHubAdapter.SendMeasurementStatus(connectionName,
                                                                    measurementStatus.FromConnectionName,
                                                                    measurementStatus);
                        }

                        isFunctionalityProcessStarted = false;
                    }
                    catch (OperationCanceledException)
                    {
                        // A cancellation that surfaces as an exception only clears the flag, since
                        // the cancel path handles status and teardown.
                        isFunctionalityProcessStarted = false;
                    }
                    catch (Rest.DTO.RuleEngineCommException ex)
                    {
                        isFunctionalityProcessStarted = false;
                        if (token.IsCancellationRequested)
                            return;

                        var viewCommunicationStatus = new ViewCommunicationStatus();
                        viewCommunicationStatus.CommunicationErrorCode = ex.ErrorCode;
                        deviceJobResponse.OutputValue.Clear();
                        deviceJobResponse.OutputValue.Add("IDS_OBJ_VIEW_COMM_STATUS", viewCommunicationStatus);
                        measureHubAdapter.SendDeviceJobResponse(connectionName,
                                                                      measurementStatus.FromConnectionName,
                                                                      deviceJobResponse);

                        AverageDeviceJobObject(null, ex.Message, 0, measurementStatus.CurrentIntervalCount);

                        TriggerCancelException(ex);
                        Logger.Error(string.Format("Exception while executing DoIntervalMeasure"), ex);
                    }
                    catch (Exception ex)
                    {
                        isFunctionalityProcessStarted = false;
                        if (token.IsCancellationRequested)
                            return;

                        AverageDeviceJobObject(null, ex.Message, 0, measurementStatus.CurrentIntervalCount);
                        TriggerCancelException(ex);
                        Logger.Error(string.Format("Exception while executing DoIntervalMeasure"), ex);
                    }
                }, () =>
                {
                    // Runs once Take has delivered every tick; after cancellation it is skipped,
                    // because TriggerCancel or TriggerCancelException has already unlocked and
                    // disconnected.
                    if (token.IsCancellationRequested)
                        return;

                    UnlockRemote();
                    Disconnect();
                }, token);
            }
            catch (Exception ex)
            {
                // This catches errors raised while subscribing, records and tears them down like
                // tick errors, then rethrows them to ExecuteMeasurement's caller.
                isFunctionalityProcessStarted = false;
                AverageDeviceJobObject(null, ex.Message, measurementStatus.CurrentAverageCount, currentIntervalCount);
                TriggerCancelException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns null without calling the rule engine once cancellation is requested; otherwise
        /// it runs the job's functionality against its full input settings.
        /// </summary>
        private List<ResponseDictionary> ExecuteRule(CancellationToken token)
        {
            if (token.IsCancellationRequested)
                return null;

            return RuleEngineWorkflowProxy.Execute(myUserIdentity, deviceJob.FunctionalityName, deviceJob.InputSettings);
        }

        /// <summary>
        /// Builds one reading record for the parent job, leaving zero counts at the record's
        /// default so that 0 means no average or interval. With an error message the record becomes
        /// FAILED, takes the rule engine's stored responses if there are any, and is inserted at
        /// once, and the parent job is also marked FAILED; both writes run as background tasks.
        /// </summary>
        private AverageDeviceJob AverageDeviceJobObject(List<ResponseDictionary> respDict, string errMsg, int CurrentAverageCount, int CurrentIntervalCount)
        {
            var spectralDvcJobDAL = new AverageDeviceJob();
            spectralDvcJobDAL.DeviceJobId = deviceJob.Id;
            spectralDvcJobDAL.RequestedDate = DateTime.UtcNow;
            spectralDvcJobDAL.TenantId = deviceJob.TenantId;
            spectralDvcJobDAL.FromUserId = deviceJob.FromUserID;

            if ((CurrentAverageCount != 0)) spectralDvcJobDAL.CurrentAverageCount = CurrentAverageCount;
            if ((CurrentIntervalCount != 0)) spectralDvcJobDAL.CurrentIntervalCount = CurrentIntervalCount;

            spectralDvcJobDAL.JobStatus = "COMPLETED";

            if (respDict != null) spectralDvcJobDAL.DeviceResponse = JsonConvert.SerializeObject(respDict);

            if (!string.IsNullOrEmpty(errMsg))
            {
                spectralDvcJobDAL.JobStatus = "FAILED";
                spectralDvcJobDAL.FailMessage = errMsg;
                // On failure, a non-empty set of responses from the rule engine context replaces
                // the serialized respDict, so the record keeps whatever was collected before the
                // error.
                var resp = RuleEngineContext.ResponseDictionaryService.GetAllResponse();

                if (resp != null && resp.Count > 0)
                {
                    spectralDvcJobDAL.DeviceResponse = JsonConvert.SerializeObject(resp);
                }

                Task.Factory.StartNew(() =>
                {
                    AverageDeviceJobDALProxy.Insert(spectralDvcJobDAL, myUserIdentity);
                });
                deviceJob.RequestCompletedDate = DateTime.UtcNow;
                deviceJob.JobStatus = "FAILED";
                deviceJob.FailMessage = errMsg;
                Task.Factory.StartNew(() =>
                {
                    deviceJob = DeviceJobDALProxy.Update(deviceJob, myUserIdentity);
                });
            }

            return spectralDvcJobDAL;
        }

        /// <summary>
        /// The completion time is stamped inside the background task, so it marks when the insert
        /// runs.
        /// </summary>
        private void InsertAverageDeviceJob(AverageDeviceJob avgDvcJobDAL)
        {
            Task.Factory.StartNew(() =>
            {
                avgDvcJobDAL.RequestCompletedDate = DateTime.UtcNow;
                AverageDeviceJobDALProxy.Insert(avgDvcJobDAL, myUserIdentity);
            });
        }

        /// <summary>
        /// Hub adapter used for every status and response message; ExecuteMeasurement connects it
        /// and Disconnect closes it.
        /// </summary>
        IMeasureHubBusinessAdapter measureHubAdapter = new MeasureHubBusinessAdapter();

        /// <summary>
        /// One status object, changed in place and resent after each change, so every message
        /// carries the full current progress.
        /// </summary>
        MeasurementStatus measurementStatus = new MeasurementStatus();

        /// <summary>
        /// Prefix of the hub connection name; ExecuteMeasurement appends the requester's name to
        /// it.
        /// </summary>
        private string connectionName = "AverageCalc";

        // Volatile: TriggerCancel waits on another thread for the job thread to clear it.
        private volatile bool isFunctionalityProcessStarted = false;

        /// <summary>
        /// Copies the input settings into functionalitySetting, gives target and sample properties
        /// names and numbers for the current interval, runs the process, adds color results and
        /// sends the response. The flag set here makes TriggerCancel wait until a caller clears it.
        /// </summary>
        private void DoFunctionalityProcess()
        {
            isFunctionalityProcessStarted = true;
            functionalitySetting.FunctionalityName = deviceJob.FunctionalityName;
            functionalitySetting.InstrumentId = myUserIdentity.InstrumentId;
            functionalitySetting.User = myUserIdentity;
            functionalitySetting.Settings = new Dictionary<string, object>();


            // Settings is rebuilt on each run so no entries from an earlier interval remain, and
            // the translated copies leave the original input objects unchanged for the next
            // interval.
            foreach (var key in deviceJob.InputSettings)
            {
                if (key.Key == "IDS_OBJ_TARGET_PROPERTY" && key.Value != null)
                {
                    TargetDataProperty target = key.Value as TargetDataProperty;
                    var targetObj = target.TranslateTo<TargetDataProperty>();
                    // Interval numbers 0 and 1 both map to 1. E.g. TargetName "T", TargetNumber 5
                    // and interval 3 with intervals on give targetStr "0003", tNum 8, the name
                    // "T_0003_0008" and a stored number of 7; with intervals off the name is
                    // unchanged and the number stays 5+1-1=5.
                    int targetCount = measurementStatus.CurrentIntervalCount <= 1 ? 1 : measurementStatus.CurrentIntervalCount;
                    var targetStr = targetCount.ToString().PadLeft(4, '0');
                    var tNum = target.TargetNumber + targetCount;

                    if (measurementStatus.IsIntervalEnabled)
                        targetObj.TargetName = target.TargetName + "_" + targetStr + "_" + tNum.ToString().PadLeft(4, '0');
                    else
                        targetObj.TargetName = target.TargetName;

                    targetObj.TargetNumber = tNum - 1;

                    functionalitySetting.Settings.Add(key.Key, targetObj);
                }
                else if (key.Key == "IDS_OBJ_SAMPLE_PROPERTY" && key.Value != null)
                {
                    SampleDataProperty sample = key.Value as SampleDataProperty;
                    var sampleObj = sample.TranslateTo<SampleDataProperty>();
                    // Samples follow the same scheme as targets, e.g. SampleNumber 0 at interval 2
                    // gives the suffix "_0002_0002" and a stored number of 1.
                    int sampleCount = measurementStatus.CurrentIntervalCount <= 1 ? 1 : measurementStatus.CurrentIntervalCount;
                    var sampleStr = sampleCount.ToString().PadLeft(4, '0');
                    var sNum = sample.SampleNumber + sampleCount;
                    if (measurementStatus.IsIntervalEnabled)
                        sampleObj.SampleName = sample.SampleName + "_" + sampleStr + "_" + sNum.ToString().PadLeft(4, '0');
                    else
                        sampleObj.SampleName = sample.SampleName;

                    sampleObj.SampleNumber = sNum - 1;


                    functionalitySetting.Settings.Add(key.Key, sampleObj);
                }
                else
                {
                    // Every other setting is passed on as the same object.
                    functionalitySetting.Settings.Add(key.Key, key.Value);
                }
            }

            // The setting object returned by the process is kept from here on, and its
            // ReturnResponse becomes the response's output values.
            functionalitySetting = FunctionalityProcessInsProxy.ExceuteProcess(functionalitySetting);
            deviceJobResponse.OutputValue = functionalitySetting.ReturnResponse;

            CalculateColorValues();

            measureHubAdapter.SendDeviceJobResponse(connectionName,
                                                          measurementStatus.FromConnectionName,
                                                          deviceJobResponse);
        }

        /// <summary>
        /// Runs only when the functionality produced more than one output value. The color input
        /// object is the one held in the job's IDS_OBJ_CALCULATE_COLOR_INPUT setting, so the
        /// measured target and sample attached to it stay on that setting for later runs; both
        /// input and output are then added to the response.
        /// </summary>
        private void CalculateColorValues()
        {
            if ((deviceJobResponse != null && deviceJobResponse.OutputValue != null) && deviceJobResponse.OutputValue.Count > 1)
            {
                CalculateColorInput calculateInput = deviceJob.InputSettings["IDS_OBJ_CALCULATE_COLOR_INPUT"] as CalculateColorInput;
                if (deviceJobResponse.OutputValue.ContainsKey("IDS_OBJ_MEAS_TARGET"))
                {
                    calculateInput.SelectedTarget = deviceJobResponse.OutputValue["IDS_OBJ_MEAS_TARGET"] as Target;                    
                }

                if (deviceJobResponse.OutputValue.ContainsKey("IDS_OBJ_MEAS_SAMPLE"))
                {
                    var meassample = deviceJobResponse.OutputValue["IDS_OBJ_MEAS_SAMPLE"] as Sample;
                    // LinkedSamples is replaced on each run, so it holds only this run's sample,
                    // keyed by its SampleId.
                    calculateInput.LinkedSamples = new Dictionary<string, Sample>();
                    calculateInput.LinkedSamples.Add(meassample.SampleId, meassample);
                }

                CalculateColorOutput calculateOutput = CalculateColorProxy.Calculate(calculateInput, myUserIdentity);
                deviceJobResponse.OutputValue.Add("IDS_OBJ_CALCULATE_COLOR_INPUT", calculateInput);
                deviceJobResponse.OutputValue.Add("IDS_OBJ_CALCULATE_COLOR_OUTPUT", calculateOutput);
                
            }
        }

        /// <summary>
        /// Handles a cancel message from the hub; TriggerCancel runs on a separate task because it
        /// blocks while it waits and sleeps.
        /// </summary>
        private void measureHubAdapterRecieveCancelMeasurementEvent(string fromConnectionName, string toConnectionName)
        {
            Task.Factory.StartNew(() =>
            {
                TriggerCancel();
            });
        }

        /// <summary>
        /// Cancels the token, waits until the functionality flag is cleared, then unlocks the
        /// remote device, reports Cancelled and disconnects, with short pauses between steps. Once
        /// the source is null, a later TriggerCancel or TriggerCancelException skips the cancel
        /// step.
        /// </summary>
        private void TriggerCancel()
        {
            if (CancelTokenSource != null)
            {
                CancelTokenSource.Cancel();

                while (isFunctionalityProcessStarted)
                {}

                Thread.Sleep(200);
                UnlockRemote();

                NotifyCancel();
                CancelTokenSource = null;

                Thread.Sleep(200);
                Disconnect();
            }
        }

        /// <summary>
        /// Removes the cancel handler so later cancel messages are ignored, and reports a Cancelled
        /// status with every counter at zero; a failed send is only logged, so the disconnect in
        /// TriggerCancel still runs.
        /// </summary>
        private void NotifyCancel()
        {
            measureHubAdapter.RecieveCancelMeasurementEvent -= measureHubAdapterRecieveCancelMeasurementEvent;
            measurementStatus.CurrentIntervalStatus = "Cancelled";
            measurementStatus.CurrentAverageStatus = "Cancelled";
            measurementStatus.CurrentIntervalCount = 0;
            measurementStatus.CompletedIntervalCount = 0;
            measurementStatus.CurrentAverageCount = 0;
            measurementStatus.CompletedAverageCount = 0;

            try
            {
                measureHubAdapter.SendMeasurementStatus(connectionName,
                                                          measurementStatus.FromConnectionName,
                                                          measurementStatus);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Teardown after an error, the same as TriggerCancel except that it does not wait for the
        /// flag and the status carries the exception message as FailMessage. It nulls the source as
        /// well, so a later cancel skips the cancel step.
        /// </summary>
        private void TriggerCancelException(Exception exception)
        {
            if (CancelTokenSource != null)
            {
                CancelTokenSource.Cancel();
                CancelTokenSource = null;
            }
            UnlockRemote();

            Thread.Sleep(200);

            measureHubAdapter.RecieveCancelMeasurementEvent -= measureHubAdapterRecieveCancelMeasurementEvent;
            measurementStatus.FailMessage = exception.Message;
            measurementStatus.CurrentIntervalStatus = "Cancelled";
            measurementStatus.CurrentAverageStatus = "Cancelled";
            measurementStatus.CurrentIntervalCount = 0;
            measurementStatus.CompletedIntervalCount = 0;
            measurementStatus.CurrentAverageCount = 0;
            measurementStatus.CompletedAverageCount = 0;

            measureHubAdapter.SendMeasurementStatus(connectionName,
                                                              measurementStatus.FromConnectionName,
                                                              measurementStatus);

            Thread.Sleep(200);

            Disconnect();
        }

        /// <summary>
        /// Completion, cancel and error paths all end here, and the handler is removed before the
        /// connection closes.
        /// </summary>
        private void Disconnect()
        {
            measureHubAdapter.RecieveCancelMeasurementEvent -= measureHubAdapterRecieveCancelMeasurementEvent;
            measureHubAdapter.Disconnect();
        }

        /// <summary>
        /// Releases the remote lock for this user and job; normal completion, cancellation and
        /// errors all call it.
        /// </summary>
        private void UnlockRemote()
        {
            RemoteService remoteService = new RemoteService();
            remoteService.UnlockRemote(myUserIdentity, deviceJob);
        }
    }
}
