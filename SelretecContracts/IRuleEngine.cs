using System.Collections.Generic;
using Selretec.Rest.DTO;

namespace Selretec.IRuleEngine
{
    /// <summary>
    /// Runs a named instrument functionality as a sequence of device commands (plug-in Selretec.RuleEngine.*).
    /// </summary>
    public interface IRuleEngineService
    {
        List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null);
    }
}
