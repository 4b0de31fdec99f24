/*
 * Fills the pause panel's labels from tables: the item name and description for idx, plus fixed UI
 * texts. LateUpdate reapplies them every frame, so a changed idx shows at once.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
	public UILabel itemTitle;
	public UILabel itemInfo;
	public UILabel gyroSet;
	public UILabel AbortMission; // 미션포기
	public UILabel continueLable; // 계속하기
	public UILabel buy;

	public GameObject buyOff;

	/// <summary>
	/// Static, so other code can set the item shown; Start resets it to 3.
	/// </summary>
	public static int idx = 3;		// 기본 꼬랑지

	void Awake()
	{
		TagMgr.Pause = this;
	}
	
	void Start()
	{
		idx = 3;
		buyOff.SetActive(false);
		TextUpdate();
	}

	public void TextUpdate()
	{
		itemTitle.text = TableMgr.Item_Consumable_Name(idx);
		itemInfo.text = TableMgr.Item_Consumable_Desc(idx);
		gyroSet.text = TableMgr.Text_UIGetText(108);
		AbortMission.text = TableMgr.Text_UIGetText(50);
		continueLable.text = TableMgr.Text_UIGetText(51);
		buy.text = TableMgr.Text_UIGetText(106);
	}

	void LateUpdate()
	{
		TextUpdate ();
	}
}
