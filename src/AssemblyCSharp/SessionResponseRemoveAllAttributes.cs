/*
 * Handles the reply to a request that removes all attributes of a session. On a Session result it
 * keeps the response text in result, logs the session fields and any attributes still returned,
 * and marks success. On an exception it stores the error text and both codes. Unlike the get-all
 * handler it does not touch SessionMgr, so locally stored attributes stay as they were.
 */
namespace AssemblyCSharp
{
	using System;
	using System.Collections.Generic;

	using UnityEngine;

	using com.shephertz.app42.paas.sdk.csharp;
	using com.shephertz.app42.paas.sdk.csharp.session;


	public class SessionResponseRemoveAllAttributes : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		/// <summary>
		/// Remains at the waiting status if OnSuccess gets a non-Session object.
		/// </summary>
		private int appErrorCode =Constant.STATUS_WATEING;

		public void OnSuccess (object session)
		{
			if (session is Session) {
				Session sessionObj = (Session)session;

				result = sessionObj.ToString ();
				Debug.Log ("UserName is : " + sessionObj.GetUserName ());
				Debug.Log ("SesionId is : " + sessionObj.GetSessionId ());
				Debug.Log ("TotalRecords is : " + sessionObj.GetTotalRecords ());
				Debug.Log ("InvalidateOn is : " + sessionObj.GetInvalidatedOn ());
				Debug.Log ("Response is : " + sessionObj.GetStrResponse ());
				Debug.Log ("AttributeList is : " + sessionObj.GetAttributeList ());
				
				// The list may be null, in which case only the summary fields are logged.
				if (sessionObj.GetAttributeList () != null) {
					IList<Session.Attribute> listMyCarts = sessionObj.GetAttributeList();
					for (int i = 0; i < listMyCarts.Count; i++) {
						Debug.Log ("Name is : " + listMyCarts [i].GetName ());
						Debug.Log ("Type is : " + listMyCarts [i].GetType ());
						Debug.Log ("Value is : " + listMyCarts [i].GetValue ());
						
					}
				}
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
