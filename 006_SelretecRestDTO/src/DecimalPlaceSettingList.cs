/*
 * POST-only batch wrapper: one tenant, user and window, with a list of DecimalPlaceSetting records
 * that each hold their own ids too.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/DecimalPlaceSettingList", "POST")]
    public class DecimalPlaceSettingList
    {
        public string UserId { get; set; }
        public string TenantId { get; set; }
        public string WindowId { get; set; }
        public List<DecimalPlaceSetting> DecimalPlaceSettingLst { get; set; }
    }
}
