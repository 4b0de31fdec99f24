/*
 * Handles the response for the player's own entry in the overall ranking and writes it into
 * RankingCtl's "my rank" labels. OnSuccess keeps the Game's string form in result and logs each
 * score in debug builds. It copies rank and formatted value from the response, while nickname,
 * group number and level sprite come from the local Constant instance. OnException records the
 * exception text plus the HTTP and App42 error codes. getAttErrorCode stays at STATUS_WATEING
 * until one of the two callbacks has run.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.game;

namespace AssemblyCSharp {
	
	public class ScoreBoardResponseMyRank : App42CallBack {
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
						// The per-score logging runs only where Debug.isDebugBuild is true, which
						// covers the editor and development builds.
						if (Debug.isDebugBuild) {
						Debug.Log("UserName is  : " + scoreList[index].GetUserName());
						Debug.Log("CreatedOn is  : " + scoreList[index].GetCreatedOn());
						Debug.Log("ScoreId is  : " + scoreList[index].GetScoreId());
						Debug.Log("Value is  : " + scoreList[index].GetValue());
						Debug.Log("facebookProfile is  : " + scoreList[index].GetFacebookProfile());
						Debug.Log("GetRank is  : " + scoreList[index].GetRank());
						}
						
						// Labels are written only while allRankLoading is active. Each score
						// overwrites the same labels, so the last one in the list is what stays shown.
						if (TagMgr.MainUIMgr.allRankLoading.activeSelf)
						{
							TagMgr.RankingCtl.myRank.text = scoreList[index].GetRank();
							TagMgr.RankingCtl.myScore.text = scoreList[index].GetValue().ToString("#,###");
							TagMgr.RankingCtl.myNickName.text = Constant.Instance.userNick;
							// userGroup uses the same "#,###" grouping as the score, so a group of
							// 0 would show an empty label.
							TagMgr.RankingCtl.myLevelLabel.text = Constant.Instance.userGroup.ToString("#,###");
							TagMgr.RankingCtl.myLevelSprite.enabled = true;
							// GetUserUpLevel is treated as 1-based: level 3 selects level_Info[2].
							TagMgr.RankingCtl.myLevelSprite.spriteName = TableMgr.level_Info[Constant.Instance.GetUserUpLevel() - 1].Image;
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
