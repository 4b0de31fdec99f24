/*
 * Holds the outcome of a user call for callers to poll. Success is set only for a User response, a
 * fault's HTTP and app codes are copied from the App42Exception, and the getters return what was
 * last stored.
 */
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;

namespace AssemblyCSharp
{
	/// <summary>
	/// Callback of CreateUser. Poll getAttErrorCode: it stays at STATUS_WATEING until a callback runs.
	/// </summary>
	public class UserResponseCreate : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public UserResponseCreate() { }

		public virtual void OnSuccess(object response)
		{
			result = response.ToString();
			// Any other response keeps appErrorCode at STATUS_WATEING.
			if (response is User)
			{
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
