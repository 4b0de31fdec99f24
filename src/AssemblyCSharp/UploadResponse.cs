using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.upload;

namespace AssemblyCSharp
{
	/// <summary>
	/// Callback of the upload service (upload, remove, get file). getUrl gives the URL of the last
	/// file in the reply.
	/// </summary>
	public class UploadResponse : App42CallBack
	{
		private int httpErrorCode;
		private string result = string.Empty;
		private string url = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;

		public UploadResponse() { }

		public void OnSuccess(object response)
		{
			result = response.ToString();
			if (response is Upload)
			{
				Upload upload = (Upload)response;
				IList<Upload.File> fileList = upload.GetFileList();
				for (int i = 0; i < fileList.Count; i++)
				{
					url = fileList[i].GetUrl();
				}
			}
			// A remove answers without a file list, and still succeeds.
			appErrorCode = Constant.STATUS_SUCCESS;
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
		public string getUrl()
		{
			return url;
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
