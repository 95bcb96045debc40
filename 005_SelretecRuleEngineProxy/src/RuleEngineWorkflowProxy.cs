/*
 * Resolves the IRuleEngineService registered for the user's instrument and tenant context through
 * ServiceLocator, passes it the functionality name and input settings, and returns its response
 * list as it comes back.
 */
using Selretec.IRuleEngine;
using Selretec.Rest.DTO;
using System.Collections.Generic;

namespace Selretec.RuleEngineProxy
{
    public static class RuleEngineWorkflowProxy
    {
        public static List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {

            IRuleEngineService ruleEngineBehaviors = (IRuleEngineService)ServiceLocator.GetRuleEngineInstance(userIdentity.InstrumentId, userIdentity.UserTenantContext, typeof(IRuleEngineService));

            List<ResponseDictionary> resultantListResponseDictionary = ruleEngineBehaviors.Execute(userIdentity, functionalityName, inputSettings);
            return resultantListResponseDictionary;
        }
    }
}
