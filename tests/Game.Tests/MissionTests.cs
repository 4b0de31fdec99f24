using System.Linq;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MissionTests
{
	// J8 and J11: a first camp choice goes to the server and the file, and opens that camp's tutorial.
	[Fact]
	public void FirstCampChoiceIsSavedAndStartsThatCampsTutorial()
	{
		if (Game.Isolate()) return;
		Game.Boot();
		Game.Do("click MainUIMgr Main_GoCampChoice");
		Game.Do("click CampChoice TheCentralPowers");
		Game.Do("click CampChoice SelectCampChoice");
		Host.Run(3);
		Assert.Contains(App42Server.Documents("WW1DB", "Users"), d => d.Contains(Constant.Instance.userName) && d.Replace(" ", "").Contains("\"camp\":\"2\""));
		Assert.True(Loaded("GameScene_A_Tutorial"));
		Assert.True(MainUIMgr.isTutorial);
		Constant.Instance.userCamp = 0;
		TableMgr.LoadForDecrypt(false);
		Assert.Equal(2, Constant.Instance.userCamp);
	}

	// J11: the tutorial flight begins on the touch screen, whose tap counts down to tip 1; the first
	// and the fifth supply crate bring tips 2 and 3 with time stopped, and taps close them and tip 4.
	[Fact]
	public void TutorialFlightShowsItsTipsAtItsSteps()
	{
		if (Game.Isolate()) return;
		Game.Boot();
		Game.Do("click MainUIMgr Main_GoCampChoice");
		Game.Do("click CampChoice SelectTheAllies");
		Game.Do("click CampChoice SelectCampChoice");
		Host.Run(10);
		Assert.True(TagMgr.GameUIMgr.touchScreen.activeInHierarchy);
		Game.Do("click touchScreen TouchScreen_CountStart");
		Host.Run(5);
		Tutorial tutorial = TagMgr.GameUIMgr.tutorial.GetComponent<Tutorial>();
		Assert.True(tutorial.tutorial_tip01.activeInHierarchy);
		Game.Do("click Tutorial TouchTutorial");
		Host.Run(30);
		Assert.True(tutorial.tutorial_tip02.activeInHierarchy);
		Assert.Equal(1, TagMgr.NPCMgr.Move_SucConditionCur);
		Game.Do("tap");
		Host.Run(60);
		Assert.True(tutorial.tutorial_tip03.activeInHierarchy);
		Assert.Equal(5, TagMgr.NPCMgr.Move_SucConditionCur);
		Game.Do("tap");
		Assert.True(tutorial.tutorial_tip04.activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);
		Game.Do("tap");
		Assert.False(tutorial.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	// J8: each time it is shown the store lists the camp's fighters, and a second choice in the
	// same run (back from the first one's tutorial) is saved without a tutorial.
	[Fact]
	public void SecondCampChoiceInARunIsSavedAndRefiltersTheStore()
	{
		if (Game.Isolate()) return;
		Game.Boot();
		Store(true, true, true, true);
		Game.Do("click MainUIMgr Main_GoCampChoice");
		Game.Do("click CampChoice TheCentralPowers");
		Game.Do("click CampChoice SelectCampChoice");
		Host.Run(3);
		Assert.True(Loaded("GameScene_A_Tutorial"));
		Game.Do("click GameUIMgr InGame_Pause");
		Game.Do("click GameUIMgr Pause_MainMenu");
		Host.Run(8);
		Store(false, true, false, true);
		Game.Do("click MainUIMgr Main_GoCampChoice");
		Game.Do("click CampChoice SelectTheAllies");
		Game.Do("click CampChoice SelectCampChoice");
		Host.Run(3);
		Assert.False(Loaded("GameScene_C_Tutorial"));
		Assert.Contains(App42Server.Documents("WW1DB", "Users"), d => d.Contains(Constant.Instance.userName) && d.Replace(" ", "").Contains("\"camp\":\"1\""));
		Store(true, false, true, false);
	}

	static void Store(params bool[] shown)
	{
		Game.Do("click MainUIMgr Main_GoStore");
		Assert.Equal(shown, TagMgr.StoreCtl.objects.Select(o => o.activeSelf));
		Game.Do("click MainUIMgr Store_GoMain");
	}

	// The experience a flight adds to userGroup leaves the camp as chosen.
	[Fact]
	public void CampSurvivesTheExperienceOfAFlight()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		Game.Do("click MainUIMgr Main_GoCampChoice");
		Game.Do("click CampChoice SelectTheAllies");
		Game.Do("click CampChoice SelectCampChoice");
		Host.Run(3);
		Constant.Instance.UserSetGroup(Constant.Instance.UserGetGroup() + 1500);
		TableMgr.SaveForEncrypt(true);
		MainUIMgr.isTutorial = false;
		TagMgr.MainUIMgr.Statr_GameScene_Tutorial();
		Host.Run(1);
		Assert.True(Loaded("GameScene_C_Tutorial"));
		TableMgr.LoadForDecrypt(false);
		Assert.Equal(1, Constant.Instance.userCamp);
		Assert.Equal(1500, Constant.Instance.userGroup);
	}

	// J9: a locked episode does not open; an open one lists its missions, and the picked mission
	// starts with its time limit.
	[Fact]
	public void OpenEpisodesMissionStartsWithItsTimeLimit()
	{
		if (Game.Isolate()) return;
				PlayerPrefs.SetInt("Fighter", 0);
		Game.Boot(returning: true);
		Game.Do("click MainUIMgr Main_GoMissionEp");
		Game.Do("click Episode1 OnClick");
		Assert.False(TagMgr.MissionInfoCtl != null && TagMgr.MissionInfoCtl.gameObject.activeSelf);
		Game.Do("click Episode0 OnClick");
		Assert.True(TagMgr.MissionInfoCtl.gameObject.activeSelf);
		Assert.False(TagMgr.MissionInfoCtl.locks[0].activeSelf);
		Assert.True(TagMgr.MissionInfoCtl.locks[1].activeSelf);
		Game.Do("send MissionInfo Select 1");
		Assert.Equal(0, MissionInfoCtl.mSelectIdx);
		// As if mission 0 were won: mission 1 is open.
		Constant.Instance.saveData1[21] = (byte)MissionInfoCtl.STATE.Current;
		Game.Do("click Difficulty0 Select");
		Game.Do("send MissionInfo Select 1");
		Game.Do("click MainUIMgr MissionInfo_StartMission");
		Host.Run(10);
		Assert.True(Loaded("GameScene"));
		Game.Do("click MainUIMgr TouchScreen_GameStar");
		Assert.Equal(3, EpisodeCtl.CurrentMissionIdx());
		Assert.InRange(TagMgr.SpotCtl.LimitedTime, 55f, 60f);
		Assert.True(TagMgr.MissionTimer.gameObject.activeSelf);
	}

	// The save's promotions: the mission played completes, the next opens, and a completed
	// episode gets its medal and opens the next episode.
	[Fact]
	public void WonMissionsPromoteTheSave()
	{
		if (Game.Isolate()) return;
				PlayerPrefs.SetInt("Fighter", 0);
		Game.Boot(returning: true);
		Game.Do("click MainUIMgr Main_GoMissionEp");
		Game.Do("click Episode0 OnClick");
		TableMgr.SaveCheckResult(true);
		byte[] s = Constant.Instance.saveData1;
		Assert.Equal(new byte[] { 1, 2, 1, 0 }, new[] { s[0], s[20], s[21], s[22] });
		Assert.Equal(1, s[32]);
		Game.Do("send MissionInfo Select 1");
		TableMgr.SaveCheckResult(true);
		Assert.Equal(new byte[] { 2, 1, 2, 2 }, new[] { s[0], s[1], s[20], s[21] });
		Game.Do("click MainUIMgr MissionInfo_GoEp");
		Assert.Equal("MD_img_medal02", GameObject.Find("Episode0").GetComponent<EpisodeOnClick>().medal_s.spriteName);
		Assert.False(GameObject.Find("Episode1").GetComponent<EpisodeOnClick>().img_lock.activeSelf);
		TableMgr.LoadForDecrypt(false);
		Assert.Equal(1, Constant.Instance.saveData1[1]);
	}

	// J10: the fee is paid once and the custom mission starts at its own row, whatever difficulty
	// the campaign was left at; winning it moves no campaign mission. Short of M, it is refused.
	[Fact]
	public void CustomMissionChargesItsFeeOnceAndLeavesTheCampaign()
	{
		if (Game.Isolate()) return;
				PlayerPrefs.SetInt("Fighter", 0);
		Game.Boot(returning: true);
		Game.Do("click MainUIMgr Main_GoMissionEp");
		Game.Do("click Episode0 OnClick");
		Game.Do("click Difficulty1 Select");
		Game.Do("click MainUIMgr MissionInfo_GoEp");
		Game.Do("click MainUIMgr MissionEp_GoCustomMission");
		Game.Do("click mission_01(Clone) MissionStart");
		Host.Run(10);
		Assert.True(Loaded("GameScene"));
		Assert.Equal(2000, Constant.Instance.userM);
		Assert.Contains(App42Server.Documents("WW1DB", "Users"), d => d.Contains(Constant.Instance.userName) && d.Replace(" ", "").Contains("\"m\":\"2000\""));
		Assert.Equal(30, EpisodeCtl.CurrentMissionIdx());
		Game.Do("click MainUIMgr TouchScreen_GameStar");
		Host.Run(1);
		byte[] before = (byte[])Constant.Instance.saveData1.Clone();
		TableMgr.SaveCheckResult(true);
		Assert.Equal(before, Constant.Instance.saveData1);
		Assert.Equal(2000, Constant.Instance.userM);
	}

	[Fact]
	public void CustomMissionIsRefusedWhenShortOfM()
	{
		if (Game.Isolate()) return;
				PlayerPrefs.SetInt("Fighter", 0);
		Game.Boot(returning: true);
		Constant.Instance.userM = 1000;
		Game.Do("click MainUIMgr Main_GoMissionEp");
		Game.Do("click MainUIMgr MissionEp_GoCustomMission");
		Game.Do("click mission_01(Clone) MissionStart");
		Host.Run(3);
		Assert.Equal(1000, Constant.Instance.userM);
		Assert.False(Loaded("LoadingUIScene"));
		Assert.NotNull(Object.FindObjectOfType<Popup>());
	}

	static bool Loaded(string scene)
	{
		return Enumerable.Range(0, SceneManager.sceneCount).Any(i => SceneManager.GetSceneAt(i).name == scene);
	}
}
