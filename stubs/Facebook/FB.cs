// Stand-in for the Facebook SDK (Facebook.Unity): a local Facebook whose platform is Android; login succeeds for one local user, the graph has no friends, payments stay unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public enum FacebookUnityPlatform { Android, WebGL, WebPlayer }

	public enum HttpMethod { GET, POST }

	public static class Constants
	{
		/// <summary>
		/// Fixed to Android, unlike the SDK, which reports the platform of the running build.
		/// </summary>
		public static FacebookUnityPlatform CurrentPlatform { get { return FacebookUnityPlatform.Android; } }
	}

	public delegate void InitDelegate();
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}

	public interface IShareResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	public interface IPayResult : IResult
	{
	}

	class Result : ILoginResult, IGraphResult, IShareResult, IAppRequestResult, IPayResult
	{
		public string Error { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; }
		public string RawResult { get { return ResultDictionary == null ? null : System.Text.Json.JsonSerializer.Serialize(ResultDictionary); } }
		public bool Cancelled { get; set; }
		public AccessToken AccessToken { get; set; }
		public Texture2D Texture { get; set; }

		public override string ToString()
		{
			return Error ?? (Cancelled ? "cancelled" : RawResult);
		}
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string TokenString { get; private set; }
		public string UserId { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }

		internal AccessToken(string tokenString, string userId, IEnumerable<string> permissions)
		{
			TokenString = tokenString;
			UserId = userId;
			Permissions = permissions;
		}
	}

	public static class FB
	{
		public const string LocalUserId = "local";
		public const string LocalUserName = "Local Player";

		static bool initCalled;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init(InitDelegate onInitComplete = null)
		{
			initCalled = true;
			Host.Post(() =>
			{
				IsInitialized = true;
				if (onInitComplete != null)
					onInitComplete();
			});
		}

		static void CheckInit()
		{
			if (!initCalled)
				throw new InvalidOperationException("Facebook object is not yet loaded. Did you call FB.Init()?");
		}

		static void Answer<T>(FacebookDelegate<T> callback, Result r) where T : IResult
		{
			Host.Post(() =>
			{
				if (callback != null)
					callback((T)(IResult)r);
			});
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			CheckInit();
			List<string> perms = new List<string>(permissions ?? new string[] { "public_profile" });
			Debug.Log("[Facebook] login as " + LocalUserName + " (" + string.Join(",", perms) + ")");
			// No login dialog is shown: login always succeeds as the local user with the requested
			// permissions, which the Facebook SDK would let the player decline or cancel.
			Host.Post(() =>
			{
				AccessToken.CurrentAccessToken = new AccessToken("local-token", LocalUserId, perms);
				Result r = new Result();
				r.AccessToken = AccessToken.CurrentAccessToken;
				r.ResultDictionary = new Dictionary<string, object> { { "user_id", LocalUserId }, { "access_token", "local-token" } };
				if (callback != null)
					callback(r);
			});
		}

		public static void LogOut()
		{
			CheckInit();
			AccessToken.CurrentAccessToken = null;
			Debug.Log("[Facebook] logged out");
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			CheckInit();
			Result r = new Result();
			// Graph queries are answered here from fixed data chosen by path, not sent to the
			// Graph API; the query string is dropped.
			string path = query.Split('?')[0].TrimEnd('/');
			if (!IsLoggedIn)
				r.Error = "An active access token must be used to query information about the current user.";
			else if (method == HttpMethod.GET && path == "/me")
				r.ResultDictionary = new Dictionary<string, object> { { "id", LocalUserId }, { "name", LocalUserName }, { "first_name", LocalUserName.Split(' ')[0] } };
			else if (method == HttpMethod.GET && path.EndsWith("/picture"))
				r.Texture = new Texture2D(128, 128);
			// No friends: friend lists and the app's scores are empty.
			else if (method == HttpMethod.GET && (path == "/me/friends" || path == "/me/invitable_friends" || path == "/app/scores" || path.EndsWith("/scores")))
				r.ResultDictionary = new Dictionary<string, object> { { "data", new List<object>() } };
			else if (method == HttpMethod.POST && path == "/me/scores")
			{
				Debug.Log("[Facebook] score posted: " + (formData != null && formData.ContainsKey("score") ? formData["score"] : "?"));
				r.ResultDictionary = new Dictionary<string, object> { { "success", true } };
			}
			else
				r.Error = "Unsupported graph request: " + method + " " + query;
			Answer(callback, r);
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			CheckInit();
			Debug.Log("[Facebook] would show the share dialog: " + contentTitle + " / " + contentDescription + " " + contentURL);
			Result r = new Result();
			// No share dialog opens; the result is always cancelled, where the SDK reports the
			// player's choice.
			r.Cancelled = true;
			Answer(callback, r);
		}

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			CheckInit();
			Debug.Log("[Facebook] would show the invite dialog: " + title + " / " + message);
			Result r = new Result();
			// No invite dialog opens, so every request comes back cancelled with no recipients
			// listed.
			r.Cancelled = true;
			Answer(callback, r);
		}

		public static class Canvas
		{
			// Billing: every payment stays unpaid.
			public static void Pay(string product, string action = "purchaseitem", int quantity = 1, FacebookDelegate<IPayResult> callback = null)
			{
				CheckInit();
				Result r = new Result();
				r.Cancelled = true;
				Debug.Log("[Facebook] payment " + product + " x" + quantity + ": not paid");
				Answer(callback, r);
			}
		}
	}
}
