/*
 * Loads data from an App42 storage response into TableMgr. Each JSON document is parsed and handed
 * to TableMgr.LoadTopfly in order, after which the status becomes STATUS_SUCCESS. OnException
 * instead keeps the exception text and codes for the getters.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace AssemblyCSharp
{
	public class StorageResponseTopFly : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public StorageResponseTopFly(){ }

		public void OnSuccess(object response){
			result = response.ToString();
			if(response is Storage){
				Storage storage = (Storage)response;
				IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();
				for(int i = 0; i < storage.GetJsonDocList().Count; i++){
					JSONObject tfInfo = new JSONObject(jsonDocList[i].GetJsonDoc());
					TableMgr.LoadTopfly(tfInfo);
				}
			}
			// Set even for a non-Storage response, in which case nothing is loaded.
			appErrorCode = Constant.STATUS_SUCCESS;
		}

		public void OnException(Exception e){
			result = e.ToString();
			// The cast expects an App42Exception. Any other type throws InvalidCastException here.
			App42Exception ex = (App42Exception)e;
			httpErrorCode = ex.GetHttpErrorCode();
			appErrorCode = ex.GetAppErrorCode();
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
