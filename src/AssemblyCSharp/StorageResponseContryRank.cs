/*
 * Turns App42 storage responses into the country ranking panel and records how the call ended.
 * OnSuccess reads each returned JSON document as a numbered list of entries and writes one ranking
 * row per entry. When an entry's uuid equals the signed-in user name, it also fills the personal
 * rank area. OnException stores the exception text and error codes instead, and the getters expose
 * both.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
 
namespace AssemblyCSharp
{
	public class StorageResponseContryRank : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		/// <summary>
		/// Holds Constant.STATUS_WATEING until a callback runs. OnSuccess sets STATUS_SUCCESS even
		/// when the response is not a Storage.
		/// </summary>
		private int appErrorCode = Constant.STATUS_WATEING;

		public StorageResponseContryRank(){ }

		public void OnSuccess(object response){
			result = response.ToString();
			if(response is Storage){
				Storage storage = (Storage)response;
				TagMgr.RankingNationMyCtl.InitRankOnClick();
				IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();
				for(int i = 0;i<storage.GetJsonDocList().Count;i++){
					bool sameName = false;
					JSONObject contryRank = new JSONObject(jsonDocList[i].GetJsonDoc());
					// CNT is the entry count and the keys are suffixed from 0, so CNT "3" reads
					// nick0 to nick2. rankOnClick uses the same index, so a count above its length
					// throws.
					int lang = int.Parse(contryRank.GetField("CNT").str); //리스트 개수
					for(int rankJ = 0; rankJ < lang; rankJ++){
						string nick = contryRank.GetField ("nick"+rankJ).str;
						double score = double.Parse(contryRank.GetField ("score"+rankJ).str);
						int userLevel = 0;
						// Level is optional per entry and is passed as 0 when absent.
						if(contryRank.HasField("level" + rankJ)){
							userLevel = int.Parse(contryRank.GetField ("level"+rankJ).str);
						}

						// sameName resets for each document, so only the first matching entry of
						// each document fills the personal area.
						if(!sameName){
							if(contryRank.HasField("uuid" + rankJ)){
								string uuid = contryRank.GetField ("uuid"+rankJ).str;
								if(uuid.Equals (Constant.Instance.userName)){
									sameName = true;
									TagMgr.MainUIMgr.isNationUpdate = 3;
									TagMgr.MainUIMgr.nationMyRankLoading.SetActive(false);
									// Rank is position plus one. "#,###" shows 12345 as "12,345"
									// and 0 as an empty string.
									TagMgr.RankingNationMyCtl.myRank.text = (rankJ+1).ToString("#,###");
									TagMgr.RankingNationMyCtl.myScore.text = score.ToString("#,###");
									TagMgr.RankingNationMyCtl.myNickName.text = Constant.Instance.userNick;
									TagMgr.RankingNationMyCtl.myLevelLabel.text = Constant.Instance.userGroup.ToString("#,###");
									TagMgr.RankingNationMyCtl.myLevelSprite.enabled = true;
									// level_Info is zero-based, so user level 1 reads entry 0.
									TagMgr.RankingNationMyCtl.myLevelSprite.spriteName = TableMgr.level_Info[Constant.Instance.GetUserUpLevel()-1].Image;
								}
							}
						}
						// Each row takes the local user's language, not a per-entry value.
						TagMgr.RankingNationMyCtl.rankOnClick[rankJ].SetText (rankJ+1, score, nick, Constant.Instance.userLan, userLevel);
					}
					
					// The raw document is logged only in development builds.
					if(Debug.isDebugBuild){
						Debug.Log(jsonDocList[i].GetJsonDoc());
					}
				}
			}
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
