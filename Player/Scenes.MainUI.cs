// The scenes of the build (see Scenes.cs): the main menu.
using System;
using UnityEngine;

public static partial class Scenes
{
	// A custom-mission row that CustomCtl instantiates, with its five stars.
	static GameObject CustomMission(string name)
	{
		GameObject p = Prefab(name);
		CustomOnClick c = p.AddComponent<CustomOnClick>();
		// The five star sprites are children named star0 to star4, so each array index matches the
		// number in its child's name.
		c.stars = new UISprite[5];
		for (int i = 0; i < c.stars.Length; i++)
		{
			c.stars[i] = Child(p, "star" + i, typeof(UISprite)).GetComponent<UISprite>();
		}
		return p;
	}

	// An option button: Option.LateUpdate tints the UIButton on each choice's sprite.
	static UISprite OptionButton(GameObject parent, string name)
	{
		return Child(parent, name, typeof(UISprite), typeof(UIButton)).GetComponent<UISprite>();
	}

	static void MainUIScene()
	{
		// The root is tagged MainUIMgr, but its MainUIMgr component is added only near the end,
		// after every panel it points at has been built, so all its fields can be filled in one
		// place.
		GameObject go = Root("MainUIMgr", "MainUIMgr");
		Child(go, "MainPivot", typeof(MainPivot));
		Child(go, "GooglePlayCtl", typeof(GooglePlayCtl));
		Child(go, "MSCloudCtl", typeof(MSCloudCtl));
		GameObject main = Child(go, "main", typeof(Main));
		for (int i = 0; i < 4; i++)
		{
			// Four labels, each given its own idx from 0 to 3.
			Child(main, "TexCheckOnOff" + i, typeof(UILabel), typeof(TexCheckOnOff)).GetComponent<TexCheckOnOff>().idx = i;
		}
		GameObject smgo = Child(go, "SMGO", typeof(SMGO));
		GameObject store01 = Child(go, "store_01", typeof(Store));
		// The store's turning fighter sits in the store panel, so it is not seen (nor found by the
		// fighter's tag) outside the store.
		Child(store01, "StorePivot", typeof(StorePivot));
		// One store entry for each fighter prefab, with idx i matching row i of
		// AirplaneMgr.Objects, since both use FIGHTERS.
		GameObject[] fighters = new GameObject[FIGHTERS];
		for (int i = 0; i < FIGHTERS; i++)
		{
			fighters[i] = Child(store01, "StoreItem" + i, typeof(UISprite), typeof(TweenColor), typeof(StoreOnClick));
			fighters[i].GetComponent<StoreOnClick>().idx = i;
		}
		store01.AddComponent<StoreCtl>().objects = fighters;
		GameObject store02 = Child(go, "store_02");
		GameObject gridG, gridM;
		// These are the same six gold packs and six M packs as the in-game store; both grids are
		// handed to the manager below as UIGrid_G and UIGrid_M.
		Packs(store02, out gridG, out gridM);
		GameObject option = Child(go, "option", typeof(Option));
		Option opt = option.GetComponent<Option>();
		opt.VivrationSpr = OptionButton(option, "Vivration");
		opt.BGMSpr = OptionButton(option, "BGM");
		opt.SoundEffectSpr = OptionButton(option, "SoundEffect");
		opt.GraphicsSetUpBestSpr = OptionButton(option, "GraphicsSetUpBest");
		opt.GraphicsSetUpNorSpr = OptionButton(option, "GraphicsSetUpNor");
		opt.GraphicsSetUpLowSpr = OptionButton(option, "GraphicsSetUpLow");
		opt.GraphicsSetUpAutoSpr = OptionButton(option, "GraphicsSetUpAuto");
		GameObject profile = Child(go, "Profile", typeof(Profile));
		// The nickname box: Profile reads the UILabel beside its UIInput, which is also the input's label.
		GameObject nickName = Child(profile, "InputNickName");
		profile.GetComponent<Profile>().InputNickName = nickName;
		GameObject input = Child(nickName, "NickNameInput", typeof(UILabel), typeof(UIInput));
		input.GetComponent<UIInput>().label = input.GetComponent<UILabel>();
		GameObject rank = Child(go, "Rank");
		GameObject allRank = Child(rank, "allRank", typeof(RankingCtl));
		GameObject nationRank = Child(rank, "nationRank", typeof(RankingNationCtl));
		GameObject nationMyRank = Child(rank, "nationMyRank", typeof(RankingNationMyCtl));
		GameObject facebookRank = Child(rank, "facebookFrandRank", typeof(RankingFacebookCtl));
		allRank.GetComponent<RankingCtl>().rank_slot = Prefab("rank_slot", typeof(RankOnClick));
		nationMyRank.GetComponent<RankingNationMyCtl>().rank_slot = Prefab("rank_slot", typeof(RankOnClick));
		facebookRank.GetComponent<RankingFacebookCtl>().rank_slot = Prefab("rank_slot", typeof(RankOnClick));
		RankingNationCtl nations = nationRank.GetComponent<RankingNationCtl>();
		// The nation board's slots carry RankNationOnClick, not RankOnClick, which is why
		// Program.Board reads this board differently from the other three.
		nations.rank_slot = Prefab("rank_nation_slot", typeof(RankNationOnClick));
		// This fills the nation board's top three rows, so its nation, name and score arrays must
		// already hold at least three slots. Program.Board prints a name row only when its label
		// text is not empty.
		for (int i = 0; i < 3; i++)
		{
			nations.nation[i] = Child(nationRank, "nation" + i, typeof(UISprite)).GetComponent<UISprite>();
			nations.name[i] = Child(nationRank, "name" + i, typeof(UILabel)).GetComponent<UILabel>();
			nations.score[i] = Child(nationRank, "score" + i, typeof(UILabel)).GetComponent<UILabel>();
		}
		GameObject techLab = Child(go, "TechLab", typeof(TechLabCtl));
		// Each stat's two prices sit on their own buttons, which TechLabCtl hides at the stat's top level.
		foreach (string stat in new[] { "HP", "GUN", "ROCKET", "BOMB", "SPEED", "MAGNET", "SHILED" })
		{
			foreach (string pay in new[] { "Gold", "Mmoney" })
			{
				// For example, "HP" and "Gold" give a button "HP_GoldUp" holding the label
				// "hpGold", which is then stored in TechLabCtl's public field hpGold. Each of the
				// fourteen names must exist as a public field, or GetField returns null and
				// SetValue throws.
				GameObject price = Child(Child(techLab, stat + "_" + pay + "Up"), stat.ToLower() + pay, typeof(UILabel));
				typeof(TechLabCtl).GetField(stat.ToLower() + pay).SetValue(techLab.GetComponent<TechLabCtl>(), price.GetComponent<UILabel>());
			}
		}
		GameObject missionEp = Child(go, "MissionEp");
		// One button per episode of the fighter's camp (EpisodeCtl adds 4 rows for camp 2).
		GameObject[] episodes = new GameObject[4];
		for (int i = 0; i < episodes.Length; i++)
		{
			episodes[i] = Child(missionEp, "Episode" + i, typeof(EpisodeOnClick));
			// epIndex runs 0 to 3, in the same order as the episodes array.
			episodes[i].GetComponent<EpisodeOnClick>().epIndex = i;
		}
		missionEp.AddComponent<EpisodeCtl>().episodes = episodes;
		GameObject missionInfo = Child(go, "MissionInfo");
		for (int i = 0; i < 3; i++)
		{
			// Three difficulty buttons, with modeIdx 0 to 2.
			Child(missionInfo, "Difficulty" + i, typeof(UISprite), typeof(TweenColor), typeof(DifficultyBtn)).GetComponent<DifficultyBtn>().modeIdx = i;
		}
		MissionInfoCtl info = missionInfo.AddComponent<MissionInfoCtl>();
		// titles, locks and completes are parallel arrays of ten. Row i's title, lock and complete
		// objects share index i, and Program.Describe reads them that way.
		info.titles = new UILabel[10];
		info.locks = new GameObject[10];
		info.completes = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject row = Child(missionInfo, "Mission" + i);
			info.titles[i] = Child(row, "title", typeof(UILabel)).GetComponent<UILabel>();
			info.locks[i] = Child(row, "lock");
			info.completes[i] = Child(row, "complete");
		}
		CustomCtl custom = Child(go, "Custom").AddComponent<CustomCtl>();
		custom.mission_01 = CustomMission("mission_01");
		custom.mission_02 = CustomMission("mission_02");
		GameObject campChoice = Child(go, "CampChoice", typeof(CampChoice));
		GameObject firstPlay = Child(go, "FirstPlayTapToPlay");
		MainUIMgr mgr = go.AddComponent<MainUIMgr>();
		mgr.main = main;
		mgr.SMGO = smgo;
		mgr.store_01 = store01;
		mgr.store_02 = store02;
		mgr.UIGrid_G = gridG;
		mgr.UIGrid_M = gridM;
		mgr.option = option;
		mgr.Profile = profile;
		mgr.Rank = rank;
		mgr.allRank = allRank;
		mgr.nationRank = nationRank;
		mgr.nationMyRank = nationMyRank;
		mgr.facebookFrandRank = facebookRank;
		mgr.TechLab = techLab;
		mgr.FirstPlayTapToPlay = firstPlay;
		// Only the menu's popup prefab also carries a UIPanel.
		mgr._Popup = Prefab("Popup", typeof(Popup), typeof(UIPanel));
		mgr._WaitPopup = Prefab("WaitPopup", typeof(WaitPopup));
		mgr.GoogleIABEventListener = Prefab("GoogleIABEventListener", typeof(MyGoogleIABEventListener));
		// The scene opens on the main panel; the others wait hidden for their buttons.
		foreach (GameObject panel in new GameObject[] { store01, store02, option, profile, rank, techLab, missionEp, missionInfo, custom.gameObject, campChoice, firstPlay })
		{
			panel.SetActive(false);
		}
	}
}
