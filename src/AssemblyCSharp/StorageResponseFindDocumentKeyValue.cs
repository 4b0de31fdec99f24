/*
 * Stores the user record from an App42 storage response into Constant.Instance as its docId and
 * user string, then records success. Failures keep the exception text and error codes for the
 * getters instead.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
 
namespace AssemblyCSharp
{
	public class StorageResponseFindDocumentKeyValue : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;
		
		public StorageResponseFindDocumentKeyValue(){ }
		
		public void OnSuccess(object response){
			result = response.ToString();
			if(response is Storage){
				Storage storage = (Storage)response;
				IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();
				// Every document overwrites docId and the user string, so only the last document's
				// values remain.
				for(int i = 0;i<storage.GetJsonDocList().Count;i++){
					Constant.Instance.docId = jsonDocList[i].GetDocId();
					Constant.Instance.SetUserStr(jsonDocList[i].GetJsonDoc());
				}
				// Reached only for a Storage response. Otherwise the code stays at STATUS_WATEING.
				appErrorCode = Constant.STATUS_SUCCESS;
			}
		}
		
		public void	OnException(Exception e){
			result = e.ToString();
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
