/*
 * Receives the result of an App42 leaderboard request and fills the overall ranking list in
 * RankingCtl with one row per returned score. OnSuccess calls InitRankOnClick first. Then, for
 * each score, it parses the score's first JSON document and passes it, the score value and a
 * 1-based position to rankOnClick at the same index. The error code starts at STATUS_WATEING and
 * becomes STATUS_SUCCESS or the App42 app error code; callers read it through getAttErrorCode.
 */
using UnityEngine;
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp {
	public class ScoreBoardResponseAllRank : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		int appErrorCode = Constant.STATUS_WATEING;
		
		public void OnSuccess(object obj) {
			// InitRankOnClick runs before the type check, so it is called even when the response
			// is not a Game.
			TagMgr.RankingCtl.InitRankOnClick();
			if (obj is Game) {
				Game game = (Game)obj;
				for (int i = 0; i < game.GetScoreList().Count; i++) {
					if (Debug.isDebugBuild) {
					Debug.Log("userName is : " + game.GetScoreList()[i].GetUserName());
					Debug.Log("score value is : " + game.GetScoreList()[i].GetValue());
					Debug.Log("scoreId is : " + game.GetScoreList()[i].GetScoreId());
					Debug.Log("Created On : " + game.GetScoreList()[i].GetCreatedOn());
					Debug.Log("owner is " + game.GetScoreList()[i].GetJsonDocList()[0].GetOwner());
					Debug.Log("Doc id is " + game.GetScoreList()[i].GetJsonDocList()[0].GetDocId());
					Debug.Log("updated at " + game.GetScoreList()[i].GetJsonDocList()[0].GetUpdatedAt());
					Debug.Log("created at " + game.GetScoreList()[i].GetJsonDocList()[0].GetCreatedAt());
					Debug.Log("json doc  is : " + game.GetScoreList()[i].GetJsonDocList()[0].GetJsonDoc());
					}
					JSONObject jsonObj = new JSONObject(game.GetScoreList()[i].GetJsonDocList()[0].GetJsonDoc());
					// Row i shows position i + 1, so the first score in the list is labelled rank
					// 1.
					TagMgr.RankingCtl.rankOnClick[i].SetText( jsonObj, game.GetScoreList()[i].GetValue(), i + 1);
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
