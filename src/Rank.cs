/*
 * Refreshes the ranking captions every frame from TableMgr's text table. It builds the period line
 * as "UTC ", the current UTC value, two spaces, the week's Sunday, " ~ " and its Saturday, all
 * taken from Constant.
 */
using UnityEngine;

public class Rank : MonoBehaviour {
	public UILabel RankLabel;
	public UILabel Rank1Lable;
	public UILabel Rank2Lable;
	public UILabel Rank3Lable;
	public UILabel Rank4Lable;
	public UILabel Rank_RankLable;
	////////////////////////////////////////////////////////////////////////////////
	void LateUpdate() {
		RankLabel.text = TableMgr.Text_UIGetText(37);
		Rank1Lable.text = TableMgr.Text_UIGetText(39);
		Rank2Lable.text = TableMgr.Text_UIGetText(40);
		Rank3Lable.text = TableMgr.Text_UIGetText(41);
		Rank4Lable.text = TableMgr.Text_UIGetText(8);
		Rank_RankLable.text = "UTC " + AssemblyCSharp.Constant.Instance.NowUtc()
							+ "  "   + AssemblyCSharp.Constant.Instance.NowSundayUtc()
							+ " ~ "   + AssemblyCSharp.Constant.Instance.NowSaturdayUtc();
	}
	////////////////////////////////////////////////////////////////////////////////
}
