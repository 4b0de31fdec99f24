/*
 * Posts scores straight to the server's RankUpdate custom code, then opens the ranking screens
 * through Game.Do. It checks the rows, the player's rank, the loading spinner, the offline case
 * and the in-flight rival banner.
 */
using System.Linq;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class RankTests
{
	// A flight's result as Landing sends it to the server's "RankUpdate" custom code.
	static void RankUpdate(string user, string lan, int score)
	{
		JSONClass param = new JSONClass();
		param.Add("rankName", Constant.Instance.rankName);
		param.Add("userName", user);
		param.Add("score", score);
		param.Add("rankNameNation", "ww1-nation-rank");
		param.Add("userNameNation", lan);
		param.Add("NowRaknName", Constant.Instance.NowWeekRankName());
		param.Add("LastRaknName", Constant.Instance.LastWeekRankName());
		new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey).BuildCustomCodeService().RunJavaCode("RankUpdate", param, new CustomCodeResponse());
		// Half a second of host time lets the custom-code call finish before the next step reads
		// the boards.
		Host.Run(0.5f);
	}

	[Fact]
	public void WeeklyBoardsListBothPlayersInOrderAndMyRank()
	{
		if (Game.Isolate()) return;
		Game.Boot();
		string lan = Constant.Instance.userLan;
		RankUpdate("rival", lan, 5000);
		RankUpdate(Constant.Instance.userName, lan, 3000);

		Game.Do("click MainUIMgr Main_GoRank");
		Host.Run(1f);
		RankingCtl all = TagMgr.RankingCtl;
		Assert.True(TagMgr.MainUIMgr.allRank.activeInHierarchy);
		// Only two scores were posted, so the third row stays blank.
		Assert.Equal(new[] { "rival", Constant.Instance.userNick, "" }, all.rankOnClick.Take(3).Select(r => r.name.text));
		Assert.Equal(new[] { "5,000", "3,000" }, all.rankOnClick.Take(2).Select(r => r.score.text));
		Assert.Equal("2", all.myRank.text);
		Assert.Equal("3,000", all.myScore.text);
		Assert.False(TagMgr.MainUIMgr.allRankLoading.activeSelf);

		Game.Do("click MainUIMgr Rank_GoNationRank");
		Host.Run(1f);
		Assert.Equal(lan, TagMgr.RankingNationCtl.name[0].text);
		// Both players share lan, so the nation row adds their scores: 5000 + 3000 = 8,000, ranked
		// 1.
		Assert.Equal("8,000", TagMgr.RankingNationCtl.score[0].text);
		Assert.Equal("1", TagMgr.RankingNationCtl.myRank.text);

		Game.Do("click MainUIMgr Rank_GoNationMyRank");
		Host.Run(1f);
		Assert.Equal("rival", TagMgr.RankingNationMyCtl.rankOnClick[0].name.text);
		Assert.Equal("2", TagMgr.RankingNationMyCtl.myRank.text);
	}

	[Fact]
	public void EmptyWeekShowsNoRowsAndHidesTheSpinner()
	{
		if (Game.Isolate()) return;
		Game.Boot();
		Game.Do("click MainUIMgr Main_GoRank");
		Host.Run(1f);
		Assert.False(TagMgr.MainUIMgr.allRankLoading.activeSelf);
		// With nothing posted this week, the first row and the rank label are empty strings.
		Assert.Equal("", TagMgr.RankingCtl.rankOnClick[0].name.text);
		Assert.Equal("", TagMgr.RankingCtl.myRank.text);
	}

	[Fact]
	public void OfflineRankingGivesPopup23()
	{
		if (Game.Isolate(offline: true)) return;
		Game.Boot();
		Game.Do("click MainUIMgr Main_GoRank");
		Assert.Contains(Object.FindObjectsOfType<Popup>(), p => p.idx == 23);
		// Offline, the screen raises popup 23 and the spinner is left active.
		Assert.True(TagMgr.MainUIMgr.allRankLoading.activeSelf);
	}

	[Fact]
	public void InFlightBannerShowsTheNextRivalFromTheServer()
	{
		if (Game.Isolate()) return;
		// The rival is posted before Boot, so the score is already on the server when the flight
		// starts. After six seconds the banner shows rank and name as 1.rival with the USA sprite.
		RankUpdate("rival", "USA", 5000);
		Game.Boot();
		Game.Do("click MainUIMgr TouchScreen_GameStar");
		Host.Run(6f);
		Assert.Equal("1.rival", TagMgr.TopFly.userNkck.text);
		Assert.Equal("USA", TagMgr.TopFly.userNation.spriteName);
	}
}
