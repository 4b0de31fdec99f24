/*
 * Handles the response to a request for the player's own country ranking and writes it into the
 * "my rank" labels of RankingNationMyCtl. OnSuccess stores the Game's string form in result and
 * walks the score list. Rank and value come from the response, while nickname, level number and
 * level sprite come from the local Constant instance. OnException keeps the exception text and its
 * HTTP and App42 error codes. getAttErrorCode reports STATUS_WATEING until either callback runs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp {
	
	public class ScoreBoardResponseContryMyRank : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		int appErrorCode = Constant.STATUS_WATEING;
		
		public void OnSuccess(object obj) {
			if (obj is Game) {
				Game game = (Game)obj;
				result = game.ToString();
				// A null score list leaves the labels untouched, but the call is still marked as
				// successful.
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
						
						// Labels are written only while nationMyRankLoading is active. Every score
						// writes to the same labels, so the last one in the list is what stays
						// shown.
						if (TagMgr.MainUIMgr.nationMyRankLoading.activeSelf)
						{
							TagMgr.RankingNationMyCtl.myRank.text = scoreList[index].GetRank();
							// The "#,###" format adds group separators, e.g. 1234567 becomes
							// "1,234,567" in an English culture, and a value of 0 yields an empty
							// string.
							TagMgr.RankingNationMyCtl.myScore.text = scoreList[index].GetValue().ToString("#,###");
							TagMgr.RankingNationMyCtl.myNickName.text = Constant.Instance.userNick;
							TagMgr.RankingNationMyCtl.myLevelLabel.text = Constant.Instance.userGroup.ToString("#,###");
							TagMgr.RankingNationMyCtl.myLevelSprite.enabled = true;
							// level_Info is indexed from zero, so user level 1 maps to entry 0.
							TagMgr.RankingNationMyCtl.myLevelSprite.spriteName = TableMgr.level_Info[Constant.Instance.GetUserUpLevel() - 1].Image;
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
