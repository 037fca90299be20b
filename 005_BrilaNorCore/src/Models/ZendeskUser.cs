/*
 * User shapes for list and single-user responses. ZendeskUser defaults Verified to true, so a user
 * built in code counts as verified unless it is set otherwise.
 */
using System.Collections.Generic;

namespace BrilaNor.Core.Models
{
    public class ZendeskUsersContainer
    {
        public List<ZendeskUser> Users { get; set; }
    }
    public class ZendeskUserContainer
    {
        public ZendeskUser User { get; set; }
    }

    public class ZendeskUser
    {
        public string Email { get; set; }
        public string Name { get; set; }
        public long Id { get; set; }
        public bool Verified { get; set; } = true;
    }
}
