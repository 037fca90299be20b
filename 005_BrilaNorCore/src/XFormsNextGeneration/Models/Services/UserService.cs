/*
 * An in-memory user service that holds one user. The constructor's user stays active until
 * SetActiveUser replaces it. GetUsers returns zero or one entry, and GetUserById matches by
 * comparing the string form of the id.
 */
using BrilaNor.Core.Models;
using BrilaNor.Core.Services.Users;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace XFormsNextGeneration.Models.Services
{
	public class UserService : IUserService
	{
		IUser _user { get; set; }

		public UserService(IUser iUser)
		{
			_user = iUser;
		}

		public IUser ActiveUser { get => _user; }

		public Task SetActiveUser(IUser user)
		{
			_user = user;
			return Task.CompletedTask;
		}

		public Task<IEnumerable<IUser>> GetUsers() => Task.FromResult<IEnumerable<IUser>>(_user == null ? new IUser[0] : new[] { _user });

		public Task<IUser> GetUserById(object id) => Task.FromResult(_user != null && _user.Id == id?.ToString() ? _user : null);

		public Task<IUser> GetLastActiveUser() => Task.FromResult(_user);
	}
}
