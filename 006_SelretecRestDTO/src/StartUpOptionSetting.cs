/*
 * Grouped settings requests, each holding a tenant, a user, sometimes a window, and a
 * string-to-string Collections map. Start-up option, page setup and auto-name settings are
 * GET-only, while observer/illuminant and measurement mode settings also accept POST. None of them
 * initialize Collections, so it is null until set.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/StartUpOptionSetting", "GET")]
    public class StartUpOptionSetting
    {
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public Dictionary<string, string> Collections { get; set; }
    }

    [Route("/PageSetupSetting", "GET")]
    public class PageSetupSetting
    {
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string WindowId { get; set; }
        public Dictionary<string, string> Collections { get; set; }
    }

    /// <summary>
    /// Color calculation request types embed this same type as their ObserverIlluminantSetting.
    /// </summary>
    [Route("/ObserverIlluminantSetting", "GET,POST")]
    public class ObserverIlluminantSetting
    {
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string WindowId { get; set; }
        public Dictionary<string, string> Collections { get; set; }
    }

    [Route("/MeasurementModeSetting", "GET,POST")]
    public class MeasurementModeSetting
    {
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public Dictionary<string, string> Collections { get; set; }
    }

    [Route("/AutoNameSetting", "GET")]
    public class AutoNameSetting
    {
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string WindowId { get; set; }
        public Dictionary<string, string> Collections { get; set; }
    }
}
