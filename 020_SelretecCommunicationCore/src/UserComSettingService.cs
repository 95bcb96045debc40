/*
 * Exposes port listing, opening and closing to callers by forwarding to the shared
 * CommunicationBridge instance. GetComList turns the bridge's port-to-instrument-type map into a
 * list of ComPortDetail, while the open and close methods read the port from the "IDS_COMPORT"
 * setting, log the outcome and set FailMessage when the bridge reports failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selretec.ICommunicationServicesContract;
using Selretec.Rest.DTO;
using Selretec.Constants;
using Selretec.Utilities;
namespace Selretec.CommunicationCore
{
    public class UserComSettingService : IUserComSettingService
    {
        public UserIdentity User
        {
            get; set;
        }

        public ComList GetComList(ComList comList)
        {
            // The incoming argument is replaced by a new ComList, so nothing passed in is read.
            comList = new ComList();

            Dictionary<string, string> InstrumentDict;

            CommunicationBridge communicationBridge = CommunicationBridge.GetInstance;
            int rtValue = 0;
            rtValue = communicationBridge.GetInstrumentDict(out InstrumentDict);
            // An empty map counts as an error just like a non-zero return, so a successful result
            // always has at least one port.
            if (rtValue != 0 || InstrumentDict == null || InstrumentDict.Count <= 0)
            {
                comList.ErrorMessage = "Get InstrumentList Error!";
                Logger.Info(comList.ErrorMessage);
            }
            else
            {
                comList.ConnectedComPorts = new List<ComPortDetail>();
                ComPortDetail detial;
                // One ComPortDetail per entry: the key becomes ComPort and the value
                // ComInstrumentType.
                foreach (var kv in InstrumentDict)
                {

                    detial = new ComPortDetail();
                    detial.ComPort = kv.Key;
                    detial.ComInstrumentType = kv.Value;
                    comList.ConnectedComPorts.Add(detial);
                }
            }
            return comList;
        }

        public UserComSetting OpenComSeting(UserComSetting userComSetting)
        {
            // A missing port key sets FailMessage and then throws, so the caller gets the
            // exception rather than the returned DTO.
            if (userComSetting.ComSettings.ContainsKey("IDS_COMPORT") == false)
            {
                userComSetting.FailMessage = "Please Select Com port";
                throw new ArgumentException(userComSetting.FailMessage);
            }

            CommunicationBridge communicationBridge = CommunicationBridge.GetInstance;

            string port = userComSetting.ComSettings["IDS_COMPORT"];
            Boolean openResult = true;
            openResult = communicationBridge.Open(port);

            string openLog = (openResult) ? "open" : "not open";
            openLog = string.Format("Com Port - {0} is  {1}", port, openLog);
            Logger.Info(openLog);
            // FailMessage is left unchanged on success; on failure it holds the same text that was
            // logged.
            if (openResult == false)
                userComSetting.FailMessage = openLog;


            return userComSetting;
        }

        public UserComSetting CloseComSeting(UserComSetting userComSetting)
        {
            if (userComSetting.ComSettings.ContainsKey("IDS_COMPORT") == false)
            {
                userComSetting.FailMessage = "Please Select Com port";
                throw new ArgumentException(userComSetting.FailMessage);
            }

            string port = userComSetting.ComSettings["IDS_COMPORT"];

            CommunicationBridge communicationBridge = CommunicationBridge.GetInstance;


            // Close takes no port; the port value read above is used only in the log text.
            Boolean openResult = communicationBridge.Close();

            string openLog = (openResult) ? "Closed" : "not Closed";
            openLog = string.Format("Com Port - {0} is  {1}", port, openLog);
            Logger.Info(openLog);
            if (openResult == false)
                userComSetting.FailMessage = openLog;

            return userComSetting;
        }


    }
}
