// Stand-in for App42 (com.shephertz.app42.paas.sdk.csharp.user): user service (create, authenticate) and its User response.
using System;

namespace com.shephertz.app42.paas.sdk.csharp.user
{
	public class UserService
	{
		public void CreateUser(string userName, string password, string emailAddress, App42CallBack callBack)
		{
			App42Server.Send(callBack, () =>
			{
				App42Server.CreateUser(userName, password, emailAddress);
				return new User(userName, emailAddress, null);
			});
		}

		public void Authenticate(string userName, string password, App42CallBack callBack)
		{
			// The session id is a fresh GUID made here rather than one issued by App42's server.
			App42Server.Send(callBack, () => new User(userName, App42Server.Authenticate(userName, password), Guid.NewGuid().ToString()));
		}
	}

	public class User
	{
		string userName;
		string email;
		string sessionId;

		internal User(string userName, string email, string sessionId)
		{
			this.userName = userName;
			this.email = email;
			this.sessionId = sessionId;
		}

		// The stand-in's server never locks an account.
		public bool IsAccountLocked()
		{
			return false;
		}

		public override string ToString()
		{
			return "{\"userName\":\"" + userName + "\",\"email\":\"" + email + "\",\"sessionId\":\"" + sessionId + "\",\"accountLocked\":false}";
		}
	}
}
