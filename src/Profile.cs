/*
 * Runs the profile screen. Each frame it refreshes the player's name, kill counts and localized
 * captions. It also polls the pending server replies for the nickname update, file removal, file
 * upload and file lookup. The nickname change goes through the storage service and comes back
 * through callBackInsert. Backup and import go through the Google Play Games saved-game client,
 * whose callbacks finish the job directly. A shared wait popup and the static WaitPopup.state link
 * these flows: a request pushes the popup and sets the state, and its completion pops the popup,
 * picks the result popup from the state and resets the state to None.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.upload;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using System;
using AssemblyCSharp;

public class Profile : MonoBehaviour {
	public UILabel uid;
	public UILabel nickName;
	public UILabel infantryKilled;
	public UILabel AircraftsDestroyed;
	public UILabel VehiclesDestroyed;
	public UILabel BuildingsDestroyed;
	public UILabel profileLable;
	public UILabel uidLable;
	public UILabel nickNameLable;
	public UILabel infantryKilledLable;
	public UILabel AircraftsDestroyedLable;
	public UILabel VehiclesDestroyedLable;
	public UILabel BuildingsDestroyedLable;
	public UILabel OKLable;
	public UILabel BackupDataToServerLable;
	public UILabel ImportBackupDataLable;
	public UILabel NewNickNameLable;
	public UILabel NewNIckNameOKLable;
	public UILabel NewNIckNameCancelLable;

	UIInput uiInput;
	UILabel textInput;

	public GameObject InputNickName;

	ServiceAPI sp;
	StorageService storageService;
	/// <summary>
	/// Each response object below is set to a new instance when its request starts and is then
	/// polled in LateUpdate. A non-null field means a reply is still to be handled, and the field
	/// is nulled once the reply is final so it is handled only once.
	/// </summary>
	StorageResponseInsert callBackInsert;
	UploadService uploadServic;
	UploadResponse callBackUpload;
	UploadResponse callBackRemove;
	UploadResponse callBackGetfile;

	/// <summary>
	/// Seconds left before an import is abandoned. It counts down in LateUpdate only while
	/// WaitPopup.state is GoogleCloudDownload, and it is set back to 15 by ImportBackupData and by
	/// the timeout itself.
	/// </summary>
	float GoogleCloudDownloadTime = 15.0f;
	////////////////////////////////////////////////////////////////////////////////
	void Awake() {
		// Activates the parent objects of the backup and import captions so those controls start
		// out visible.
		BackupDataToServerLable.transform.parent.gameObject.SetActive(true);
		ImportBackupDataLable.transform.parent.gameObject.SetActive(true);
	}
	void Start() {
		// Publishes this instance through TagMgr.Profile.
		TagMgr.Profile = this;

		sp = new ServiceAPI(Constant.Instance.apiKey, Constant.Instance.secretKey);

		// textInput is the UILabel on the same object as the UIInput, and UpdateNicknameToServer
		// reads the typed nickname from it.
		uiInput = gameObject.GetComponentInChildren<UIInput>();
		textInput = uiInput.GetComponent<UILabel>();
		// The nickname panel starts hidden; ChangeNickName opens it.
		InputNickName.SetActive(false);
	}
	////////////////////////////////////////////////////////////////////////////////
	void LateUpdate() {
		uid.text = Constant.Instance.userName;
		nickName.text = Constant.Instance.userNick;
		// The "#,###" format prints nothing for zero, so zero is written as "0" explicitly. A
		// value of 1234567 becomes "1,234,567" with the current culture's group separator.
		if (NPCMgr.InfantryKilled == 0) {
			infantryKilled.text = "0";
		}
		else {
			infantryKilled.text = NPCMgr.InfantryKilled.ToString("#,###");
		}
		if (NPCMgr.AircraftsDestroyed == 0) {
			AircraftsDestroyed.text = "0";
		}
		else {
			AircraftsDestroyed.text = NPCMgr.AircraftsDestroyed.ToString("#,###");
		}
		if (NPCMgr.VehiclesDestroyed == 0) {
			VehiclesDestroyed.text = "0";
		}
		else {
			VehiclesDestroyed.text = NPCMgr.VehiclesDestroyed.ToString("#,###");
		}
		if (NPCMgr.BuildingsDestroyed == 0) {
			BuildingsDestroyed.text = "0";
		}
		else {
			BuildingsDestroyed.text = NPCMgr.BuildingsDestroyed.ToString("#,###");
		}

		// Captions are reassigned every frame from TableMgr's UI text table, so a language switch
		// shows on the next frame without reopening the screen.
		profileLable.text = TableMgr.Text_UIGetText(6);
		uidLable.text = TableMgr.Text_UIGetText(104);
		nickNameLable.text = TableMgr.Text_UIGetText(73);
		infantryKilledLable.text = TableMgr.Text_UIGetText(75);
		AircraftsDestroyedLable.text = TableMgr.Text_UIGetText(76);
		VehiclesDestroyedLable.text = TableMgr.Text_UIGetText(77);
		BuildingsDestroyedLable.text = TableMgr.Text_UIGetText(78);
		OKLable.text = TableMgr.Text_UIGetText(116);
		BackupDataToServerLable.text = TableMgr.Text_UIGetText(80);
		ImportBackupDataLable.text = TableMgr.Text_UIGetText(81);
		NewNickNameLable.text = TableMgr.Text_UIGetText(105);
		NewNIckNameOKLable.text = TableMgr.Text_UIGetText(82);
		NewNIckNameCancelLable.text = TableMgr.Text_UIGetText(110);

		// Escape closes the nickname panel with the same three steps as Cancel, and it is checked
		// only while the panel is showing.
		if (InputNickName.activeSelf && Input.GetKeyUp(KeyCode.Escape)) {
			uiInput.hideInput = true;
			uiInput.enabled = false;
			InputNickName.SetActive(false);
		}

		//InsertCallback
		if (callBackInsert != null) {
			// A STATUS_WATEING reply leaves the field set, so the next frame checks it again.
			// Success and failure both pop the wait popup and clear the field, but only success on
			// a Profile request shows popup 16.
			if (Constant.STATUS_SUCCESS.Equals(callBackInsert.getAttErrorCode())) {
				Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
				callBackInsert = null;

				switch (WaitPopup.state) {
				case WaitPopup.STATE.Profile:
					TagMgr.MainUIMgr.CreatePopup(16);
					break;
				}
				WaitPopup.state = WaitPopup.STATE.None;
			}
			else if(Constant.STATUS_WATEING.Equals(callBackInsert.getAttErrorCode())) {
			}
			else {
				Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
				callBackInsert = null;
				WaitPopup.state = WaitPopup.STATE.None;
			}
		}
		//RemoveCallback
		if (callBackRemove != null) {
			// Either outcome of the removal starts the upload of the local save file under the
			// server save name and the user's name. The wait popup stays up until callBackUpload
			// resolves, which is checked further down in this same method.
			if (Constant.STATUS_SUCCESS.Equals(callBackRemove.getAttErrorCode())) {
				uploadServic = null;
				callBackRemove = null;
				uploadServic = sp.BuildUploadService();
				uploadServic.UploadFileForUser(Constant.Instance.GET_SERVER_SAVE_FILENAME(), Constant.Instance.userName, TableMgr.GetSaveFilePath(), "BINARY", "SAVE FILE", callBackUpload = new UploadResponse());
			}
			else if(Constant.STATUS_WATEING.Equals(callBackRemove.getAttErrorCode())) {
			}
			else {
				uploadServic = null;
				callBackRemove = null;
				uploadServic = sp.BuildUploadService();
				uploadServic.UploadFileForUser(Constant.Instance.GET_SERVER_SAVE_FILENAME(), Constant.Instance.userName, TableMgr.GetSaveFilePath(), "BINARY", "SAVE FILE", callBackUpload = new UploadResponse());
			}
		}
		//UploadCallback
		if (callBackUpload != null) {
			// Upload success clears saveData and shows popup 12 only for a GoogleCloudUpload
			// request. Failure clears saveData whatever the state is and shows no result popup.
			if (Constant.STATUS_SUCCESS.Equals(callBackUpload.getAttErrorCode())) {
				uploadServic = null;
				callBackUpload = null;

				//메모리초기화
				GC.Collect();
				Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
				switch (WaitPopup.state) {
				case WaitPopup.STATE.GoogleCloudUpload:
					TableMgr.saveData = null;
					TagMgr.MainUIMgr.CreatePopup(12);
					break;
				}
				WaitPopup.state = WaitPopup.STATE.None;
			}
			else if(Constant.STATUS_WATEING.Equals(callBackUpload.getAttErrorCode())) {
			}
			else {
				uploadServic = null;
				callBackUpload = null;
			
				//메모리초기화
				GC.Collect();
				TableMgr.saveData = null;
				Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
				WaitPopup.state = WaitPopup.STATE.None;
			}
		}	
		//GetfileCallback
		if (callBackGetfile != null) {
			// On success only the URL is taken here; the wait popup stays up and DownLoadFile
			// closes it after the bytes arrive. On failure the import ends with popup 14.
			if (Constant.STATUS_SUCCESS.Equals(callBackGetfile.getAttErrorCode())) {
				string url = callBackGetfile.getUrl();
				uploadServic = null;
				callBackGetfile = null;

				StartCoroutine(DownLoadFile(url));
			}
			else if(Constant.STATUS_WATEING.Equals(callBackGetfile.getAttErrorCode())) {
			}
			else {
				uploadServic = null;
				callBackGetfile = null;
				Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
				switch (WaitPopup.state) {
				case WaitPopup.STATE.GoogleCloudDownload:
					TagMgr.MainUIMgr.CreatePopup(14);
					break;
				}
				WaitPopup.state = WaitPopup.STATE.None;
			}
		}
		//구글클라우드 다운로드 시간이 너무 길 경우 로컬데이터 창 띄움
		if(WaitPopup.state == WaitPopup.STATE.GoogleCloudDownload) {
			GoogleCloudDownloadTime -= Time.deltaTime;
			// At a steady 60 frames per second each frame subtracts about 0.0167, so the popup
			// swap comes after roughly 900 frames. Once the state is None, a late read is ignored
			// by OnSavedGameDataRead.
			if(GoogleCloudDownloadTime < 0) {
				GoogleCloudDownloadTime = 15.0f;
				Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
				TagMgr.MainUIMgr.CreatePopup(14);
				WaitPopup.state = WaitPopup.STATE.None;
			}
		}
	}
	////////////////////////////////////////////////////////////////////////////////
	IEnumerator DownLoadFile(string url) {
		// Yields one frame at a time until the WWW download finishes.
		WWW www = new WWW(url);
		while (!www.isDone)
			yield return null;
		//데이터 우선 로딩
		TableMgr.saveData = null;
		// The bytes are handed over through the static TableMgr.saveData, so it is assigned before
		// LoadForDecrypt and SaveForEncrypt run.
		TableMgr.saveData = www.bytes;
		TableMgr.LoadForDecrypt(true);
		TableMgr.SaveForEncrypt(true);//서버에 데이터 있으니 로컬 데이터 갱신

		Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
		switch (WaitPopup.state) {
		case WaitPopup.STATE.GoogleCloudDownload:
			TagMgr.MainUIMgr.CreatePopup(15);
			break;
		}
		WaitPopup.state = WaitPopup.STATE.None;
	}
	////////////////////////////////////////////////////////////////////////////////
	public void Cancel() {
		// Disables the input and hides the panel without sending anything; the typed text stays
		// until ChangeNickName clears it.
		uiInput.hideInput = true;
		uiInput.enabled = false;
		InputNickName.SetActive(false);
	}
	public void ChangeNickName() {
		// CheckConnect refreshes isConnect, which is read right after. When offline, popup 23 is
		// shown instead of the panel.
		Constant.Instance.CheckConnect();
		if (Constant.Instance.isConnect) {
			InputNickName.SetActive(true);
			uiInput.enabled = true;
			uiInput.hideInput = false;
			uiInput.isSelected = true;
			// All three text holders are cleared so the panel opens empty, whatever was typed
			// before.
			uiInput.value = string.Empty;
			uiInput.label.text = string.Empty;
			textInput.text = string.Empty;
		}
		else {
			TagMgr.MainUIMgr.CreatePopup(23);
		}
	}
	public void BackupDataToServer() {
		Constant.Instance.CheckConnect();
		if (Constant.Instance.isConnect) {
			// When not signed in, the call only starts sign-in and returns, so the backup needs a
			// second press after authentication succeeds. A successful sign-in stores 2 under
			// "authenticated" and sets GooglePlayCtl.isOnOff.
			if (!Social.localUser.authenticated) {
				Social.localUser.Authenticate((bool success) => {
					if (success) {
						PlayerPrefs.SetInt("authenticated", 2);
						PlayerPrefs.Save();
						GooglePlayCtl.isOnOff = true;
					}
				});
				return;
			}

			if (Social.localUser.authenticated) {
				// The popup and state are set before the request so that OnSavedGame or
				// OnSavedGameWritten can close the popup and choose popup 12.
				TagMgr.MainUIMgr.CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.GoogleCloudUpload;
				ServerSavedGame(Constant.Instance.GET_SERVER_SAVE_FILENAME());
			}
		}
		else {
			TagMgr.MainUIMgr.CreatePopup(23);
		}
	}
	public void ImportBackupData() {
		Constant.Instance.CheckConnect();
		if (Constant.Instance.isConnect) {
			// Uses the same sign-in gate as BackupDataToServer.
			if (!Social.localUser.authenticated) {
				Social.localUser.Authenticate((bool success) => {
					if (success) {
						PlayerPrefs.SetInt("authenticated", 2);
						PlayerPrefs.Save();
						GooglePlayCtl.isOnOff = true;
					}
				});
				return;
			}

			if (Social.localUser.authenticated) {
				TagMgr.MainUIMgr.CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.GoogleCloudDownload;
				// The countdown is reset before the request so that time left over from an earlier
				// import cannot cut this one short.
				GoogleCloudDownloadTime = 15.0f;
				ServerLoadGame(Constant.Instance.GET_SERVER_SAVE_FILENAME());
			}
		}
		else {
			TagMgr.MainUIMgr.CreatePopup(23);
		}
	}
	////////////////////////////////////////////////////////////////////////////////
	public void Change(GameObject o) {
		// Fills uiInput and textInput from the given object only if they are still null, then logs
		// the input label's text.
		if (uiInput == null)
			uiInput = o.GetComponent<UIInput>();
		if (textInput == null)
			textInput = o.GetComponent<UILabel>();

		Debug.Log(uiInput.label.text);
	}
	////////////////////////////////////////////////////////////////////////////////
	public void Submit(GameObject o) {
	}
	////////////////////////////////////////////////////////////////////////////////
	public void UpdateNicknameToServer() {
		// A whitespace-only name trims to empty and is ignored. The panel must still be open, so a
		// submit after it has closed does nothing.
		textInput.text = textInput.text.Trim();
		if (!textInput.text.Equals(string.Empty)) {
			if (InputNickName.activeSelf) {
				uiInput.hideInput = true;
				uiInput.enabled = false;

				TagMgr.MainUIMgr.CreateWaitPopup();
				WaitPopup.state = WaitPopup.STATE.Profile;
				// The local nickname changes before the server replies, and neither reply branch
				// in LateUpdate touches it again.
				Constant.Instance.UpdateUserNick(textInput.text);

				// The user document is matched where userNameKey equals userName and is updated
				// with GetUserStr(). The reply lands in callBackInsert, which LateUpdate polls.
				storageService = sp.BuildStorageService();
				storageService.UpdateDocumentByKeyValue(
					Constant.Instance.dbName,
					Constant.Instance.USER_COLLECTION,
					Constant.Instance.userNameKey,Constant.Instance.userName,
					Constant.Instance.GetUserStr(),
					callBackInsert = new StorageResponseInsert());
				InputNickName.SetActive(false);
			}
		}
	}
	////////////////////////////////////////////////////////////////////////////////
	public void ServerSavedGame(string filename) {
		// Conflicting copies are resolved by keeping the one with the longest playtime, and data
		// may come from the cache or the network.
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		savedGameClient.OpenWithAutomaticConflictResolution(
			filename,
			GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,
			ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGame);
	}
	public void OnSavedGame(SavedGameRequestStatus status, ISavedGameMetadata game) {
		if (status == SavedGameRequestStatus.Success) {
			// handle reading or writing of saved game.
			SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();
			builder = builder.WithUpdatedDescription("AIR_BATTLE_SAVE_INFO");
			//SaveUnitCSV목록 파일을 압축하여 데이터를 구성하여 이미지에 첨부하여 전송함
			TableMgr.SaveForEncrypt(false);
			builder = builder.WithUpdatedPngCoverImage(TableMgr.saveData);
			SavedGameMetadataUpdate updatedMetadata = builder.Build();
			
			//SaveUnitCSV목록 파일을 Meta Data에 담아서 전송함
			ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
			savedGameClient.CommitUpdate(game, updatedMetadata, TableMgr.saveData, OnSavedGameWritten);
		}
		else {
			// A failed open ends the backup with no result popup; saveData has not been built yet
			// at this point.
			Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
			WaitPopup.state = WaitPopup.STATE.None;
		}
	}
	public void OnSavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game) {
		if (status == SavedGameRequestStatus.Success) {
			// On success, only a GoogleCloudUpload request clears saveData and shows popup 12.
			// After a failed write, saveData is cleared whatever the state is.
			Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
			switch (WaitPopup.state) {
			case WaitPopup.STATE.GoogleCloudUpload:
				//메모리초기화
				TableMgr.saveData = null;
				TagMgr.MainUIMgr.CreatePopup(12);
				break;
			}
			WaitPopup.state = WaitPopup.STATE.None;
		}
		else {
			//메모리초기화
			TableMgr.saveData = null;
			Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
			WaitPopup.state = WaitPopup.STATE.None;
		}
	}
	////////////////////////////////////////////////////////////////////////////////
	public void ServerLoadGame(string filename) {
		// Uses the same open settings as ServerSavedGame and continues in LoadGameData.
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		savedGameClient.OpenWithAutomaticConflictResolution(
			filename,
			GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,
			ConflictResolutionStrategy.UseLongestPlaytime, LoadGameData);
	}
	/// <summary>
	/// A failed open reports the failed read at once; otherwise the read's own status decides
	/// success.
	/// </summary>
	void LoadGameData(SavedGameRequestStatus status, ISavedGameMetadata game) {
		if (status != SavedGameRequestStatus.Success) {
			// The null array is never dereferenced: status is not Success here, so the && in
			// OnSavedGameDataRead stops before data.Length.
			OnSavedGameDataRead(status, null);
			return;
		}
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		savedGameClient.ReadBinaryData(game, OnSavedGameDataRead);
	}
	public void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] data) {
		// A read that ends after the timeout showed the local-data popup changes nothing.
		if (WaitPopup.state != WaitPopup.STATE.GoogleCloudDownload) {
			return;
		}
		// Nothing backed up reads as Success with no bytes: that is the "no backup" branch.
		if (status == SavedGameRequestStatus.Success && data.Length > 0) {
			// Restores the same way as DownLoadFile: the bytes become TableMgr.saveData, are
			// loaded, and are written back as the local save, and popup 15 reports it.
			TableMgr.saveData = null;
			TableMgr.saveData = data;
			TableMgr.LoadForDecrypt(true);
			TableMgr.SaveForEncrypt(true);//서버에 데이터 있으니 로컬 데이터 갱신

			Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
			switch (WaitPopup.state) {
			case WaitPopup.STATE.GoogleCloudDownload:
				TagMgr.MainUIMgr.CreatePopup(15);
				break;
			}
			WaitPopup.state = WaitPopup.STATE.None;
		}
		else {
			// A failed read and an empty backup both end with popup 14, the same popup the timeout
			// shows.
			Destroy((GameObject)TagMgr.MainUIMgr.waitPopup.Pop());
			switch (WaitPopup.state) {
			case WaitPopup.STATE.GoogleCloudDownload:
				TagMgr.MainUIMgr.CreatePopup(14);
				break;
			}
			WaitPopup.state = WaitPopup.STATE.None;
		}
	}
}
