/*
 * Returns null for any input without sending a command, so callers get null rather than a list.
 */
using System;
using System.Collections.Generic;
using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class WhiteCalibRuleEngine
    {
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, String functionalityName, Dictionary<String, object> inputSettings = null)
        {
            return null;
        }
    }
}
