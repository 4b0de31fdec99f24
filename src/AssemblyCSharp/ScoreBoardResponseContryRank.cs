/*
 * Fills the country ranking list in RankingNationMyCtl from an App42 leaderboard response, one row
 * per score. InitRankOnClick is called first. Each score's first JSON document is parsed and
 * handed, with the score value and a 1-based position, to rankOnClick[i]. Success or the App42
 * error codes are recorded for getAttErrorCode and getHttpErrorCode.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp {
	public class ScoreBoardResponseContryRank : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		int appErrorCode = Constant.STATUS_WATEING;
		
		public void OnSuccess(object obj) {
			TagMgr.RankingNationMyCtl.InitRankOnClick();
			if (obj is Game) {
				Game game = (Game)obj;
				for (int i = 0; i < game.GetScoreList().Count; i++) {
					TagMgr.RankingNationMyCtl.rankOnClick[i].SetText(new JSONObject(game.GetScoreList()[i].GetJsonDocList()[0].GetJsonDoc()), game.GetScoreList()[i].GetValue(), i + 1);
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
