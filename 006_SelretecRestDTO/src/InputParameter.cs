/*
 * Pairs an id with an open string-to-object parameter map; it has no route of its own.
 */
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    public class InputParameter
    {
        public string InputParameterId { get; set; }

        public Dictionary<string, object> InputParameterDict { get; set; }
    }
}
