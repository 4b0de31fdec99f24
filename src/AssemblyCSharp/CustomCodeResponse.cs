/*
 * Callback for App42 requests that keeps the outcome for later reading. appErrorCode starts at
 * 201. OnSuccess stores a JSON reply's text and sets 200; any other reply type changes nothing.
 * OnException stores the exception text and its App42 HTTP and app error codes.
 */
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customCode;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.storage.JSONDocument;
using SimpleJSON;

namespace AssemblyCSharp
{
	public class CustomCodeResponse:App42CallBack{
		
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public CustomCodeResponse() {
		}

		public virtual void OnSuccess(Object response) 
		{
			
			if (response is JSONObject) 
			{
				JSONObject res = (JSONObject)response;
				result = res.ToString();
				appErrorCode = Constant.STATUS_SUCCESS;
			}		
		}
		
		public  void OnException(Exception e) 
		{
			result = e.ToString();
			// The cast throws InvalidCastException for any exception that is not an
			// App42Exception.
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
