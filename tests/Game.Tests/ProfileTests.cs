/*
 * Drives the profile and option screens with Game.Do commands on a booted returning player. It
 * then checks the App42 document store, the Play Games saved games, the popups, and the local save
 * or PlayerPrefs. Steps that reach the server are followed by Host.Run so the replies arrive
 * before the assertions. Persistence is proven by clearing the in-memory value and reading it back
 * with TableMgr.LoadForDecrypt or TableMgr.LoadForPrefs.
 */
using System.Linq;
using System.Text.Json.Nodes;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ProfileTests
{
	static bool HasPopup(int idx)
	{
		// True when any live Popup has the given idx, so a popup still open from an earlier step
		// counts too.
		return Object.FindObjectsOfType<Popup>().Any(p => p.idx == idx);
	}

	static JsonNode UserDoc()
	{
		// Parses every document in WW1DB/Users and keeps the one whose UUID equals the current
		// userName; First throws if the user has no document.
		return App42Server.Documents("WW1DB", "Users").Select(d => JsonNode.Parse(d)).First(d => (string)d["UUID"] == Constant.Instance.userName);
	}

	static void TypeNickName(string nick)
	{
		Game.Do("click MainUIMgr Main_GoProfile");
		Game.Do("click Profile ChangeNickName");
		Game.Do("send NickNameInput OnInput " + nick);
		Game.Do("click Profile UpdateNicknameToServer");
		// One second of host time lets the server's reply to the nickname update come back before
		// the caller asserts.
		Host.Run(1f);
	}

	[Fact]
	public void NewNicknameIsStoredOnTheServer()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		TypeNickName("Red Baron");
		Assert.Equal("Red Baron", (string)UserDoc()["nick"]);
		Assert.True(HasPopup(16));
		Assert.Equal("Red Baron", TagMgr.Profile.nickName.text);
		Assert.False(TagMgr.Profile.InputNickName.activeSelf);
	}

	// S27: a failed update leaves no wait state behind, so the back key leaves the profile.
	[Fact]
	public void FailedNicknameUpdateLeavesTheBackKeyWorking()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		// Resetting the server after boot is what makes this update fail; the absent popup 16
		// below confirms the failure.
		App42Server.Reset();
		TypeNickName("Ace");
		Assert.False(HasPopup(16));
		Game.Do("key Escape");
		Assert.False(TagMgr.MainUIMgr.Profile.activeSelf);
		Assert.True(TagMgr.MainUIMgr.main.activeSelf);
	}

	[Fact]
	public void NicknameNeedsTheNetwork()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		Host.offline = true;
		Game.Do("click MainUIMgr Main_GoProfile");
		Game.Do("click Profile ChangeNickName");
		Assert.True(HasPopup(23));
		Assert.False(TagMgr.Profile.InputNickName.activeSelf);
	}

	[Fact]
	public void BackupThenRestoreBringsBackTheCounters()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		NPCMgr.AircraftsDestroyed = 1234;
		Game.Do("click MainUIMgr Main_GoProfile");
		Game.Do("click Profile BackupDataToServer");	// signs in first
		Game.Do("click Profile BackupDataToServer");
		Host.Run(1f);
		Assert.True(HasPopup(12));
		Assert.True(PlayGamesPlatform.SavedGames.ContainsKey(Constant.Instance.GET_SERVER_SAVE_FILENAME()));

		// Zeroing the counter first means the label can read 1,234 only if the value came back
		// from the backup.
		NPCMgr.AircraftsDestroyed = 0;
		Game.Do("click Popup(Clone) PopupOK");
		Game.Do("click Profile ImportBackupData");
		Host.Run(1f);
		Assert.True(HasPopup(15));
		Assert.Equal("1,234", TagMgr.Profile.AircraftsDestroyed.text);

		// The restored counters were written to the local save as well.
		NPCMgr.AircraftsDestroyed = 0;
		// With both the counter and saveData cleared, 1234 can only come from the local save.
		TableMgr.saveData = null;
		TableMgr.LoadForDecrypt(false);
		Assert.Equal(1234, NPCMgr.AircraftsDestroyed);
	}

	// Nothing backed up: the restore keeps the local data, and later saves still work.
	[Fact]
	public void RestoreWithNoBackupKeepsTheLocalDataAndLaterSaves()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		int gold = Constant.Instance.userGold;
		Game.Do("click MainUIMgr Main_GoProfile");
		Game.Do("click Profile ImportBackupData");	// signs in first
		Game.Do("click Profile ImportBackupData");
		Host.Run(1f);
		// Popup 14 is the no-backup outcome, and the wait popup list must be empty so that no wait
		// outlives the failed restore.
		Assert.True(HasPopup(14));
		Assert.Empty(TagMgr.MainUIMgr.waitPopup);
		Game.Do("click Popup(Clone) PopupOK");
		Game.Do("click Profile BackupDataToServer");
		Host.Run(1f);
		Assert.True(HasPopup(12));
		// The Facebook bonus adds 2 gold, so after clearing gold and reloading, 40 gold must read
		// back as 42. This shows saving still works after the failed restore.
		Game.Do("click MainUIMgr GoFacebook");
		Constant.Instance.userGold = 0;
		TableMgr.saveData = null;
		TableMgr.LoadForDecrypt(false);
		Assert.Equal(gold + 2, Constant.Instance.userGold);
	}

	[Fact]
	public void OptionsSurviveARestart()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		Game.Do("click MainUIMgr Main_GoOption");
		TableMgr.Language before = TableMgr.language;
		int bgm = TableMgr.bgm, sound = TableMgr.soundEffect, vib = TableMgr.vivration;
		// Each click toggles its setting. Language steps one forward, BGM, SoundEffect and
		// Vivration flip between 0 and 1, and GraphicsSetUpLow sets 2.
		Game.Do("click option Language");
		Game.Do("click option BGM");
		Game.Do("click option SoundEffect");
		Game.Do("click option Vivration");
		Game.Do("click option GraphicsSetUpLow");
		Option option = TagMgr.MainUIMgr.option.GetComponent<Option>();
		// The screen shows the new values: a BGM that was 0 is now 1 and reads On, and a sound
		// that was 0 gives volume 1.
		Assert.Equal(bgm == 0 ? "On" : "Off", option.BGMLab.text);
		Assert.Equal(sound == 0 ? 1f : 0f, NGUITools.soundVolume);
		Game.Do("click option Back");
		Assert.Equal((int)before + 1, PlayerPrefs.GetInt("language"));
		Assert.Equal(1 - bgm, PlayerPrefs.GetInt("bgm"));
		Assert.Equal(2, PlayerPrefs.GetInt("graphicsSetUp"));

		// A restart reads them back.
		TableMgr.language = before;
		// The old values go back into the static fields before LoadForPrefs, so each check below
		// can pass only if its value came from PlayerPrefs.
		TableMgr.bgm = bgm;
		TableMgr.soundEffect = sound;
		TableMgr.vivration = vib;
		TableMgr.graphicsSetUp = 0;
		TableMgr.LoadForPrefs();
		Assert.Equal((int)before + 1, (int)TableMgr.language);
		Assert.Equal(1 - bgm, TableMgr.bgm);
		Assert.Equal(1 - sound, TableMgr.soundEffect);
		Assert.Equal(1 - vib, TableMgr.vivration);
		Assert.Equal(2, TableMgr.graphicsSetUp);
	}

	[Fact]
	public void OptionsSignInAndOutOfPlayGamesAndFacebook()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		Game.Do("click MainUIMgr Main_GoOption");
		Option option = TagMgr.MainUIMgr.option.GetComponent<Option>();
		Game.Do("click option SingInOut");
		Assert.True(Social.localUser.authenticated);
		// The authenticated pref is 2 after signing in and 0 after signing out.
		Assert.Equal(2, PlayerPrefs.GetInt("authenticated"));
		Assert.True(option.signOut.activeSelf);
		Game.Do("click option SingInOut");
		Assert.False(Social.localUser.authenticated);
		Assert.Equal(0, PlayerPrefs.GetInt("authenticated"));
		Assert.True(option.signIn.activeSelf);

		Game.Do("click option FacebookInOut");
		Assert.True(Facebook.Unity.FB.IsLoggedIn);
		Assert.True(option.facebookOut.activeSelf);
		Game.Do("click option FacebookInOut");
		Assert.False(Facebook.Unity.FB.IsLoggedIn);
		Assert.True(option.facebookIn.activeSelf);
	}
}
