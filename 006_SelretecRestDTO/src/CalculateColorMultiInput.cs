/*
 * Groups several target-plus-samples inputs under string keys.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{    
    public class CalculateColorMultiInput
    {
        public Dictionary<string, CalculateColorInput> AllTarget { get; set; }
    }
}
