/*
 * Fills the overall ranking panel from App42 storage results. OnSuccess resets the rows, then
 * reads each document as a numbered list of nickname, language, score, and optional level and uuid
 * entries, writing one row per entry. The entry whose uuid equals the signed-in user name also
 * fills the personal rank area and hides its loading indicator. OnException keeps the exception
 * text and codes for the getters.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
 
namespace AssemblyCSharp
{
	public class StorageResponseRankAll : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;
		
		public StorageResponseRankAll(){ }
		public void OnSuccess(object response){
			result = response.ToString();
			if(response is Storage){
				Storage storage = (Storage)response;
				TagMgr.RankingCtl.InitRankOnClick();
				IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();
				for(int i = 0;i<storage.GetJsonDocList().Count;i++){
					bool sameName = false;
					JSONObject rankAll = new JSONObject(jsonDocList[i].GetJsonDoc());
					// With CNT "3", keys nick0 to nick2 are read. rankOnClick uses the same index,
					// so CNT must not exceed its length.
					int lang = int.Parse(rankAll.GetField("CNT").str);
					for(int rankJ = 0; rankJ < lang; rankJ++){
						string nick = rankAll.GetField ("nick"+rankJ).str;
						string userLan = rankAll.GetField ("Lan"+rankJ).str;
						double score = double.Parse(rankAll.GetField ("score"+rankJ).str);
						int userLevel = 0;
						if(rankAll.HasField("level" + rankJ)){
							userLevel = int.Parse(rankAll.GetField ("level"+rankJ).str);
						}
						
						// sameName resets for each document, so only the first match per document
						// updates the personal area.
						if(!sameName){
							if(rankAll.HasField("uuid" + rankJ)){
								string uuid = rankAll.GetField ("uuid"+rankJ).str;
								if(uuid.Equals (Constant.Instance.userName)){							
									sameName = true;
									TagMgr.MainUIMgr.isAllRankUpdate = 3;
									TagMgr.MainUIMgr.allRankLoading.SetActive(false);
									TagMgr.RankingCtl.myRank.text = (rankJ+1).ToString("#,###");
									TagMgr.RankingCtl.myScore.text = score.ToString("#,###");
									TagMgr.RankingCtl.myNickName.text = Constant.Instance.userNick;
									// The label shows userGroup, while the sprite below uses
									// GetUserUpLevel minus one as a zero-based index into
									// level_Info.
									TagMgr.RankingCtl.myLevelLabel.text = Constant.Instance.userGroup.ToString("#,###");
									TagMgr.RankingCtl.myLevelSprite.enabled = true;
									TagMgr.RankingCtl.myLevelSprite.spriteName = TableMgr.level_Info[Constant.Instance.GetUserUpLevel()-1].Image;
								}
							}
						}
						// Unlike the country list, each row here carries its own entry's language.
						TagMgr.RankingCtl.rankOnClick[rankJ].SetText (rankJ+1, score, nick, userLan, userLevel);
					}
					
					if(Debug.isDebugBuild){
						Debug.Log(jsonDocList[i].GetJsonDoc());
					}
				}
			}
			// Set even when the response is not a Storage.
			appErrorCode = Constant.STATUS_SUCCESS;
		}
		
		public void	OnException(Exception e){
			result = e.ToString();
			App42Exception ex = (App42Exception)e;
			httpErrorCode = ex.GetHttpErrorCode ();
			appErrorCode = ex.GetAppErrorCode ();
		}
		public string getResult(){
			return result;
		}
		public int getHttpErrorCode(){
			return httpErrorCode;
		}
		public int getAttErrorCode(){
			return appErrorCode;
		}
	}
}
