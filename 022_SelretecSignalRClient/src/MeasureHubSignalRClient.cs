/*
 * Client for the "MeasureHub" hub. StartHub reads the server URL from the appSettings key
 * NotificationServiceURL, registers four server-to-client methods, connects, and starts a
 * heartbeat timer. Incoming calls are raised as C# events. The Send methods invoke hub methods and
 * block until each call finishes. CloseHub stops the timer, drops all event subscribers and closes
 * the connection. The timer fields are static, so one heartbeat is shared by every instance in the
 * process.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Hubs;
using Selretec.Rest.DTO;
using System.Configuration;
using Selretec.Utilities;

namespace Selretec.SignalRClient
{
    public class MeasureHubSignalRClient : BaseHubSignalRClient, ISendMeasureHub, IRecieveMeasureHub
    {
        /// <summary>
        /// Passed to CreateHubProxy, so it must match the hub name on the server.
        /// </summary>
        private const string hubProxyName = "MeasureHub";

        public MeasureHubSignalRClient()
        {
        }

        public event Action<string, string> RecieveCancelMeasurementEvent;

        public event Action<string, string, DeviceJobResponse> RecieveDeviceJobResponseEvent;

        public event Action<string, string, MeasurementStatus> RecieveMeasurementStatusEvent;

        /// <summary>
        /// Declared without override, so it hides the base Init, and StartHub calls this version.
        /// The URL and proxy name are set before base.Init builds the connection. The On handlers
        /// are registered before StartHubInternal because the SignalR client must know its handlers
        /// before it starts. This method also connects and blocks until connected.
        /// </summary>
        public void Init()
        {
            HubConnectionUrl = ConfigurationManager.AppSettings.Get("NotificationServiceURL");
            HubProxyName = hubProxyName;
            base.Init();

            // Heartbeat calls from the server are accepted and ignored.
            myHubProxy.On("heartbeat", RecieveHeartbeat);
            myHubProxy.On<string, string, DeviceJobResponse>("recieveMeasurementObject", RecieveDeviceJobResponse);
            myHubProxy.On<string, string, MeasurementStatus>("recieveMeasurementStatus", RecieveMeasurementStatus);
            myHubProxy.On<string, string>("cancelMeasurement", RecieveCancelMeasurement);
            base.StartHubInternal();
        }

        /// <summary>
        /// Raised only when a subscriber exists; the UI and business adapters attach here through
        /// their own handlers.
        /// </summary>
        public void RecieveCancelMeasurement(string fromGroupName, string toGroupName)
        {
            if (RecieveCancelMeasurementEvent != null)
            {
                RecieveCancelMeasurementEvent(fromGroupName, toGroupName);
            }
        }

        public void RecieveHeartbeat()
        {
        }

        public void RecieveDeviceJobResponse(string fromGroupName, string toGroupName, DeviceJobResponse deviceJobResponse)
        {
            if (RecieveDeviceJobResponseEvent != null)
            {
                RecieveDeviceJobResponseEvent(fromGroupName, toGroupName, deviceJobResponse);
            }
        }

        public void RecieveMeasurementStatus(string fromGroupName, string toGroupName, MeasurementStatus measurementStatus)
        {
            if (RecieveMeasurementStatusEvent != null)
            {
                RecieveMeasurementStatusEvent(fromGroupName, toGroupName, measurementStatus);
            }
        }

        /// <summary>
        /// All four Send methods follow the same pattern. Wait is called on the continuation, not
        /// on the Invoke task. A failed call is therefore logged, not thrown, and the caller still
        /// blocks until the server answers or the call fails.
        /// </summary>
        public void SendCancelMeasurement(string fromGroupName, string toGroupName)
        {
            var task = myHubProxy.Invoke("CancelMeasurement", fromGroupName, toGroupName)
                .ContinueWith(task1 =>
                {
                    if (task1.IsFaulted)
                    {
                        Logger.Error("There was an error While Send Cancel Measurement:", task1.Exception.GetBaseException());
                    }
                });
            task.Wait();
            Log4NetLogger.Info("CancelMeasurement sent to server");
        }

        /// <summary>
        /// Called from the timer thread every tick, so it runs in parallel with any Send call made
        /// by the UI or business code.
        /// </summary>
        public void SendHeartBeat()
        {
            var task = myHubProxy.Invoke("SendHeartBeat")
                .ContinueWith(task1 =>
                {
                    if (task1.IsFaulted)
                    {
                        Log4NetLogger.Error("There was an error While Send HeartBeat:", task1.Exception.GetBaseException());
                    }
                });
            task.Wait();
            Log4NetLogger.Info("HeartBeat sent to server");
        }

        public void SendDeviceJobResponse(string fromGroupName, string toGroupName, DeviceJobResponse deviceJobResponse)
        {
            var task = myHubProxy.Invoke("SendDeviceJobResponse", fromGroupName, toGroupName, deviceJobResponse)
                .ContinueWith(task1 =>
                {
                    if (task1.IsFaulted)
                    {
                        Logger.Error("There was an error while Send DeviceJobResponse:", task1.Exception.GetBaseException());
                    }
                });
            task.Wait();
            Log4NetLogger.Info("DeviceJobResponse sent to server");
        }

        public void SendMeasurementStatus(string fromGroupName, string toGroupName, MeasurementStatus measurementStatus)
        {
            var task = myHubProxy.Invoke("SendMeasurementStatus", fromGroupName, toGroupName, measurementStatus)
                .ContinueWith(task1 =>
                {
                    if (task1.IsFaulted)
                    {
                        Logger.Error("There was an error while Send Measurement Status:", task1.Exception.GetBaseException());
                    }
                });
            task.Wait();
            Log4NetLogger.Info("MeasurementStatus sent to server");
        }

        /// <summary>
        /// GroupName is set first because Init puts it in the query string. If Init throws on
        /// connect, the heartbeat timer is never started.
        /// </summary>
        public override void StartHub(string groupName)
        {
            GroupName = groupName;
            Init();
            StartHeartBeatTimer();
        }

        /// <summary>
        /// Because the timer fields are static, closing any one instance stops the heartbeat for
        /// all instances. Setting the events to null removes every subscriber, including those
        /// attached by adapters.
        /// </summary>
        public override void CloseHub()
        {
            if (heartBeatDisposeObj != null)
            {
                heartBeatDisposeObj.Dispose();
                heartBeatDisposeObj = null;
                heartBeatObservable = null;
            }
            RecieveDeviceJobResponseEvent = null;
            RecieveMeasurementStatusEvent = null;
            RecieveCancelMeasurementEvent = null;
            base.CloseHub();
        }

        /// <summary>
        /// Shared across instances. Once set, StartHeartBeatTimer returns early, so the process
        /// runs only one timer, and its ticks call SendHeartBeat on the instance that created it.
        /// </summary>
        private static IObservable<Timestamped<long>> heartBeatObservable = null;
        private static IDisposable heartBeatDisposeObj = null;

        private void StartHeartBeatTimer()
        {
            if (heartBeatObservable != null)
            {
                return;
            }
            // Fires at once and then every 20 seconds; the timestamp on each tick is not used.
            heartBeatObservable = Observable.Timer(TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(20)).Timestamp();
            try
            {
                // Each tick catches its own exception, so a failed heartbeat does not end the
                // subscription. The error callback is empty.
                heartBeatDisposeObj = heartBeatObservable.Subscribe(onNext =>
                {
                    try
                    {
                        SendHeartBeat();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                },
                onError =>
                {
                });
            }
            catch (OperationCanceledException ex)
            {
                Logger.Error(ex);
            }
            catch (AggregateException ex)
            {
                Logger.Error(ex);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
    }
}
