/*
 * Gives callers a singleton front end to the communication core; its constructor attaches to
 * Communication's singleton and passes port-change events on as ComEventArgs. Each
 * CommunicationCommand is routed by the open port's type from GetConnectInstrumentType and by the
 * command's data type. Byte arrays for "New" ports go through the packet exchange, which this
 * class waits on by polling communicationStatus; strings for other ports go through the legacy
 * send and receive pair. GetInstrumentDict refreshes the port-type table that this routing reads,
 * so requests fail until it has run with the device attached.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Selretec.Utilities;
using Selretec.Constants;
using System.Management;
using Selretec.Rest.DTO;

namespace Selretec.CommunicationCore
{
    public class CommunicationBridge
    {
        private static CommunicationBridge instance;

        /// <summary>
        /// CommunicationBridge
        /// Create Instance.
        /// </summary>
        /// <returns>CommunicationBridge Instance </returns>
        public static CommunicationBridge GetInstance
        {
            get
            {
                // The constructor is public, and every CommunicationBridge built, here or
                // elsewhere, adds its own handler to the shared Communication's event.
                if (instance == null)
                {
                    instance = new CommunicationBridge();
                }
                return instance;
            }
        }

        //通信コアのインスタンス
        private static Communication commInst;


        /// <summary>
        /// デリゲートハンドラ
        /// </summary>
        public delegate void COMPortChangeEventHandler(object sender, ComEventArgs e);
        public event COMPortChangeEventHandler COMPortChangeEvent;

        /// <summary>
        /// CommunicationBridge
        /// 通信ブリッジ
        /// </summary>
        public CommunicationBridge()
        {

            commInst = Communication.GetInstance;
            // Port changes reach this bridge's subscribers through
            // Communication_SerialPortChangeEvent, on whichever thread the core raises them,
            // including the monitor task's thread.
            commInst.COMPortChangeEvent += Communication_SerialPortChangeEvent;

            // InstrumentType reports this value, while routing below asks GetConnectInstrumentType
            // instead.
            instrumentType = "New";

        }

        /// <summary>
        /// InstrumentType
        /// 機種種別
        /// </summary>
        private string instrumentType;


        public string InstrumentType
        {
            get { return instrumentType; }
        }

        /// <summary>
        /// Open
        /// COMポートのオープン
        /// </summary>
        /// <param name="port">ポート名</param>
        /// <returns>COMポートオープン結果</returns>
        public bool Open(string port)
        {
            return commInst.Open(port);
        }

        /// <summary>
        /// Close
        /// COMポートのクローズ
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            commInst.Close();
            // Reports true whether or not a port was open.
            return true;
        }

        /// <summary>
        /// IsOpen
        /// COMポートのオープン状態.
        /// </summary>
        /// <returns>COMポートオープン状態</returns>
        public bool IsOpen()
        {

            return commInst.IsOpen();
        }



        /// <summary>
        /// GetInstrumentInfo
        /// 機種情報を取得
        /// </summary>
        /// <param name="communicationCommand">通信可能かつレスポンスを返すポインタ</param>
        /// <returns>ステータスコード</returns>
        public int GetInstrumentInfo(ref CommunicationCommand communicationCommand)
        {
            int result = 0;
            string instType = string.Empty;

            // 現在COMポートと通信している機種が新規機種かどうかを判断するために、機種識別子を取得し、instTypeに格納 
            result = commInst.GetConnectInstrumentType(ref instType);
            // A closed port, or one missing from the last GetInstrumentDict refresh, stops here
            // with the core's error code.
            if (result != (int)ResBase.Success)
            {
                return result;
            }

            // 現在COMポートと通信している機種が新規機種の場合か、通信出来なかった場合(新規機種の中には機種識別子中にInstrumentType項目がなく
            // 新規としての機種としては完全に動作しない機種も混在しているため)、INFOコマンドを発行し、新規で通信可能な機種かどうかを判断する 
            try
            {
                // "Unknown" ports receive the command as a string through the legacy exchange, and
                // the reply string becomes DeviceResponse.
                if ((instType == "Unknown"))
                {
                    string sendstring = communicationCommand.Command as string;

                    // A command that is not a string, or is empty, is rejected before anything is
                    // sent.
                    if (string.IsNullOrEmpty(sendstring))
                    {
                        return (int)ResInstrumentControl.ComCommunicationInvalidArg;
                    }


                    //通信実行
                    // INFO命令を投げる。送信失敗の場合は、その時点でエラー表示。
                    // 受信に失敗した場合、レガシー機、それ以外の失敗の場合は、機種未定で、接続不可能のエラー表示とする。
                    // 送受信に成功した場合は、ほかの新規機種に投げた時と同様に、block片に(返答がきたら)データ取得処理を実行
                    string recvstring;
                    result = CommunicationDeviceForLegacy(sendstring, out recvstring);
                    if (result != (int)ResBase.Success)
                    {                        
                        return result;
                    }
                    // 取得した機種情報を格納 
                    communicationCommand.DeviceResponse = recvstring;
                }
                else if (instType == "New")
                {
                    // "New" ports need a byte[] command whose first 4 bytes are the command code;
                    // anything else is rejected as an invalid argument.
                    byte[] binaryManageCommand = communicationCommand.Command as byte[];

                    if (binaryManageCommand == null)
                    {
                        return (int)ResInstrumentControl.ComCommunicationInvalidArg;
                    }

                    // 新規指定機器であればここに入る

                    // コマンドの送信と、受信のシーケンス実行
                    result = CommunicationDeviceForNewInstruments(binaryManageCommand);
                    if (result != (int)ResBase.Success)
                    {
                        return result;
                    }

                    // 送受信が完了した後、受信データの取得処理を行う
                    byte[] recvString;
                    // Gives back Communication's own recvbuffer, 16 header bytes followed by the
                    // reply data, which the next exchange clears.
                    result = GetReceiveData(out recvString);
                    if (result != (int)ResBase.Success)
                    {
                        return result;
                    }

                    communicationCommand.DeviceResponse = recvString;
                }
                else
                {
                    // 機種識別が出来ない場合
                    return (int)ResInstrumentControl.ComCommunicationInvalidArg;
                }

            }
            catch (Exception ex)
            {
                // Exceptions raised in this block, such as from a null communicationCommand, are
                // logged and reported as ComSystemError.
                Logger.Error(ex);
                return (int)ResInstrumentControl.ComSystemError;
            }

            return result;
        }





        /// <summary>
        /// 送受信処理する
        /// </summary>
        /// <param name="communicationCommand">通信可能かつレスポンスを返すポインタ</param>
        /// <returns>ステータスコード</returns>
        public int SendRecvData(ref CommunicationCommand communicationCommand)
        {
            int result = (int)ResBase.Success;

            // 通信ポートがオープンされていなければエラーを返し処理終了
            if (IsOpen() == false)
            {
                // The port state is checked first here, so a closed port gives
                // ComCommunicationDeviceError before the type lookup.
                return (int)ResInstrumentControl.ComCommunicationDeviceError;
            }

            string instType = string.Empty;

            result = commInst.GetConnectInstrumentType(ref instType);
            if (result != (int)ResBase.Success)
            {
                return result;
            }

            // コマンド部分の取得を実行
            object tempobj = communicationCommand.Command;

            // Routing: "Byte[]" with a "New" port uses the packet exchange, and "String" with a
            // "Legacy" or "Unknown" port uses the legacy exchange; any other pairing, such as a
            // string for a "New" port, returns ComCommunicationInvalidArg.
            if ((communicationCommand.CommandDataType == "Byte[]" )
                   && (instType == "New"))
            {
                // 新規指定機器であればここに入る

                byte[] binaryManageCommand = tempobj as byte[];

                if (binaryManageCommand == null)
                {
                    return (int)ResInstrumentControl.ComCommunicationInvalidArg;
                }

                // コマンドの送信と、受信のシーケンス実行
                result = CommunicationDeviceForNewInstruments(binaryManageCommand);
                if (result != (int)ResBase.Success)
                {
                    return result;
                }

                // 送受信が完了した後、受信データの取得処理を行う

                byte[] recvString;
                result = GetReceiveData(out recvString);
                if (result != (int)ResBase.Success)
                {
                    return result;
                }


                communicationCommand.DeviceResponse = recvString;

            }
            else if (communicationCommand.CommandDataType == "String")
            {
                if ((instType == "Legacy") || (instType == "Unknown"))
                {
                        // レガシー機であればここに入る
                    string sendstring = tempobj as string;

                    if (string.IsNullOrEmpty(sendstring))
                    {
                        return (int)ResInstrumentControl.ComCommunicationInvalidArg;
                    }

                    string sendrecvStr;
                    result = CommunicationDeviceForLegacy(sendstring, out sendrecvStr);
                    if (result != (int)ResBase.Success)
                    {
                        return result;
                    }

                    // 送受信が完了した後、受信データを格納する
                    communicationCommand.DeviceResponse = sendrecvStr;

                }
                else
                {
                    return (int)ResInstrumentControl.ComCommunicationInvalidArg;
                }

            }
            else
            {
                return (int)ResInstrumentControl.ComCommunicationInvalidArg;
            }


            return result;
        }




        /// <summary>
        /// InstrumentDictionary
        /// COMポートと機種種別の一覧を取得
        /// </summary>
        /// <param name="instrumentDict">COMポートと機種種別の一覧</param>
        /// <returns>処理結果</returns>
        public int GetInstrumentDict(out Dictionary<string, string> instrumentDict)
        {

            Communication comm = Communication.GetInstance;

            instrumentDict = new Dictionary<string, string>();
            // Rescans WMI and replaces the core's port-type table used by
            // GetConnectInstrumentType; it returns 0 even when the scan failed and the table came
            // back empty.
            instrumentDict = comm.GetComPortAndInstTypeDict();

            return 0;
        }


        /// <summary>
        /// GetOpenPortName
        /// 開いているCOMポート名を取得
        /// </summary>
        /// <param name="comPortName">開いているCOMポート名</param>
        /// <returns>処理結果</returns>
        public int GetOpenComPortName(ref string comPortName)
        {
            // On failure, comPortName keeps the value the caller passed in.
            if (commInst.GetOpenComPortName(ref comPortName) == false)
            {
                return (int)ResInstrumentControl.ComCommunicationDeviceError;
            }
            return (int)ResBase.Success;
        }



        /// <summary>
        /// DoReceiveRawData
        /// 受信データ取得実行
        /// </summary>
        /// <param name="result">受信結果格納用</param>
        /// <returns>処理結果</returns>
        public int Receive(out string result)
        {
            // Reads one legacy reply without sending anything first; result stays empty on
            // failure.
            int hr = (int)ResBase.Success;

            result = string.Empty;

            string recvData = string.Empty;

            //受信命令
            hr = commInst.DoRecvDataforLegacy(ref recvData);
            if (hr != (int)ResBase.Success)
            {
                return hr;
            }

            result = recvData;

            return hr;
        }

        #region privateメソッド


        /// <summary>
        /// GetRecvData
        /// 受信データ取得実行
        /// </summary>
        /// <param name="recvDataBuff">受信データ結果格納用</param>
        /// <returns>処理結果</returns>
        private int GetReceiveData(out byte[] recvDataBuff)
        {

            //受信データバッファサイズを取得
            int sizbuf = commInst.GetRecvDataLength();

            // GetRecvData replaces this array with a reference to the core's buffer; its size
            // matters only when that call returns Undone, and then the caller gets this
            // zero-filled array.
            recvDataBuff = new byte[sizbuf];

            return commInst.GetRecvData(ref recvDataBuff);

        }



        /// <summary>
        /// レガシー機対応送受信実行
        /// </summary>
        /// <param name="sendStr">送信データ</param>
        /// <param name="result">受信データ</param>
        /// <returns>エラーコード</returns>
        private int CommunicationDeviceForLegacy(string sendStr, out string result)
        {
            int hr = (int)ResBase.Success;

            result = string.Empty;

            // A failed write returns at once and no receive is attempted; after a successful write
            // the core's status stays Sending until the receive below ends.
            hr = commInst.DoSendDataforLegacy(sendStr);
            if (hr != (int)ResBase.Success)
            {
                return hr;
            }

            string recvData = string.Empty;

            //受信命令
            hr = commInst.DoRecvDataforLegacy(ref recvData);
            if (hr != (int)ResBase.Success)
            {
                return hr;
            }
            result = recvData;

            return hr;
        }

        /// <summary>
        /// 新規機器対応送受信実行
        /// </summary>
        /// <param name="sendData">送信データ</param>  
        /// <returns>エラーコード</returns>
        private int CommunicationDeviceForNewInstruments(byte[] sendData)
        {
            int hr = (int)ResBase.Success;



            //送受信が出来ない場合は、ここではじく
            if (commInst.CommandCommunicationSeaquence(sendData) == false)
            {
                // ComCommunicationTryingNow covers every refusal by the core: a closed port, an
                // exchange still Sending or Receiving, or a command that could not be copied.
                return (int)ResInstrumentControl.ComCommunicationTryingNow;
            }
            else
            {
                try
                {
                    // キャンセル、エラー、ヘッダの戻りデータの設定による判断
                    Task<int> recvtask = Task<int>.Factory.StartNew(() =>
                    {
                        // ポート通信状態を監視する
                        while (true)
                        {

                            // Polls the core's status every 100 ms on a worker task: a negative
                            // value is returned as the error, Received ends the wait with success,
                            // and any other value, such as Waiting, Sending or Receiving, keeps it
                            // polling with no time limit here.
                            if (commInst.communicationStatus < 0)
                            {

                                // エラーを検出した場合は、
                                return commInst.communicationStatus;
                            }
                            else if (commInst.communicationStatus == (int)Def.CommunicationStatus.SerialCommunicationStatus.Received)
                            {
                                break;
                            }

                            //エラーが起きるまで、または、送受信完了が起きるまでポート通信状態を監視
                            Thread.Sleep(100);
                        }

                        return (int)ResBase.Success;

                    });

                    // Result blocks the calling thread until the poll loop returns, so this method
                    // is synchronous even though it uses a task.
                    hr = recvtask.Result;


                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    hr = (int)ResInstrumentControl.ComSystemError;
                }
            }



            return hr;
        }

        #endregion


        #region イベントハンドラ

        /// <summary>
        /// Communication_SerialPortChangeEvent
        /// COMポートの状態が変わった時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Communication_SerialPortChangeEvent(object sender, SerialPortEventArgs e)
        {

            ComEventArgs comArgs = new ComEventArgs();
            // Only changeState is copied, so subscribers get the same state values that the core
            // raised.
            comArgs.changeState = e.changeState;

            // シリアルポートの状態が変わってきたタイミングで解析を行う。
            // →主にレガシー機の場合に使用する。
            if (e.changeState == (int)Def.CommunicationStatus.SerialCommunicationStatus.Open)
            {
                string instType = "New";

                commInst.GetConnectInstrumentType(ref instType);
            }

            // Copying the delegate first means a subscriber that unsubscribes between the null
            // check and the call cannot cause a NullReferenceException.
            COMPortChangeEventHandler handler = COMPortChangeEvent;
            if (handler != null)
            {
                handler(this, comArgs);
            }
        }

        #endregion
    }
}
