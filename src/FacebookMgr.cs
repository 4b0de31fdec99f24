/*
 * Wraps the Facebook SDK. Awake initialises it only when it is not yet initialised, and LogIn asks
 * for profile and friend permissions. Only a successful login makes FBGraph fetch the player's
 * info and scores, which the read-only properties pass through.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Facebook login and the friends' scores for the ranking boards. Registers itself in TagMgr
/// and lives across scenes.
/// </summary>
public class FacebookMgr : MonoBehaviour
{
	public Texture nonProfile;

	public Texture2D UserTexture
	{
		get { return FBGraph.UserTexture; }
	}

	public List<object> Scores
	{
		get { return FBGraph.Scores; }
	}

	public bool ScoresReady
	{
		get { return FBGraph.ScoresReady; }
	}

	public Dictionary<string, Texture> FriendImages
	{
		get { return FBGraph.FriendImages; }
	}

	void Awake()
	{
		TagMgr.FacebookMgr = this;
		DontDestroyOnLoad(gameObject);
		if (!FB.IsInitialized)
		{
			FB.Init();
		}
	}

	public void LogIn()
	{
		FB.LogInWithReadPermissions(new List<string>() { "public_profile", "user_friends" }, OnLogIn);
	}

	public void LogOut()
	{
		FB.LogOut();
	}

	void OnLogIn(ILoginResult result)
	{
		// Any of these ends the login without asking FBGraph for data.
		if (result.Error != null || result.Cancelled || !FB.IsLoggedIn)
		{
			Debug.Log("Facebook login failed: " + result.Error);
			return;
		}
		FBGraph.GetPlayerInfo();
		FBGraph.GetScores();
	}
}
