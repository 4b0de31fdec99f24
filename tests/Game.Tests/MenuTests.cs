/*
 * Boots a returning player and presses buttons by name through Game.Do, checking that one panel
 * shows at a time. Escape leaves a sub-panel for the main panel, and on the main panel it opens
 * the exit popup whose confirm sets Host.quit. A confirmed share pays 2 gold once and clears
 * WaitPopup, and the pause menu's return to the lobby lands on the main panel.
 */
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static Popup Shown()
	{
		// The last Popup found, or null when none exists, which the share test uses to see the
		// popup closed.
		return Object.FindObjectsOfType<Popup>().LastOrDefault();
	}

	[Fact]
	public void PanelsOpenAndCloseAndEscapeQuitsFromTheExitPopup()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		MainUIMgr ui = TagMgr.MainUIMgr;
		Assert.True(ui.main.activeSelf);
		Assert.False(ui.store_01.activeSelf || ui.TechLab.activeSelf || ui.option.activeSelf);
		Game.Do("click MainUIMgr Main_GoTechLab");
		Assert.True(ui.TechLab.activeSelf);
		Assert.False(ui.main.activeSelf);
		Game.Do("key Escape");
		Assert.True(ui.main.activeSelf);
		Assert.False(ui.TechLab.activeSelf);
		Game.Do("click MainUIMgr Main_GoMissionEp");
		Assert.True(ui.GetComponentInChildren<EpisodeCtl>(true).gameObject.activeSelf);
		Assert.False(ui.main.activeSelf);
		Game.Do("click MainUIMgr MissionEp_GoCustomMission");
		Assert.True(TagMgr.CustomCtl.gameObject.activeSelf);
		Assert.False(ui.GetComponentInChildren<EpisodeCtl>(true).gameObject.activeSelf);
		Game.Do("click MainUIMgr CustomMission_GoMissionEp");
		Game.Do("click MainUIMgr MissionEp_GoMain");
		Assert.True(ui.main.activeSelf);
		Assert.False(TagMgr.CustomCtl.gameObject.activeSelf);
		// Escape on the main panel opens popup 19 and puts WaitPopup in its Exit state, so the OK
		// that follows quits.
		Game.Do("key Escape");
		Assert.Equal(19, Shown().idx);
		Assert.Equal(WaitPopup.STATE.Exit, WaitPopup.state);
		Game.Do("click Popup(Clone) PopupSelectOK");
		Assert.True(Host.quit);
	}

	[Fact]
	public void ShareConfirmedSharesOnceAndClearsTheWait()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		int gold = Constant.Instance.userGold;
		Game.Do("click MainUIMgr GoShare");
		Assert.Equal(24, Shown().idx);
		Assert.Equal(WaitPopup.STATE.Share, WaitPopup.state);
		Game.Do("click Popup(Clone) PopupSelectOK");
		Assert.Equal(gold + 2, Constant.Instance.userGold);
		Assert.True(Constant.Instance.isUserUp(3));
		Assert.Equal(WaitPopup.STATE.None, WaitPopup.state);
		Assert.Null(Shown());
	}

	[Fact]
	public void MenuReturnsToTheMainPanelAfterAFlight()
	{
		if (Game.Isolate()) return;
		Game.Boot(returning: true);
		MainUIMgr ui = TagMgr.MainUIMgr;
		Game.Do("click MainUIMgr Main_GoMissionEp");
		ui.gameObject.SetActive(false);
		// (as a flight leaves it) then the pause menu's Lobby
		TagMgr.GameUIMgr.gameObject.SetActive(true);
		Game.Do("click GameUIMgr Pause_MainMenu");
		Host.Run(8f);
		Assert.True(ui.main.activeSelf);
		Assert.False(ui.GetComponentInChildren<EpisodeCtl>(true).gameObject.activeSelf);
	}
}
