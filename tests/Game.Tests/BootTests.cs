/*
 * Drives Game.Boot from LoginUIScene to the main menu and checks what each start leaves behind. A
 * fresh device leaves an account in the server's user list, a WW1DB Users document and a local
 * pilot file. A second boot on the same data signs in without adding a user or document. An
 * offline boot adds no user yet reaches GameScene, and a returning player gets the main panel with
 * the fighter near the start point.
 */
using System.IO;
using System.Linq;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests
{
	[Fact]
	public void FreshDeviceSignsUpAndSaves()
	{
		if (Game.Isolate()) return;
		Game.Boot();
		string user = Constant.Instance.userName;
		Assert.Contains(user, App42Server.UserNames());
		Assert.Contains(App42Server.Documents("WW1DB", "Users"), d => d.Contains(user));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "pilot" + user + ".bytes")));
		Assert.NotNull(TagMgr.MainUIMgr);

		// A second start on the same data folder: the server reads back what it kept, and the
		// player signs in to the account found there instead of creating it again.
		Host.Reset();
		App42Server.Load();
		Assert.Equal(new[] { user }, App42Server.UserNames());
		Game.Boot();
		Assert.Equal(new[] { user }, App42Server.UserNames());
		Assert.Single(App42Server.Documents("WW1DB", "Users"));
		Assert.NotNull(TagMgr.MainUIMgr);
	}

	[Fact]
	public void OfflineBootSkipsTheServerAndStillLoads()
	{
		if (Game.Isolate(offline: true)) return;
		Game.Boot();
		Assert.Empty(App42Server.UserNames());
		Assert.Equal("GameScene", SceneManager.GetSceneAt(0).name);
		Assert.NotNull(TagMgr.MainUIMgr);
	}

	[Fact]
	public void ReturningPlayerSeesTheMenuWithTheFighterAtTheStart()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		Assert.True(TagMgr.MainUIMgr.main.activeSelf);
		// Only x and z are compared, so the fighter's height is ignored.
		Vector3 d = TagMgr.AirplaneCtl.transform.position - GameMgr.startPoint.position;
		Assert.True(new Vector2(d.x, d.z).magnitude < 10, "fighter at " + TagMgr.AirplaneCtl.transform.position);
	}
}
