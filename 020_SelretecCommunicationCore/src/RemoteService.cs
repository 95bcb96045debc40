/*
 * Polls the measuring device on a two-second timer and relays the first matching reply to a
 * SignalR hub connection, then stops polling. EnableRemote first clears any earlier poll, connects
 * the adapter as "Remote|" plus the caller's connection name, and subscribes a timer whose
 * subscription is stored under one fixed key in a static dictionary. Each tick, under pollLock,
 * either waits for a button reply or sends the given command and waits for an "OK" reply; a match
 * is sent to the hub and DisableRemote disposes the subscription, removes the key and disconnects.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using Selretec.ICommunicationServicesContract;
using Selretec.Rest.DTO;
using Selretec.SignalRClient;
using System.Reactive.Disposables;
using Selretec.Utilities;
using Selretec.Constants;

namespace Selretec.CommunicationCore
{
    public class RemoteService : IRemoteService
    {
        private IRemoteHubCommAdapter remoteHubCommAdapter = new RemoteHubCommAdapter();
        private string connectionName = "Remote";

        /// <summary>
        /// Static with one fixed key, so all instances share it and Add allows at most one
        /// registered poll at a time.
        /// </summary>
        private static readonly Dictionary<string, object> disposeDictionary = new Dictionary<string, object>();
        private string disposeKey = "SubscriberDisposeObject";
        private static readonly object pollLock = new object();

        /// <summary>
        /// Per-instance flag set just before a reply is relayed.
        /// </summary>
        private bool isRemoteProcessing = false;

        public UserIdentity User
        {
            get; set;
        }

        public RemoteCommand EnableRemote(RemoteCommand remoteCommand)
        {
                // Clears any earlier poll first, so the Add further down does not fail on a key
                // that is already present.
                DisableRemote(remoteCommand);
                isRemoteProcessing = false;

                IDisposable subscriberDispose = null;

                try
                {
                    // Fires at once and then every two seconds; the timestamped value itself is
                    // not read by the handler.
                    var intervalTimestampedEvent = Observable.Timestamp(Observable.Timer(TimeSpan.FromSeconds(0.0), TimeSpan.FromSeconds(2.0)));

                    var remoteFromName = connectionName + "|" + remoteCommand.FromConnectionName;

                    remoteHubCommAdapter.Connect(remoteFromName);

                    // The lambda reads subscriberDispose when a tick runs, not when it is created,
                    // so it sees the value Subscribe returned. If the first tick at zero seconds
                    // runs before the Add below, ContainsValue fails and that tick is skipped; the
                    // next one comes two seconds later.
                    subscriberDispose = intervalTimestampedEvent.Subscribe(onNext =>
                    {
                        // A tick reads the port under the lock that DisableRemote takes, so disabling
                        // waits for a reading in progress and leaves the port to the next job.
                        lock (pollLock)
                        {
                            try
                            {
                                CommunicationBridge communicationBridge = CommunicationBridge.GetInstance;
                                int rtValue = 0;
                                string retResult;

                                string fromConnectionName = remoteCommand.FromConnectionName;

                                // Ticks that arrive after a reply has been relayed, or after this poll was
                                // disabled, do nothing.
                                if (isRemoteProcessing || !disposeDictionary.ContainsValue(subscriberDispose))
                                {
                                    return;
                                }

                                // Without command, wait for button pressed
                                if (string.IsNullOrEmpty(remoteCommand.Command))
                                {
                                    rtValue = communicationBridge.Receive(out retResult);
                                    // Only a trimmed reply equal to "BTN08" ends the wait; any
                                    // other reply leaves polling on for the next tick.
                                    if (retResult.Trim() == "BTN08")
                                    {
                                        RemoteStatus remoteStatus = new RemoteStatus();
                                        remoteStatus.DeviceResponse = retResult.Trim();

                                        isRemoteProcessing = true;
                                        this.remoteHubCommAdapter.SendCommand(remoteFromName, fromConnectionName, remoteStatus);

                                        // DisableRemote takes pollLock again on this same thread;
                                        // the C# lock is re-entrant, so this does not deadlock.
                                        DisableRemote(remoteCommand);
                                    }
                                }
                                // With command, send it and wait for continous task
                                else
                                {
                                    // send and receive
                                    CommunicationCommand communicationCommand = new CommunicationCommand();
                                    communicationCommand.CommandDataType = communicationCommand.ResponseDataType = "String";
                                    communicationCommand.Command = remoteCommand.Command;

                                    // The command is resent on every tick until a reply starting
                                    // with "OK" arrives.
                                    rtValue = communicationBridge.SendRecvData(ref communicationCommand);

                                    // get response
                                    if (rtValue == 0 && communicationCommand.DeviceResponse != null && 
                                        communicationCommand.DeviceResponse.ToString().StartsWith("OK"))
                                    {
                                        RemoteStatus remoteStatus = new RemoteStatus();
                                        remoteStatus.DeviceResponse = communicationCommand.DeviceResponse.ToString().Trim();

                                        isRemoteProcessing = true;
                                        this.remoteHubCommAdapter.SendCommand(remoteFromName, fromConnectionName, remoteStatus);

                                        DisableRemote(remoteCommand);
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                // Exceptions in a tick are only logged, since EnableRemote has
                                // already returned by then; the timer keeps running.
                                Logger.Error(ex);
                            }
                        }

                    });

                    disposeDictionary.Add(disposeKey, subscriberDispose);
                }
                catch (OperationCanceledException ex)
                {
                    remoteCommand.ErrorMessage = ex.Message;
                }
                catch (AggregateException ex)
                {
                    remoteCommand.ErrorMessage = ex.Message;
                }
                catch (Exception ex)
                {
                    // Any failure while connecting or subscribing is returned in
                    // remoteCommand.ErrorMessage rather than thrown.
                    remoteCommand.ErrorMessage = ex.Message;
                }
            return remoteCommand;
        }

        public RemoteCommand DisableRemote(RemoteCommand remoteCommand)
        {
                isRemoteProcessing = false;

                lock (pollLock)
                {
                    // When no poll is registered only the flag is reset, so calling this twice or
                    // before EnableRemote does nothing more.
                    if (disposeDictionary.ContainsKey(disposeKey))
                    {
                        IDisposable subscriberDispose = disposeDictionary[disposeKey] as IDisposable;

                        subscriberDispose.Dispose();
                        disposeDictionary.Remove(disposeKey);

                        // The hub connection is dropped only together with a registered poll.
                        remoteHubCommAdapter.Disconnect();
                    }
                }
            return remoteCommand;
        }
    }
}
