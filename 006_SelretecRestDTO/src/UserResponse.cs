/*
 * Wraps a list of User records in a single response.
 */
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    public class UserResponse
    {
        public List<User> Users { get; set; }
    }
}
