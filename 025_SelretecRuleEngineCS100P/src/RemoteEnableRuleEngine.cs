/*
 * Sends nothing to the instrument; Execute returns null rather than an empty list, so callers must
 * handle null.
 */
using System.Collections.Generic;

using Selretec.Rest.DTO;

namespace Selretec.RuleEngine.CS100P
{
    public class RemoteEnableRuleEngine
    {
        public List<ResponseDictionary> Execute(UserIdentity userIdentity, string functionalityName, Dictionary<string, object> inputSettings = null)
        {
            // 先方登録中の設定がかわるため何もしない。
            return null;
        }
    }
}
