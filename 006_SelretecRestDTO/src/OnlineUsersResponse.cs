/*
 * Wraps a list of OnlineUser records in a single response.
 */
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    public class OnlineUsersResponse
    {
        public List<OnlineUser> OnlineUsers { get; set; }
    }
}
