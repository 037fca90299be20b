using BrilaNor.Core.Models;
using BrilaNor.Core.Services.Users;

namespace XFormsNextGeneration.Models.Services
{
	/// <summary>
	/// Hands out the user passed in at construction; nothing is fetched or cached here.
	/// </summary>
	public class UserService : IUserService
	{
		IUser _user { get; set; }

		public UserService(IUser iUser)
		{
			_user = iUser;
		}

		public IUser ActiveUser { get => _user; }
	}
}
