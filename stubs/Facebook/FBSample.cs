// Stand-in for the Facebook sample helpers the scripts call (FBGraph, FBShare, FBRequest, FBPayments, GraphUtil): they keep the sample's player state and go through the local Facebook.
using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public static class FBGraph
{
	public static string Username;
	public static Texture2D UserTexture;
	public static List<object> Scores = new List<object>();
	public static bool ScoresReady;
	public static Dictionary<string, Texture> FriendImages = new Dictionary<string, Texture>();

	public static void GetPlayerInfo()
	{
		FB.API("/me?fields=id,first_name", HttpMethod.GET, result =>
		{
			if (result.Error == null)
				Username = (string)result.ResultDictionary["first_name"];
		});
		FB.API("/me/picture?type=square&height=128&width=128", HttpMethod.GET, result =>
		{
			if (result.Texture != null)
				UserTexture = result.Texture;
		});
	}

	public static void GetFriends()
	{
		FB.API("/me/friends?fields=id,first_name", HttpMethod.GET, result => Debug.Log("[FBGraph] friends: " + result));
	}

	public static void GetInvitableFriends()
	{
		FB.API("/me/invitable_friends?fields=id,first_name", HttpMethod.GET, result => Debug.Log("[FBGraph] invitable friends: " + result));
	}

	public static void GetScores()
	{
		FB.API("/app/scores?fields=score,user.limit(20)", HttpMethod.GET, result =>
		{
			if (result.Error != null)
			{
				Debug.Log("[FBGraph] scores: " + result.Error);
				return;
			}
			Scores = new List<object>((IEnumerable<object>)result.ResultDictionary["data"]);
			ScoresReady = true;
			foreach (object entry in Scores)
			{
				string id = (string)((Dictionary<string, object>)((Dictionary<string, object>)entry)["user"])["id"];
				if (!FriendImages.ContainsKey(id))
				{
					FB.API("/" + id + "/picture?type=square&height=128&width=128", HttpMethod.GET, pic =>
					{
						if (pic.Texture != null)
							FriendImages[id] = pic.Texture;
					});
				}
			}
		});
	}
}

public static class FBShare
{
	public static void ShareBrag()
	{
		FB.ShareLink(new Uri("https://apps.facebook.com/"), "Come play with me!", "I am playing. Come play with me!", null, result => Debug.Log("[FBShare] share: " + result));
	}

	public static void PostScore(int score, Action callback = null)
	{
		if (!FB.IsLoggedIn)
			return;
		Dictionary<string, string> form = new Dictionary<string, string> { { "score", score.ToString() } };
		FB.API("/me/scores", HttpMethod.POST, result =>
		{
			Debug.Log("[FBShare] post score: " + result);
			if (callback != null)
				callback();
		}, form);
	}
}

public static class FBRequest
{
	public static void InviteFriends()
	{
		FB.AppRequest("Come play with me!", null, new List<object> { "app_non_users" }, null, null, "", "Invite your friends", result => Debug.Log("[FBRequest] invite: " + result));
	}
}

public static class FBPayments
{
	public static IPayResult LastResult;

	public static void BuyCoins(int pack)
	{
		FB.Canvas.Pay("coins_pack_" + pack, "purchaseitem", 1, result =>
		{
			LastResult = result;
			Debug.Log("[FBPayments] buy coins pack " + pack + ": " + (result.Cancelled || result.Error != null ? "unpaid" : "paid"));
		});
	}
}

public static class GraphUtil
{
	public static int GetScoreFromEntry(object obj)
	{
		Dictionary<string, object> entry = (Dictionary<string, object>)obj;
		return Convert.ToInt32(entry["score"]);
	}
}
