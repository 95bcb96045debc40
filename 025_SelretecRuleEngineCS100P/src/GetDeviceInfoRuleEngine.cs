using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System;
using System.Collections.Generic;

namespace Selretec.RuleEngine.CS100P
{
    /// <summary>
    /// Runs a fixed series of read commands; their responses are collected in order in the returned
    /// list.
    /// </summary>
    public class GetDeviceInfoRuleEngine
    {
        /// <summary>
        /// This ruleengine contain group of command.
        /// </summary>
        private UserIdentity userIdentity;
        /// <summary>
        /// inputSettings is ignored; every command is sent with an empty parameter dictionary.
        /// </summary>
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            ////Model Information Section - CS-100A
            ///Calibration Type Display Section - CS-100A
            ///Display Settings Section - CS-100A
            ///Device Supplies Section - CS-100A
            this.userIdentity = userIdentity;
            List<ResponseDictionary> outputResponseDict = new List<ResponseDictionary>();
            ////<MTRG>
            string commandId = "MTRG";
            ////<ICommand Id="MTRG" Name="GetModeType" Description="Gets the mode type.">
            string inputParamBlockId = "0";
            Dictionary<string, object> inputParamDict = new Dictionary<string, object>() { };
            // Each call appends one response, so callers that index the result depend on this
            // command order.
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            ////<CLSG>
            commandId = "CLSG";
            //// <ICommand Id="CLSG" Name="GetCalibrationSensorInfo" Description="Gets the calibration sensor information.">
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            ////<INIG>
            commandId = "INIG";
            ////	<ICommand Id="INIG" Name="GetInitialInstrumentInformation" Description="Gets information on the instrument supplementary functions.">
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            // INIG is issued again for blocks 2, 3 and 4, so this command adds four responses in
            // total.
            inputParamBlockId = "2";
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            inputParamBlockId = "3";
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            inputParamBlockId = "4";
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);


            ////<DEVG>
            commandId = "DEVG";
            ////	<ICommand Id="DEVG" Name="GetDeviceInfomation" Description="Gets device information.">
            inputParamBlockId = "3";
            // DEVG is read with block 3, not block 0 like the earlier commands.
            DoExecuteTerminateIfError(commandId, inputParamBlockId, inputParamDict, ref outputResponseDict);

            return outputResponseDict;
        }

        /// <summary>
        /// Shared helper that builds the parameter list for one block, wraps it under commandId,
        /// and runs the command.
        /// </summary>
        private ResponseDictionary DoExecuteTerminateIfError(string commandId, string inputParamBlockId, Dictionary<string, object> inputParamDict, ref List<ResponseDictionary> outputResponseDict)
        {
            List<InputParameter> inputParamList = new List<InputParameter>();
            DeviceResponseService.UpdateInputParameterList(inputParamBlockId, inputParamDict, ref inputParamList);
            Dictionary<string, object> inputParam = new Dictionary<string, object>() { { commandId, inputParamList } };
            return DeviceResponseService.ExecuteCommandTerminateIfError(commandId, userIdentity, ref outputResponseDict, inputParam);
        }
    }

}
