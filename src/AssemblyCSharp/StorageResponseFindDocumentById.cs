/*
 * Loads the signed-in user's stored record from an App42 storage response. OnSuccess copies each
 * returned document's id and JSON text into Constant.Instance and logs them. OnException keeps the
 * exception text and error codes, which the getters expose.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
 
namespace AssemblyCSharp
{
	public class StorageResponseFindDocumentById : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;
		
		public StorageResponseFindDocumentById(){ }
		
		public void OnSuccess(object response){
			result = response.ToString();
			if(response is Storage){
				Storage storage = (Storage)response;
				Debug.Log("Storage Response : " + storage);
				IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();
				// Each document overwrites docId and the user string, so with several results the
				// last one wins.
				for(int i = 0;i<storage.GetJsonDocList().Count;i++){
					Debug.Log("ObjectId is : "+jsonDocList[i].GetDocId());
					Debug.Log("jsonDoc is : "+jsonDocList[i].GetJsonDoc());
					
					Constant.Instance.docId = jsonDocList[i].GetDocId();
					
					Constant.Instance.SetUserStr(jsonDocList[i].GetJsonDoc());

					Debug.Log(Constant.Instance.GetUser());
				}
				// Set only inside the Storage branch, so any other response type leaves the status
				// at STATUS_WATEING.
				appErrorCode = Constant.STATUS_SUCCESS;
			}
		}
		
		
		public void	OnException(Exception e){
			result = e.ToString();
			// The cast expects an App42Exception. Any other type throws InvalidCastException after
			// result has already been set.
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
