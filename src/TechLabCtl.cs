/*
 * Drives an upgrade screen with seven rows (hp, gun, rocket, bomb, speed, magnet, shiled), each
 * tied to a per-user level slot from 6 to 12 read through Constant.GetUserUpVal. Init turns each
 * level into a row index into TableMgr.upgrade_Info and sums that row's stat columns from row 0 up
 * to the index. It then fills the gauge and the before and after labels, and shows the row's gold
 * and Mmoney costs, or hides them once the index passes the table end. A purchase takes two steps:
 * a *_GoldUp or *_MmoneyUp handler checks the balance, stores the pending slot and currency in
 * ugradeIdx and isGold, and opens an OK popup. UpgradeOK then charges, raises the level and saves,
 * while UpgradeNO only clears the pending state. LateUpdate reruns Init every frame, so the
 * display follows any level change.
 */
using UnityEngine;

public class TechLabCtl : MonoBehaviour
{

	public UILabel			techLabLable;
	public UILabel			selectUpgradeItem;
	
	/// <summary>
	/// Each stat group has a gauge, a pair of labels for the sum before and including the current
	/// row, and gold and Mmoney cost labels whose parent objects are hidden once the level passes
	/// the table.
	/// </summary>
	public UISprite			hpGauge;
	public UILabel			hp1;
	public UILabel			hp2;	
	public UILabel			hpGold;
	public UILabel			hpMmoney;
	
	public UISprite			gunGauge;
	public UILabel			gunP1;
	public UILabel			gunP2;
	public UILabel			gunB1;
	public UILabel			gunB2;
	public UILabel			gunF1;
	public UILabel			gunF2;
	public UILabel			gunGold;
	public UILabel			gunMmoney;

	public UISprite			rocketGauge;
	public UILabel			rocketP1;
	public UILabel			rocketP2;
	public UILabel			rocketB1;
	public UILabel			rocketB2;
	public UILabel			rocketF1;
	public UILabel			rocketF2;
	public UILabel			rocketGold;
	public UILabel			rocketMmoney;

	public UISprite			bombGauge;
	public UILabel			bombP1;
	public UILabel			bombP2;
	public UILabel			bombB1;
	public UILabel			bombB2;
	public UILabel			bombF1;
	public UILabel			bombF2;
	public UILabel			bombGold;
	public UILabel			bombMmoney;

	public UISprite			speedGauge;
	public UILabel			speed1;
	public UILabel			speed2;
	public UILabel			speedGold;
	public UILabel			speedMmoney;

	public UISprite			magnetGauge;
	public UILabel			magnet1;
	public UILabel			magnet2;
	public UILabel			magnetGold;
	public UILabel			magnetMmoney;

	public UISprite			shiledGauge;
	public UILabel			shiled1;
	public UILabel			shiled2;	
	public UILabel			shiledGold;
	public UILabel			shiledMmoney;
	
	/// <summary>
	/// Level slot of the upgrade waiting for confirmation, from 6 to 12 as set by the handlers
	/// below; -1 means nothing is pending, and UpgradeOK then only resets it.
	/// </summary>
	private int				ugradeIdx = -1;
	/// <summary>
	/// Currency of the pending upgrade: true charges the gold cost, false the Mmoney cost; it only
	/// matters while ugradeIdx is not -1.
	/// </summary>
	private bool			isGold = false;
	
	void Awake()
	{
		// Publishes this instance through TagMgr so code outside this class can reach it; Init
		// runs here so the labels are filled before the first LateUpdate.
		TagMgr.TechLabCtl = this;
		Init();
	}
	
	/// <summary>
	/// Rebuilds every row from the stored levels and changes nothing but UI objects, so calling it
	/// repeatedly, as LateUpdate does, only redraws.
	/// </summary>
	private void Init()
	{
		// Stored levels are treated as 1-based: level 1 maps to row 0 of upgrade_Info, so each
		// index below is the last row included in the sums and also the row whose cost the next
		// purchase pays.
		int hpIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(6) - 1;
		int gunIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(7) - 1;
		int rocketIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(8) - 1;
		int bombIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(9) - 1;
		int speedIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(10) - 1;		
		int magnetIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(11) - 1;
		int shiledIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(12) - 1;
		
		
		// Screen titles come from the UI text table by id.
		techLabLable.text = TableMgr.Text_UIGetText(4 );
		selectUpgradeItem.text = TableMgr.Text_UIGetText(43);
		
		// hp is reused below as the integer accumulator for every int column, and val as the float
		// accumulator for fire rates and times; each is reset before its loop.
		int hp = 0;
		float val = 0f;
		hp = 0;
		// Sums HPValue for rows 0 through hpIdx; the bound check stops at the table end, so a
		// level past the last row sums the whole table. Example: hpIdx 2 with HPValue 10, 20, 30
		// gives hp 60.
		for (int i = 0; i <= hpIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			hp += TableMgr.upgrade_Info[i].HPValue;
		}	
		
		// Fill is row index over row count, cast to float to avoid integer division: index 2 of 10
		// rows gives 0.2, index 0 an empty gauge and index 10 a full one.
		hpGauge.fillAmount = (float)hpIdx/(float)TableMgr.upgrade_Info.Length;
		
		// hp1 shows the sum without row hpIdx and hp2 the sum with it, 30 and 60 in the example
		// above; past the table end there is no row to leave out, so both show the full sum.
		if (hpIdx >= TableMgr.upgrade_Info.Length)
			hp1.text = hp.ToString();
		else
			hp1.text = (hp-TableMgr.upgrade_Info[hpIdx].HPValue).ToString();
		hp2.text = hp.ToString();
		// With no row left there is no cost to show, so the parents of both cost labels are
		// hidden; the else branch only sets text and leaves activation as it is.
		if (hpIdx >= TableMgr.upgrade_Info.Length)
		{
			hpGold.transform.parent.gameObject.SetActive(false);
			hpMmoney.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			// The "#,###" format adds group separators, e.g. 12500 becomes 12,500 in a culture
			// using commas; a cost of 0 formats as empty text.
			hpGold.text = TableMgr.upgrade_Info[hpIdx].HPGoldCost.ToString("#,###");
			hpMmoney.text = TableMgr.upgrade_Info[hpIdx].HPMMoneyCost.ToString("#,###");		
		}
		
		// The gun row repeats the hp pattern for three columns (BulletAtk, BulletLoad,
		// BulletFireRate) that share gunIdx, so all three sums and the one cost pair move
		// together.
		gunGauge.fillAmount = (float)gunIdx/(float)TableMgr.upgrade_Info.Length;
		
		hp = 0;
		for (int i = 0; i <= gunIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			hp += TableMgr.upgrade_Info[i].BulletAtk;
		}
		if (gunIdx >= TableMgr.upgrade_Info.Length)
			gunP1.text = hp.ToString();
		else
			gunP1.text = (hp-TableMgr.upgrade_Info[gunIdx].BulletAtk).ToString();
		gunP2.text = hp.ToString();
		
		hp = 0;
		for (int i = 0; i <= gunIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			hp += TableMgr.upgrade_Info[i].BulletLoad;
		}
		if (gunIdx >= TableMgr.upgrade_Info.Length)
			gunB1.text = hp.ToString();
		else
			gunB1.text = (hp-TableMgr.upgrade_Info[gunIdx].BulletLoad).ToString();
		gunB2.text = hp.ToString();
		
		// Fire rate is a float column, so it uses val and prints with float ToString instead of
		// the int accumulator.
		val = 0;
		for (int i = 0; i <= gunIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			val += TableMgr.upgrade_Info[i].BulletFireRate;
		}
		if (gunIdx >= TableMgr.upgrade_Info.Length)
			gunF1.text = val.ToString();
		else
			gunF1.text = (val-TableMgr.upgrade_Info[gunIdx].BulletFireRate).ToString();
		gunF2.text = val.ToString();
		
		// Cost visibility for the gun row depends on gunIdx alone, not on any single stat column.
		if (gunIdx >= TableMgr.upgrade_Info.Length)
		{
			gunGold.transform.parent.gameObject.SetActive(false);
			gunMmoney.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			gunGold.text = TableMgr.upgrade_Info[gunIdx].BulletGoldCost.ToString("#,###");
			gunMmoney.text = TableMgr.upgrade_Info[gunIdx].BulletMMoneyCost.ToString("#,###");			
		}

		// Rocket and bomb rows mirror the gun row with their own Atk, Load and FireRate columns
		// and their own level slots, 8 and 9.
		rocketGauge.fillAmount = (float)rocketIdx/(float)TableMgr.upgrade_Info.Length;
		
		hp = 0;
		for (int i = 0; i <= rocketIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			hp += TableMgr.upgrade_Info[i].RocketAtk;
		}
		if (rocketIdx >= TableMgr.upgrade_Info.Length)
			rocketP1.text = hp.ToString();
		else
			rocketP1.text = (hp-TableMgr.upgrade_Info[rocketIdx].RocketAtk).ToString();
		rocketP2.text = hp.ToString();

		hp = 0;
		for (int i = 0; i <= rocketIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			hp += TableMgr.upgrade_Info[i].RocketLoad;
		}
		if (rocketIdx >= TableMgr.upgrade_Info.Length)
			rocketB1.text = hp.ToString();
		else
			rocketB1.text = (hp-TableMgr.upgrade_Info[rocketIdx].RocketLoad).ToString();
		rocketB2.text = hp.ToString();
		
		val = 0;
		for (int i = 0; i <= rocketIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			val += TableMgr.upgrade_Info[i].RocketFireRate;
		}
		if (rocketIdx >= TableMgr.upgrade_Info.Length)
			rocketF1.text = val.ToString();
		else
			rocketF1.text = (val-TableMgr.upgrade_Info[rocketIdx].RocketFireRate).ToString();		
		rocketF2.text = val.ToString();
		
		if (rocketIdx >= TableMgr.upgrade_Info.Length)
		{
			rocketGold.transform.parent.gameObject.SetActive(false);
			rocketMmoney.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			rocketGold.text = TableMgr.upgrade_Info[rocketIdx].RocketGoldCost.ToString("#,###");
			rocketMmoney.text = TableMgr.upgrade_Info[rocketIdx].RocketMMoneyCost.ToString("#,###");	
		}
		
		// Bomb row, slot 9, uses the same gauge, three-sum and cost steps as the rocket row.
		bombGauge.fillAmount = (float)bombIdx/(float)TableMgr.upgrade_Info.Length;
		
		hp = 0;
		for (int i = 0; i <= bombIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			hp += TableMgr.upgrade_Info[i].BombAtk;
		}
		if (bombIdx >= TableMgr.upgrade_Info.Length)
			bombP1.text = hp.ToString();
		else
			bombP1.text = (hp-TableMgr.upgrade_Info[bombIdx].BombAtk).ToString();
		bombP2.text = hp.ToString();

		hp = 0;
		for (int i = 0; i <= bombIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			hp += TableMgr.upgrade_Info[i].BombLoad;
		}
		if (bombIdx >= TableMgr.upgrade_Info.Length)
			bombB1.text = hp.ToString();
		else
			bombB1.text = (hp-TableMgr.upgrade_Info[bombIdx].BombLoad).ToString();
		bombB2.text = hp.ToString();
		
		val = 0;
		for (int i = 0; i <= bombIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			val += TableMgr.upgrade_Info[i].BombFireRate;
		}
		if (bombIdx >= TableMgr.upgrade_Info.Length)
			bombF1.text = val.ToString();
		else
			bombF1.text = (val-TableMgr.upgrade_Info[bombIdx].BombFireRate).ToString();
		bombF2.text = val.ToString();
		
		if (bombIdx >= TableMgr.upgrade_Info.Length)
		{
			bombGold.transform.parent.gameObject.SetActive(false);
			bombMmoney.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			bombGold.text = TableMgr.upgrade_Info[bombIdx].BombGoldCost.ToString("#,###");
			bombMmoney.text = TableMgr.upgrade_Info[bombIdx].BombMMoneyCost.ToString("#,###");		
		}
	
		// Speed, magnet and shiled rows each have a single float column, summed and split into
		// before and after labels the same way.
		speedGauge.fillAmount = (float)speedIdx/(float)TableMgr.upgrade_Info.Length;
		
		val = 0;
		for (int i = 0; i <= speedIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			val += TableMgr.upgrade_Info[i].SpeedTime;
		}
		if (speedIdx >= TableMgr.upgrade_Info.Length)
			speed1.text = val.ToString();
		else
			speed1.text = (val-TableMgr.upgrade_Info[speedIdx].SpeedTime).ToString();
		speed2.text = val.ToString();
		
		if (speedIdx >= TableMgr.upgrade_Info.Length)
		{
			speedGold.transform.parent.gameObject.SetActive(false);
			speedMmoney.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			speedGold.text = TableMgr.upgrade_Info[speedIdx].SpeedTimeGoldCost.ToString("#,###");
			speedMmoney.text = TableMgr.upgrade_Info[speedIdx].SpeedTimeMMoneyCost.ToString("#,###");
		}
		
		magnetGauge.fillAmount = (float)magnetIdx/(float)TableMgr.upgrade_Info.Length;
		
		val = 0;
		for (int i = 0; i <= magnetIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			val += TableMgr.upgrade_Info[i].MagnetTime;
		}
		if (magnetIdx >= TableMgr.upgrade_Info.Length)
			magnet1.text = val.ToString();
		else
			magnet1.text = (val-TableMgr.upgrade_Info[magnetIdx].MagnetTime).ToString();
		magnet2.text = val.ToString();
		
		if (magnetIdx >= TableMgr.upgrade_Info.Length)
		{
			magnetGold.transform.parent.gameObject.SetActive(false);
			magnetMmoney.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			magnetGold.text = TableMgr.upgrade_Info[magnetIdx].MagnetTimeGoldCost.ToString("#,###");
			magnetMmoney.text = TableMgr.upgrade_Info[magnetIdx].MagnetTimeMMoneyCost.ToString("#,###");
		}
		
		shiledGauge.fillAmount = (float)shiledIdx/(float)TableMgr.upgrade_Info.Length;
		
		val = 0;
		for (int i = 0; i <= shiledIdx; ++i)
		{
			if (i >= TableMgr.upgrade_Info.Length)
				break;
			val += TableMgr.upgrade_Info[i].SheildTime;
		}
		
		if (shiledIdx >= TableMgr.upgrade_Info.Length)
			shiled1.text = val.ToString();
		else
			shiled1.text = (val-TableMgr.upgrade_Info[shiledIdx].SheildTime).ToString();
		shiled2.text = val.ToString();
		
		if (shiledIdx >= TableMgr.upgrade_Info.Length)
		{
			shiledGold.transform.parent.gameObject.SetActive(false);
			shiledMmoney.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			shiledGold.text = TableMgr.upgrade_Info[shiledIdx].SheildTimeGoldCost.ToString("#,###");
			shiledMmoney.text = TableMgr.upgrade_Info[shiledIdx].SheildTimeMMoneyCost.ToString("#,###");
		}	
	}
	
	/// <summary>
	/// Redraws every frame so labels, gauges and hidden cost groups follow a level change made by
	/// UpgradeOK or elsewhere, at the price of rerunning all the summations each frame.
	/// </summary>
	void LateUpdate()
	{
		Init();
	}
	
	/// <summary>
	/// Completes the purchase picked by a handler; the cost is looked up again from the current
	/// level at confirm time instead of being taken from a label.
	/// </summary>
	public void UpgradeOK()
	{
		// Only the chosen currency's cost is set; the other stays 0, so the subtraction below
		// leaves that balance unchanged.
		int goldCost = 0;
		int mmoneyCost = 0;
		if (ugradeIdx == 6)
		{
			// The cost is read before the level is raised, so the charge matches the row shown
			// when the popup opened. Example: level 3 charges row 2, then the level becomes 4.
			int hpIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(6) - 1;
			if(isGold) goldCost = TableMgr.upgrade_Info[hpIdx].HPGoldCost;
			else mmoneyCost = TableMgr.upgrade_Info[hpIdx].HPMMoneyCost;
			// userBP is passed through unchanged; only the M and Gold balances drop. No balance
			// check is repeated here, so it relies on the one made in the handler.
			AssemblyCSharp.Constant.Instance.UpdateUser(
				AssemblyCSharp.Constant.Instance.userBP, 
				AssemblyCSharp.Constant.Instance.userM-mmoneyCost,
				AssemblyCSharp.Constant.Instance.userGold-goldCost);
			// Raising the stored level by one moves the next Init to the following row;
			// SaveForEncrypt(true) runs after both the balance and the level change.
			AssemblyCSharp.Constant.Instance.SetUserUpVal(ugradeIdx, AssemblyCSharp.Constant.Instance.GetUserUpVal(ugradeIdx)+1);
			TableMgr.SaveForEncrypt(true);
		}
		else if (ugradeIdx == 7)
		{
			// Branches 7 through 12 repeat the hp branch with each row's own cost columns;
			// ugradeIdx doubles as the GetUserUpVal and SetUserUpVal slot, so handler values must
			// match those slots.
			int gunIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(7) - 1;
			if(isGold) goldCost = TableMgr.upgrade_Info[gunIdx].BulletGoldCost;
			else mmoneyCost = TableMgr.upgrade_Info[gunIdx].BulletMMoneyCost;
			
			AssemblyCSharp.Constant.Instance.UpdateUser(
				AssemblyCSharp.Constant.Instance.userBP, 
				AssemblyCSharp.Constant.Instance.userM-mmoneyCost,
				AssemblyCSharp.Constant.Instance.userGold-goldCost);
			AssemblyCSharp.Constant.Instance.SetUserUpVal(ugradeIdx, AssemblyCSharp.Constant.Instance.GetUserUpVal(ugradeIdx)+1);
			TableMgr.SaveForEncrypt(true);
		}
		else if (ugradeIdx == 8)
		{
			int rocketIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(8) - 1;
			if(isGold) goldCost = TableMgr.upgrade_Info[rocketIdx].RocketGoldCost;
			else mmoneyCost = TableMgr.upgrade_Info[rocketIdx].RocketMMoneyCost;

			AssemblyCSharp.Constant.Instance.UpdateUser(
				AssemblyCSharp.Constant.Instance.userBP, 
				AssemblyCSharp.Constant.Instance.userM-mmoneyCost,
				AssemblyCSharp.Constant.Instance.userGold-goldCost);
			AssemblyCSharp.Constant.Instance.SetUserUpVal(ugradeIdx, AssemblyCSharp.Constant.Instance.GetUserUpVal(ugradeIdx)+1);
			TableMgr.SaveForEncrypt(true);
		}
		else if (ugradeIdx == 9)
		{	
			int bombIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(9) - 1;
			if(isGold) goldCost = TableMgr.upgrade_Info[bombIdx].BombGoldCost;
			else mmoneyCost = TableMgr.upgrade_Info[bombIdx].BombMMoneyCost;
			
			AssemblyCSharp.Constant.Instance.UpdateUser(
				AssemblyCSharp.Constant.Instance.userBP, 
				AssemblyCSharp.Constant.Instance.userM-mmoneyCost,
				AssemblyCSharp.Constant.Instance.userGold-goldCost);
			AssemblyCSharp.Constant.Instance.SetUserUpVal(ugradeIdx, AssemblyCSharp.Constant.Instance.GetUserUpVal(ugradeIdx)+1);
			TableMgr.SaveForEncrypt(true);
		}
		else if (ugradeIdx == 10)
		{		
			int speedIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(10) - 1;
			if(isGold) goldCost = TableMgr.upgrade_Info[speedIdx].SpeedTimeGoldCost;
			else mmoneyCost = TableMgr.upgrade_Info[speedIdx].SpeedTimeMMoneyCost;			
			
			AssemblyCSharp.Constant.Instance.UpdateUser(
				AssemblyCSharp.Constant.Instance.userBP, 
				AssemblyCSharp.Constant.Instance.userM-mmoneyCost,
				AssemblyCSharp.Constant.Instance.userGold-goldCost);
			AssemblyCSharp.Constant.Instance.SetUserUpVal(ugradeIdx, AssemblyCSharp.Constant.Instance.GetUserUpVal(ugradeIdx)+1);
			TableMgr.SaveForEncrypt(true);
		}
		else if (ugradeIdx == 11)
		{			
			int magnetIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(11) - 1;
			if(isGold) goldCost = TableMgr.upgrade_Info[magnetIdx].MagnetTimeGoldCost;
			else mmoneyCost = TableMgr.upgrade_Info[magnetIdx].MagnetTimeMMoneyCost;			
						
			AssemblyCSharp.Constant.Instance.UpdateUser(
				AssemblyCSharp.Constant.Instance.userBP, 
				AssemblyCSharp.Constant.Instance.userM-mmoneyCost,
				AssemblyCSharp.Constant.Instance.userGold-goldCost);
			AssemblyCSharp.Constant.Instance.SetUserUpVal(ugradeIdx, AssemblyCSharp.Constant.Instance.GetUserUpVal(ugradeIdx)+1);
			TableMgr.SaveForEncrypt(true);
		}
		else if (ugradeIdx == 12)
		{			
			int shiledIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(12) - 1;
			if(isGold) goldCost = TableMgr.upgrade_Info[shiledIdx].SheildTimeGoldCost;
			else mmoneyCost = TableMgr.upgrade_Info[shiledIdx].SheildTimeMMoneyCost;			
			
			AssemblyCSharp.Constant.Instance.UpdateUser(
				AssemblyCSharp.Constant.Instance.userBP, 
				AssemblyCSharp.Constant.Instance.userM-mmoneyCost,
				AssemblyCSharp.Constant.Instance.userGold-goldCost);
			AssemblyCSharp.Constant.Instance.SetUserUpVal(ugradeIdx, AssemblyCSharp.Constant.Instance.GetUserUpVal(ugradeIdx)+1);
			TableMgr.SaveForEncrypt(true);
		}
		
		// Cleared on every path, including an unmatched value, so a later confirm without a new
		// selection changes nothing.
		ugradeIdx = -1;
	}
	
	/// <summary>
	/// Cancel path: drops the pending selection without touching balances, levels or isGold.
	/// </summary>
	public void UpgradeNO()
	{
		ugradeIdx = -1;
	}
	
	/// <summary>
	/// Pattern shared by all fourteen handlers: compare the chosen currency's balance with the
	/// current row's cost, then either show the shortage popup and return with pending state
	/// untouched, or record slot and currency and ask for confirmation.
	/// </summary>
	public void HP_GoldUp()
	{
		int hpIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(6) - 1;
		// Strict less-than means a balance equal to the cost is enough: gold 500 against a cost of
		// 500 proceeds.
		if (AssemblyCSharp.Constant.Instance.userGold < TableMgr.upgrade_Info[hpIdx].HPGoldCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.Gold);
			return;
		}	
		
		// UpgradeOK reads these fields later; a second handler call before confirming overwrites
		// them.
		ugradeIdx = 6;
		isGold = true;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);	
	}
	
	/// <summary>
	/// Same as HP_GoldUp but checks userM against the Mmoney cost and leaves isGold false.
	/// </summary>
	public void HP_MmoneyUp()
	{
		int hpIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(6) - 1;
		if (AssemblyCSharp.Constant.Instance.userM < TableMgr.upgrade_Info[hpIdx].HPMMoneyCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.MMoney);
			return;
		}	
		
		ugradeIdx = 6;
		isGold = false;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}

	/// <summary>
	/// Slot 7 here must match the ugradeIdx 7 branch in UpgradeOK, which charges BulletGoldCost.
	/// </summary>
	public void GUN_GoldUp()
	{
		int gunIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(7) - 1;
		if (AssemblyCSharp.Constant.Instance.userGold < TableMgr.upgrade_Info[gunIdx].BulletGoldCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.Gold);
			return;
		}	
		
		ugradeIdx = 7;
		isGold = true;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
		
	/// <summary>
	/// Mmoney path for the gun row; a shortage opens the MMoney popup instead of Gold.
	/// </summary>
	public void GUN_MmoneyUp()
	{
		int gunIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(7) - 1;
		if (AssemblyCSharp.Constant.Instance.userM < TableMgr.upgrade_Info[gunIdx].BulletMMoneyCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.MMoney);
			return;
		}	
		
		ugradeIdx = 7;
		isGold = false;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
	
	/// <summary>
	/// Slot 8; the RocketGoldCost checked here is the column UpgradeOK charges when isGold is true.
	/// </summary>
	public void ROCKET_GoldUp()
	{
		int rocketIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(8) - 1;
		if (AssemblyCSharp.Constant.Instance.userGold < TableMgr.upgrade_Info[rocketIdx].RocketGoldCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.Gold);
			return;
		}	
		
		ugradeIdx = 8;
		isGold = true;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
	
	/// <summary>
	/// Rocket Mmoney path, checked against RocketMMoneyCost for the same row index.
	/// </summary>
	public void ROCKET_MmoneyUp()
	{
		int rocketIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(8) - 1;
		if (AssemblyCSharp.Constant.Instance.userM < TableMgr.upgrade_Info[rocketIdx].RocketMMoneyCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.MMoney);
			return;
		}	
		
		ugradeIdx = 8;
		isGold = false;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
	
	/// <summary>
	/// Bomb row uses slot 9, matching the BombGoldCost lookup in UpgradeOK.
	/// </summary>
	public void BOMB_GoldUp()
	{
		int bombIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(9) - 1;
		if (AssemblyCSharp.Constant.Instance.userGold < TableMgr.upgrade_Info[bombIdx].BombGoldCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.Gold);
			return;
		}	
		
		ugradeIdx = 9;
		isGold = true;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
	
	/// <summary>
	/// Bomb Mmoney path; isGold false makes UpgradeOK charge BombMMoneyCost.
	/// </summary>
	public void BOMB_MmoneyUp()
	{
		int bombIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(9) - 1;
		if (AssemblyCSharp.Constant.Instance.userM < TableMgr.upgrade_Info[bombIdx].BombMMoneyCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.MMoney);
			return;
		}	
		
		ugradeIdx = 9;
		isGold = false;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
	
	/// <summary>
	/// Speed row uses slot 10 and the SpeedTime cost columns.
	/// </summary>
	public void SPEED_GoldUp()
	{
		int speedIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(10) - 1;
		if (AssemblyCSharp.Constant.Instance.userGold < TableMgr.upgrade_Info[speedIdx].SpeedTimeGoldCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.Gold);
			return;
		}	
		
		ugradeIdx = 10;
		isGold = true;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
	
	/// <summary>
	/// Speed Mmoney path, checked against SpeedTimeMMoneyCost.
	/// </summary>
	public void SPEED_MmoneyUp()
	{
		int speedIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(10) - 1;
		if (AssemblyCSharp.Constant.Instance.userM < TableMgr.upgrade_Info[speedIdx].SpeedTimeMMoneyCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.MMoney);
			return;
		}	
		
		ugradeIdx = 10;
		isGold = false;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
	
	/// <summary>
	/// Magnet row uses slot 11 and the MagnetTime cost columns.
	/// </summary>
	public void MAGNET_GoldUp()
	{
		int magnetIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(11) - 1;
		if (AssemblyCSharp.Constant.Instance.userGold < TableMgr.upgrade_Info[magnetIdx].MagnetTimeGoldCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.Gold);
			return;
		}	
		
		ugradeIdx = 11;
		isGold = true;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
	
	/// <summary>
	/// Magnet Mmoney path, checked against MagnetTimeMMoneyCost.
	/// </summary>
	public void MAGNET_MmoneyUp()
	{
		int magnetIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(11) - 1;
		if (AssemblyCSharp.Constant.Instance.userM < TableMgr.upgrade_Info[magnetIdx].MagnetTimeMMoneyCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.MMoney);
			return;
		}	
		
		ugradeIdx = 11;
		isGold = false;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
	
	/// <summary>
	/// Shiled row uses slot 12 and the SheildTime cost columns.
	/// </summary>
	public void SHILED_GoldUp()
	{
		int shiledIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(12) - 1;
		if (AssemblyCSharp.Constant.Instance.userGold < TableMgr.upgrade_Info[shiledIdx].SheildTimeGoldCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.Gold);
			return;
		}	
		
		ugradeIdx = 12;
		isGold = true;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
	
	/// <summary>
	/// Last handler; isGold false makes UpgradeOK charge SheildTimeMMoneyCost.
	/// </summary>
	public void SHILED_MmoneyUp()
	{
		int shiledIdx = AssemblyCSharp.Constant.Instance.GetUserUpVal(12) - 1;
		if (AssemblyCSharp.Constant.Instance.userM < TableMgr.upgrade_Info[shiledIdx].SheildTimeMMoneyCost)
		{
			TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.MMoney);
			return;
		}	
		
		ugradeIdx = 12;
		isGold = false;
		TagMgr.MainUIMgr.CreatePopup(MainUIMgr.POPUP.OK);
	}
}
