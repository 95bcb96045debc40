namespace Selretec.SignalRClient
{
    #region using directives

    using Selretec.Rest.DTO;
    using Selretec.Utilities;
    using Microsoft.AspNet.SignalR.Client;
    using System;
    using System.Configuration;
    using System.Reactive.Linq;


    #endregion

    /// <summary>
    /// SignalR client for the remote hub.
    /// </summary>
    public class RemoteHubSignalRClient : BaseHubSignalRClient, ISendRemoteHub, IRecieveRemoteHub
    {
        #region Fields

        /// <summary>
        /// The hub proxy name
        /// </summary>
        private string hubProxyName = "RemoteHub";
        /// <summary>
        /// Static, so every instance in the process shares one heartbeat timer and one
        /// subscription.
        /// </summary>
        private static IObservable<System.Reactive.Timestamped<long>> heartBeatObservable;
        private static IDisposable heartBeatDisposeObj;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteHubSignalRClient"/> class.
        /// </summary>
        public RemoteHubSignalRClient()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Init()
        {
            // Must be set before base.Init, which builds the connection from these values.
            this.HubConnectionUrl = ConfigurationManager.AppSettings.Get("NotificationServiceURL");
            this.HubProxyName = this.hubProxyName;
            base.Init();

            // Handlers are registered after base.Init provides the proxy and before the connection
            // starts, so no incoming message arrives before they exist.
            this.myHubProxy.On("heartbeat", this.RecieveHeartbeat);
            this.myHubProxy.On<string, string, RemoteStatus>("sendCommand", this.RecieveCommand);

            StartHubInternal();
        }

        public event Action<string, string, RemoteStatus> RecieveCommandEvent;

        /// <summary>
        /// Recieves the command.
        /// </summary>
        /// <param name="fromGroupName">Name of the group.</param>
        /// <param name="toGroupName">Name of the group.</param>
        /// <param name="command">The command.</param>
        public void RecieveCommand(string fromGroupName, string toGroupName, RemoteStatus command)
        {
            // With no subscribers, the command is dropped.
            if (this.RecieveCommandEvent != null)
            {
                this.RecieveCommandEvent(fromGroupName, toGroupName, command);
            }
        }

        /// <summary>
        /// Recieves the heartbeat.
        /// </summary>
        public void RecieveHeartbeat()
        {
        }

        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="fromGroupName">Name of the group.</param>
        /// <param name="toGroupName">Name of the group.</param>
        /// <param name="command">The command.</param>
        public void SendCommand(string fromGroupName, string toGroupName, RemoteStatus command)
        {
            var task = this.myHubProxy.Invoke("SendCommand", fromGroupName, toGroupName, command);
            // Wait blocks the caller until the invocation ends and any fault is logged; the
            // continuation does not rethrow, so callers see no exception from a faulted send.
            task.ContinueWith(
                task1 =>
                {
                    if (task1.IsFaulted)
                        Logger.Error("There was an error While Send Command in Remote Measurement:", task1.Exception.GetBaseException());
                }).Wait();
        }

        /// <summary>
        /// Sends the heartbeat.
        /// </summary>
        public void SendHeartBeat()
        {
            // Blocks like SendCommand; a fault is logged, not thrown.
            myHubProxy.Invoke("SendHeartBeat").ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    Log4NetLogger.Error("There was an error While Send HeartBeat:", task.Exception.GetBaseException());
                }
            }).Wait();
            // Written after every attempt, whether it faulted or not.
            Log4NetLogger.Info("HeartBeat sent to server");
        }

        /// <summary>
        /// Starts the hub.
        /// </summary>
        /// <param name="groupName">Name of the group.</param>
        public override void StartHub(string groupName)
        {
            // Set before Init so the base class sees the group name.
            this.GroupName = groupName;
            Init();
        }

        /// <summary>
        /// Closes the hub.
        /// </summary>
        public override void CloseHub()
        {
            // Reset to null so a second CloseHub does not dispose twice.
            if (heartBeatDisposeObj != null)
            {
                heartBeatDisposeObj.Dispose();
                heartBeatDisposeObj = null;
            }
            // Clears all subscribers, so a later StartHub begins with none attached.
            this.RecieveCommandEvent = null;
            base.CloseHub();
        }

        /// <summary>
        /// Starts the heart beat timer.
        /// </summary>
        private void StartHeartBeatTimer()
        {
            // Only the first call in the process builds and subscribes the timer; later calls
            // return at once.
            if (heartBeatObservable != null)
                return;
            // Due time 0 and period 20 s give a first tick at once, then ticks at 20 s, 40 s, 60 s
            // and so on; Timestamp pairs each tick count with its time.
            heartBeatObservable = Observable.Timestamp(Observable.Timer(TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(20)));
            try
            {
                heartBeatDisposeObj =
                    heartBeatObservable.Subscribe(
                            onNext =>
                            {
                                // SendHeartBeat blocks until the hub call ends, so a slow call
                                // delays the work of that tick.
                                SendHeartBeat();
                            },
                          onError =>
                          {
                          });
            }
            catch (OperationCanceledException e1)
            {
                Logger.Error(e1);
            }
            catch (AggregateException e2)
            {
                Logger.Error(e2);
            }
            catch (Exception e3)
            {
                Logger.Error(e3);
            }
        }
        #endregion
    }
}
