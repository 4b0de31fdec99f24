// Stand-in for App42 (com.shephertz.app42.paas.sdk.csharp): service factories, callback interface, exception.
using System;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using com.shephertz.app42.paas.sdk.csharp.upload;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception e);
	}

	// Message is the SDK's JSON fault text: {"app42Fault":{"httpErrorCode":..,"appErrorCode":..,"message":..,"details":..}}.
	public class App42Exception : Exception
	{
		int httpErrorCode;
		int appErrorCode;

		public App42Exception(string message, int httpErrorCode, int appErrorCode) : base(message)
		{
			this.httpErrorCode = httpErrorCode;
			this.appErrorCode = appErrorCode;
		}

		public int GetHttpErrorCode()
		{
			return httpErrorCode;
		}

		public int GetAppErrorCode()
		{
			return appErrorCode;
		}
	}

	public class ServiceAPI
	{
		/// <summary>
		/// Both keys are ignored here, while the App42 SDK uses them to sign each request to its
		/// server.
		/// </summary>
		public ServiceAPI(string apiKey, string secretKey)
		{
		}

		public StorageService BuildStorageService()
		{
			return new StorageService();
		}

		public UserService BuildUserService()
		{
			return new UserService();
		}

		public ScoreBoardService BuildScoreBoardService()
		{
			return new ScoreBoardService();
		}

		public CustomCodeService BuildCustomCodeService()
		{
			return new CustomCodeService();
		}

		public UploadService BuildUploadService()
		{
			return new UploadService();
		}
	}

	public static class App42API
	{
		/// <summary>
		/// The keys are ignored here as well.
		/// </summary>
		public static void Initialize(string apiKey, string secretKey)
		{
		}

		public static StorageService BuildStorageService()
		{
			return new StorageService();
		}
	}
}

// Namespaces the scripts import without using a type from them; each needs one type to exist.
namespace com.shephertz.app42.paas.sdk.csharp.customCode
{
	public static class CustomCodeNamespace { }
}

namespace com.shephertz.app42.paas.sdk.csharp.storage.JSONDocument
{
	public static class JSONDocumentNamespace { }
}

namespace com.shephertz.app42.paas.sdk.csharp.Session
{
	public static class SessionNamespace { }
}

namespace App42.Common
{
	public static class CommonNamespace { }
}

namespace App42.Service.Game
{
	public static class GameNamespace { }
}
