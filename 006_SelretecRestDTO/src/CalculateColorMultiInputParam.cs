/*
 * Multi-target counterpart of CalculateColorInputParam on /CalculateColorMultiInput. The list
 * selections and observer/illuminant settings are held once per request, not once per target.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Route("/CalculateColorMultiInput", "GET,POST,PUT,DELETE")]
    public class CalculateColorMultiInputParam
    {
        public CalculateColorMultiInput CalculateColorMultiInput { get; set; }
        public List<WindowDocumentDataList> SelectedListItems { get; set; }
        public ObserverIlluminantSetting ObserverIlluminantSetting { get; set; }
    }
}
