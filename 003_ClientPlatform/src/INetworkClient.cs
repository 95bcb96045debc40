/*
 * Declares a client that exposes its addresses as a list of strings.
 */
using System.Collections.Generic;

namespace ClientPlatform
{
    public interface INetworkClient
    {
        List<string> IP_Strings { get; }
    }
}
