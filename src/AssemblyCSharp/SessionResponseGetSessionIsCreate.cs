/*
 * Handles the reply to a session-creation request. On a Session result it saves the session id
 * into Constant.Instance.sessionId and marks success. On an exception it keeps the error text and
 * the HTTP and application codes for the getters.
 */
namespace AssemblyCSharp
{
	using System;

	using UnityEngine;

	using com.shephertz.app42.paas.sdk.csharp;
	using com.shephertz.app42.paas.sdk.csharp.session;


	public class SessionResponseGetSessionIsCreate : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode =Constant.STATUS_WATEING;

		public void OnSuccess (object session)
		{
			if (session is Session) {
				Session sessionObj = (Session)session;

				// result stays empty on success; only the stored id changes.
				Constant.Instance.sessionId = sessionObj.GetSessionId () ;

				Debug.Log ("Constant.Instance.sessionId : " + Constant.Instance.sessionId) ;

				appErrorCode = Constant.STATUS_SUCCESS;
				
			}
		}
		
		
		
		public void OnException (Exception e)	
		{
			result = e.ToString ();
			App42Exception ex = (App42Exception)e;
			httpErrorCode = ex.GetHttpErrorCode ();
			appErrorCode = ex.GetAppErrorCode();
		}
		
		public string getResult ()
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
