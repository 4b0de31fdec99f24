using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;

namespace AssemblyCSharp
{
	/// <summary>
	/// Callback of Authenticate. On success Constant.IsAccountLocked takes the user's lock flag, which
	/// LogoUIMgr reads next.
	/// </summary>
	public class UserResponseAuthenticate : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public UserResponseAuthenticate() { }

		public void OnSuccess(object response)
		{
			result = response.ToString();
			if (response is User)
			{
				User user = (User)response;
				Constant.Instance.IsAccountLocked = user.IsAccountLocked();
				appErrorCode = Constant.STATUS_SUCCESS;
			}
		}

		public void OnException(Exception e)
		{
			result = e.ToString();
			App42Exception ex = (App42Exception)e;
			httpErrorCode = ex.GetHttpErrorCode();
			appErrorCode = ex.GetAppErrorCode();
		}

		public string getResult()
		{
			return result;
		}
		public int getHttpErrorCode()
		{
			return httpErrorCode;
		}
		public int getAttErrorCode()
		{
			return appErrorCode;
		}
	}
}
