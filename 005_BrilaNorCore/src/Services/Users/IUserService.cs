/*
 * Lists users, looks one up by an untyped id, returns the last active user, and exposes an active
 * user that SetActiveUser replaces asynchronously.
 */
using BrilaNor.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrilaNor.Core.Services.Users
{
    public interface IUserService
    {
        IUser ActiveUser { get; }

        Task SetActiveUser(IUser user);

        Task<IEnumerable<IUser>> GetUsers();

        Task<IUser> GetUserById(object id);

        Task<IUser> GetLastActiveUser();
    }
}
