/*
 * Holds one SignalR hub connection and its proxy, and gives subclasses the steps to build, start
 * and close it. A subclass sets HubConnectionUrl, HubProxyName and GroupName, calls Init to create
 * the connection and proxy, then calls StartHubInternal to connect. CloseHub stops and disposes
 * the connection and clears it, which makes State report Disconnected again. The private handlers
 * are attached in Init and only write log lines about errors and state changes.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNet.SignalR.Client;
using Selretec.Utilities;

namespace Selretec.SignalRClient
{
    public abstract class BaseHubSignalRClient
    {
        public string GroupName { get; set; }

        public string HubConnectionUrl { get; set; }

        public string HubProxyName { get; set; }

        protected IHubProxy myHubProxy;

        private HubConnection hubConnection;

        /// <summary>
        /// Reports Disconnected whenever no connection object exists, which covers both before Init
        /// and after a successful CloseHub, so callers can use it to decide whether to reconnect.
        /// </summary>
        public ConnectionState State
        {
            get
            {
                return hubConnection != null ? hubConnection.State : ConnectionState.Disconnected;
            }
        }

        public abstract void StartHub(string groupName);

        /// <summary>
        /// Does nothing when no connection exists. The order is stop, log, dispose, then clear. If
        /// Stop or Dispose throws, the exception is only logged and the field keeps the old
        /// connection.
        /// </summary>
        public virtual void CloseHub()
        {
            if (hubConnection != null)
            {
                try
                {
                    whetherUserStopped = true;
                    hubConnection.Stop();
                    this.HubConnectionClosed();
                    hubConnection.Dispose();
                    hubConnection = null;
                }
                catch (Exception ex)
                {
                    Log4NetLogger.Error("_hubConnection_Exception While Close : ", ex);
                }
            }
        }

        /// <summary>
        /// Must run before StartHubInternal and before any use of myHubProxy. GroupName is passed
        /// as the query-string entry "GroupName", so it has to be set before this call.
        /// </summary>
        protected virtual void Init()
        {
            Dictionary<string, string> queryString = new Dictionary<string, string>();
            queryString.Add("GroupName", GroupName);
            hubConnection = new HubConnection(HubConnectionUrl, queryString);
            myHubProxy = hubConnection.CreateHubProxy(HubProxyName);

            // Handlers are attached before Start, so the first Connecting and Connected
            // transitions are logged too.
            hubConnection.StateChanged += new Action<StateChange>(HubConnectionStateChanged);
            hubConnection.Error += new Action<Exception>(HubConnectionError);
        }

        /// <summary>
        /// Blocks the calling thread until the connection is up. A failed Start surfaces from Wait
        /// as an AggregateException, which is logged and thrown on to the caller.
        /// </summary>
        protected virtual void StartHubInternal()
        {
            try
            {
                isStartProcessing = true;
                hubConnection.Start().Wait();
                isStartProcessing = false;
            }
            catch (System.Exception ex)
            {
                Logger.Error("_hubConnection_Exception While Start : ", ex);
                throw ex;
            }
        }

        private void HubConnectionClosed()
        {
            if (hubConnection != null)
            {
                Log4NetLogger.Info("_hubConnection_Closed GroupName:" + GroupName + " " + hubConnection.ConnectionId);
            }
            else
            {
                Log4NetLogger.Info("_hubConnection_Closed GroupName:" + GroupName);
            }
        }

        private void HubConnectionError(Exception obj)
        {
            if (hubConnection != null)
            {
                Log4NetLogger.Info("_hubConnection_Error GroupName :" + GroupName + "  Message : " + obj.Message + " " + hubConnection.ConnectionId);
            }
            else
            {
                Log4NetLogger.Info("_hubConnection_Closed GroupName:" + GroupName);
            }
        }

        /// <summary>
        /// All four states write the same line, and each branch returns early. ConnectionId is read
        /// from the current connection at the time of the change.
        /// </summary>
        private void HubConnectionStateChanged(StateChange state)
        {
            if (state.NewState == ConnectionState.Connected)
            {
                Log4NetLogger.Info("_hubConnection_StateChanged Old state:" + state.OldState + " New State:" + state.NewState + " GroupName : " + GroupName + " - " + hubConnection.ConnectionId);
                return;
            }

            if (state.NewState == ConnectionState.Connecting)
            {
                Log4NetLogger.Info("_hubConnection_StateChanged Old state:" + state.OldState + " New State:" + state.NewState + " GroupName : " + GroupName + " - " + hubConnection.ConnectionId);
                return;
            }

            if (state.NewState == ConnectionState.Disconnected)
            {
                Log4NetLogger.Info("_hubConnection_StateChanged Old state:" + state.OldState + " New State:" + state.NewState + " GroupName : " + GroupName + " - " + hubConnection.ConnectionId);
                return;
            }

            if (state.NewState == ConnectionState.Reconnecting)
            {
                Log4NetLogger.Info("_hubConnection_StateChanged Old state:" + state.OldState + " New State:" + state.NewState + " GroupName : " + GroupName + " - " + hubConnection.ConnectionId);
                return;
            }
        }

        private bool whetherUserStopped = false;

        private bool isStartProcessing = false;
    }
}
