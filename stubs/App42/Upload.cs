// Stand-in for App42 (com.shephertz.app42.paas.sdk.csharp.upload): file upload for a user and its Upload response.
using System;
using System.Collections.Generic;

namespace com.shephertz.app42.paas.sdk.csharp.upload
{
	public class UploadService
	{
		public void UploadFileForUser(string name, string userName, string filePath, string fileType, string description, App42CallBack callBack)
		{
			App42Server.Send(callBack, () =>
			{
				App42Server.FileEntry f = App42Server.Upload(name, userName, filePath, fileType, description);
				return new Upload(new List<Upload.File> { new Upload.File(f.name, f.user, "app42://upload/" + f.user + "/" + f.name) });
			});
		}
	}

	public class Upload
	{
		IList<File> fileList;

		internal Upload(IList<File> fileList)
		{
			this.fileList = fileList;
		}

		public IList<File> GetFileList()
		{
			return fileList;
		}

		public override string ToString()
		{
			string s = "{\"files\":[";
			for (int i = 0; i < fileList.Count; i++)
			{
				s += (i > 0 ? "," : "") + "{\"name\":\"" + fileList[i].GetName() + "\",\"userName\":\"" + fileList[i].GetUserName() + "\",\"url\":\"" + fileList[i].GetUrl() + "\"}";
			}
			return s + "]}";
		}

		public class File
		{
			string name;
			string userName;
			string url;

			internal File(string name, string userName, string url)
			{
				this.name = name;
				this.userName = userName;
				this.url = url;
			}

			public string GetName()
			{
				return name;
			}

			public string GetUserName()
			{
				return userName;
			}

			public string GetUrl()
			{
				return url;
			}
		}
	}
}
