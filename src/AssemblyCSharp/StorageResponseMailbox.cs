/*
 * Captures the document id from an App42 storage response into Constant.Instance.docidMailbox,
 * logs the response, and records success. OnException keeps the exception text and codes for the
 * getters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
 
namespace AssemblyCSharp
{
	public class StorageResponseMailbox : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;
		
		public StorageResponseMailbox(){ }
		public void OnSuccess(object response){
			result = response.ToString();
			if(response is Storage){
				Storage storage = (Storage)response;
				Debug.Log("Storage Response : " + storage);
				IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();
				// Each document overwrites docidMailbox, so the last returned id is the one kept.
				for(int i = 0;i<storage.GetJsonDocList().Count;i++){ 
					Debug.Log("ObjectId is : "+jsonDocList[i].GetDocId());
					Debug.Log("jsonDoc is : "+jsonDocList[i].GetJsonDoc());
					JSONObject mailInfo = new JSONObject(jsonDocList[i].GetJsonDoc());

					Constant.Instance.docidMailbox = jsonDocList[i].GetDocId();
				}
				Debug.Log(result);
                // Only a Storage response sets success. Any other leaves STATUS_WATEING.
                appErrorCode = Constant.STATUS_SUCCESS;
			}
		}
		
		public void	OnException(Exception e){
			result = e.ToString();

			// The cast expects an App42Exception. Any other type throws InvalidCastException after
			// result is stored.
			App42Exception ex = (App42Exception)e;
			httpErrorCode = ex.GetHttpErrorCode ();
			appErrorCode = ex.GetAppErrorCode ();
		}
		public string getResult(){
			return result;
		}
		public int getHttpErrorCode(){
			return httpErrorCode;
		}
		public int getAttErrorCode(){
			return appErrorCode;
		}
	}
}
