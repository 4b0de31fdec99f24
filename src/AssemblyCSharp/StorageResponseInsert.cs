/*
 * Records the result of an App42 storage call. The returned document id and JSON become
 * Constant.Instance's docId and user string, and the status turns to STATUS_SUCCESS. Errors keep
 * the exception text and codes.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
 
namespace AssemblyCSharp
{
	public class StorageResponseInsert : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public StorageResponseInsert(){ }
		
		public void OnSuccess(object response){
			result = response.ToString();
			if(response is Storage){
				Storage storage = (Storage)response;
				System.Collections.Generic.IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();
				// With several documents, the last one's id and text are kept.
				for(int i = 0;i<storage.GetJsonDocList().Count;i++){
					Constant.Instance.docId = jsonDocList[i].GetDocId();
					Constant.Instance.SetUserStr(jsonDocList[i].GetJsonDoc());
				}
			}
			// Set outside the Storage check, so a non-Storage response also counts as success with
			// no data copied.
			appErrorCode = Constant.STATUS_SUCCESS;
		}
		
		public void	OnException(Exception e){
			result = e.ToString();
			// The cast expects an App42Exception. Any other type throws InvalidCastException here.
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
