/*
 * Runs a named rule-engine workflow for a user identity by keeping the identity and functionality
 * name in instance properties and then delegating to RuleEngineWorkflowProxy. Execute sets that
 * state before calling ExecuteXaml, so calling ExecuteXaml on its own relies on an earlier Execute
 * or SetParam call on the same instance. Communication exceptions that arrive without an error
 * code get one looked up from their message before they are rethrown.
 */
using System;
using System.Collections.Generic;
using Selretec.Constants;
using Selretec.Rest.DTO;

namespace Selretec.RuleEngineProxy
{
    public class InstrumentRuleEngine
    {
        #region private variable
        private List<ResponseDictionary> listResponseDictionary = new List<ResponseDictionary>();

        private Dictionary<string, object> ruleInputs = new Dictionary<string, object>();
        private Dictionary<string, object> inputSettingData = new Dictionary<string, object>();

        private string FunctionalityName
        {
            get;
            set;
        }

        private UserIdentity MyUserIdentity
        {
            get;
            set;
        }
        #endregion


        #region Public methods
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            MyUserIdentity = userIdentity;
            FunctionalityName = functionalityName;
            inputSettingData = inputSettings;
            List<ResponseDictionary> listResponseDictionary = ExecuteXaml();
            return listResponseDictionary;
        }

        public List<ResponseDictionary> ExecuteXaml()
        {
            try
            {
                return RuleEngineWorkflowProxy.Execute(MyUserIdentity, FunctionalityName);
            }
            catch (RuleEngineCommException exCommand)
            {
                // An ErrorCode that is already set is kept; only an empty one is filled, by
                // mapping the exception message through InstrumentErrorCodeConstant.GetErrorCode.
                if (string.IsNullOrEmpty(exCommand.ErrorCode))
                    exCommand.ErrorCode = InstrumentErrorCodeConstant.GetErrorCode(exCommand.Message);
                throw exCommand;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void LoadXaml()
        {
        }

        /// <summary>
        /// Stores the identity and functionality name that a later ExecuteXaml call reads, without
        /// running anything.
        /// </summary>
        public void SetParam(UserIdentity userIdentity, string functionalityName)
        {
            MyUserIdentity = userIdentity;
            FunctionalityName = functionalityName;
        }

        /// <summary>
        /// Loads every rule engine container through ServiceLocator; the identity and name stored
        /// on this instance are not used.
        /// </summary>
        public void LoadAllRuleEnineInContext()
        {
            ServiceLocator.LoadAllRuleEngineContainer();
        }
        #endregion
    }
}
