/*
 * Fills the nation ranking panel from App42 storage results. Each returned document is a numbered
 * list of language codes and scores. The first three entries go into the dedicated top-three slots
 * and later entries into the row list. The entry whose code equals the user's language also fills
 * the personal area. Errors keep the exception text and codes for the getters.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
 
namespace AssemblyCSharp
{
	public class StorageResponseNationRank : App42CallBack {
		private int httpErrorCode;
		private string result = string.Empty;
		private int appErrorCode = Constant.STATUS_WATEING;
		
		public StorageResponseNationRank(){ }

		public void OnSuccess(object response){
			result = response.ToString();
			if(response is Storage){
				Storage storage = (Storage)response;
				TagMgr.RankingNationCtl.InitRankOnClick();
				IList<Storage.JSONDocument> jsonDocList = storage.GetJsonDocList();
				for(int i = 0;i<storage.GetJsonDocList().Count;i++){
					bool sameName = false;
					JSONObject rankAll = new JSONObject(jsonDocList[i].GetJsonDoc());
					// CNT is the entry count. Keys Lan0, score0 and onward are read up to CNT-1.
					int lang = int.Parse(rankAll.GetField("CNT").str);
					for(int rankJ = 0; rankJ < lang; rankJ++){
						string userLan = rankAll.GetField ("Lan"+rankJ).str;
						double score = double.Parse(rankAll.GetField ("score"+rankJ).str);
						
						// Each of the three branches writes slot rankJ of the top-three arrays,
						// using the language code as both sprite name and label.
						if(rankJ == 0){
							TagMgr.RankingNationCtl.nation[rankJ].spriteName = userLan;
							TagMgr.RankingNationCtl.name[rankJ].text = userLan;
							TagMgr.RankingNationCtl.score[rankJ].text = score.ToString("#,###");
						}else if(rankJ == 1){
							TagMgr.RankingNationCtl.nation[rankJ].spriteName = userLan;
							TagMgr.RankingNationCtl.name[rankJ].text = userLan;
							TagMgr.RankingNationCtl.score[rankJ].text = score.ToString("#,###");
						}else if(rankJ == 2){
							TagMgr.RankingNationCtl.nation[rankJ].spriteName = userLan;
							TagMgr.RankingNationCtl.name[rankJ].text = userLan;
							TagMgr.RankingNationCtl.score[rankJ].text = score.ToString("#,###");
						}else{
							// Rows are offset by three: entry 5 goes to rankOnClick[2] and is
							// shown as rank 6.
							TagMgr.RankingNationCtl.rankOnClick[rankJ-3].SetText (userLan, score, rankJ+1);
						}
						
						// The match is by language, not uuid, and only the first matching entry in
						// each document counts.
						if(!sameName){
							if(userLan.Equals (Constant.Instance.userLan)){			
								sameName = true;
								TagMgr.MainUIMgr.isNationRankUpdate = 3;
								TagMgr.MainUIMgr.nationRankLoading.SetActive(false);
								// Each personal label is written only if it exists, unlike the
								// top-three slots.
								if(TagMgr.RankingNationCtl.myRank != null){	TagMgr.RankingNationCtl.myRank.text = (rankJ+1).ToString("#,###");	}
								if(TagMgr.RankingNationCtl.myScore != null){	TagMgr.RankingNationCtl.myScore.text = score.ToString("#,###");	}
								if(TagMgr.RankingNationCtl.myNickName != null){	TagMgr.RankingNationCtl.myNickName.text = Constant.Instance.userLan;	}
							}
						}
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
