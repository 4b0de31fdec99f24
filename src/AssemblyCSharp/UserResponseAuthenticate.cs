using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;

namespace AssemblyCSharp
{
	/// <summary>
	/// Callback of Authenticate. On success Constant.IsAccountLocked takes the user's lock flag, which
	/// LogoUIMgr reads next.
	/// </summary>
	public class UserResponseAuthenticate : UserResponseCreate
	{
		public override void OnSuccess(object response)
		{
			if (response is User)
			{
				Constant.Instance.IsAccountLocked = ((User)response).IsAccountLocked();
			}
			base.OnSuccess(response);
		}
	}
}
