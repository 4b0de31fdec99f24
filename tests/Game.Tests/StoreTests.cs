/*
 * Buys fighters, gold packs, M packs and upgrades from a returning player's menu. It checks the
 * balances, the ownership string, the popup shown last, the player's server document and the local
 * save. Menu boots and then sets gold while keeping BP and M, so each test starts from a known
 * gold balance.
 */
using System.Linq;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

public class StoreTests
{
	// A returning player on the menu, with the given gold.
	static void Menu(int gold)
	{
		Game.Boot(returning: true);
		// UpdateUser gets the current BP and M back unchanged, so only gold moves.
		Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, gold);
	}

	static Popup Shown()
	{
		return Object.FindObjectsOfType<Popup>().LastOrDefault();
	}

	[Fact]
	public void FighterBoughtWithGoldIsOwnedSavedAndFlown()
	{
		if (Game.Isolate()) return;
		Menu(60);
		Game.Do("click MainUIMgr Main_GoStore");
		Game.Do("click StoreItem2 OnClick");
		Game.Do("click MainUIMgr AirplaneBuy");
		Host.Run(1f);
		// From 60 gold, 10 left means this fighter cost 50. Slot 2 of the ownership string changes
		// from X to O, which gives OOOX on the server.
		Assert.Equal(10, Constant.Instance.userGold);
		Assert.Equal('O', Constant.Instance.userAirplaneIdx[2]);
		Assert.Equal(5, Shown().idx);
		Assert.Equal(2, PlayerPrefs.GetInt("Fighter"));
		Assert.Contains(App42Server.Documents("WW1DB", "Users"), d => d.Contains(Constant.Instance.userName) && d.Contains("OOOX"));
		Assert.Empty(TagMgr.MainUIMgr.waitPopup);
		// The save keeps it: reloaded from the file, the fighter is still owned.
		Constant.Instance.userAirplaneIdx = "OOXX";
		TableMgr.LoadForDecrypt(false);
		Assert.Equal('O', Constant.Instance.userAirplaneIdx[2]);
	}

	[Fact]
	public void FighterBoughtWithMAfterTheFacebookBonus()
	{
		if (Game.Isolate()) return;
		Menu(3);
		Game.Do("click MainUIMgr Main_GoOption");
		Game.Do("click option FacebookInOut");
		Game.Do("click MainUIMgr Option_GoMain");
		Game.Do("click MainUIMgr Main_GoStore");
		Game.Do("click StoreItem3 OnClick");
		Game.Do("click MainUIMgr AirplaneBuy");
		Host.Run(1f);
		// M starts at 3000 and the Facebook bonus adds 5000, so the balance must be 8000 minus
		// fighter 3's table price.
		Assert.Equal(3000 + 5000 - TableMgr.shop_fighter[3].Price_M, Constant.Instance.userM);
		Assert.Equal('O', Constant.Instance.userAirplaneIdx[3]);
		Assert.Equal(5, Shown().idx);
	}

	[Fact]
	public void FighterRefusedWhenShortOfGoldOrM()
	{
		if (Game.Isolate()) return;
		Menu(3);
		Game.Do("click MainUIMgr Main_GoStore");
		Game.Do("click StoreItem2 OnClick");
		Game.Do("click MainUIMgr AirplaneBuy");
		// With 3 gold, fighter 2 is refused with popup 3 and fighter 3 with popup 4. Gold, M and
		// the ownership prefix must stay as they were.
		Assert.Equal(3, Shown().idx);
		Game.Do("click Popup(Clone) PopupOK");
		Game.Do("click StoreItem3 OnClick");
		Game.Do("click MainUIMgr AirplaneBuy");
		Assert.Equal(4, Shown().idx);
		Assert.Equal("OOXX", Constant.Instance.userAirplaneIdx.Substring(0, 4));
		Assert.Equal(3, Constant.Instance.userGold);
		Assert.Equal(3000, Constant.Instance.userM);
	}

	[Fact]
	public void StoreAfterTheGoldStoreShowsTheFighterFlown()
	{
		if (Game.Isolate()) return;
		Menu(3);
		Game.Do("click MainUIMgr Main_GoCash");
		Game.Do("click Gold5 OnClick");
		Game.Do("click MainUIMgr Cash_GoMain");
		Game.Do("click MainUIMgr Main_GoStore");
		Assert.Equal(MainPivot.selectIdx, StoreCtl.selectidx);
		Assert.True(TagMgr.MainUIMgr.store_01.activeSelf);
	}

	[Fact]
	public void UnownedSavedFighterIsNotFlown()
	{
		if (Game.Isolate()) return;
		// Slot 3 is not owned in OOXX, so a saved choice of 3 must fall back to fighter 0 on boot.
		PlayerPrefs.SetInt("Fighter", 3);
		Menu(3);
		Assert.Equal(0, TagMgr.AirplaneCtl.tableIndex);
		Assert.Equal(0, MainPivot.selectIdx);
	}

	[Fact]
	public void UnpaidGoldPackLeavesGoldAndTakesTheWaitDown()
	{
		if (Game.Isolate()) return;
		Menu(3);
		Game.Do("click MainUIMgr Main_GoCash");
		// Without TestPayNext the purchase is never paid. Afterwards no wait popup may remain,
		// whether in the list, in the scene or in WaitPopup.state.
		Game.Do("click Gold0 OnClick");
		Host.Run(1f);
		Assert.Equal(3, Constant.Instance.userGold);
		Assert.Empty(TagMgr.MainUIMgr.waitPopup);
		Assert.Empty(Object.FindObjectsOfType<WaitPopup>());
		Assert.Equal(WaitPopup.STATE.None, WaitPopup.state);
	}

	[Fact]
	public void PaidGoldPackRaisesGoldOnTheServerToo()
	{
		if (Game.Isolate()) return;
		Menu(3);
		Game.Do("click MainUIMgr Main_GoCash");
		Prime31.GoogleIAB.TestPayNext = true;
		Game.Do("click Gold0 OnClick");
		Host.Run(1f);
		int pack = TableMgr.item_consumable[TableMgr.shop_exchange[0].ItemIndex].Gold;
		// The pack plus goldSale percent, with integer division: a 100-gold pack at a 20 percent
		// sale takes 3 gold to 123.
		Assert.Equal(3 + pack + pack * Constant.Instance.goldSale / 100, Constant.Instance.userGold);
		Assert.Equal(20, Shown().idx);
		Assert.Contains(App42Server.Documents("WW1DB", "Users"), d => d.Contains(Constant.Instance.userName) && d.Contains("\"" + Constant.Instance.userGold + "\""));
	}

	// Each M pack exchanges its own row, whatever fighter was chosen last.
	[Fact]
	public void MPacksExchangeTheirOwnAmountsOrAreRefusedWhenShort()
	{
		if (Game.Isolate()) return;
		Menu(3);
		Game.Do("click MainUIMgr Main_GoStore");
		Game.Do("click StoreItem3 OnClick");
		// Fighter 3 was chosen just before, so the M packs below must not take their amount from
		// it.
		Game.Do("click MainUIMgr Store_GoMain");
		Game.Do("click MainUIMgr Main_GoCoin");
		Game.Do("click M0 OnClick");
		Assert.Equal(6, Shown().idx);
		Game.Do("click Popup(Clone) PopupOK");
		// With 45 gold, M1 costs 30 and then M0 costs 10. The M totals are cumulative: with a sale
		// of 0, M goes 3000, 6500, 7500, so M1 adds 3500 and M0 adds 1000.
		Constant.Instance.UpdateUser(Constant.Instance.userBP, Constant.Instance.userM, 45);
		int sale = Constant.Instance.mmoneySale;
		Game.Do("click M1 OnClick");
		Host.Run(1f);
		Assert.Equal(15, Constant.Instance.userGold);
		Assert.Equal(3000 + 3500 + 3500 * sale / 100, Constant.Instance.userM);
		Game.Do("click M0 OnClick");
		Host.Run(1f);
		Assert.Equal(5, Constant.Instance.userGold);
		Assert.Equal(3000 + 4500 + 4500 * sale / 100, Constant.Instance.userM);
		Assert.Equal(20, Shown().idx);
		Assert.Contains(App42Server.Documents("WW1DB", "Users"), d => d.Contains(Constant.Instance.userName) && d.Contains(Constant.Instance.userM.ToString()));
	}

	[Fact]
	public void UpgradePaidAndSavedOrLeftWhenRefused()
	{
		if (Game.Isolate()) return;
		Menu(3);
		Game.Do("click MainUIMgr Main_GoTechLab");
		Game.Do("click TechLab HP_MmoneyUp");
		Assert.Equal(25, Shown().idx);
		Game.Do("click Popup(Clone) PopupSelectOK");
		// Confirming the HP upgrade raises index 6 from 1 to 2 and takes 500 M (3000 to 2500).
		// Declining the GUN upgrade leaves index 7 and M untouched.
		Assert.Equal(2, Constant.Instance.GetUserUpVal(6));
		Assert.Equal(2500, Constant.Instance.userM);
		Game.Do("click TechLab GUN_MmoneyUp");
		Game.Do("click Popup(Clone) PopupSelectNO");
		Assert.Equal(1, Constant.Instance.GetUserUpVal(7));
		Assert.Equal(2500, Constant.Instance.userM);
		// Index 6 is set back to 1 before the reload, so reading 2 shows the upgrade came from the
		// save.
		Constant.Instance.SetUserUpVal(6, 1);
		TableMgr.LoadForDecrypt(false);
		Assert.Equal(2, Constant.Instance.GetUserUpVal(6));
	}
}
