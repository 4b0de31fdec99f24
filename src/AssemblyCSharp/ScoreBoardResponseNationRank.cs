/*
 * Fills the national leaderboard screen in RankingNationCtl from an App42 response. Each score's
 * user name is used both as the sprite name in nation[i] and as the text in name[i]. The first
 * three scores go to the nation, name and score slots at the same index, and every later score
 * goes to the rankOnClick list shifted down by three. Error codes are recorded as in the other
 * response handlers.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp {
	public class ScoreBoardResponseNationRank : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		int appErrorCode = Constant.STATUS_WATEING;
		
		public void OnSuccess(object obj) {
			// InitRankOnClick is called before the type check, so it runs for any response object.
			TagMgr.RankingNationCtl.InitRankOnClick();
			if (obj is Game) {
				Game game = (Game)obj;
				for (int i = 0; i < game.GetScoreList().Count; i++) {
					
					if (i == 0)
					{
						TagMgr.RankingNationCtl.nation[i].spriteName = game.GetScoreList()[i].GetUserName();
						TagMgr.RankingNationCtl.name[i].text = game.GetScoreList()[i].GetUserName();
						TagMgr.RankingNationCtl.score[i].text = game.GetScoreList()[i].GetValue().ToString("#,###");
					}
					else if (i == 1)
					{
						TagMgr.RankingNationCtl.nation[i].spriteName = game.GetScoreList()[i].GetUserName();
						TagMgr.RankingNationCtl.name[i].text = game.GetScoreList()[i].GetUserName();
						TagMgr.RankingNationCtl.score[i].text = game.GetScoreList()[i].GetValue().ToString("#,###");
					}
					else if (i == 2)
					{
						TagMgr.RankingNationCtl.nation[i].spriteName = game.GetScoreList()[i].GetUserName();
						TagMgr.RankingNationCtl.name[i].text = game.GetScoreList()[i].GetUserName();
						TagMgr.RankingNationCtl.score[i].text = game.GetScoreList()[i].GetValue().ToString("#,###");
					}
					else
					{
						// Score index 3 goes to rankOnClick[0] with position 4, index 4 goes to
						// rankOnClick[1] with position 5, and so on.
						TagMgr.RankingNationCtl.rankOnClick[i - 3].SetText(game.GetScoreList()[i].GetUserName(), game.GetScoreList()[i].GetValue(), i + 1);
					}
				}
				
				appErrorCode = Constant.STATUS_SUCCESS;
			}
		}
		
		public void OnException(System.Exception e) {
			result = e.ToString();
			App42Exception ex = (App42Exception)e;
			this.httpErrorCode = ex.GetHttpErrorCode();
			appErrorCode = ex.GetAppErrorCode();
			
		}
		
		public string getResult() {
			return result;
		}
		
		public int getHttpErrorCode() {
			return httpErrorCode;
		}
		
		public int getAttErrorCode() {
			return appErrorCode;
		}
		
	}
}
