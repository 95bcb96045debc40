/*
 * Sets the device clock with one DEVS command, parameter block 3, built from the caller's year,
 * month, date, hour, minute and second.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    public class SetDateTimeRuleEngine
    {
        private UserIdentity userIdentity;
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<DEVS>
            string commandId = "DEVS";
            ////<ICommand Id="DEVS" Name="SetDateTime" Description="Sets the date and time.">
            string inputParamBlockId = "3";
            List<InputParameter> inputParamList = new List<InputParameter>();
            string value = inputSettings["Year"].ToString();
            // The year loses its first character and the rest must fit in a byte: "1234" becomes
            // "234" and then byte 234, while "1300" gives "300" and Convert.ToByte throws
            // OverflowException. A one-character year leaves an empty string and throws
            // FormatException.
            value = value.Substring(1); //// drop the first digit of the year
            // The other five parts are forwarded unchanged and unchecked, and each key must exist
            // in inputSettings.
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { 
                { "Year", Convert.ToByte(value) }, 
                { "Month",inputSettings["Month"]},
                { "Date",inputSettings["Date"]},
                { "Hour",inputSettings["Hour"]},
                { "Minute",inputSettings["Minute"]},
                { "Second",inputSettings["Second"]}
            };
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);

            return outputResponseDict;
        }
    }
}
