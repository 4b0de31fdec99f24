/*
 * Handles the response for the player's own national ranking entry and writes it into
 * RankingNationCtl. Unlike the other "my rank" handlers, it takes the nickname from the score's
 * user name instead of from local settings, and it writes no level label or sprite. Each label is
 * checked for null before it is set. All writes happen only while nationRankLoading is active.
 * Error handling and the getResult, getHttpErrorCode and getAttErrorCode accessors follow the same
 * pattern as the other response handlers.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp {
	
	public class ScoreBoardResponseNationMyRank : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		int appErrorCode = Constant.STATUS_WATEING;

		
		public void OnSuccess(object obj) {
			if (obj is Game) {
				Game game = (Game)obj;
				result = game.ToString();
				if (game.GetScoreList() != null) {
					
					IList<Game.Score> scoreList = game.GetScoreList();
					for (int index = 0; index < scoreList.Count; index++) {
						if (Debug.isDebugBuild) {
						Debug.Log("UserName is  : " + scoreList[index].GetUserName());
						Debug.Log("CreatedOn is  : " + scoreList[index].GetCreatedOn());
						Debug.Log("ScoreId is  : " + scoreList[index].GetScoreId());
						Debug.Log("Value is  : " + scoreList[index].GetValue());
						Debug.Log("facebookProfile is  : " + scoreList[index].GetFacebookProfile());
						Debug.Log("GetRank is  : " + scoreList[index].GetRank());
						}
						
						// Every score overwrites the same labels, so the last score in the list is
						// what remains visible.
						if (TagMgr.MainUIMgr.nationRankLoading.activeSelf)
						{
							if (TagMgr.RankingNationCtl.myRank != null)
							{
								TagMgr.RankingNationCtl.myRank.text = scoreList[index].GetRank();
							}
							
							if (TagMgr.RankingNationCtl.myScore != null)
							{
								TagMgr.RankingNationCtl.myScore.text = scoreList[index].GetValue().ToString("#,###");
							}
							
							if (TagMgr.RankingNationCtl.myNickName != null)
							{
								TagMgr.RankingNationCtl.myNickName.text = scoreList[index].GetUserName();
							}
						}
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
