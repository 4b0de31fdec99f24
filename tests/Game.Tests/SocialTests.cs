/*
 * Checks the social rewards, Play Games sign-in, leaderboards and achievements, and the ad buttons
 * when no ad is ready. It drives the menu and a flight through Game.Do and Host.Run. Gold is
 * checked in memory, in the player's server document and, after a reload, in the local save.
 */
using System.Linq;
using System.Text.Json.Nodes;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class SocialTests
{
	static int ServerGold()
	{
		JsonNode doc = App42Server.Documents("WW1DB", "Users").Select(d => JsonNode.Parse(d)).First(d => (string)d["UUID"] == Constant.Instance.userName);
		// The gold field goes through ToString and int.Parse, so it is read the same way whether
		// the document stores it as a string or as a number.
		return int.Parse(doc["gold"].ToString());
	}

	[Fact]
	public void EachSocialBonusPaysTwoGoldOnce()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		int gold = Constant.Instance.userGold;
		TexCheckOnOff[] marks = TagMgr.MainUIMgr.main.GetComponentsInChildren<TexCheckOnOff>();
		Assert.All(marks, m => Assert.True(m.label.enabled));

		foreach (string b in new[] { "GoFacebook", "GoTweeter", "GoYoubube", "Share" })
		{
			Game.Do("click MainUIMgr " + b);
			// Each button is clicked twice: four buttons at 2 gold give 8, so a second click that
			// paid again would show up as 16.
			Game.Do("click MainUIMgr " + b);
		}
		Assert.Equal(gold + 8, Constant.Instance.userGold);
		Assert.Equal(gold + 8, ServerGold());
		// The check marks start enabled and must all be disabled once their bonus is taken.
		Assert.All(marks, m => Assert.False(m.label.enabled));

		// Saved: a restart reads the gold back from the save.
		Constant.Instance.userGold = 0;
		TableMgr.saveData = null;
		TableMgr.LoadForDecrypt(false);
		Assert.Equal(gold + 8, Constant.Instance.userGold);
	}

	[Fact]
	public void PlayGamesSignsInAndShowsTheBoards()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		GooglePlayCtl ctl = TagMgr.MainUIMgr.GetComponentInChildren<GooglePlayCtl>();
		Game.Do("click GooglePlayCtl GooglePlayBtn");
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(2, PlayerPrefs.GetInt("authenticated"));
		// The first click signs in; the second, made while signed in, must show the leaderboard
		// button.
		Game.Do("click GooglePlayCtl GooglePlayBtn");
		Assert.True(ctl.googleLeaderboardBtn.activeSelf);
		Constant.Instance.userBP = 777;
		Game.Do("click GooglePlayCtl GoogleLeaderboardBtn");
		// The leaderboard click reports userBP, so the WORLD_RANKING entry must hold 777.
		Assert.Equal(777, PlayGamesPlatform.Leaderboards["LEADERBOARD_ID_WORLD_RANKING"]);
	}

	// S19: the first kill tier is reported as a full 100, so it unlocks like the others.
	[Fact]
	public void AchievementsAreReportedAfterAFlight()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		Game.Do("click GooglePlayCtl GooglePlayBtn");
		// With 320 kills, the FRESHER tier must read exactly 100 and COMMONNESS at least 100,
		// while PRACTICED must not be reported at all.
		NPCMgr.AircraftsDestroyed = 320;
		Game.Do("click MainUIMgr TouchScreen_GameStar");
		Host.Run(1f);
		TagMgr.AirplaneCtl.hp = 0;	// shot down
		// Eight seconds after hp reaches 0 the landing screen must be up, and that is when the
		// reports are checked.
		Host.Run(8f);
		Assert.True(TagMgr.GameUIMgr.landing.activeSelf);
		Assert.Equal(100.0, PlayGamesPlatform.Achievements["ACHIEVEMENT_ID_PLANES_DESTROY_FRESHER"]);
		Assert.True(PlayGamesPlatform.Achievements["ACHIEVEMENT_ID_PLANES_DESTROY_COMMONNESS"] >= 100.0);
		Assert.False(PlayGamesPlatform.Achievements.ContainsKey("ACHIEVEMENT_ID_PLANES_DESTROY_PRACTICED"));
		Assert.True(PlayGamesPlatform.Leaderboards.ContainsKey("LEADERBOARD_ID_WORLD_RANKING"));
	}

	// No ad is ever ready: the ad buttons, the exit banner and the results' video give nothing and break nothing.
	[Fact]
	public void NoAdGivesNoRewardAndTheGameGoesOn()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		Constant c = Constant.Instance;
		long m = c.userM;
		int gold = c.userGold;
		Game.Do("click MainUIMgr VideoZone1");
		Game.Do("click MainUIMgr V4VCZone1");
		Game.Do("key Escape");	// exit popup with the banner
		Game.Do("key Escape");
		Game.Do("click MainUIMgr Main_GoOption");
		Game.Do("click MainUIMgr Option_GoMain");	// the interstitial's turn
		Assert.True(TagMgr.MainUIMgr.main.activeSelf);
		Assert.Equal(WaitPopup.STATE.None, WaitPopup.state);
		Assert.Equal(m, c.userM);
		Assert.Equal(gold, c.userGold);

		Game.Do("click MainUIMgr TouchScreen_GameStar");
		Host.Run(1f);
		TagMgr.AirplaneCtl.hp = 0;
		Host.Run(8f);
		Landing landing = TagMgr.GameUIMgr.landing.GetComponent<Landing>();
		// With no ad ready, the results screen hides the M button, and the video click below
		// changes neither M nor gold.
		Assert.False(landing.getMmoneyBtn.activeSelf);
		long flown = c.userM;
		int flownGold = c.userGold;
		Game.Do("click landing VideoZone1");
		Host.Run(1f);
		Assert.Equal(flown, c.userM);
		Assert.Equal(flownGold, c.userGold);
		Assert.True(TagMgr.GameUIMgr.landing.activeSelf);
	}
}
