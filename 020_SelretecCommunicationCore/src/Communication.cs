/*
 * Drives a serial link to measuring instruments through the shared HostConn port object. A
 * background task polls WMI every 500 ms for COM ports whose device names contain an instList
 * entry, opens a lone match and raises COMPortChangeEvent as ports appear or vanish. A binary
 * command is copied into sendbuffer by CommandCommunicationSeaquence and exchanged on a worker
 * task, which splits it into packets of at most ComuCapacitySize bytes, checks each reply's
 * checksum and assembles the reply in recvbuffer behind a 16-byte header. Callers learn the
 * outcome only by polling communicationStatus until it is Received or an error code, then read
 * recvbuffer with GetRecvData. Legacy instruments instead use the plain-string send and receive
 * methods, which run on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

using Selretec.Utilities;
using Selretec.HostConn;
using Selretec.Constants;
using System.Management;
using System.Collections.Concurrent;
/// <summary>
/// Communication.cs
/// </summary>
namespace Selretec.CommunicationCore
{
    /// <summary>
    /// Communication
    /// 通信ハンドリングを行うクラス
    /// </summary>
    public class Communication
    {
        // 通信機種リスト
        private List<string> instList = new List<string>() {"Measuring Instruments", "Spectrophotometer CM-5/Chroma Meter CR-5 Series", "COLOR ANALYZER CA Series",
                                                            "USB CDC Comport Emulation Driver"};


        // SPPインスタンス
        private static HostConn.HostConn sppInst;

        /// <summary>
        /// Singleton slot that GetInstance fills lazily and Dispose(true) resets; the constructor
        /// also reassigns the static sppInst, so every construction rebinds the shared port object.
        /// </summary>
        private static Communication commInst;

        //通信シーケンス中止トークン
        private CancellationTokenSource sendrecvcts;

        //監視タスク
        private Task comPortMonitorTask;

        //監視中止トークン
        private CancellationTokenSource comMonitorcts;

        //データ送信バッファ
        byte[] sendbuffer = new byte[0];

        //データ受信バッファ
        private byte[] recvbuffer = new byte[16];

        /// <summary>
        /// 新規指定機種のポートテーブル
        /// </summary>
        private Dictionary<string, string> newInstPortTable = new Dictionary<string, string>();

        /// <summary>
        /// Maps each COM port name to "New" or "Unknown"; GetComPortAndInstTypeDict replaces it.
        /// Until that refresh has run the dictionary is empty, and GetConnectInstrumentType then
        /// answers CommunicationResponse.Unknown for any open port.
        /// </summary>
        private Dictionary<string, string> instPortAndTypeDict = new Dictionary<string, string>();

        /// <summary>
        /// デリゲートハンドラ
        /// </summary>
        public delegate void COMPortChangeEventHandler(object sender, SerialPortEventArgs e);
        public delegate void SendPacketCountEventHandler(object sender, SendPacketCountEventArgs e);
        /// <summary>
        /// Raised both on the caller's thread in StartCOMPortMonitorTask and from the monitor
        /// task's thread; every raise there passes the same SerialPortEventArgs object, whose
        /// changeState is overwritten before each raise.
        /// </summary>
        public event COMPortChangeEventHandler COMPortChangeEvent;
        public event SendPacketCountEventHandler SendDataPacketCountEvent;

        /// <summary>
        /// Creates the shared Communication on the first read and returns that same object until
        /// Dispose(true) clears the slot.
        /// </summary>
        public static Communication GetInstance
        {
            get
            {
                if (commInst == null)
                {
                    commInst = new Communication();
                }
                return commInst;
            }
        }


        /// <summary>
        /// ポート通信状態判定用パラメータ
        /// 通信上は0とCommandResponseの成功コード以外が有効。
        /// </summary>
        public int communicationStatus { get; set; }

        /// <summary>
        /// ポート通信データサイズ
        /// </summary>
        public uint ComuCapacitySize { get; set; }

        /// <summary>
        /// ポート通信受信データ状態判定用パラメータ
        /// </summary>
        public uint ReceiveStatusParam { get; set; }

        /// <summary>
        /// newInstPortTable
        /// </summary>
        /// <returns>Dictionary(ポート名, 機種名)</returns>
        public Dictionary<string, string> NewInstPortTable
        {
            // Returns the dictionary object itself; GetportTable swaps in a new one on every
            // monitor poll, so a reference taken here keeps the table as it was when it was read.
            get { return newInstPortTable; }
        }

        /// <summary>
        /// InstPortAndTypeDict
        /// </summary>
        /// <returns>Dictionary(ポート名, 種別)(新規:New, 未知:Unknown)</returns>
        public Dictionary<string, string> InstPortAndTypeDict
        {
            // Returns the current dictionary object; after GetComPortAndInstTypeDict swaps in a
            // new one, earlier references no longer show refreshes.
            get { return instPortAndTypeDict; }
        }

        public Communication()
        {
            // Every port operation in this class goes through this static HostConn object, so all
            // Communication instances share one port.
            sppInst = HostConn.HostConn.GetInstance;

            // Packet size in bytes used by CalcPacketSize and SetSendPacketData; 24 bytes of each
            // packet are the 20-byte send header plus the 4-byte checksum, which leaves 104 bytes
            // of parameter data per packet at this default.
            ComuCapacitySize = 128; 

            // Starts at Close; Open changes it to CommunicationResponse.Success, and the exchange
            // methods later overwrite it with sequence states or error codes.
            communicationStatus = (int)Def.CommunicationStatus.SerialCommunicationStatus.Close;
            ReceiveStatusParam = 0;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only clears the static singleton slot so the next GetInstance builds a new object; the
        /// port and the monitor task are left as they are.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // スペースを開放するのは親クラスでは行わない。
                // 親クラスと派生クラス間でスペースの開放が
                // 二重で行われることを回避するため ここに下に記述。

                commInst = null;

            }
        }

        /// <summary>
        /// Stops the monitor loop and waits for it to end; if monitoring never started,
        /// comMonitorcts is null and the resulting exception is caught and logged.
        /// </summary>
        ~Communication()
        {
            try
            {
                comMonitorcts.Cancel();
                if (comPortMonitorTask != null)
                {
                    comPortMonitorTask.Wait();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// COMポート監視を開始する
        /// </summary>
        public void StartCOMPortMonitorTask()
        {
            // Monitoring starts at most once per instance: a second call returns as long as the
            // first task object exists, even after that task has ended.
            if (null != comPortMonitorTask)
            {
                return;
            }


            //ComPortメッセージの初期化
            SerialPortEventArgs comeventargs = new SerialPortEventArgs();

            Dictionary<string, string> porttable = new Dictionary<string, string>();
            // Only ports whose PnP names contain an instList entry are counted; portcount is the
            // baseline that each later poll is compared with.
            porttable = GetportTable();
            int portcount = porttable.Count;

            // With exactly one matching port it is opened at once and Open is announced; with zero
            // or several ports nothing is opened here.
            if (portcount == 1)
            {
                foreach (var porttableline in porttable)
                {
                    // Open returns false when a different port is already open, so no event is
                    // raised in that case.
                    if (Open(porttableline.Key))
                    {
                        comeventargs.changeState = (int)Def.CommunicationStatus.SerialCommunicationStatus.Open;
                        if (COMPortChangeEvent != null)
                        {
                            COMPortChangeEvent(this, comeventargs);
                        }
                    }
                }
            }


            // isRunning
            // ・キャンセルトークンを生成する
            // ・タスクの生成
            comMonitorcts = new CancellationTokenSource();
            // The token given to StartNew only stops the task from starting if cancellation came
            // first; a running loop stops at the IsCancellationRequested check at the end of each
            // pass.
            comPortMonitorTask = Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    // Each poll also replaces newInstPortTable with the fresh table.
                    porttable = GetportTable();

                    // Only the counts are compared, so if one device is swapped for another
                    // between polls the count stays the same and no change is reported.
                    if (portcount < porttable.Count)
                    {
                        // With no subscriber, a newly appeared port is neither opened nor
                        // announced, but portcount still moves up, so that arrival is not handled
                        // on a later pass.
                        if (COMPortChangeEvent != null)
                        {
                            // Example: going from 0 ports to 1 opens the lone port and raises
                            // Open; going from 1 to 2 raises Detection and opens nothing.
                            if (porttable.Count == 1)
                            {
                                foreach (var porttableline in porttable)
                                {
                                    if (Open(porttableline.Key))
                                    {
                                        comeventargs.changeState = (int)Def.CommunicationStatus.SerialCommunicationStatus.Open;
                                        COMPortChangeEvent(this, comeventargs);
                                    }
                                }
                            }
                            else
                            {
                                comeventargs.changeState = (int)Def.CommunicationStatus.SerialCommunicationStatus.Detection;
                                COMPortChangeEvent(this, comeventargs);
                            }
                        }
                    }
                    else if (porttable.Count < portcount)
                    {
                        // Disconnection is raised for any drop in the count, before checking
                        // whether the port that disappeared is the one in use.
                        comeventargs.changeState = (int)Def.CommunicationStatus.SerialCommunicationStatus.Disconnection;
                        if (COMPortChangeEvent != null)
                        {
                            COMPortChangeEvent(this, comeventargs);
                        }

                        // The name last set on sppInst is looked up in the fresh table, and Close
                        // runs only when that port has gone; Close itself does nothing unless a
                        // port is open.
                        string OpenPortName = sppInst.PortName;
                        if (!porttable.ContainsKey(OpenPortName))
                        {
                            Close();
                        }

                    }
                    else
                    {
                        // NoChange is stored in the shared args but not raised.
                        comeventargs.changeState = (int)Def.CommunicationStatus.SerialCommunicationStatus.NoChange;
                    }
                    // The baseline moves on every pass, so each change is reported once, on the
                    // poll that first sees it.
                    portcount = porttable.Count;

                    // キャンセルトークンチェック
                    if (comMonitorcts.Token.IsCancellationRequested)
                    {
                        return;
                    }

                    // After a cancel request, the loop ends after at most one more sleep and one
                    // more WMI query.
                    Thread.Sleep(500);
                }
            }, comMonitorcts.Token);
            return;

        }

        /// <summary>
        /// COMポートを開く
        /// </summary>
        /// <param name="portname">ポート名</param>
        /// <returns></returns>
        public bool Open(string portname)
        {
            string openPortName = string.Empty;

            // An open port is never switched: the call succeeds only when portname is the port
            // already open, and in that case communicationStatus is left as it is.
            if (GetOpenComPortName(ref openPortName))
            {
                if (openPortName == portname)
                {
                    // 新しく開こうとしているポートと、現在オープン中のポートが同じ場合
                    return true;
                }
                else
                {
                    // 新しく開こうとしているポートと、現在オープン中のポートが違う場合
                    return false;
                }
            }
            else
            {
                // If SetPortName fails, the port stays closed and the status is unchanged.
                if (!sppInst.SetPortName(portname))
                {
                    return false;
                }

                // Only a fresh, successful open reaches the status update below, which overwrites
                // whatever an earlier exchange left there.
                if (false == sppInst.Open())
                {
                    return false;
                }
            }

            // COMポートが正常にオープンできた場合
            communicationStatus = (int)Def.CommunicationStatus.CommunicationResponse.Success;

            return true;
        }

        /// <summary>
        /// COMポートを閉じる
        /// </summary>
        /// <returns></returns>
        public void Close()
        {
            // Closing a port that is not open does nothing.
            if (IsOpen())
            {
                sppInst.Close();
            }
        }

        /// <summary>
        /// COMポートを開いているかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {

            // Asks the shared sppInst, so the answer is the same whichever Communication instance
            // calls.
            if (false == sppInst.IsOpen())
            {
                return false; 
            }
            return true;
        }

        /// <summary>
        /// COMポート名取得
        /// </summary>
        /// <param name="comPortName"></param>
        public bool GetOpenComPortName(ref string comPortName)
        {
            // comPortName is written only when a port is open; on false the caller's string keeps
            // the value it had, such as the string.Empty that Open passes in.
            if (!IsOpen())
            {
                return false;
            }
            else
            {
                comPortName = sppInst.PortName;
            }
            return true;
        }


        /// <summary>
        /// コマンド送信開始シーケンス
        /// </summary>
        /// <param name="sendbuff">送信コマンド</param>
        /// <returns>要求受付処理結果</returns>
        public bool CommandCommunicationSeaquence(byte[] sendbuff)
        {
            //PortOpen
            if (!IsOpen())
            {
                // A closed port refuses the request without changing communicationStatus.
                return false;
            }
            else
            {
                // New requests are refused only while the status is Sending or Receiving. Any
                // other state lets a new exchange start, including a finished exchange's Received,
                // an error code, or Waiting from a request whose worker has not yet begun sending.
                if ((communicationStatus == (int)Def.CommunicationStatus.SerialCommunicationStatus.Sending) || (communicationStatus == (int)Def.CommunicationStatus.SerialCommunicationStatus.Receiving))
                {
                    // 送受信中の場合は、要求を受け付けない
                    return false;
                }
                else
                {
                    // 未要求受付時処理
                    // Every request starts from Waiting, so the bridge cannot take the previous
                    // exchange's Received or error status for this one.
                    communicationStatus = (int)Def.CommunicationStatus.SerialCommunicationStatus.Waiting;

                    try
                    {
                        // sendbuffer is resized to the command's length and refilled; SendRecvData
                        // treats its first 4 bytes as the command code and the rest as parameter
                        // data. A null sendbuff throws here, is logged, and returns false with the
                        // status already set to Waiting.
                        Array.Resize(ref sendbuffer, sendbuff.Length);

                        Array.Clear(sendbuffer, 0, sendbuffer.Length);
                        sendbuff.CopyTo(sendbuffer, 0);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        return false;
                    }
                    // The exchange runs on a worker task, so true only means it was started; the
                    // caller must poll communicationStatus for Received or an error code.
                    StartCommunicationTask();
                }
            }
            return true;
        }

        /// <summary>
        /// 送信、受信作業をキャンセルする
        /// </summary>
        /// <returns></returns>

        public bool Cancel()
        {
            // Cancels the token of the most recent exchange; before the first exchange sendrecvcts
            // is null, and the resulting exception is logged and reported as false.
            try
            {
                sendrecvcts.Cancel();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
            return true;

        }

        /// <summary>
        /// 受信コマンド結果サイズを返します。
        /// </summary>
        public int GetRecvDataLength()
        {
            // After a reply that carried parameter data this is 16 header bytes plus the reply's
            // total data length; otherwise it is whatever size the buffer last had, which starts
            // at 16.
            return recvbuffer.Length;
        }


        /// <summary>
        /// 受信コマンド結果
        /// </summary>
        /// <param name="recvDataBuff">受信コマンド結果</param>
        /// <returns>エラーコード</returns>
        public int GetRecvData(ref byte[] recvDataBuff)
        {
            // Data is handed out only in Received or Waiting; every other state returns Undone.
            // The caller's array is replaced by a reference to recvbuffer itself, so its contents
            // change when the next exchange clears or resizes that buffer, and a read in Waiting
            // may still see the previous reply.
            if ((communicationStatus != (int)Def.CommunicationStatus.SerialCommunicationStatus.Received)
                && (communicationStatus != (int)Def.CommunicationStatus.SerialCommunicationStatus.Waiting))
            {
                return (int)Def.CommunicationStatus.CommunicationResponse.Undone;
            }

            // 受信データを返す
            recvDataBuff = recvbuffer;

            return 0;

        }

        /// <summary>
        /// レガシー機対応送信メソッド
        /// </summary>
        /// <param name="sendStr">送信文字列</param>
        /// <returns>エラーコード</returns>
        public int DoSendDataforLegacy(string sendStr)
        {
            //送信完了にしておく
            int hr = (int)Def.CommunicationStatus.CommunicationResponse.Success;

            // After a successful write the status stays Sending until DoRecvDataforLegacy changes
            // it, so binary requests are refused between a legacy send and its receive; a failed
            // write stores its error code as the status.
            communicationStatus = (int)Def.CommunicationStatus.SerialCommunicationStatus.Sending;

            byte[] sendData = new byte[sendStr.Length];
            // Each character becomes one ASCII byte, and any character outside ASCII is written as
            // '?'.
            sendData = Encoding.ASCII.GetBytes(sendStr);

            //送信命令
            hr = sppInst.WriteData(sendData);
            if (hr != (int)Def.CommunicationStatus.CommunicationResponse.Success)
            {
                communicationStatus = hr;
            }

            return hr;
        }

        /// <summary>
        /// レガシー機対応受信メソッド
        /// </summary>
        /// <param name="recvStr">受信文字列</param>
        /// <returns>エラーコード</returns>        
        public int DoRecvDataforLegacy(ref string recvStr)
        {
            //送信完了にしておく
            int hr = (int)Def.CommunicationStatus.CommunicationResponse.Success;

            // Receiving blocks new binary requests until the read ends; success sets Received and
            // failure stores the error code.
            communicationStatus = (int)Def.CommunicationStatus.SerialCommunicationStatus.Receiving;

            hr = sppInst.ReceiveData(ref recvStr);
            if (hr != (int)Def.CommunicationStatus.CommunicationResponse.Success)
            {
                communicationStatus = hr;
            }
            else
            {
                communicationStatus = (int)Def.CommunicationStatus.SerialCommunicationStatus.Received;
            }

            return hr;
        }

        /// <summary>
        /// Reports how the open port should be driven: "New" when the last
        /// GetComPortAndInstTypeDict refresh matched its device name to an instList entry, and
        /// "Unknown" for any other listed port. A port missing from that refresh gives
        /// CommunicationResponse.Unknown and a closed port gives CommunicationDeviceError; in both
        /// error cases instType is left unchanged.
        /// </summary>
        public int GetConnectInstrumentType(ref string instType)
        {
            int hr = (int)Def.CommunicationStatus.CommunicationResponse.Success;

            string openCOM = string.Empty;


            if (GetOpenComPortName(ref openCOM))
            {
                if (instPortAndTypeDict.ContainsKey(openCOM))
                {
                    if (instPortAndTypeDict[openCOM] == "New")
                    {
                        instType = "New";
                    }
                    else
                    {
                        //レガシー機であるかの判断が出来ないので、ここでは未知のを入れて、back側で判断する。
                        instType = "Unknown";
                    }
                }
                else
                {
                    hr = (int)Def.CommunicationStatus.CommunicationResponse.Unknown;
                }
               
            }
            else
            {
                hr = (int)Def.CommunicationStatus.CommunicationResponse.CommunicationDeviceError;
            }

            return hr;
        }

        /// <summary>
        /// 機種毎COMポート情報取得メソッド
        /// </summary>
        /// <returns>機種毎ポートの仕様</returns>
        public List<string> GetComPortList()
        {

            // Collects the COM name of every PnP device whose name contains one, whether or not it
            // matches instList; duplicate names are kept.
            List<string> portNameKeys = new List<string>();

            List<string> productFullProperty = new List<string>();

            // Matches "COM" followed by one to three digits with a non-zero first digit; for
            // example, a name containing "(COM12)" yields "COM12". Only the first match in a name
            // is used.
            Regex serchString = new Regex("(COM[1-9][0-9]?[0-9]?)");

            //WMIでハードウェアのカスタムプロパティを所得
            //ハードウェアのカスタムプロパティは、ハードウェアがドライバによって作られる。
            using (ManagementClass mc = new ManagementClass("Win32_PnPEntity"))
            {
                ManagementObjectCollection moc = mc.GetInstances();
                // Every Win32_PnPEntity instance is enumerated through WMI on each call.
                foreach (ManagementObject mo in moc)
                {
                    object oname = mo.GetPropertyValue("Name");

                    if (oname != null)
                    {
                        string name = oname.ToString();

                        //ハードウェアのプロパティの中からドライバの画面表示名称を取得.
                        if (serchString.IsMatch(name))
                        {
                            // COMポート番号を取得
                            Match m = serchString.Match(name);
                            portNameKeys.Add(m.ToString());
                        }
                    }
                }
            }
            return portNameKeys;
        }

        /// <summary>
        /// 機種、COMポート情報取得メソッド
        /// </summary>
        /// <returns>機種、ポート情報</returns>
        public Dictionary<string, string> GetComPortAndInstTypeDict()
        {

            Dictionary<string, string> portNameKeys = new Dictionary<string, string>();
            portNameKeys.Clear();

            List<string> productFullProperty = new List<string>();

            Regex serchString = new Regex("(COM[1-9][0-9]?[0-9]?)");

            try
            {
                //WMIでハードウェアのカスタムプロパティを所得
                //ハードウェアのカスタムプロパティは、ハードウェアがドライバによって作られる。
                using (ManagementClass mc = new ManagementClass("Win32_PnPEntity"))
                {
                    ManagementObjectCollection moc = mc.GetInstances();
                    foreach (ManagementObject mo in moc)
                    {
                        object oname = mo.GetPropertyValue("Name");

                        if (oname != null)
                        {
                            string name = oname.ToString();

                            // COMポートを持つものを処理する。以外は処理をスキップする。
                            if (serchString.IsMatch(name))
                            {


                                // Each COM device starts as "Unknown" and becomes "New" when its
                                // lower-cased name contains any lower-cased instList entry, so the
                                // match ignores case.
                                string addType = "Unknown";
                                
                                for (int j = 0; j < instList.Count(); j++)
                                {
                                    if (name.ToLower().Contains(instList[j].ToLower()))
                                    {
                                        addType = "New";
                                        break;
                                    }                                    
                                }

                                Match m = serchString.Match(name);
                                // A second device with the same COM name makes Add throw; the
                                // empty catch below then ends the scan and keeps only the entries
                                // added before it.
                                portNameKeys.Add(m.ToString(), addType);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // The field is replaced even when the scan failed, so a WMI error leaves an empty or
            // partial table for GetConnectInstrumentType.
            instPortAndTypeDict = portNameKeys;
            return portNameKeys;
        }

        #region privateメソッド
        /// <summary>
        /// ポートテーブルを取得する
        /// </summary>
        private Dictionary<string, string> GetportTable()
        {

            Dictionary<string, string> portNameKeys = new Dictionary<string, string>();
            portNameKeys.Clear();
            
            List<string> productFullProperty = new List<string>();

            Regex serchString = new Regex("(COM[1-9][0-9]?[0-9]?)");

            //WMIでハードウェアのカスタムプロパティを所得
            //ハードウェアのカスタムプロパティは、ハードウェアがドライバによって作られる。
            using (ManagementClass mc = new ManagementClass("Win32_PnPEntity"))
            {
                
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    object oname = mo.GetPropertyValue("Name");

                    if (oname != null)
                    {
                        string name = oname.ToString();

                        //ハードウェアのプロパティの中からドライバの画面表示名称を取得.
                        if (serchString.IsMatch(name))
                        {
                            // Unlike GetComPortAndInstTypeDict, only devices that match an
                            // instList entry are kept, and each value is the first entry in list
                            // order that matched.
                            for (int j = 0; j < instList.Count(); j++)
                            {
                                if (name.ToLower().Contains(instList[j].ToLower()))
                                {
                                    // COMポート番号を取得
                                    Match m = serchString.Match(name);
                                    // A duplicate COM name throws here; nothing here catches it,
                                    // so the exception reaches the caller, and inside the monitor
                                    // task it ends the loop.
                                    portNameKeys.Add(m.ToString(), instList[j].ToString());
                                    break;
                                }
                            }
                            
                        }
                    }
                }
            }

            // Publishes the fresh table through NewInstPortTable on every call, including each
            // monitor poll.
            newInstPortTable = portNameKeys;
            return portNameKeys;

        }

        /// <summary>
        ///送受信シーケンスを開始する。
        /// </summary>
        private void StartCommunicationTask()
        {

            // Each exchange gets a new token source, and Cancel acts on the most recent one.
            sendrecvcts = new CancellationTokenSource();

            // isRunning
            // ・キャンセルトークンを生成する
            // ・タスクの生成
            Task.Factory.StartNew(() =>
            //open task in Async
            {
                // The inner task runs the whole packet sequence; the outer task blocks on its
                // Result, so the caller of CommandCommunicationSeaquence does not wait.
                Task<int> task = Task<int>.Factory.StartNew(() =>
                   {
                       //do by task
                       int recvable = SendRecvData();
                       return recvable;
                   }, sendrecvcts.Token);

                try
                {
                    // キャンセル、エラー、ヘッダの戻りデータの設定による判断
                    if ((task.Result != 0) && (task.Result != (int)Def.CommunicationStatus.CommunicationResponse.CommandWRNError1))
                    {
                        // A result of 0 or CommandWRNError1 counts as success and sets Received;
                        // any other result becomes the status, which the bridge's poll reports as
                        // an error when it is negative.
                        communicationStatus = task.Result;
                        // Cancel signals the exchange's token after the status is set; by then the
                        // inner task has already returned its result.
                        Cancel();
                    }
                    else
                    {
                        communicationStatus = (int)Def.CommunicationStatus.SerialCommunicationStatus.Received;

                    }

                }
                catch (Exception ex)
                {

                    // Result throws when the inner task faulted or was cancelled before it
                    // started; the status then becomes CommunicationResponse.Unknown.
                    Logger.Error(ex);
                    communicationStatus = (int)Def.CommunicationStatus.CommunicationResponse.Unknown;
                    Cancel();

                }

                // 正常に処理された場合にここを通る
                return;

            }, sendrecvcts.Token);


        }

        /// <summary>
        /// データ送受信
        /// </summary>
        /// <returns>実行結果</returns>
        private int SendRecvData()
        {
            // Each pass of the outer loop exchanges one packet: send it, read its reply, and retry
            // on NoResponseError. uiSendRecvCount counts the successful exchanges and tells the
            // packet builders which packet is next.
            int hr = (int)Def.CommunicationStatus.CommunicationResponse.Success;

            TagSendData sendDataSetting = new TagSendData();

            long sendBufferIndex = 0;

            sendDataSetting.SendDividedPacketIndex = 0;
            // The first 4 bytes of sendbuffer are the command, so only the rest counts as data;
            // for example, a 304-byte buffer gives 300 data bytes, which is 3 packets at the
            // default capacity.
            sendDataSetting.SendTotalDataLength = (uint)sendbuffer.Length - 4;
            sendDataSetting.SendDividedPacketTotalLength = CalcPacketSize(sendDataSetting.SendTotalDataLength);
            long recvBufferIndex = 0;
            // Clearing here zeroes the previous reply; the buffer is resized later only if a reply
            // carries parameter data.
            Array.Clear(recvbuffer, 0, recvbuffer.Length);


            //分割コマンドループ処理
            TagRecvData recvdatasetting = new TagRecvData();

            uint uiPacketCount = sendDataSetting.SendDividedPacketTotalLength;
            uint uiSendRecvCount = 0;

            SendPacketCountEventArgs evnt = new SendPacketCountEventArgs();

            bool bContinue = false;
            do
            {
                int retryCount = 0;

                // Retry時のパラメータ更新のため保存しておく
                TagSendData sendDataSetting2 = new TagSendData();
                TagRecvData recvdatasetting2 = new TagRecvData();
                // The settings and both buffer indices are saved before each packet, so a
                // NoResponseError retry sends the same packet again from the same offsets.
                sendDataSetting2 = sendDataSetting;
                recvdatasetting2 = recvdatasetting;

                long sendBufferIndex2 = sendBufferIndex;
                long recvBufferIndex2 = recvBufferIndex;


                // Each packet gets up to MaxRetry attempts, and only NoResponseError is retried; a
                // send failure or any other receive error ends the sequence with that code.
                while (retryCount < (int)Def.CommunicationStatus.SerialCommunicationSequence.MaxRetry)
                {
                    //送信
                    hr = DoSendData(ref sendDataSetting, recvdatasetting, uiSendRecvCount, uiPacketCount, ref sendBufferIndex);
                    if (hr != (int)Def.CommunicationStatus.CommunicationResponse.Success)
                    {
                        return hr;
                    }


                    //受信
                    hr = DoReceiveData(ref recvdatasetting, uiSendRecvCount, uiPacketCount, ref recvBufferIndex);


                    if (hr == (int)Def.CommunicationStatus.CommunicationResponse.NoResponseError)
                    {

                        retryCount++;
                        if (retryCount < (int)Def.CommunicationStatus.SerialCommunicationSequence.MaxRetry)
                        {
                            // パラメータを元に戻す
                            sendDataSetting = sendDataSetting2;
                            sendBufferIndex = sendBufferIndex2;
                            recvdatasetting = recvdatasetting2;
                            recvBufferIndex = recvBufferIndex2;
                        }
                        else
                        {
                            return hr;
                        }
                    }
                    else if (hr != (int)Def.CommunicationStatus.CommunicationResponse.Success)
                    {
                        // NoResponseError以外のエラーの場合
                        return hr;
                    }
                    else
                    {
                        // A successful exchange raises the count and moves on to the next packet.
                        uiSendRecvCount++;
                        break;
                    }
                }


                // uiSendRecvCount =  recvの時は、送信より１個上がる。
                if (uiPacketCount > 1)
                {
                    // A multi-packet command ends once every command packet has had a reply. A
                    // single-packet command ends when the count reaches the reply's packet total,
                    // with empty packets asking for the rest; for example, a reply split into 3
                    // packets takes exchanges 0, 1 and 2.
                    if (uiSendRecvCount == uiPacketCount)
                    {
                        bContinue = true;
                    }
                }
                else
                {
                    if (uiSendRecvCount == recvdatasetting.RecvDividedPacketTotalLength)
                    {
                        bContinue = true;
                    }
                }

            } while (bContinue == false);

            // Only the last reply's header is written into the first 16 bytes of recvbuffer.
            SetHeaderRecvData(recvdatasetting);

            // A "WR1 " return code in the last reply turns the result into CommandWRNError1, which
            // StartCommunicationTask still treats as success.
            if (recvdatasetting.RecvRetData == "WR1 ")
                hr = (int)Def.CommunicationStatus.CommunicationResponse.CommandWRNError1;

            return hr;

        }

        /// <summary>
        /// 受信データのヘッダ部の処理
        /// </summary>
        /// <param name="recvdatasetting">あて先データのポインタ配列</param>
        private void SetHeaderRecvData(TagRecvData recvdatasetting)
        {
            // Header layout in recvbuffer: bytes 0-3 hold the command text, 4-7 the total data
            // length, 8-11 the return code text and 12-15 the instrument status; BitConverter
            // writes the numbers in the machine's byte order.
            int addindex = 0;
            //コマンド
            byte[] tempArray2 = new byte[4];
            // Each text field was decoded from 4 ASCII bytes, so it encodes back to exactly 4
            // bytes.
            tempArray2 = Encoding.ASCII.GetBytes(recvdatasetting.RecvCmndData);
            //使用サイズ分だけコピー
            Array.Copy(tempArray2, 0, recvbuffer, addindex, tempArray2.Length);
            addindex = addindex + 4;

            //Total長
            byte[] tempArray = new byte[4];
            tempArray = BitConverter.GetBytes(recvdatasetting.RecvTotalDataLength);
            //使用サイズ分だけコピー
            Array.Copy(tempArray, 0, recvbuffer, addindex, tempArray.Length);
            addindex = addindex + 4;

            //リターンコード
            byte[] tempArray3 = new byte[4];
            tempArray3 = Encoding.ASCII.GetBytes(recvdatasetting.RecvRetData);
            //使用サイズ分だけコピー
            Array.Copy(tempArray3, 0, recvbuffer, addindex, tempArray3.Length);
            addindex = addindex + 4;

            //インスツルメントステータス
            byte[] tempArray4 = new byte[4];
            tempArray4 = BitConverter.GetBytes(recvdatasetting.RecvStatus);
            //使用サイズ分だけコピー
            Array.Copy(tempArray4, 0, recvbuffer, addindex, tempArray4.Length);
        }

        /// <summary>
        /// 送信回数を計算する
        /// </summary>
        /// <param name="dataLength">送信データ量</param>
        private uint CalcPacketSize(uint dataLength)
        {
            // Returns how many packets dataLength needs when each carries ComuCapacitySize - 24
            // data bytes; at the default of 128 that is 104, so 104 bytes fit in 1 packet, 105
            // need 2 and 300 need 3.
            uint packetSize = 0;

            // 前提：送信データ量 + 送信ヘッダ長 + 送信チェックサム > パケットバッファサイズ
            // ↓↓↓
            // パケットバッファ調整分岐判定の条件に、送信ヘッダ(24)を追加

            if (ComuCapacitySize < dataLength + 24)
            {
                // Rounds the division up: 300 / 104 is 2 with remainder 92, so one more packet
                // makes 3.
                packetSize = dataLength / (ComuCapacitySize - 24);
                if (0 < dataLength % (ComuCapacitySize - 24))
                {
                    packetSize++;
                }
            }
            else
            {
                // This branch also covers dataLength 0, which still takes one packet to carry the
                // command.
                packetSize = 1;
            }

            return packetSize;
        }

        /// <summary>
        /// 送信実行
        /// </summary>
        /// <param name="sendDataSetting">送信データ</param>  
        /// <returns>実行結果</returns>
        private int DoSendData(ref TagSendData sendDataSetting, TagRecvData recvDataSetting, uint sendRecvCount, uint sendPacketSize, ref long sendBufferIndex)
        {
            // Sending is set before the packet is built, so CommandCommunicationSeaquence refuses
            // new requests from this point.
            communicationStatus = (int)Def.CommunicationStatus.SerialCommunicationStatus.Sending;

            // 送信パケットデータの作成
            sendDataSetting = SetSendPacketData(sendDataSetting, recvDataSetting, sendRecvCount, sendPacketSize);

            // 送信パケットデータの作成
            byte[] sendData = new byte[sendDataSetting.SendParamLength + 24];
            // MakeSendData moves sendBufferIndex forward by the packet's data length; SendRecvData
            // moves it back on a retry.
            sendData = MakeSendData(sendDataSetting, sendRecvCount, sendPacketSize, ref sendBufferIndex);

            // WriteFile関数(送信命令)
            return sppInst.WriteData(sendData);

        }

        /// <summary>
        /// 送信パケットデータ作成
        /// </summary>
        /// <param name="sendDataSetting">送信データ</param>  
        /// <returns>詳細送信データ</returns>
        private TagSendData SetSendPacketData(TagSendData sendDataSetting, TagRecvData recvDataSetting, uint sendRecvCount, uint sendPacketSize)
        {

            // 分割送信回数の値によって処理を変える。
            if (sendRecvCount < sendPacketSize)
            {
                // Packets that still carry command data: a single packet takes all the data with
                // index 1; otherwise the index counts up from 0 to 1, 2 and so on, and each packet
                // takes 104 bytes at the default capacity, except the last, which takes the
                // remainder.
                if (sendPacketSize == 1)
                {
                    // 送信パラメータ有効データ長にセッティング
                    sendDataSetting.SendParamLength = sendDataSetting.SendTotalDataLength;
                    sendDataSetting.SendDividedPacketIndex = 1;
                }
                else
                {
                    // 送信分割パケットインデックスのプラス分だけをインクリメント
                    sendDataSetting.SendDividedPacketIndex = sendDataSetting.SendDividedPacketIndex  + 1;

                    if (sendPacketSize == sendDataSetting.SendDividedPacketIndex)
                    {
                        // Remainder for the last packet; for example, 300 data bytes in 3 packets
                        // are sent as 104, 104 and 300 - 104 * 2 = 92.
                        sendDataSetting.SendParamLength = sendDataSetting.SendTotalDataLength - ((ComuCapacitySize - 24) * (sendPacketSize - 1));
                    }
                    else
                    {
                        sendDataSetting.SendParamLength = ComuCapacitySize - 24;
                    }

                }

            }
            else
            {
                //通信終了の準備
                sendDataSetting.SendTotalDataLength = 0;
                sendDataSetting.SendParamLength = 0;
                // Once all command data is sent, further packets carry no data and ask for the
                // next reply packet; they copy the reply's packet total and use an index one past
                // the last reply packet index received.
                sendDataSetting.SendDividedPacketTotalLength = recvDataSetting.RecvDividedPacketTotalLength;
                sendDataSetting.SendDividedPacketIndex = recvDataSetting.RecvDividedPacketIndex + 1;
            }

            return sendDataSetting;
        }

        /// <summary>
        /// 送信データ作成
        /// </summary>
        /// <param name="sendDataSetting">送信データ</param>  
        /// <returns>送信データ</returns>
        private byte[] MakeSendData(TagSendData sendDataSetting, uint sendRecvCount, uint sendPacketSize, ref long sendBufferIndex)
        {

            // Packet layout: the 4-byte command, then ParamLength, TotalDataLength, packet index
            // and packet total as 4-byte BitConverter values (20 header bytes in all), then the
            // data and a 4-byte checksum, which is why the buffer is ParamLength + 24 bytes long.
            byte[] cmd = new byte[4];
            Array.Copy(sendbuffer, 0, cmd, 0, cmd.Length);

            // 送信総長
            byte[] tempArray = new byte[4];
            tempArray = BitConverter.GetBytes(sendDataSetting.SendTotalDataLength);

            // 送信分割パケット総数
            byte[] tempArray2 = new byte[4];
            tempArray2 = BitConverter.GetBytes(sendDataSetting.SendDividedPacketTotalLength);

            // 送信パラメータ有効データ長
            byte[] tempArray3 = new byte[4];
            tempArray3 = BitConverter.GetBytes(sendDataSetting.SendParamLength);

            // 送信分割パケットインデックス
            byte[] tempArray4 = new byte[4];
            tempArray4 = BitConverter.GetBytes(sendDataSetting.SendDividedPacketIndex);


            long index = 0;
            // 送信データ量 + 送信ヘッダ分の領域取得
            byte[] sendData = new byte[sendDataSetting.SendParamLength + 24];

            // 送信パケットデータのパケット作成処理
            // 送信コマンド
            cmd.CopyTo(sendData, index);
            index += cmd.LongLength;
            // 送信パラメータ有効データ長
            tempArray3.CopyTo(sendData, index);
            index += tempArray3.LongLength;
            // 送信Total長
            tempArray.CopyTo(sendData, index);
            index += tempArray.LongLength;
            // 送信分割パケットインデックス
            tempArray4.CopyTo(sendData, index);
            index += tempArray4.LongLength;
            // 送信分割パケット総数
            tempArray2.CopyTo(sendData, index);
            index += tempArray2.LongLength;

            // 分割送信回数の値によって処理を変える。
            if (sendRecvCount < sendPacketSize)
            {
                // Copies this packet's slice of command data, starting after the 4 command bytes
                // of sendbuffer; empty follow-up packets skip this step.
                Array.Copy(sendbuffer, 4 + sendBufferIndex,
                           sendData, index, sendDataSetting.SendParamLength);
                index += sendDataSetting.SendParamLength;
                // 最後のデータ内容は、LastBufIndex == nLength
                sendBufferIndex += sendDataSetting.SendParamLength;
            }

            // チェックサム
            uint sendCheckSum = 0;
            // The sum runs over the whole buffer while its last 4 bytes are still zero, so it
            // covers only the header and data; the uint total wraps past its maximum under C#'s
            // default unchecked arithmetic.
            for (int i = 0; i < sendData.Length; i++)
            {
                sendCheckSum += sendData[i];
            }

            byte[] tempArray5 = new byte[4];
            tempArray5 = BitConverter.GetBytes(sendCheckSum);

            // チェックサム
            tempArray5.CopyTo(sendData, index);


            return sendData;
        }

        /// <summary>
        /// 受信実行
        /// </summary>
        /// <param name="recvDataSetting">あて先データ</param>
        /// <returns>実行結果</returns>
        private int DoReceiveData(ref TagRecvData recvDataSetting, uint sendRecvCount, uint sendPacketSize, ref long recvBufferIndex)
        {

            int hr = (int)Def.CommunicationStatus.CommunicationResponse.Success;

            // 受信データを取得
            byte[] tempheaderdata = new byte[28];

            // Reads a fixed 28-byte reply header of seven 4-byte fields: command text, parameter
            // length, return code text, instrument status, total length, packet index and packet
            // total. A failed read returns its code with the status still Receiving.
            communicationStatus = (int)Def.CommunicationStatus.SerialCommunicationStatus.Receiving;

            //受信コマンドを実行
            hr = sppInst.ReceiveData(tempheaderdata, tempheaderdata.Length);
            if (hr != (int)Def.CommunicationStatus.CommunicationResponse.Success)
            {
                return hr;
            }

            //受信データのチェックサム用加算値を取得
            uint sumVar = 0;
            // The checksum is summed over the header here and over the parameter bytes later, then
            // compared with the 4-byte checksum that follows them.
            CalcCheckSum(tempheaderdata, ref sumVar);

            int index = 0;

            try
            {

                //受信データを分解していく
                recvDataSetting.RecvCmndData = Encoding.ASCII.GetString(tempheaderdata, index, 4);
                index = index + 4;
                recvDataSetting.RecvParamLength = BitConverter.ToUInt32(tempheaderdata, index);
                index = index + 4;
                recvDataSetting.RecvRetData = Encoding.ASCII.GetString(tempheaderdata, index, 4);
                index = index + 4;
                recvDataSetting.RecvStatus = BitConverter.ToUInt32(tempheaderdata, index);
                index = index + 4;
                // ReceiveStatusParam shows the instrument status from the latest reply header,
                // even if the rest of that reply then fails.
                ReceiveStatusParam = recvDataSetting.RecvStatus;
                recvDataSetting.RecvTotalDataLength = BitConverter.ToUInt32(tempheaderdata, index);
                index = index + 4;
                recvDataSetting.RecvDividedPacketIndex = BitConverter.ToUInt32(tempheaderdata, index);
                index = index + 4;
                recvDataSetting.RecvDividedPacketTotalLength = BitConverter.ToUInt32(tempheaderdata, index);
                index = index + 4;

                //フリースタイルフォーマット部
                if (recvDataSetting.RecvParamLength != 0)
                {
                    // ヘッダの長さ情報が受信バッファに収まるかを確認
                    if ((recvDataSetting.RecvTotalDataLength > int.MaxValue - 16)
                        || (recvDataSetting.RecvParamLength > recvDataSetting.RecvTotalDataLength)
                        || (recvBufferIndex > recvDataSetting.RecvTotalDataLength - recvDataSetting.RecvParamLength))
                    {
                        // Rejects lengths that do not fit. A total above int.MaxValue - 16 would
                        // overflow the int size given to Array.Resize, and the offset test is
                        // written as a subtraction that cannot go below zero, because the
                        // parameter length has already been checked to be at most the total.
                        return (int)Def.CommunicationStatus.CommunicationResponse.UnMatchConvertError;
                    }

                    // Sized to exactly this packet's parameter length and filled by a single
                    // ReceiveData call.
                    recvDataSetting.RecvFreeStyleFormat = new byte[recvDataSetting.RecvParamLength];

                    //受信コマンドを実行
                    hr = sppInst.ReceiveData(recvDataSetting.RecvFreeStyleFormat, recvDataSetting.RecvFreeStyleFormat.Length);
                    if (hr != (int)Def.CommunicationStatus.CommunicationResponse.Success)
                    {
                        return hr;
                    }

                    // 最後のパケットの場合は、受信バッファサイズ調整
                    if (sendPacketSize == sendRecvCount + 1)
                    {
                        // The resize happens on the exchange where sendRecvCount + 1 equals the
                        // command's packet count, which is the first exchange for a single-packet
                        // command, and it clears anything copied before; later reply packets then
                        // append at recvBufferIndex.
                        Array.Resize(ref recvbuffer, (int)(recvDataSetting.RecvTotalDataLength + 16));
                        Array.Clear(recvbuffer, 0, recvbuffer.Length);
                    }
                    //受信コマンドバッファを受信の大きさに調整
                    Array.Copy(recvDataSetting.RecvFreeStyleFormat, 0, recvbuffer, 16 + recvBufferIndex, recvDataSetting.RecvParamLength);
                    // Parameter bytes go after the 16-byte header, at 16 + recvBufferIndex; for
                    // example, replies of 200, 200 and 100 bytes with a total of 500 fill a
                    // 516-byte buffer at offsets 16, 216 and 416.
                    recvBufferIndex = recvBufferIndex + recvDataSetting.RecvParamLength;

                    CalcCheckSum(recvDataSetting.RecvFreeStyleFormat, ref sumVar);
                }


                //チェックサム受信
                byte[] tempChksum = new byte[4];
                // The 4-byte checksum follows the parameter data, or follows the header directly
                // when there is no parameter data.
                hr =sppInst.ReceiveData(tempChksum, tempChksum.Length);
                if (hr != (int)Def.CommunicationStatus.CommunicationResponse.Success)
                {
                    return hr;
                }

                recvDataSetting.RecvCheckSum = BitConverter.ToUInt32(tempChksum, 0);
            
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // Any exception while parsing, such as an offset out of range in Array.Copy, is
                // reported as UnMatchConvertError.
                return (int)Def.CommunicationStatus.CommunicationResponse.UnMatchConvertError;
            }

            // The checksum is compared only after recvbuffer has been written, so a mismatched
            // packet's data stays in the buffer while the error is returned.
            if (recvDataSetting.RecvCheckSum != sumVar)
            {
                hr = (int)Def.CommunicationStatus.CommunicationResponse.UnMatchCheckSumError;
            }

            return hr;
        }


        /// <summary>
        /// データ送受信ヘッダデータから、処理成否を取得
        /// </summary>
        /// <param name="retData">データ送受信ヘッダデータ</param>
        /// <returns>エラーコード</returns>
        private int CheckRetData(string retData)
        {
            // Maps a 4-character return code to a result: "OK  " and "WR1 " mean success, "ER1 "
            // and "ER2 " are command errors, and anything else is RetDataDefineError; the codes
            // are compared with their trailing spaces.
            int hr = (int)Def.CommunicationStatus.CommunicationResponse.Success;

            if (retData == "ER1 ")
            {
                hr = (int)Def.CommunicationStatus.CommunicationResponse.CommandERRError;
            }
            else if (retData == "ER2 ")
            {
                hr = (int)Def.CommunicationStatus.CommunicationResponse.CommandERRError2;
            }
            else if (retData == "WR1 ")
            {
                hr = (int)Def.CommunicationStatus.CommunicationResponse.Success;
            }
            else if (retData == "OK  ")
            {
                // Nothing to do.
                hr = (int)Def.CommunicationStatus.CommunicationResponse.Success;
            }
            else
            {
                hr = (int)Def.CommunicationStatus.CommunicationResponse.RetDataDefineError;
            }

            return hr;
        }

        /// <summary>
        /// チェックサムを算出
        /// </summary>
        /// <param name="addbuff">加算するデータ</param>
        /// <param name="cheksum">チェックサムの値</param>
        private void CalcCheckSum(byte[] addbuff, ref uint cheksum)
        {
            // Adds to the running sum in place, so calls can be chained over several buffers, as
            // DoReceiveData does.
            for (int i = 0; i < addbuff.Length; i++)
            {
                cheksum += (uint)addbuff[i];
            }
        }
        #endregion


    }

}
