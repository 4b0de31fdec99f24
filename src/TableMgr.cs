/*
 * Keeps the game's static data tables and the player's local state in one static class. Each table
 * loader decrypts a bundled resource with AES, walks it with the offset readers over the shared
 * currentByteArr buffer, and fills a static array of record objects. The language getters then
 * pick the column that matches the current language. Campaign progress lives in two 1024-byte
 * arrays on Constant.Instance: SaveCheckResult advances them after a mission, SaveForEncrypt packs
 * them with the counters into a 3072-byte buffer and writes it encrypted, and LoadForDecrypt reads
 * that back or seeds a fresh save. Settings and popup counters go through PlayerPrefs instead, and
 * the hex helpers wrap text for a server under a separate key.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Security.Cryptography;
using AssemblyCSharp;

/// <summary>
/// All members are static and the constructor does nothing, so no instance carries state. The table
/// arrays stay null until their loader runs. The getters for episode titles, mission text, UI text
/// and message text load their own table on first use; the item getters do not.
/// </summary>
public class TableMgr 
{
	/// <summary>
	/// Shared UTF-8 codec. It turns the key strings into AES key bytes, decodes the length-prefixed
	/// strings in the tables, and decodes the text that comes back from the server. The ASCII
	/// helpers further down build their own encoder instead of using this one.
	/// </summary>
	static private UTF8Encoding encoding = new UTF8Encoding();
	
	
	public TableMgr()
	{
	}

	/// <summary>
	/// LoadAll sets this after its table loads have run, and a second LoadAll call then does
	/// nothing. The individual loaders keep their own null checks, so calling one of them directly
	/// does not depend on this flag.
	/// </summary>
	static public bool loaded = false;
	
	static public byte _byte = 1;
	static public short _short = 2;
	static public int _int = 3;
	static public long _long = 4;
	/// <summary>
	/// Decrypted bytes of the table currently being parsed. Each loader assigns it, reads it
	/// through the offset helpers and sets it back to null. ByteToInt16, ByteToInt32, ByteToInt64
	/// and BytesToStr(int, int) therefore only have data to read while a loader is running.
	/// </summary>
	static private byte[] currentByteArr;
	
	
	/// <summary>
	/// Current display language. It starts as Korean until LoadForPrefs replaces it from
	/// PlayerPrefs or from the device language. Every text getter in this class switches on it.
	/// </summary>
	public static Language language = Language.Korean;
	/// <summary>
	/// These settings and popup flags are stored only through SaveForPrefs and read only by
	/// LoadForPrefs; the encrypted save file does not hold them.
	/// </summary>
	public static int vivration = 1;
	public static int bgm = 1;
	public static int soundEffect = 1;
	public static int graphicsSetUp = 1;
	/// <summary>
	/// Set to 1 the first time all missions of an episode are complete at difficulty 0 in
	/// SaveCheckResult. Because of this flag, the switch back to the main screen made there happens
	/// only once.
	/// </summary>
	public static int choice_camp_pop = 0;
	/// <summary>
	/// Rating popup counter. It starts at 0 and SaveCheckResult raises it by one per call unless it
	/// is -1. CheckRating sets -1 at a threshold, which stops both the counting and the popups for
	/// good.
	/// </summary>
	public static int rating_pop = 0;
	
	/// <summary>
	/// Staging buffer for the save file. SaveForEncrypt fills it with plain bytes and then replaces
	/// it with the encrypted array. LoadForDecrypt reads the file into it, or decrypts bytes a
	/// caller already placed here when isServer is true, and sets it to null afterwards.
	/// </summary>
	public static byte[] saveData;
	
	
	
	/// <summary>
	/// One leaderboard row. Rows built by LoadTopfly carry a language string and a level but no
	/// picture. Rows built by SetTopFly carry a picture and an empty language string.
	/// </summary>
	public class Topfly
	{
		public string nick;
		public string lan;
		public double score;
		public string uuid;
		public Texture picture;
		public int levelValue;
	}
	/// <summary>
	/// topfly is the list filled from Facebook scores or through AddTopFly. topflybackup holds the
	/// server rows from LoadTopfly, and once it exists any later LoadTopfly call returns without
	/// replacing it.
	/// </summary>
	public static List<Topfly> topfly = null;
	public static List<Topfly> topflybackup = null;
	
	/// <summary>
	/// Plain size of the save buffer: two 1024-byte progress arrays, then room for the counters and
	/// strings from offset 2048. Because 3072 is a multiple of the 16-byte AES block, PKCS7 adds
	/// one full block, so the file on disk is 3088 bytes.
	/// </summary>
	private const int FILE_LEN = 3072;
	/// <summary>
	/// Missions per difficulty block in a progress array. Each episode has three such blocks, so
	/// one episode spans 36 bytes of mission states.
	/// </summary>
	private const int MISSION_MAX = 12;
	
	/// <summary>
	/// Returns true only for missions 0, 1 or 2 of episode 0 at difficulty 0 outside custom mode.
	/// Any other episode, difficulty or mission, or any custom mission, gives false.
	/// </summary>
	public static bool isSkipMissionAD() {
		if(EpisodeCtl.selectIdx == 0 && DifficultyBtn.DifficultyLevel == 0 && CustomOnClick.isCustomMission == false) {
			if(MissionInfoCtl.mSelectIdx == 0 || MissionInfoCtl.mSelectIdx == 1 || MissionInfoCtl.mSelectIdx == 2)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Records the end of a mission in the progress arrays, drives the rating popup counter and
	/// then writes the encrypted save. The selected fighter index goes to PlayerPrefs on every
	/// call, whether or not the mission was completed. SaveForEncrypt(true) also runs at the end
	/// even when nothing in the arrays changed.
	/// </summary>
	public static void SaveCheckResult(bool isComplet)
	{
		PlayerPrefs.SetInt("Fighter", MainPivot.selectIdx);
		PlayerPrefs.Save();

		// Only a campaign mission moves the campaign on: a custom mission or the tutorial does not.
		if(isComplet && !CustomOnClick.isCustomMission && !MainUIMgr.isTutorial) {
			// Group 1 works on saveData1 and any other value works on saveData2; the two branches
			// below run the same steps, each on its own array.
			int g = EpisodeCtl.GetGroup();
			int offset = -1;
			// idx becomes the byte index of the finished mission: 20 + 36 × episode + 12 ×
			// difficulty + mission. For example, episode 1, difficulty 0, mission 2 gives 36 + 0 +
			// 22 = 58. Bytes 0 to 19 hold the episode states and are addressed directly by
			// EpisodeCtl.selectIdx.
			int idx = 0;
			
			if(EpisodeCtl.selectIdx > 0) {
				idx = (EpisodeCtl.selectIdx * MISSION_MAX * 3);
			}
			idx += (MISSION_MAX *DifficultyBtn.DifficultyLevel);
			idx += (20 + MissionInfoCtl.mSelectIdx);
			
			if(g == 1) {
				offset = Constant.Instance.saveData1[EpisodeCtl.selectIdx];
				
				// Only a mission in the Current state becomes Complete. Replaying a mission that
				// is already Complete leaves its byte unchanged.
				if(Constant.Instance.saveData1[idx] == (int)MissionInfoCtl.STATE.Current) {
					Constant.Instance.saveData1[idx] = (int)MissionInfoCtl.STATE.Complete;
				}
				// At the first difficulty a clear opens two missions: the next one in the same
				// block (idx + 1) and the same mission one difficulty up (idx + 12). Each is
				// changed only from Lock, so a mission that is already Current or Complete is
				// never set back.
				if(DifficultyBtn.DifficultyLevel == 0) 
				{
					if(Constant.Instance.saveData1[idx+1] == (int)MissionInfoCtl.STATE.Lock) {
						Constant.Instance.saveData1[idx+1] = (int)MissionInfoCtl.STATE.Current;
					}
					if(Constant.Instance.saveData1[idx+MISSION_MAX] == (int)MissionInfoCtl.STATE.Lock) {
						Constant.Instance.saveData1[idx+MISSION_MAX] = (int)MissionInfoCtl.STATE.Current;
					}

					// The episode-level check runs only while the episode is still Current. Once
					// the episode has moved on to IsMission or beyond, further difficulty-0 clears
					// change only mission bytes.
					if(Constant.Instance.saveData1[EpisodeCtl.selectIdx] == (int)EpisodeCtl.STATE.Current) 
					{
						// Steps back to mission 0 of this difficulty block so the loop below scans
						// the whole block of 12. For example, 58 − 2 gives 56.
						idx -= MissionInfoCtl.mSelectIdx;
						
						int cnt = 0;
						int comCnt = 0;
						// cnt counts the slots that EpisodeCtl.missionIdx marks as real missions
						// (any value but -1), and comCnt counts the Complete bytes in the block.
						// With 10 real missions all completed, both are 10 and the episode is
						// promoted; with 9 of 10 completed, the episode state stays as it was.
						for(int i=0; i<MISSION_MAX; i++) 
						{
							if(EpisodeCtl.missionIdx[i] != -1) 
							{
								cnt++;
							}
							if(Constant.Instance.saveData1[idx+i] == (int)MissionInfoCtl.STATE.Complete) 
							{
								comCnt++;
							}
						}

						// Completing mission index 2 while the counter is still 0 sets the counter
						// to 1 and opens the rating popup at once. The shared step after the
						// campaign block then raises the counter again, so it ends this call at 2.
						if( rating_pop == 0 && MissionInfoCtl.mSelectIdx == 2) {
							rating_pop = 1;
							SaveForPrefs();
							WaitPopup.state = WaitPopup.STATE.GoogleUpdate;
							TagMgr.GameUIMgr.CreatePopup(GameUIMgr.POPUP_TYPE.RATING);
						}
                        
						if(cnt == comCnt) 
						{
							Constant.Instance.saveData1[EpisodeCtl.selectIdx] = (int)EpisodeCtl.STATE.IsMission;

							// 에피소드1-1의 완전 보급이 처음 이루어진 경우...
							if(choice_camp_pop == 0) {
								choice_camp_pop = 1;
								MainUIMgr.state = MainUIMgr.STATE.Main;
								SaveForPrefs();
							}
						}

						// This is reached only when the episode was Current on entry, so it fires
						// in the same call that promoted the episode to IsMission. The next
						// episode then moves from Lock to AD; any other state of the next episode
						// is kept.
						if((Constant.Instance.saveData1[EpisodeCtl.selectIdx] == (int)EpisodeCtl.STATE.IsMission) && 
						   (Constant.Instance.saveData1[EpisodeCtl.selectIdx+1] == (int)EpisodeCtl.STATE.Lock)) 
						{
							Constant.Instance.saveData1[EpisodeCtl.selectIdx+1] = (int)EpisodeCtl.STATE.AD;
						}
					}
				} else if(DifficultyBtn.DifficultyLevel == 1) 
				{
					// At difficulty 1 only the same mission one difficulty up (idx + 12) is
					// opened. There is no next-mission unlock inside the block here or at
					// difficulty 2.
					if(Constant.Instance.saveData1[idx+MISSION_MAX] == (int)MissionInfoCtl.STATE.Lock) {
						Constant.Instance.saveData1[idx+MISSION_MAX] = (int)MissionInfoCtl.STATE.Current;
					}
					
					// The episode moves from Main to MainMission once every real mission at
					// difficulty 1 is Complete. In any other episode state the count is skipped.
					if(Constant.Instance.saveData1[EpisodeCtl.selectIdx] == (int)EpisodeCtl.STATE.Main) 
					{
						idx -= MissionInfoCtl.mSelectIdx;
						
						int cnt = 0;
						int comCnt = 0;
						for(int i=0; i<MISSION_MAX; i++) 
						{
							if(EpisodeCtl.missionIdx[i] != -1) 
							{
								cnt++;
							}
							if(Constant.Instance.saveData1[idx+i] == (int)MissionInfoCtl.STATE.Complete) 
							{
								comCnt++;
							}
						}
						if(cnt == comCnt) 
						{
							Constant.Instance.saveData1[EpisodeCtl.selectIdx] = (int)EpisodeCtl.STATE.MainMission;
						}
					}
				} else if(DifficultyBtn.DifficultyLevel == 2) 
				{
					// At difficulty 2 the count runs whatever the episode state is, and a full
					// block sets the episode to Clear.
					idx -= MissionInfoCtl.mSelectIdx;
					
					int cnt = 0;
					int comCnt = 0;
					for(int i=0; i<MISSION_MAX; i++) 
					{
						if(EpisodeCtl.missionIdx[i] != -1) 
						{
							cnt++;
						}
						if(Constant.Instance.saveData1[idx+i] == (int)MissionInfoCtl.STATE.Complete) 
						{
							comCnt++;
						}
					}
					
					if(cnt == comCnt) 
					{
						Constant.Instance.saveData1[EpisodeCtl.selectIdx] = (int)EpisodeCtl.STATE.Clear;
					}
				}
			} else {
				// Same steps as the group-1 branch, applied to saveData2 with the same index
				// arithmetic.
				offset = Constant.Instance.saveData2[EpisodeCtl.selectIdx];
				
				if(Constant.Instance.saveData2[idx] == (int)MissionInfoCtl.STATE.Current) {
					Constant.Instance.saveData2[idx] = (int)MissionInfoCtl.STATE.Complete;
				}
				if(DifficultyBtn.DifficultyLevel == 0) 
				{
					if(Constant.Instance.saveData2[idx+1] == (int)MissionInfoCtl.STATE.Lock) {
						Constant.Instance.saveData2[idx+1] = (int)MissionInfoCtl.STATE.Current;
					}
					if(Constant.Instance.saveData2[idx+MISSION_MAX] == (int)MissionInfoCtl.STATE.Lock) {
						Constant.Instance.saveData2[idx+MISSION_MAX] = (int)MissionInfoCtl.STATE.Current;
					}

					if(Constant.Instance.saveData2[EpisodeCtl.selectIdx] == (int)EpisodeCtl.STATE.Current) 
					{
						idx -= MissionInfoCtl.mSelectIdx;
						
						int cnt = 0;
						int comCnt = 0;
						for(int i=0; i<MISSION_MAX; i++) 
						{
							if(EpisodeCtl.missionIdx[i] != -1) 
							{
								cnt++;
							}
							if(Constant.Instance.saveData2[idx+i] == (int)MissionInfoCtl.STATE.Complete) 
							{
								comCnt++;
							}
						}

						// The same one-time rating popup as in the group-1 branch, triggered by
						// mission index 2 while the counter is 0.
						if( rating_pop == 0 && MissionInfoCtl.mSelectIdx == 2) {
							rating_pop = 1;
							SaveForPrefs();
							WaitPopup.state = WaitPopup.STATE.GoogleUpdate;
							TagMgr.GameUIMgr.CreatePopup(GameUIMgr.POPUP_TYPE.RATING);
						}
                        
						if(cnt == comCnt) 
						{
							Constant.Instance.saveData2[EpisodeCtl.selectIdx] = (int)EpisodeCtl.STATE.IsMission;

							// 에피소드1-1의 완전 보급이 처음 이루어진 경우...
							if(choice_camp_pop == 0) {
								choice_camp_pop = 1;
								MainUIMgr.state = MainUIMgr.STATE.Main;
								SaveForPrefs();
							}
						}

						if((Constant.Instance.saveData2[EpisodeCtl.selectIdx] == (int)EpisodeCtl.STATE.IsMission) && 
						   (Constant.Instance.saveData2[EpisodeCtl.selectIdx+1] == (int)EpisodeCtl.STATE.Lock)) 
						{
							Constant.Instance.saveData2[EpisodeCtl.selectIdx+1] = (int)EpisodeCtl.STATE.AD;
						}
					}
				} else if(DifficultyBtn.DifficultyLevel == 1) 
				{
					if(Constant.Instance.saveData2[idx+MISSION_MAX] == (int)MissionInfoCtl.STATE.Lock) {
						Constant.Instance.saveData2[idx+MISSION_MAX] = (int)MissionInfoCtl.STATE.Current;
					}
					
					if(Constant.Instance.saveData2[EpisodeCtl.selectIdx] == (int)EpisodeCtl.STATE.Main) 
					{
						idx -= MissionInfoCtl.mSelectIdx;
						
						int cnt = 0;
						int comCnt = 0;
						for(int i=0; i<MISSION_MAX; i++) 
						{
							if(EpisodeCtl.missionIdx[i] != -1) 
							{
								cnt++;
							}
							if(Constant.Instance.saveData2[idx+i] == (int)MissionInfoCtl.STATE.Complete) 
							{
								comCnt++;
							}
						}
						if(cnt == comCnt) 
						{
							Constant.Instance.saveData2[EpisodeCtl.selectIdx] = (int)EpisodeCtl.STATE.MainMission;
						}
					}
				} else if(DifficultyBtn.DifficultyLevel == 2) 
				{
					idx -= MissionInfoCtl.mSelectIdx;
					
					int cnt = 0;
					int comCnt = 0;
					for(int i=0; i<MISSION_MAX; i++) 
					{
						if(EpisodeCtl.missionIdx[i] != -1) 
						{
							cnt++;
						}
						if(Constant.Instance.saveData2[idx+i] == (int)MissionInfoCtl.STATE.Complete) 
						{
							comCnt++;
						}
					}
					
					if(cnt == comCnt) 
					{
						Constant.Instance.saveData2[EpisodeCtl.selectIdx] = (int)EpisodeCtl.STATE.Clear;
					}
				}
			}
		}
		// Counting stops once CheckRating has set the counter to -1. The upper guard keeps the
		// increment from wrapping past int.MaxValue into negative values.
		if( rating_pop != -1 ) {
			if( rating_pop <= int.MaxValue-1 ) {
				rating_pop++;
				SaveForPrefs();
			}

			// On non-web builds the popup appears only when the count lands exactly on 5, 50, 100
			// or 200; the counts in between show nothing.
			if( !Constant.isWeb ) {
				if( rating_pop==5 || rating_pop==50 || rating_pop==100 || rating_pop==200 ) {
					WaitPopup.state = WaitPopup.STATE.GoogleUpdate;
					TagMgr.GameUIMgr.CreatePopup(GameUIMgr.POPUP_TYPE.RATING);
				}
			}
		}
		// Passing true releases the staging buffer after the write, so the next save starts from a
		// fresh 3072-byte array.
		SaveForEncrypt(true);
	}
	
	/// <summary>
	/// Disables the rating counter when it sits at one of the popup thresholds, so a popup that was
	/// just shown is not repeated at the later thresholds. At any other count the value is kept and
	/// counting goes on.
	/// </summary>
	public static void CheckRating()
	{
		if( rating_pop==5 || rating_pop==50 || rating_pop==100 || rating_pop==200 ) {
			rating_pop = -1;
			SaveForPrefs();
		}
	}

	/// <summary>
	/// Full path of the local save file. SaveForEncrypt, isSaveEncrypt and LoadForDecrypt build the
	/// same path inline rather than calling this method.
	/// </summary>
	public static string GetSaveFilePath()
	{
		return Application.persistentDataPath + Constant.Instance.GET_LOCAL_SAVE_FILENAME();
	}

	/// <summary>
	/// Writes the save with all integers in little-endian order. Bytes 0–1023 hold saveData1 and
	/// bytes 1024–2047 hold saveData2. From 2048 come nine 8-byte values (four kill counters,
	/// free-ad count, BP, M, gold, group) ending at 2120. Then come one byte per character of
	/// userAirplaneIdx and of userUp, one CreateDB byte, and userCamp as 8 more bytes. The buffer
	/// is encrypted with AES and overwrites the file; with isfree false the encrypted array stays
	/// in saveData.
	/// </summary>
	public static void SaveForEncrypt(bool isfree)
	{
		if(saveData == null) {
			saveData = new byte[FILE_LEN];
		}

		int offset = 0;

		// Copies the first 1024 entries of each progress array; any entries past that are not
		// saved.
		for(offset=0; offset<1024; offset++) {
			saveData[offset] = Constant.Instance.saveData1[offset];
			saveData[1024+offset] = Constant.Instance.saveData2[offset];
		}

		offset = 2048;
		Int64ToByteSaveData(NPCMgr.InfantryKilled, ref offset);
		Int64ToByteSaveData(NPCMgr.AircraftsDestroyed, ref offset);
		Int64ToByteSaveData(NPCMgr.VehiclesDestroyed, ref offset);
		Int64ToByteSaveData(NPCMgr.BuildingsDestroyed, ref offset);
		Int64ToByteSaveData(Constant.Instance.userFreeAD, ref offset);
		Int64ToByteSaveData(Constant.Instance.userBP, ref offset);
		Int64ToByteSaveData(Constant.Instance.userM, ref offset);
		Int64ToByteSaveData(Constant.Instance.userGold, ref offset);
		Int64ToByteSaveData(Constant.Instance.userGroup, ref offset);
		// Strings are stored as one byte per char with no length prefix, so only the low 8 bits of
		// each char are kept. To read them back, the loader must already hold strings of the same
		// length.
		char[] tmpChar = Constant.Instance.userAirplaneIdx.ToCharArray ();
		for (int i=0; i<tmpChar.Length; i++) {
			saveData [offset] = (byte)tmpChar [i];
			offset++;
		}
		tmpChar = Constant.Instance.userUp.ToCharArray ();
		for (int i=0; i<tmpChar.Length; i++) {
			saveData [offset] = (byte)tmpChar [i];
			offset++;
		}
		saveData [offset++] = Constant.Instance.CreateDB;
		Int64ToByteSaveData(Constant.Instance.userCamp, ref offset);

		// This only logs when the packed data reaches the buffer size; the encryption and the
		// write still go ahead.
		if (FILE_LEN <= offset) {
			Debug.Log ("SAVE FILE ERROR!!  " + Constant.Instance.GET_LOCAL_SAVE_FILENAME ());
		}

		// Encryption pads the 3072 plain bytes to 3088, which is the size LoadForDecrypt
		// allocates.
		saveData = Encrypt (saveData, KeyData ());

		// FileMode.Create creates the file or truncates an existing one, and the finally block
		// closes the handle even if Write throws.
		FileStream outFile = File.Open (Application.persistentDataPath + Constant.Instance.GET_LOCAL_SAVE_FILENAME(), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
		try {
			outFile.Write (saveData, 0, saveData.Length);
		} finally {
			outFile.Close ();
		}
		outFile = null;

		if (isfree) {
			saveData = null;
		}
	}

	/// <summary>
	/// Tells LoadForDecrypt whether to read the file or seed a new save. It looks only at whether
	/// the file exists.
	/// </summary>
	public static bool isSaveEncrypt()
	{
		return File.Exists( Application.persistentDataPath + Constant.Instance.GET_LOCAL_SAVE_FILENAME() );
	}
	/// <summary>
	/// With isServer false, reads and decrypts the local file if it exists, restoring both progress
	/// arrays, the kill counters, the currencies, the two strings, CreateDB and userCamp. With
	/// isServer true, the caller must have put the encrypted bytes into saveData first, and only
	/// the arrays and kill counters are restored. With no file and isServer false, a starting save
	/// is built and written instead.
	/// </summary>
	public static void LoadForDecrypt(bool isServer)
	{
		if (isSaveEncrypt () || isServer) {
			int offset = 0;

			if (!isServer) {
				// FILE_LEN + 16 matches the encrypted size that SaveForEncrypt produces from a
				// 3072-byte buffer.
				if (saveData == null) {
					saveData = new byte[FILE_LEN + 16];
				}

				FileStream inFile = File.Open (Application.persistentDataPath + Constant.Instance.GET_LOCAL_SAVE_FILENAME (), FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				// The whole buffer goes to Decrypt regardless of the count Read returns, so the
				// file has to be exactly that size for the PKCS7 check to pass. A wrong key or a
				// different size makes TransformFinalBlock throw.
				inFile.Read (saveData, 0, saveData.Length);
				inFile.Close ();
				inFile = null;
			}

			saveData = Decrypt (saveData, KeyData ());

			for (offset = 0; offset < 1024; offset++) {
				// Each progress byte is copied back to the same position it was written from, so
				// the layouts of saveData1 and saveData2 survive unchanged.
				Constant.Instance.saveData1 [offset] = saveData [offset];
				Constant.Instance.saveData2 [offset] = saveData [1024 + offset];
			}

			// Fields are read back in exactly the order SaveForEncrypt wrote them. Changing the
			// order or width on one side means changing the other side the same way.
			offset = 2048;
			NPCMgr.InfantryKilled = LongAtOffsetSaveData (ref offset);
			NPCMgr.AircraftsDestroyed = LongAtOffsetSaveData (ref offset);
			NPCMgr.VehiclesDestroyed = LongAtOffsetSaveData (ref offset);
			NPCMgr.BuildingsDestroyed = LongAtOffsetSaveData (ref offset);

			if (!isServer) {
				// These values were saved as 8 bytes and are cast back to int here, so only their
				// low 32 bits survive.
				Constant.Instance.userFreeAD = (int)LongAtOffsetSaveData (ref offset);
				Constant.Instance.userBP = (int)LongAtOffsetSaveData (ref offset);
				Constant.Instance.userM = (int)LongAtOffsetSaveData (ref offset);
				Constant.Instance.userGold = (int)LongAtOffsetSaveData (ref offset);
				Constant.Instance.userGroup = (int)LongAtOffsetSaveData (ref offset);

				// The existing string only supplies the length. As many bytes are read as it has
				// characters, which is how the length-free layout gets parsed.
				char[] tmpChar = Constant.Instance.userAirplaneIdx.ToCharArray ();
				for (int i = 0; i < tmpChar.Length; i++) {
					tmpChar [i] = (char)saveData [offset];
					offset++;
				}
				Constant.Instance.userAirplaneIdx = new string (tmpChar);

				tmpChar = Constant.Instance.userUp.ToCharArray ();
				for (int i = 0; i < tmpChar.Length; i++) {
					tmpChar [i] = (char)saveData [offset];
					offset++;
				}
				Constant.Instance.userUp = new string (tmpChar);

				// CreateDB is the single byte written right after userUp, and userCamp follows as
				// the last 8-byte value.
				Constant.Instance.CreateDB = saveData [offset++];
				Constant.Instance.userCamp = (int)LongAtOffsetSaveData (ref offset);
			}
			// In debug builds the restored counters, currencies and strings are echoed to the log.
			if (Debug.isDebugBuild) {
				Debug.Log ("NPCMgr.InfantryKilled : " + NPCMgr.InfantryKilled);
				Debug.Log ("NPCMgr.AircraftsDestroyed : " + NPCMgr.AircraftsDestroyed);
				Debug.Log ("NPCMgr.VehiclesDestroyed : " + NPCMgr.VehiclesDestroyed);
				Debug.Log ("NPCMgr.BuildingsDestroyed : " + NPCMgr.BuildingsDestroyed);
				Debug.Log ("Constant.Instance.userFreeAD : " + Constant.Instance.userFreeAD);
				Debug.Log ("Constant.Instance.userBP : " + Constant.Instance.userBP);
				Debug.Log ("Constant.Instance.userM : " + Constant.Instance.userM);
				Debug.Log ("Constant.Instance.userGold : " + Constant.Instance.userGold);
				Debug.Log ("Constant.Instance.userGroup : " + Constant.Instance.userGroup);
				Debug.Log ("Constant.Instance.userAirplaneIdx : " + Constant.Instance.userAirplaneIdx);
				Debug.Log ("Constant.Instance.userUp : " + Constant.Instance.userUp);
				Debug.Log ("Constant.Instance.CreateDB : " + Constant.Instance.CreateDB);
			}

			// Dropping the decrypted buffer means the next SaveForEncrypt allocates a fresh plain
			// 3072-byte array.
			saveData = null;
		}
		else {
			// No save exists yet. Episode 0 becomes Current, and mission 0 of difficulty 0 becomes
			// Current in each of the 20 episodes, at 20 + 36 × e (20, 56, …, 704), in both arrays.
			Constant.Instance.saveData1[0		] = (int)EpisodeCtl.STATE.Current;

			Constant.Instance.saveData1[20		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[56		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[92		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[128		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[164		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[200		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[236		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[272		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[308		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[344		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[380		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[416		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[452		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[488		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[524		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[560		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[596		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[632		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[668		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData1[704		] = (int)MissionInfoCtl.STATE.Current;

			Constant.Instance.saveData2[0		] = (int)EpisodeCtl.STATE.Current;

			Constant.Instance.saveData2[20		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[56		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[92		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[128		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[164		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[200		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[236		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[272		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[308		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[344		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[380		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[416		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[452		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[488		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[524		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[560		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[596		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[632		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[668		] = (int)MissionInfoCtl.STATE.Current;
			Constant.Instance.saveData2[704		] = (int)MissionInfoCtl.STATE.Current;


			// The kill counters are reset, but the currency fields and strings keep whatever
			// values Constant.Instance holds and are written as they are.
			NPCMgr.InfantryKilled = 0;
			NPCMgr.AircraftsDestroyed = 0;
			NPCMgr.VehiclesDestroyed = 0;
			NPCMgr.BuildingsDestroyed = 0;


			// Writes the new save at once, so the next launch takes the file branch above.
			SaveForEncrypt (true);
		}
	}
	
	/// <summary>
	/// Writes the seven fields above plus an inited flag of 1, which LoadForPrefs uses to tell a
	/// returning player from a first launch. Save() flushes PlayerPrefs to storage immediately.
	/// </summary>
	public static void SaveForPrefs()
	{
		PlayerPrefs.SetInt("inited", 1);
		PlayerPrefs.SetInt("language", (int)language);
		PlayerPrefs.SetInt("vivration", vivration);
		PlayerPrefs.SetInt("bgm", bgm);
		PlayerPrefs.SetInt("soundEffect", soundEffect);
		PlayerPrefs.SetInt("graphicsSetUp", graphicsSetUp);
		PlayerPrefs.SetInt("choice_camp_pop", choice_camp_pop);
		PlayerPrefs.SetInt("rating_pop", rating_pop);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// The fighter index is read before the inited check, so on a first launch it is 0, the value
	/// PlayerPrefs returns for a missing key.
	/// </summary>
	public static void LoadForPrefs()
	{
		Constant.Instance.GET_WEEK_BPFB_FOR_PLAYERPrefs();
		MainPivot.selectIdx = PlayerPrefs.GetInt("Fighter");
		if(PlayerPrefs.GetInt("inited") == 1)
		{
			// The stored int is cast straight to Language with no range check. A value outside the
			// enum reaches the text getters, which return an empty string for it.
			language = (Language)(PlayerPrefs.GetInt("language"));
			vivration = PlayerPrefs.GetInt("vivration");
			bgm = PlayerPrefs.GetInt("bgm");
			soundEffect = PlayerPrefs.GetInt("soundEffect");
			graphicsSetUp = PlayerPrefs.GetInt("graphicsSetUp");
			choice_camp_pop = PlayerPrefs.GetInt("choice_camp_pop");
			rating_pop = PlayerPrefs.GetInt("rating_pop");

			// Only the On state touches the volume; with effects off, the current NGUI sound
			// volume is left as it was.
			if(soundEffect == (int)OnOff.On) {
				NGUITools.soundVolume = 1f;
			}
		}
		else
		{
			// First launch. The device language picks the display language, falling back to
			// English for any language not listed. Thai maps to Language.Temp, and Hindi is never
			// chosen here. The defaults are then saved, so the next launch takes the branch above.
			Constant.Instance.isFirstPlay = true;

			switch(Application.systemLanguage)
			{
			case SystemLanguage.Korean:
				language = Language.Korean;
				break;
			case SystemLanguage.English:                           
				language = Language.English;
				break;
			case SystemLanguage.Spanish:
				language = Language.Spanish;
				break;
			case SystemLanguage.Portuguese:
				language = Language.Portuguese;
				break;
			case SystemLanguage.Russian:
				language = Language.Russian;
				break;
			case SystemLanguage.French:
				language = Language.French;
				break;
			case SystemLanguage.German:
				language = Language.German;
				break;
			case SystemLanguage.Italian:
				language = Language.Italian;
				break;
			case SystemLanguage.Turkish:
				language = Language.Turkish;
				break;
			case SystemLanguage.Indonesian:
				language = Language.Indonesian;
				break;
			case SystemLanguage.Japanese:
				language = Language.Japanese;
				break;
			case SystemLanguage.Thai:
				language = Language.Temp;
				break;
			case SystemLanguage.Chinese:
				language = Language.Chinese;
				break;
			case SystemLanguage.Vietnamese:
				language = Language.Vietnamese;
				break;
			default:
				language = Language.English;
				break;
			}
			vivration = (int)OnOff.On;
			bgm = (int)OnOff.On;
			soundEffect = (int)OnOff.On;
			graphicsSetUp = (int)OnOff.On;
			choice_camp_pop = 0;
			rating_pop = 0;

			SaveForPrefs();
		}
		
		if(Debug.isDebugBuild)
		{
			Debug.Log("language : " + language);
			Debug.Log("vivration : " + vivration);
			Debug.Log("bgm : " + bgm);
			Debug.Log("soundEffect : " + soundEffect);
			Debug.Log("graphicsSetUp : " + graphicsSetUp);
		}
	}
	
	/// <summary>
	/// Builds topflybackup from a server JSON reply. CNT gives the row count, and each row i reads
	/// the keys nick{i}, Lan{i}, score{i}, uuid{i} and, if present, level{i}. This runs once: after
	/// the list exists, later calls only log. A count of 0 or less leaves the list null.
	/// </summary>
	public static void LoadTopfly(JSONObject json)
	{
		if( topflybackup != null ) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : topfly is already loaded");
			return;
		}
		
		// int.Parse throws on a non-numeric CNT, as double.Parse does on a bad score below;
		// neither exception is caught in this method.
		int topFlyCnt = int.Parse(json.GetField("CNT").str);
		if(topFlyCnt <= 0) {
			if(Debug.isDebugBuild)Debug.Log ("TableMgr : topfly cnt zero");
			return;
		}
		
		topflybackup = new List<Topfly>();
		for(int i=0; i<topFlyCnt; i++)
		{
			int levelValue = 0;
			// level{i} is optional, and a row without it keeps level 0.
			if(json.HasField("level"+i)) {
				levelValue = int.Parse(json.GetField("level"+i).str);
			}
			topflybackup.Add (new Topfly{ nick = json.GetField("nick" + i).str, 
										  lan = json.GetField("Lan" + i).str, 
										  score = double.Parse(json.GetField("score" + i).str),
										  uuid = json.GetField("uuid"+i).str,
										  picture = null,
										  levelValue = levelValue } );	
			if(Debug.isDebugBuild) {
				Debug.Log ("topflybackup cnt : " + topflybackup.Count);
				Debug.Log ("Topfly"+i+" : " + topflybackup[i].nick);
				Debug.Log ("Topfly"+i+" : " + topflybackup[i].score);
				Debug.Log ("Topfly"+i+" : " + topflybackup[i].lan);
				Debug.Log ("levelValue"+i+" : " + topflybackup[i].levelValue);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds topfly from the Facebook scores once they are ready and non-empty; otherwise the
	/// old list is left as it is. Each entry's user dictionary gives the name, of which only the
	/// text before the first space is kept. It also gives the id, which keys the friend picture
	/// cache.
	/// </summary>
	public static void SetTopFly()
	{
		List<object> scores = TagMgr.FacebookMgr.Scores;
		if(TagMgr.FacebookMgr.ScoresReady == true && scores.Count > 0) 
		{
			topfly = null;
			topfly = new List<Topfly>();
			
			for(int i=0; i<scores.Count; ++i) 
			{
				Dictionary<string, object> entry = (Dictionary<string, object>) scores[i];
				Dictionary<string, object> user = (Dictionary<string, object>) entry["user"];
				
				string userName = ((string)user["name"]).Split(new char[]{' '})[0];
				int score 	  = GraphUtil.GetScoreFromEntry(entry);
				string uuid   = (string)user["id"];
				
				Texture texture = null;
				// A missing or null picture falls back to the shared nonProfile texture.
				if (TagMgr.FacebookMgr.FriendImages.TryGetValue(uuid, out texture)) {
				}
				
				if(texture == null) {
					texture = TagMgr.FacebookMgr.nonProfile;
				}
				
				topfly.Add( new Topfly{ nick = userName, 
										lan = string.Empty, 
										score = score,
										uuid = uuid,
										picture = texture } );
			}
		}
	}

	/// <summary>
	/// Replaces topfly with an empty list, after which AddTopFly appends rows one at a time.
	/// </summary>
	public static void NewTopFly(int cnt)
	{
		topfly = null;
		topfly = new List<Topfly>();

	}

	/// <summary>
	/// Appends one row to topfly, which must already exist through NewTopFly or SetTopFly, or the
	/// Add call throws. The int score widens into the double field.
	/// </summary>
	public static void AddTopFly(int idx, string name, int sc, Texture texture, string uid, int levelVal)
	{
		topfly.Add( new Topfly{ nick = name, 
			lan = string.Empty, 
			score = sc,
			uuid = uid,
			picture = texture,
			levelValue = levelVal } );
	}

	/// <summary>
	/// One aircraft record from the fighter table. Cool-down, shield and magnet times are stored in
	/// the file as integer milliseconds and converted to seconds by the loader.
	/// </summary>
	public class Fighter{
		public int Index;
		public short Group;
		public string Model;
		public short Grade;
		public int HP;
		public int TopSpeed;
		public int TurnRate;
		public float speedUpCoolTime;
		public short WingType;
		public short GunLoad;
		public string GunModel;
		public int BulletLoad;
		public int BulletAccuracy;
		public int BulletDPower;
		public short RateOfFire;
		public short BulletReloadTime;
		public int BulletRange;
		public int BulletCost;
		public string FireModel;
		public int FireLoad;
		public int FireAccuracy;
		public int FireDPower;
		public short FireRateOfFire;
		public short FireReloadTime;
		public int FireRange;
		public int FireCost;
		public string BomModel;
		public int BombLoad;
		public int BombAccuracy;
		public int BombDPower;
		public int BombDRadius;
		public float BombCoolTime;
		public short BombCost;
		public string RocketModel;
		public short RocketLoad;
		public int RocketAccuracy;
		public int RocketDPower;
		public int RocketDRadius;
		public float RocketCoolTime;
		public int RocketRange;
		public int RocketCost;
		public int FlechetteLoad;
		public int FlechAccuracy;
		public int FlechDPower;
		public int FlechDRadius;
		public float FlechCoolTime;
		public int FlechCost;
		public short GunFireEffect;
		public short GunBulletEffect;
		public short GunFireSound;
		public short GunBulletSound;
		public short RoketFireEffect;
		public short RoketBulletEffect;
		public short RoketHitEffect;
		public short RoketFireSound;
		public short RoketBulletSound;
		public short RoketHitSound;
		public short BombFireEffect;
		public short BombBulletEffect;
		public short BombHitEffect;
		public short BombFireSound;
		public short BombBulletSound;
		public short BombHitSound;
		public short TopSpeedUI;
		public float ItemShiedCoolTime;
		public int AddHPFuel;
		public float MagneticCoolTime;
	}
	/// <summary>
	/// Filled once by LoadFighter in file order. Indexes into this array are positions in the
	/// table, not the Index field.
	/// </summary>
	public static Fighter[] fighter;

	/// <summary>
	/// Every table loader follows this pattern. It returns if the array is already set, logs and
	/// returns on a missing asset, and decrypts the asset into currentByteArr. It then reads a
	/// 2-byte record count at offset 0 and, for each record, discards a 2-byte prefix and reads the
	/// fields in the exact order the table file stores them. The object initializer evaluates its
	/// assignments left to right, which keeps the shared offset in step with the file.
	/// </summary>
	public static void LoadFighter(TextAsset text)
	{
		if(fighter != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : fighter is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("fighter Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		fighter = new Fighter[cnt];
		for(int i=0; i<cnt; i++) {
			// The 2-byte value ahead of each record is read only to move the offset past it.
			ShortAtOffset(ref offset);
			// Times arrive in milliseconds, so a stored 1500 becomes 1.5 seconds. BombCoolTime,
			// RocketCoolTime and FlechCoolTime come from 2-byte fields, while speedUpCoolTime and
			// the last three times come from 4-byte fields. The widths read here must match the
			// file.
			fighter[i] = new Fighter{ Index = IntAtOffset(ref offset), Group = ShortAtOffset(ref offset), Model = StringAtOffset(ref offset), Grade = ShortAtOffset(ref offset),
				HP = IntAtOffset(ref offset), TopSpeed = IntAtOffset(ref offset), TurnRate = IntAtOffset(ref offset), speedUpCoolTime = IntAtOffset(ref offset) / 1000f,
				WingType = ShortAtOffset(ref offset), GunLoad = ShortAtOffset(ref offset), GunModel = StringAtOffset(ref offset),
				BulletLoad = IntAtOffset(ref offset), BulletAccuracy = IntAtOffset(ref offset), BulletDPower = IntAtOffset(ref offset), RateOfFire = ShortAtOffset(ref offset),
				BulletReloadTime = ShortAtOffset(ref offset), BulletRange = IntAtOffset(ref offset), BulletCost = IntAtOffset(ref offset),
				FireModel = StringAtOffset(ref offset), FireLoad = IntAtOffset(ref offset), FireAccuracy = IntAtOffset(ref offset), FireDPower = IntAtOffset(ref offset),
				FireRateOfFire = ShortAtOffset(ref offset), FireReloadTime = ShortAtOffset(ref offset), FireRange = IntAtOffset(ref offset), FireCost = IntAtOffset(ref offset),
				BomModel = StringAtOffset(ref offset), BombLoad = IntAtOffset(ref offset), BombAccuracy = IntAtOffset(ref offset), BombDPower = IntAtOffset(ref offset),
				BombDRadius = IntAtOffset(ref offset), BombCoolTime = ShortAtOffset(ref offset) / 1000f, BombCost = ShortAtOffset(ref offset),
				RocketModel = StringAtOffset(ref offset), RocketLoad = ShortAtOffset(ref offset), RocketAccuracy = IntAtOffset(ref offset), RocketDPower = IntAtOffset(ref offset),
				RocketDRadius = IntAtOffset(ref offset), RocketCoolTime = ShortAtOffset(ref offset) / 1000f, RocketRange = IntAtOffset(ref offset), RocketCost = IntAtOffset(ref offset),
				FlechetteLoad = IntAtOffset(ref offset), FlechAccuracy = IntAtOffset(ref offset), FlechDPower = IntAtOffset(ref offset), FlechDRadius = IntAtOffset(ref offset),
				FlechCoolTime = ShortAtOffset(ref offset) / 1000f, FlechCost = IntAtOffset(ref offset),
				GunFireEffect = ShortAtOffset(ref offset), GunBulletEffect = ShortAtOffset(ref offset), GunFireSound = ShortAtOffset(ref offset), GunBulletSound = ShortAtOffset(ref offset),
				RoketFireEffect = ShortAtOffset(ref offset), RoketBulletEffect = ShortAtOffset(ref offset), RoketHitEffect = ShortAtOffset(ref offset),
				RoketFireSound = ShortAtOffset(ref offset), RoketBulletSound = ShortAtOffset(ref offset), RoketHitSound = ShortAtOffset(ref offset),
				BombFireEffect = ShortAtOffset(ref offset), BombBulletEffect = ShortAtOffset(ref offset), BombHitEffect = ShortAtOffset(ref offset),
				BombFireSound = ShortAtOffset(ref offset), BombBulletSound = ShortAtOffset(ref offset), BombHitSound = ShortAtOffset(ref offset),
				TopSpeedUI = ShortAtOffset(ref offset), ItemShiedCoolTime = IntAtOffset(ref offset) / 1000f, AddHPFuel = IntAtOffset(ref offset),
				MagneticCoolTime = IntAtOffset(ref offset) / 1000f };
			if(Debug.isDebugBuild) {
				Debug.Log ("=====================================================");
				Debug.Log (fighter[i].Model);
				Debug.Log (fighter[i].speedUpCoolTime);
				Debug.Log (fighter[i].ItemShiedCoolTime);
				Debug.Log (fighter[i].AddHPFuel);
				Debug.Log (fighter[i].MagneticCoolTime);
			}
		}
		// Releasing the buffer leaves the offset readers without data until the next loader runs.
		// Clearing text only affects the local parameter.
		currentByteArr = null;
		text = null;
	}

	/// <summary>
	/// Display value for a fighter's top speed: TopSpeed × 7.2, truncated toward zero. For example,
	/// 100 gives 720 and 33 gives 237 (237.6 truncated). fighter must be loaded and idx must be
	/// within range.
	/// </summary>
	public static int Fighter_TopSpeedUI(int idx) {
		return (int)(fighter[idx].TopSpeed * 7.2f);
	}
	
	
	/// <summary>
	/// Reinforcement record. Unlike Fighter, most weapon fields here, including the model fields,
	/// are 4-byte ints, and the cool-down times again arrive in milliseconds.
	/// </summary>
	public class FighterReinforce{
		public int ItemID;
		public short Fee;
		public short RType;
		public int RLevel;
		public int HP;
		public int TopSpeed;
		public short TurnRate;
		public short Avoidability;
		public short WingType;
		public short GunLoad;
		public string GunModel;
		public int BulletLoad;
		public int BulletAccuracy;
		public int BulletDPower;
		public int RateOfFire;
		public int BulletReloadTime;
		public int BulletRange;
		public int BulletCost;
		public int FireModel;
		public int FireLoad;
		public int FireAccuracy;
		public int FireDPower;
		public int FireRateOfFire;
		public int FireReloadTime;
		public int FireRange;
		public int FireCost;
		public int BomModel;
		public int BombLoad;
		public int BombAccuracy;
		public int BombDPower;
		public int BombDRadius;
		public float BombCoolTime;
		public int BombRange;
		public int BombCost;
		public int RocketModel;
		public int RocketLoad;
		public int RocketAccuracy;
		public int RocketDPower;
		public int RocketDRadius;
		public float RocketCoolTime;
		public int RocketRange;
		public int RocketCost;
		public int FlechetteLoad;
		public int FlechAccuracy;
		public int FlechDPower;
		public int FlechDRadius;
		public int FlechRange;
		public float FlechCoolTime;
		public int FlechCost;
	}
	public static FighterReinforce[] fighterReinforce;

	/// <summary>
	/// Same load pattern as LoadFighter. The field list here reads TurnRate and Avoidability as
	/// 2-byte values, and everything from BulletLoad onward as 4-byte ints.
	/// </summary>
	public static void LoadFighterReinforce(TextAsset text)
	{
		if(fighterReinforce != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : FighterReinforce is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("FighterReinforce Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		fighterReinforce = new FighterReinforce[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			fighterReinforce[i] = new FighterReinforce{ ItemID = IntAtOffset(ref offset), Fee = ShortAtOffset(ref offset), RType = ShortAtOffset(ref offset), RLevel = IntAtOffset(ref offset),
				HP = IntAtOffset(ref offset), TopSpeed = IntAtOffset(ref offset), TurnRate = ShortAtOffset(ref offset), Avoidability = ShortAtOffset(ref offset),
				WingType = ShortAtOffset(ref offset), GunLoad = ShortAtOffset(ref offset), GunModel = StringAtOffset(ref offset),
				BulletLoad = IntAtOffset(ref offset), BulletAccuracy = IntAtOffset(ref offset), BulletDPower = IntAtOffset(ref offset), RateOfFire = IntAtOffset(ref offset),
				BulletReloadTime = IntAtOffset(ref offset), BulletRange = IntAtOffset(ref offset), BulletCost = IntAtOffset(ref offset),
				FireModel = IntAtOffset(ref offset), FireLoad = IntAtOffset(ref offset), FireAccuracy = IntAtOffset(ref offset), FireDPower = IntAtOffset(ref offset),
				FireRateOfFire = IntAtOffset(ref offset), FireReloadTime = IntAtOffset(ref offset), FireRange = IntAtOffset(ref offset), FireCost = IntAtOffset(ref offset),
				BomModel = IntAtOffset(ref offset), BombLoad = IntAtOffset(ref offset), BombAccuracy = IntAtOffset(ref offset), BombDPower = IntAtOffset(ref offset),
				BombDRadius = IntAtOffset(ref offset), BombCoolTime = IntAtOffset(ref offset) / 1000f, BombRange = IntAtOffset(ref offset), BombCost = IntAtOffset(ref offset),
				RocketModel = IntAtOffset(ref offset), RocketLoad = IntAtOffset(ref offset), RocketAccuracy = IntAtOffset(ref offset), RocketDPower = IntAtOffset(ref offset),
				RocketDRadius = IntAtOffset(ref offset), RocketCoolTime = IntAtOffset(ref offset) / 1000f, RocketRange = IntAtOffset(ref offset), RocketCost = IntAtOffset(ref offset),
				FlechetteLoad = IntAtOffset(ref offset), FlechAccuracy = IntAtOffset(ref offset), FlechDPower = IntAtOffset(ref offset), FlechDRadius = IntAtOffset(ref offset),
				FlechRange = IntAtOffset(ref offset), FlechCoolTime = IntAtOffset(ref offset) / 1000f, FlechCost = IntAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (fighterReinforce[i].ItemID);
		}
		currentByteArr = null;
		text = null;
	}
	
	
	/// <summary>
	/// Enemy unit record. Weapon1 is a 2-byte field and Weapon2 a 4-byte field in the file.
	/// </summary>
	public class NPC{
		public int Index;
		public string UnitName;
		public short Class;
		public short Group;
		public short Location;
		public int HP;
		public int MoveSpeed;
		public short Weapon1;
		public int Weapon2;
		public int W1Accuracy;
		public int W1DPower;
		public int W1DRadius;
		public int W1RateOfFire;
		public float W1CoolTime;
		public int W1Range;
		public int W2Accuracy;
		public int W2DPower;
		public int W2DRadius;
		public int W2RateOfFire;
		public float W2CoolTime;
		public int W2Range;
		public int DScore;
		public short DieEffect;
		public short DieSound;
		public short AfterEffect;
		public int SplashDamage;
		public int SplashRadius;
		public float SplashTime;
	}
	public static NPC[] npc;

	/// <summary>
	/// Loads the NPC table with the shared pattern. W1CoolTime, W2CoolTime and SplashTime are
	/// stored in milliseconds and divided by 1000 into seconds.
	/// </summary>
	public static void LoadNPC(TextAsset text)
	{
		if(npc != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : npc is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("npc Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		npc = new NPC[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			npc[i] = new NPC{ Index = IntAtOffset(ref offset), UnitName = StringAtOffset(ref offset), Class = ShortAtOffset(ref offset), Group = ShortAtOffset(ref offset),
				Location = ShortAtOffset(ref offset), HP = IntAtOffset(ref offset), MoveSpeed = IntAtOffset(ref offset), Weapon1 = ShortAtOffset(ref offset), Weapon2 = IntAtOffset(ref offset),
				W1Accuracy = IntAtOffset(ref offset), W1DPower = IntAtOffset(ref offset), W1DRadius = IntAtOffset(ref offset), W1RateOfFire = IntAtOffset(ref offset),
				W1CoolTime = IntAtOffset(ref offset) / 1000f, W1Range = IntAtOffset(ref offset),
				W2Accuracy = IntAtOffset(ref offset), W2DPower = IntAtOffset(ref offset), W2DRadius = IntAtOffset(ref offset), W2RateOfFire = IntAtOffset(ref offset),
				W2CoolTime = IntAtOffset(ref offset) / 1000f, W2Range = IntAtOffset(ref offset),
				DScore = IntAtOffset(ref offset), DieEffect = ShortAtOffset(ref offset), DieSound = ShortAtOffset(ref offset), AfterEffect = ShortAtOffset(ref offset),
				SplashDamage = IntAtOffset(ref offset), SplashRadius = IntAtOffset(ref offset), SplashTime = IntAtOffset(ref offset) / 1000f };
			if(Debug.isDebugBuild) Debug.Log (npc[i].UnitName + npc[i].SplashTime);
		}
		currentByteArr = null;
		text = null;
	}
	
	
	/// <summary>
	/// Visual and sound links for an NPC weapon. All fields after Index are 2-byte values.
	/// </summary>
	public class NPC_Weapon{
		public int Index;
		public short AttackDirection;
		public short FireEffectLink;
		public short BulletEffect;
		public short FireSound;
		public short BulletSound;
	}
	public static NPC_Weapon[] npcWeapon;

	/// <summary>
	/// Loads the six-field NPC weapon records with the shared pattern.
	/// </summary>
	public static void LoadNPCWeapon(TextAsset text)
	{
		if(npcWeapon != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : NPC_Weapon is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("npc Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		npcWeapon = new NPC_Weapon[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			npcWeapon[i] = new NPC_Weapon{ Index = IntAtOffset(ref offset), AttackDirection = ShortAtOffset(ref offset), FireEffectLink = ShortAtOffset(ref offset),
				BulletEffect = ShortAtOffset(ref offset), FireSound = ShortAtOffset(ref offset), BulletSound = ShortAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (npcWeapon[i].Index);
		}
		currentByteArr = null;
		text = null;
	}
	
	
	/// <summary>
	/// Episode record with access fees and one title per language column, read in the order the
	/// fields are listed.
	/// </summary>
	public class Episode{
		public int Index;
		public short EpiGroup;
		public short EpiSodeNo;
		public short PreEpisode;
		public int AccessFee_Gold;
		public int AccessFee_M;
		public int AccessFee_Ad;
		public string EpiTitle_Korean;
		public string EpiTitle_English;
		public string EpiTitle_Spanish;
		public string EpiTitle_Portuguese;
		public string EpiTitle_Russian;
		public string EpiTitle_French;
		public string EpiTitle_German;
		public string EpiTitle_Italian;
		public string EpiTitle_Turkish;
		public string EpiTitle_Taiwanese;
		public string EpiTitle_Japanese;
		public string EpiTitle_Temp;
		public string EpiTitle_Chinese;
		public string EpiTitle_Vietnamese;
		public string EpiTitle_Hindi;
	}
	public static Episode[] episode;

	/// <summary>
	/// Loads episode records. In each record, the fifteen title strings follow the seven numeric
	/// fields.
	/// </summary>
	public static void LoadEpisode(TextAsset text)
	{
		if(episode != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : Episode is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("Episode Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		episode = new Episode[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			episode[i] = new Episode{ Index = IntAtOffset(ref offset), EpiGroup = ShortAtOffset(ref offset), EpiSodeNo = ShortAtOffset(ref offset), PreEpisode = ShortAtOffset(ref offset),
				AccessFee_Gold = IntAtOffset(ref offset), AccessFee_M = IntAtOffset(ref offset), AccessFee_Ad = IntAtOffset(ref offset),
				EpiTitle_Korean = StringAtOffset(ref offset), EpiTitle_English = StringAtOffset(ref offset), EpiTitle_Spanish = StringAtOffset(ref offset),
				EpiTitle_Portuguese = StringAtOffset(ref offset), EpiTitle_Russian = StringAtOffset(ref offset), EpiTitle_French = StringAtOffset(ref offset),
				EpiTitle_German = StringAtOffset(ref offset), EpiTitle_Italian = StringAtOffset(ref offset), EpiTitle_Turkish = StringAtOffset(ref offset),
				EpiTitle_Taiwanese = StringAtOffset(ref offset), EpiTitle_Japanese = StringAtOffset(ref offset), EpiTitle_Temp = StringAtOffset(ref offset),
				EpiTitle_Chinese = StringAtOffset(ref offset), EpiTitle_Vietnamese = StringAtOffset(ref offset), EpiTitle_Hindi = StringAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log ("++++ 힌디어: " + episode[i].EpiTitle_Hindi);
		}
		currentByteArr = null;
		text = null;
	}

	/// <summary>
	/// Returns the episode title for the current language, loading the table on first use.
	/// Indonesian reads the Taiwanese column and Temp reads the Temp column. idx is not
	/// range-checked here, so it must be below episode.Length.
	/// </summary>
	public static string EpisodeGetText(int idx) {
		if(episode == null) {
			LoadEpisode(Resources.Load(PATH_EPISODE) as TextAsset);
		}

		switch(language)
		{
		case Language.Korean		:	return episode[idx].EpiTitle_Korean		;
		case Language.English		:	return episode[idx].EpiTitle_English	;
		case Language.Spanish		:	return episode[idx].EpiTitle_Spanish	;
		case Language.Portuguese	:	return episode[idx].EpiTitle_Portuguese	;
		case Language.Russian		:	return episode[idx].EpiTitle_Russian	;
		case Language.French		:	return episode[idx].EpiTitle_French		;
		case Language.German		:	return episode[idx].EpiTitle_German		;
		case Language.Italian		:	return episode[idx].EpiTitle_Italian	;
		case Language.Turkish		:	return episode[idx].EpiTitle_Turkish	;
		case Language.Indonesian 	:   return episode[idx].EpiTitle_Taiwanese	;
		case Language.Japanese		:	return episode[idx].EpiTitle_Japanese	;
		case Language.Temp			:	return episode[idx].EpiTitle_Temp		;
		case Language.Chinese		:	return episode[idx].EpiTitle_Chinese	;
		case Language.Vietnamese	:	return episode[idx].EpiTitle_Vietnamese	;
		case Language.Hindi			:	return episode[idx].EpiTitle_Hindi		;
		default						:	return string.Empty;
		}
	}
	
	
	/// <summary>
	/// Mission definition: rewards, time limit, and up to three kill and three protect target
	/// groups. Each group is kept as table strings plus a total and a success count.
	/// </summary>
	public class Mission{
		public int Index;
		public short EpisodeNo;
		public short MissionNo;
		public string NextMission;
		public short DifficultyLevel;
		public int AccessFee_M;
		public int ClearRewardG1;
		public int ClearRewardM1;
		public int ClearRewardStar1;
		public int FailPenaltyStar1;
		public int LimitedTime;
		public short Move_OnOff;
		public int Move_TotalPoint;
		public int Move_SucCondition;
		public short Kill_OnOff;
		public string Kill_TgGroup1;
		public string Kill_TgGroup1HP;
		public int Kill_TotalTarget1;
		public int Kill_SucCondition1;
		public string Kill_TgGroup2;
		public string Kill_TgGroup2HP;
		public int Kill_TotalTarget2;
		public int Kill_SucCondition2;
		public string Kill_TgGroup3;
		public string Kill_TgGroup3HP;
		public int Kill_TotalTarget3;
		public int Kill_SucCondition3;
		public short Score_OnOff;
		public int Score_SucCondition;
		public short Protect_OnOff;
		public string Protect_TgGroup1;
		public string Protect_TgGroup1HP;
		public int Protect_TotalTarget1;
		public int Protect_SucCondition1;
		public string Protect_TgGroup2;
		public string Protect_TgGroup2HP;
		public int Protect_TotalTarget2;
		public int Protect_SucCondition2;
		public string Protect_TgGroup3;
		public string Protect_TgGroup3HP;
		public int Protect_TotalTarget3;
		public int Protect_SucCondition3;
		public int Mission_Text;
		public int Mission_Spot;
		public int Mission_Terrain;
		public string Mission_MiniTerrain;
		public string DropItem_ItemIndex;
		public string DropItem_Count;
		public string DropItem_NPC;
		public short Mission_skybox;
	}
	public static Mission[] mission;

	/// <summary>
	/// Loads missions with the shared pattern. String and int fields are interleaved in each
	/// record, so a single width change in the file shifts every later field.
	/// </summary>
	public static void LoadMission(TextAsset text)
	{
		if(mission != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : Mission is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("Mission Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		mission = new Mission[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			mission[i] = new Mission{ Index = IntAtOffset(ref offset), EpisodeNo = ShortAtOffset(ref offset), MissionNo = ShortAtOffset(ref offset), NextMission = StringAtOffset(ref offset),
				DifficultyLevel = ShortAtOffset(ref offset), AccessFee_M = IntAtOffset(ref offset), ClearRewardG1 = IntAtOffset(ref offset), ClearRewardM1 = IntAtOffset(ref offset),
				ClearRewardStar1 = IntAtOffset(ref offset), FailPenaltyStar1 = IntAtOffset(ref offset), LimitedTime = IntAtOffset(ref offset),
				Move_OnOff = ShortAtOffset(ref offset), Move_TotalPoint = IntAtOffset(ref offset), Move_SucCondition = IntAtOffset(ref offset),
				Kill_OnOff = ShortAtOffset(ref offset),
				Kill_TgGroup1 = StringAtOffset(ref offset), Kill_TgGroup1HP = StringAtOffset(ref offset), Kill_TotalTarget1 = IntAtOffset(ref offset), Kill_SucCondition1 = IntAtOffset(ref offset),
				Kill_TgGroup2 = StringAtOffset(ref offset), Kill_TgGroup2HP = StringAtOffset(ref offset), Kill_TotalTarget2 = IntAtOffset(ref offset), Kill_SucCondition2 = IntAtOffset(ref offset),
				Kill_TgGroup3 = StringAtOffset(ref offset), Kill_TgGroup3HP = StringAtOffset(ref offset), Kill_TotalTarget3 = IntAtOffset(ref offset), Kill_SucCondition3 = IntAtOffset(ref offset),
				Score_OnOff = ShortAtOffset(ref offset), Score_SucCondition = IntAtOffset(ref offset),
				Protect_OnOff = ShortAtOffset(ref offset),
				Protect_TgGroup1 = StringAtOffset(ref offset), Protect_TgGroup1HP = StringAtOffset(ref offset), Protect_TotalTarget1 = IntAtOffset(ref offset), Protect_SucCondition1 = IntAtOffset(ref offset),
				Protect_TgGroup2 = StringAtOffset(ref offset), Protect_TgGroup2HP = StringAtOffset(ref offset), Protect_TotalTarget2 = IntAtOffset(ref offset), Protect_SucCondition2 = IntAtOffset(ref offset),
				Protect_TgGroup3 = StringAtOffset(ref offset), Protect_TgGroup3HP = StringAtOffset(ref offset), Protect_TotalTarget3 = IntAtOffset(ref offset), Protect_SucCondition3 = IntAtOffset(ref offset),
				Mission_Text = IntAtOffset(ref offset), Mission_Spot = IntAtOffset(ref offset), Mission_Terrain = IntAtOffset(ref offset), Mission_MiniTerrain = StringAtOffset(ref offset),
				DropItem_ItemIndex = StringAtOffset(ref offset), DropItem_Count = StringAtOffset(ref offset), DropItem_NPC = StringAtOffset(ref offset),
				Mission_skybox = ShortAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (mission[i].Index + " " + mission[i].DropItem_ItemIndex);
		}
		currentByteArr = null;
		text = null;
	}
	
	
	/// <summary>
	/// Nine text fields per language (order, title, story, description and five clear lines) across
	/// fifteen language columns.
	/// </summary>
	public class Mission_Text{
		public int Index;
		public string MissOrder_Korean;
		public string MissTitle_Korean;
		public string MissStory_Korean;
		public string MissDesc_Korean;
		public string MissClear1_Korean;
		public string MissClear2_Korean;
		public string MissClear3_Korean;
		public string MissClear4_Korean;
		public string MissClear5_Korean;
		public string MissOrder_English;
		public string MissTitle_English;
		public string MissStory_English;
		public string MissDesc_English;
		public string MissClear1_English;
		public string MissClear2_English;
		public string MissClear3_English;
		public string MissClear4_English;
		public string MissClear5_English;
		public string MissOrder_Spanish;
		public string MissTitle_Spanish;
		public string MissStory_Spanish;
		public string MissDesc_Spanish;
		public string MissClear1_Spanish;
		public string MissClear2_Spanish;
		public string MissClear3_Spanish;
		public string MissClear4_Spanish;
		public string MissClear5_Spanish;
		public string MissOrder_Portuguese;
		public string MissTitle_Portuguese;
		public string MissStory_Portuguese;
		public string MissDesc_Portuguese;
		public string MissClear1_Portuguese;
		public string MissClear2_Portuguese;
		public string MissClear3_Portuguese;
		public string MissClear4_Portuguese;
		public string MissClear5_Portuguese;
		public string MissOrder_Russian;
		public string MissTitle_Russian;
		public string MissStory_Russian;
		public string MissDesc_Russian;
		public string MissClear1_Russian;
		public string MissClear2_Russian;
		public string MissClear3_Russian;
		public string MissClear4_Russian;
		public string MissClear5_Russian;
		public string MissOrder_French;
		public string MissTitle_French;
		public string MissStory_French;
		public string MissDesc_French;
		public string MissClear1_French;
		public string MissClear2_French;
		public string MissClear3_French;
		public string MissClear4_French;
		public string MissClear5_French;
		public string MissOrder_German;
		public string MissTitle_German;
		public string MissStory_German;
		public string MissDesc_German;
		public string MissClear1_German;
		public string MissClear2_German;
		public string MissClear3_German;
		public string MissClear4_German;
		public string MissClear5_German;
		public string MissOrder_Italian;
		public string MissTitle_Italian;
		public string MissStory_Italian;
		public string MissDesc_Italian;
		public string MissClear1_Italian;
		public string MissClear2_Italian;
		public string MissClear3_Italian;
		public string MissClear4_Italian;
		public string MissClear5_Italian;
		public string MissOrder_Turkish;
		public string MissTitle_Turkish;
		public string MissStory_Turkish;
		public string MissDesc_Turkish;
		public string MissClear1_Turkish;
		public string MissClear2_Turkish;
		public string MissClear3_Turkish;
		public string MissClear4_Turkish;
		public string MissClear5_Turkish;
		public string MissOrder_Taiwanese;
		public string MissTitle_Taiwanese;
		public string MissStory_Taiwanese;
		public string MissDesc_Taiwanese;
		public string MissClear1_Taiwanese;
		public string MissClear2_Taiwanese;
		public string MissClear3_Taiwanese;
		public string MissClear4_Taiwanese;
		public string MissClear5_Taiwanese;
		public string MissOrder_Japanese;
		public string MissTitle_Japanese;
		public string MissStory_Japanese;
		public string MissDesc_Japanese;
		public string MissClear1_Japanese;
		public string MissClear2_Japanese;
		public string MissClear3_Japanese;
		public string MissClear4_Japanese;
		public string MissClear5_Japanese;
		public string MissOrder_Temp;
		public string MissTitle_Temp;
		public string MissStory_Temp;
		public string MissDesc_Temp;
		public string MissClear1_Temp;
		public string MissClear2_Temp;
		public string MissClear3_Temp;
		public string MissClear4_Temp;
		public string MissClear5_Temp;
		public string MissOrder_Chinese;
		public string MissTitle_Chinese;
		public string MissStory_Chinese;
		public string MissDesc_Chinese;
		public string MissClear1_Chinese;
		public string MissClear2_Chinese;
		public string MissClear3_Chinese;
		public string MissClear4_Chinese;
		public string MissClear5_Chinese;
		public string MissOrder_Vietnamese;
		public string MissTitle_Vietnamese;
		public string MissStory_Vietnamese;
		public string MissDesc_Vietnamese;
		public string MissClear1_Vietnamese;
		public string MissClear2_Vietnamese;
		public string MissClear3_Vietnamese;
		public string MissClear4_Vietnamese;
		public string MissClear5_Vietnamese;
		public string MissOrder_Hindi;
		public string MissTitle_Hindi;
		public string MissStory_Hindi;
		public string MissDesc_Hindi;
		public string MissClear1_Hindi;
		public string MissClear2_Hindi;
		public string MissClear3_Hindi;
		public string MissClear4_Hindi;
		public string MissClear5_Hindi;
	}
	public static Mission_Text[] mission_text;

	/// <summary>
	/// Loads mission text. Each record is an Index followed by 135 strings, nine per language, in
	/// the column order of the class.
	/// </summary>
	public static void LoadMissionText(TextAsset text)
	{
		if(mission_text != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : Mission_Text is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("Mission_Text Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		mission_text = new Mission_Text[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			mission_text[i] = new Mission_Text{ Index = IntAtOffset(ref offset),
				MissOrder_Korean = StringAtOffset(ref offset), MissTitle_Korean = StringAtOffset(ref offset), MissStory_Korean = StringAtOffset(ref offset), MissDesc_Korean = StringAtOffset(ref offset),
				MissClear1_Korean = StringAtOffset(ref offset), MissClear2_Korean = StringAtOffset(ref offset), MissClear3_Korean = StringAtOffset(ref offset), MissClear4_Korean = StringAtOffset(ref offset), MissClear5_Korean = StringAtOffset(ref offset),
				MissOrder_English = StringAtOffset(ref offset), MissTitle_English = StringAtOffset(ref offset), MissStory_English = StringAtOffset(ref offset), MissDesc_English = StringAtOffset(ref offset),
				MissClear1_English = StringAtOffset(ref offset), MissClear2_English = StringAtOffset(ref offset), MissClear3_English = StringAtOffset(ref offset), MissClear4_English = StringAtOffset(ref offset), MissClear5_English = StringAtOffset(ref offset),
				MissOrder_Spanish = StringAtOffset(ref offset), MissTitle_Spanish = StringAtOffset(ref offset), MissStory_Spanish = StringAtOffset(ref offset), MissDesc_Spanish = StringAtOffset(ref offset),
				MissClear1_Spanish = StringAtOffset(ref offset), MissClear2_Spanish = StringAtOffset(ref offset), MissClear3_Spanish = StringAtOffset(ref offset), MissClear4_Spanish = StringAtOffset(ref offset), MissClear5_Spanish = StringAtOffset(ref offset),
				MissOrder_Portuguese = StringAtOffset(ref offset), MissTitle_Portuguese = StringAtOffset(ref offset), MissStory_Portuguese = StringAtOffset(ref offset), MissDesc_Portuguese = StringAtOffset(ref offset),
				MissClear1_Portuguese = StringAtOffset(ref offset), MissClear2_Portuguese = StringAtOffset(ref offset), MissClear3_Portuguese = StringAtOffset(ref offset), MissClear4_Portuguese = StringAtOffset(ref offset), MissClear5_Portuguese = StringAtOffset(ref offset),
				MissOrder_Russian = StringAtOffset(ref offset), MissTitle_Russian = StringAtOffset(ref offset), MissStory_Russian = StringAtOffset(ref offset), MissDesc_Russian = StringAtOffset(ref offset),
				MissClear1_Russian = StringAtOffset(ref offset), MissClear2_Russian = StringAtOffset(ref offset), MissClear3_Russian = StringAtOffset(ref offset), MissClear4_Russian = StringAtOffset(ref offset), MissClear5_Russian = StringAtOffset(ref offset),
				MissOrder_French = StringAtOffset(ref offset), MissTitle_French = StringAtOffset(ref offset), MissStory_French = StringAtOffset(ref offset), MissDesc_French = StringAtOffset(ref offset),
				MissClear1_French = StringAtOffset(ref offset), MissClear2_French = StringAtOffset(ref offset), MissClear3_French = StringAtOffset(ref offset), MissClear4_French = StringAtOffset(ref offset), MissClear5_French = StringAtOffset(ref offset),
				MissOrder_German = StringAtOffset(ref offset), MissTitle_German = StringAtOffset(ref offset), MissStory_German = StringAtOffset(ref offset), MissDesc_German = StringAtOffset(ref offset),
				MissClear1_German = StringAtOffset(ref offset), MissClear2_German = StringAtOffset(ref offset), MissClear3_German = StringAtOffset(ref offset), MissClear4_German = StringAtOffset(ref offset), MissClear5_German = StringAtOffset(ref offset),
				MissOrder_Italian = StringAtOffset(ref offset), MissTitle_Italian = StringAtOffset(ref offset), MissStory_Italian = StringAtOffset(ref offset), MissDesc_Italian = StringAtOffset(ref offset),
				MissClear1_Italian = StringAtOffset(ref offset), MissClear2_Italian = StringAtOffset(ref offset), MissClear3_Italian = StringAtOffset(ref offset), MissClear4_Italian = StringAtOffset(ref offset), MissClear5_Italian = StringAtOffset(ref offset),
				MissOrder_Turkish = StringAtOffset(ref offset), MissTitle_Turkish = StringAtOffset(ref offset), MissStory_Turkish = StringAtOffset(ref offset), MissDesc_Turkish = StringAtOffset(ref offset),
				MissClear1_Turkish = StringAtOffset(ref offset), MissClear2_Turkish = StringAtOffset(ref offset), MissClear3_Turkish = StringAtOffset(ref offset), MissClear4_Turkish = StringAtOffset(ref offset), MissClear5_Turkish = StringAtOffset(ref offset),
				MissOrder_Taiwanese = StringAtOffset(ref offset), MissTitle_Taiwanese = StringAtOffset(ref offset), MissStory_Taiwanese = StringAtOffset(ref offset), MissDesc_Taiwanese = StringAtOffset(ref offset),
				MissClear1_Taiwanese = StringAtOffset(ref offset), MissClear2_Taiwanese = StringAtOffset(ref offset), MissClear3_Taiwanese = StringAtOffset(ref offset), MissClear4_Taiwanese = StringAtOffset(ref offset), MissClear5_Taiwanese = StringAtOffset(ref offset),
				MissOrder_Japanese = StringAtOffset(ref offset), MissTitle_Japanese = StringAtOffset(ref offset), MissStory_Japanese = StringAtOffset(ref offset), MissDesc_Japanese = StringAtOffset(ref offset),
				MissClear1_Japanese = StringAtOffset(ref offset), MissClear2_Japanese = StringAtOffset(ref offset), MissClear3_Japanese = StringAtOffset(ref offset), MissClear4_Japanese = StringAtOffset(ref offset), MissClear5_Japanese = StringAtOffset(ref offset),
				MissOrder_Temp = StringAtOffset(ref offset), MissTitle_Temp = StringAtOffset(ref offset), MissStory_Temp = StringAtOffset(ref offset), MissDesc_Temp = StringAtOffset(ref offset),
				MissClear1_Temp = StringAtOffset(ref offset), MissClear2_Temp = StringAtOffset(ref offset), MissClear3_Temp = StringAtOffset(ref offset), MissClear4_Temp = StringAtOffset(ref offset), MissClear5_Temp = StringAtOffset(ref offset),
				MissOrder_Chinese = StringAtOffset(ref offset), MissTitle_Chinese = StringAtOffset(ref offset), MissStory_Chinese = StringAtOffset(ref offset), MissDesc_Chinese = StringAtOffset(ref offset),
				MissClear1_Chinese = StringAtOffset(ref offset), MissClear2_Chinese = StringAtOffset(ref offset), MissClear3_Chinese = StringAtOffset(ref offset), MissClear4_Chinese = StringAtOffset(ref offset), MissClear5_Chinese = StringAtOffset(ref offset),
				MissOrder_Vietnamese = StringAtOffset(ref offset), MissTitle_Vietnamese = StringAtOffset(ref offset), MissStory_Vietnamese = StringAtOffset(ref offset), MissDesc_Vietnamese = StringAtOffset(ref offset),
				MissClear1_Vietnamese = StringAtOffset(ref offset), MissClear2_Vietnamese = StringAtOffset(ref offset), MissClear3_Vietnamese = StringAtOffset(ref offset), MissClear4_Vietnamese = StringAtOffset(ref offset), MissClear5_Vietnamese = StringAtOffset(ref offset),
				MissOrder_Hindi = StringAtOffset(ref offset), MissTitle_Hindi = StringAtOffset(ref offset), MissStory_Hindi = StringAtOffset(ref offset), MissDesc_Hindi = StringAtOffset(ref offset),
				MissClear1_Hindi = StringAtOffset(ref offset), MissClear2_Hindi = StringAtOffset(ref offset), MissClear3_Hindi = StringAtOffset(ref offset), MissClear4_Hindi = StringAtOffset(ref offset), MissClear5_Hindi = StringAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log ("++++ 힌디어 : " + mission_text[i].MissOrder_Hindi);
		}
		currentByteArr = null;
		text = null;
	}
	
	/// <summary>
	/// Mission order text in the current language, with the table loaded on first use. An idx below
	/// 0 or past the end of the table, or a language outside the switch, gives an empty string.
	/// </summary>
	public static string MissionText_MissOrder(int idx) {
		if(mission_text == null) {
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
		}

		if(-1 < idx && idx < mission_text.Length) {
			switch(language)
			{
			case Language.Korean		:	return mission_text[idx].MissOrder_Korean		;
			case Language.English		:	return mission_text[idx].MissOrder_English		;
			case Language.Spanish		:	return mission_text[idx].MissOrder_Spanish		;
			case Language.Portuguese	:	return mission_text[idx].MissOrder_Portuguese	;
			case Language.Russian		:	return mission_text[idx].MissOrder_Russian		;
			case Language.French		:	return mission_text[idx].MissOrder_French		;
			case Language.German		:	return mission_text[idx].MissOrder_German		;
			case Language.Italian		:	return mission_text[idx].MissOrder_Italian		;
			case Language.Turkish		:	return mission_text[idx].MissOrder_Turkish		;
			case Language.Indonesian  	:   return mission_text[idx].MissOrder_Taiwanese	;
			case Language.Japanese		:	return mission_text[idx].MissOrder_Japanese		;
			case Language.Temp			:	return mission_text[idx].MissOrder_Temp			;
			case Language.Chinese		:	return mission_text[idx].MissOrder_Chinese		;
			case Language.Vietnamese	:	return mission_text[idx].MissOrder_Vietnamese 	;
			case Language.Hindi			:	return mission_text[idx].MissOrder_Hindi 		;
			}
		}

		return string.Empty;
	}
	/// <summary>
	/// Title counterpart of MissionText_MissOrder, with the same lazy load and the same range rule.
	/// </summary>
	public static string MissionText_MissTitle(int idx) {
		if(mission_text == null) {
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
		}

		if(-1 < idx && idx < mission_text.Length) {
			switch(language)
			{
			case Language.Korean		:	return mission_text[idx].MissTitle_Korean		;
			case Language.English		:	return mission_text[idx].MissTitle_English		;
			case Language.Spanish		:	return mission_text[idx].MissTitle_Spanish		;
			case Language.Portuguese	:	return mission_text[idx].MissTitle_Portuguese	;
			case Language.Russian		:	return mission_text[idx].MissTitle_Russian		;
			case Language.French		:	return mission_text[idx].MissTitle_French		;
			case Language.German		:	return mission_text[idx].MissTitle_German		;
			case Language.Italian		:	return mission_text[idx].MissTitle_Italian		;
			case Language.Turkish		:	return mission_text[idx].MissTitle_Turkish		;
			case Language.Indonesian  	:   return mission_text[idx].MissTitle_Taiwanese	;
			case Language.Japanese		:	return mission_text[idx].MissTitle_Japanese		;
			case Language.Temp			:	return mission_text[idx].MissTitle_Temp			;
			case Language.Chinese		:	return mission_text[idx].MissTitle_Chinese		;
			case Language.Vietnamese	:	return mission_text[idx].MissTitle_Vietnamese 	;
			case Language.Hindi			:	return mission_text[idx].MissTitle_Hindi 		;
			}
		}
		
		return string.Empty;
	}
	/// <summary>
	/// Story text for the mission row. As in the other mission text getters, Indonesian reads the
	/// Taiwanese column.
	/// </summary>
	public static string MissionText_MissStory(int idx) {
		if(mission_text == null) {
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
		}

		if(-1 < idx && idx < mission_text.Length) {
			switch(language)
			{
			case Language.Korean		:	return mission_text[idx].MissStory_Korean		;
			case Language.English		:	return mission_text[idx].MissStory_English		;
			case Language.Spanish		:	return mission_text[idx].MissStory_Spanish		;
			case Language.Portuguese	:	return mission_text[idx].MissStory_Portuguese	;
			case Language.Russian		:	return mission_text[idx].MissStory_Russian		;
			case Language.French		:	return mission_text[idx].MissStory_French		;
			case Language.German		:	return mission_text[idx].MissStory_German		;
			case Language.Italian		:	return mission_text[idx].MissStory_Italian		;
			case Language.Turkish		:	return mission_text[idx].MissStory_Turkish		;
			case Language.Indonesian  	:   return mission_text[idx].MissStory_Taiwanese 	;
			case Language.Japanese		:	return mission_text[idx].MissStory_Japanese		;
			case Language.Temp			:	return mission_text[idx].MissStory_Temp			;
			case Language.Chinese		:	return mission_text[idx].MissStory_Chinese		;
			case Language.Vietnamese	:	return mission_text[idx].MissStory_Vietnamese 	;
			case Language.Hindi			:	return mission_text[idx].MissStory_Hindi 		;
			}
		}
		
		return string.Empty;		
	}
	/// <summary>
	/// Description text for the mission row. It returns an empty string for out-of-range rows
	/// instead of throwing.
	/// </summary>
	public static string MissionText_MissDesc(int idx) {
		if(mission_text == null) {
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
		}

		if(-1 < idx && idx < mission_text.Length) {
			switch(language)
			{
			case Language.Korean		:	return mission_text[idx].MissDesc_Korean		;
			case Language.English		:	return mission_text[idx].MissDesc_English		;
			case Language.Spanish		:	return mission_text[idx].MissDesc_Spanish		;
			case Language.Portuguese	:	return mission_text[idx].MissDesc_Portuguese	;
			case Language.Russian		:	return mission_text[idx].MissDesc_Russian		;
			case Language.French		:	return mission_text[idx].MissDesc_French		;
			case Language.German		:	return mission_text[idx].MissDesc_German		;
			case Language.Italian		:	return mission_text[idx].MissDesc_Italian		;
			case Language.Turkish		:	return mission_text[idx].MissDesc_Turkish		;
			case Language.Indonesian  	:   return mission_text[idx].MissDesc_Taiwanese 	;
			case Language.Japanese		:	return mission_text[idx].MissDesc_Japanese		;
			case Language.Temp			:	return mission_text[idx].MissDesc_Temp			;
			case Language.Chinese		:	return mission_text[idx].MissDesc_Chinese		;
			case Language.Vietnamese	:	return mission_text[idx].MissDesc_Vietnamese 	;
			case Language.Hindi			:	return mission_text[idx].MissDesc_Hindi 		;
			}
		}
		
		return string.Empty;	
	}
	/// <summary>
	/// First clear-condition line for the mission row; both bounds of idx are checked before the
	/// column is picked.
	/// </summary>
	public static string MissionText_MissClear1(int idx) {
		if(mission_text == null) {
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
		}

		if(-1 < idx && idx < mission_text.Length) {
			switch(language)
			{
			case Language.Korean		:	return mission_text[idx].MissClear1_Korean		;
			case Language.English		:	return mission_text[idx].MissClear1_English		;
			case Language.Spanish		:	return mission_text[idx].MissClear1_Spanish		;
			case Language.Portuguese	:	return mission_text[idx].MissClear1_Portuguese	;
			case Language.Russian		:	return mission_text[idx].MissClear1_Russian		;
			case Language.French		:	return mission_text[idx].MissClear1_French		;
			case Language.German		:	return mission_text[idx].MissClear1_German		;
			case Language.Italian		:	return mission_text[idx].MissClear1_Italian		;
			case Language.Turkish		:	return mission_text[idx].MissClear1_Turkish		;
			case Language.Indonesian  	:   return mission_text[idx].MissClear1_Taiwanese	;
			case Language.Japanese		:	return mission_text[idx].MissClear1_Japanese	;
			case Language.Temp			:	return mission_text[idx].MissClear1_Temp		;
			case Language.Chinese		:	return mission_text[idx].MissClear1_Chinese		;
			case Language.Vietnamese	:	return mission_text[idx].MissClear1_Vietnamese 	;
			case Language.Hindi			:	return mission_text[idx].MissClear1_Hindi 		;
			}
		}
		
		return string.Empty;		
	}
	/// <summary>
	/// Second clear-condition line, chosen by the same language switch as the first.
	/// </summary>
	public static string MissionText_MissClear2(int idx) {
		if(mission_text == null) {
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
		}

		if(-1 < idx && idx < mission_text.Length) {
			switch(language)
			{
			case Language.Korean		:	return mission_text[idx].MissClear2_Korean		;
			case Language.English		:	return mission_text[idx].MissClear2_English		;
			case Language.Spanish		:	return mission_text[idx].MissClear2_Spanish		;
			case Language.Portuguese	:	return mission_text[idx].MissClear2_Portuguese	;
			case Language.Russian		:	return mission_text[idx].MissClear2_Russian		;
			case Language.French		:	return mission_text[idx].MissClear2_French		;
			case Language.German		:	return mission_text[idx].MissClear2_German		;
			case Language.Italian		:	return mission_text[idx].MissClear2_Italian		;
			case Language.Turkish		:	return mission_text[idx].MissClear2_Turkish		;
			case Language.Indonesian  	:   return mission_text[idx].MissClear2_Taiwanese	;
			case Language.Japanese		:	return mission_text[idx].MissClear2_Japanese	;
			case Language.Temp			:	return mission_text[idx].MissClear2_Temp		;
			case Language.Chinese		:	return mission_text[idx].MissClear2_Chinese		;
			case Language.Vietnamese	:	return mission_text[idx].MissClear2_Vietnamese 	;
			case Language.Hindi			:	return mission_text[idx].MissClear2_Hindi 		;
			}
		}
		
		return string.Empty;	
	}
	/// <summary>
	/// Third clear-condition line. A language value that is not a member of the enum falls through
	/// to the empty string.
	/// </summary>
	public static string MissionText_MissClear3(int idx) {
		if(mission_text == null) {
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
		}

		if(-1 < idx && idx < mission_text.Length) {
			switch(language)
			{
			case Language.Korean		:	return mission_text[idx].MissClear3_Korean		;
			case Language.English		:	return mission_text[idx].MissClear3_English		;
			case Language.Spanish		:	return mission_text[idx].MissClear3_Spanish		;
			case Language.Portuguese	:	return mission_text[idx].MissClear3_Portuguese	;
			case Language.Russian		:	return mission_text[idx].MissClear3_Russian		;
			case Language.French		:	return mission_text[idx].MissClear3_French		;
			case Language.German		:	return mission_text[idx].MissClear3_German		;
			case Language.Italian		:	return mission_text[idx].MissClear3_Italian		;
			case Language.Turkish		:	return mission_text[idx].MissClear3_Turkish		;
			case Language.Indonesian  	:   return mission_text[idx].MissClear3_Taiwanese	;
			case Language.Japanese		:	return mission_text[idx].MissClear3_Japanese	;
			case Language.Temp			:	return mission_text[idx].MissClear3_Temp		;
			case Language.Chinese		:	return mission_text[idx].MissClear3_Chinese		;
			case Language.Vietnamese	:	return mission_text[idx].MissClear3_Vietnamese 	;
			case Language.Hindi			:	return mission_text[idx].MissClear3_Hindi 		;
			}
		}
		
		return string.Empty;	
	}
	/// <summary>
	/// Fourth clear-condition line. The table loads on first use if no earlier getter or LoadAll
	/// has loaded it.
	/// </summary>
	public static string MissionText_MissClear4(int idx) {
		if(mission_text == null) {
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
		}

		if(-1 < idx && idx < mission_text.Length) {
			switch(language)
			{
			case Language.Korean		:	return mission_text[idx].MissClear4_Korean		;
			case Language.English		:	return mission_text[idx].MissClear4_English		;
			case Language.Spanish		:	return mission_text[idx].MissClear4_Spanish		;
			case Language.Portuguese	:	return mission_text[idx].MissClear4_Portuguese	;
			case Language.Russian		:	return mission_text[idx].MissClear4_Russian		;
			case Language.French		:	return mission_text[idx].MissClear4_French		;
			case Language.German		:	return mission_text[idx].MissClear4_German		;
			case Language.Italian		:	return mission_text[idx].MissClear4_Italian		;
			case Language.Turkish		:	return mission_text[idx].MissClear4_Turkish		;
			case Language.Indonesian  	:   return mission_text[idx].MissClear4_Taiwanese	;
			case Language.Japanese		:	return mission_text[idx].MissClear4_Japanese	;
			case Language.Temp			:	return mission_text[idx].MissClear4_Temp		;
			case Language.Chinese		:	return mission_text[idx].MissClear4_Chinese		;
			case Language.Vietnamese	:	return mission_text[idx].MissClear4_Vietnamese 	;
			case Language.Hindi			:	return mission_text[idx].MissClear4_Hindi 		;
			}
		}
		
		return string.Empty;	
	}
	/// <summary>
	/// Fifth and last clear-condition line, with the same bounds and fallback as the other four.
	/// </summary>
	public static string MissionText_MissClear5(int idx) {
		if(mission_text == null) {
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
		}

		if(-1 < idx && idx < mission_text.Length) {
			switch(language)
			{
			case Language.Korean		:	return mission_text[idx].MissClear5_Korean		;
			case Language.English		:	return mission_text[idx].MissClear5_English		;
			case Language.Spanish		:	return mission_text[idx].MissClear5_Spanish		;
			case Language.Portuguese	:	return mission_text[idx].MissClear5_Portuguese	;
			case Language.Russian		:	return mission_text[idx].MissClear5_Russian		;
			case Language.French		:	return mission_text[idx].MissClear5_French		;
			case Language.German		:	return mission_text[idx].MissClear5_German		;
			case Language.Italian		:	return mission_text[idx].MissClear5_Italian		;
			case Language.Turkish		:	return mission_text[idx].MissClear5_Turkish		;
			case Language.Indonesian  	:   return mission_text[idx].MissClear5_Taiwanese	;
			case Language.Japanese		:	return mission_text[idx].MissClear5_Japanese	;
			case Language.Temp			:	return mission_text[idx].MissClear5_Temp		;
			case Language.Chinese		:	return mission_text[idx].MissClear5_Chinese		;
			case Language.Vietnamese	:	return mission_text[idx].MissClear5_Vietnamese 	;
			case Language.Hindi			:	return mission_text[idx].MissClear5_Hindi 		;
			}
		}
		
		return string.Empty;	
	}
	
	/// <summary>
	/// Consumable item record: shop and item type, recovery and service values, rewards and prices,
	/// then a name and a description per language column. PriceUSD is kept as text.
	/// </summary>
	public class Item_Consumable{
		public int Index;
		public short ShopType;
		public short ItemType;
		public short RecoveryRate;
		public int ServiceTime;
		public int Gold;
		public int Mmoney;
		public int BP;
		public int PriceGold;
		public int PriceM;
		public string PriceUSD;
		public int EffectIndex;
		public string ItemName_Korean;
		public string ItemDesc_Korean;
		public string ItemName_English;
		public string ItemDesc_English;
		public string ItemName_Spanish;
		public string ItemDesc_Spanish;
		public string ItemName_Portuguese;
		public string ItemDesc_Portuguese;
		public string ItemName_Russian;
		public string ItemDesc_Russian;
		public string ItemName_French;
		public string ItemDesc_French;
		public string ItemName_German;
		public string ItemDesc_German;
		public string ItemName_Italian;
		public string ItemDesc_Italian;
		public string ItemName_Turkish;
		public string ItemDesc_Turkish;
		public string ItemName_Taiwanese;
		public string ItemDesc_Taiwanese;
		public string ItemName_Japanese;
		public string ItemDesc_Japanese;
		public string ItemName_Temp;
		public string ItemDesc_Temp;
		public string ItemName_Chinese;
		public string ItemDesc_Chinese;
		public string ItemName_Vietnamese;
		public string ItemDesc_Vietnamese;
		public string ItemName_Hindi;
		public string ItemDesc_Hindi;
	}
	public static Item_Consumable[] item_consumable;

	/// <summary>
	/// Loads consumables with the shared pattern. This table is not loaded lazily, so LoadAll or a
	/// direct call has to run before the name and description getters are used.
	/// </summary>
	public static void LoadItemConsumable(TextAsset text)
	{
		if(item_consumable != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : item_consumable is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("item_consumable Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		item_consumable = new Item_Consumable[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			item_consumable[i] = new Item_Consumable{ Index = IntAtOffset(ref offset), ShopType = ShortAtOffset(ref offset), ItemType = ShortAtOffset(ref offset),
				RecoveryRate = ShortAtOffset(ref offset), ServiceTime = IntAtOffset(ref offset), Gold = IntAtOffset(ref offset), Mmoney = IntAtOffset(ref offset),
				BP = IntAtOffset(ref offset), PriceGold = IntAtOffset(ref offset), PriceM = IntAtOffset(ref offset), PriceUSD = StringAtOffset(ref offset),
				EffectIndex = IntAtOffset(ref offset),
				ItemName_Korean = StringAtOffset(ref offset), ItemDesc_Korean = StringAtOffset(ref offset),
				ItemName_English = StringAtOffset(ref offset), ItemDesc_English = StringAtOffset(ref offset),
				ItemName_Spanish = StringAtOffset(ref offset), ItemDesc_Spanish = StringAtOffset(ref offset),
				ItemName_Portuguese = StringAtOffset(ref offset), ItemDesc_Portuguese = StringAtOffset(ref offset),
				ItemName_Russian = StringAtOffset(ref offset), ItemDesc_Russian = StringAtOffset(ref offset),
				ItemName_French = StringAtOffset(ref offset), ItemDesc_French = StringAtOffset(ref offset),
				ItemName_German = StringAtOffset(ref offset), ItemDesc_German = StringAtOffset(ref offset),
				ItemName_Italian = StringAtOffset(ref offset), ItemDesc_Italian = StringAtOffset(ref offset),
				ItemName_Turkish = StringAtOffset(ref offset), ItemDesc_Turkish = StringAtOffset(ref offset),
				ItemName_Taiwanese = StringAtOffset(ref offset), ItemDesc_Taiwanese = StringAtOffset(ref offset),
				ItemName_Japanese = StringAtOffset(ref offset), ItemDesc_Japanese = StringAtOffset(ref offset),
				ItemName_Temp = StringAtOffset(ref offset), ItemDesc_Temp = StringAtOffset(ref offset),
				ItemName_Chinese = StringAtOffset(ref offset), ItemDesc_Chinese = StringAtOffset(ref offset),
				ItemName_Vietnamese = StringAtOffset(ref offset), ItemDesc_Vietnamese = StringAtOffset(ref offset),
				ItemName_Hindi = StringAtOffset(ref offset), ItemDesc_Hindi = StringAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log ("힌디어 : " + item_consumable[i].ItemDesc_Hindi);
		}
		currentByteArr = null;
		text = null;
	}

	/// <summary>
	/// Item name for the current language. The table must be loaded and idx must be valid, since
	/// there is no lazy load or range check here. A language outside the switch gives an empty
	/// string.
	/// </summary>
	public static string Item_Consumable_Name(int idx) {
		switch(language)
		{
		case Language.Korean		:	return item_consumable[idx].ItemName_Korean		;
		case Language.English		:	return item_consumable[idx].ItemName_English		;
		case Language.Spanish		:	return item_consumable[idx].ItemName_Spanish		;
		case Language.Portuguese	:	return item_consumable[idx].ItemName_Portuguese	;
		case Language.Russian		:	return item_consumable[idx].ItemName_Russian		;
		case Language.French		:	return item_consumable[idx].ItemName_French		;
		case Language.German		:	return item_consumable[idx].ItemName_German		;
		case Language.Italian		:	return item_consumable[idx].ItemName_Italian		;
		case Language.Turkish		:	return item_consumable[idx].ItemName_Turkish		;
		case Language.Indonesian  	:   return item_consumable[idx].ItemName_Taiwanese	;
		case Language.Japanese		:	return item_consumable[idx].ItemName_Japanese		;
		case Language.Temp			:	return item_consumable[idx].ItemName_Temp			;
		case Language.Chinese		:	return item_consumable[idx].ItemName_Chinese		;
		case Language.Vietnamese	:	return item_consumable[idx].ItemName_Vietnamese 	;
		case Language.Hindi			:	return item_consumable[idx].ItemName_Hindi 			;
		}
		return string.Empty;
	}
	/// <summary>
	/// Description counterpart of Item_Consumable_Name, with the same requirements on loading and
	/// idx.
	/// </summary>
	public static string Item_Consumable_Desc(int idx) {
		switch(language)
		{
		case Language.Korean		:	return item_consumable[idx].ItemDesc_Korean		;
		case Language.English		:	return item_consumable[idx].ItemDesc_English		;
		case Language.Spanish		:	return item_consumable[idx].ItemDesc_Spanish		;
		case Language.Portuguese	:	return item_consumable[idx].ItemDesc_Portuguese	;
		case Language.Russian		:	return item_consumable[idx].ItemDesc_Russian		;
		case Language.French		:	return item_consumable[idx].ItemDesc_French		;
		case Language.German		:	return item_consumable[idx].ItemDesc_German		;
		case Language.Italian		:	return item_consumable[idx].ItemDesc_Italian		;
		case Language.Turkish		:	return item_consumable[idx].ItemDesc_Turkish		;
		case Language.Indonesian  	:   return item_consumable[idx].ItemDesc_Taiwanese	;
		case Language.Japanese		:	return item_consumable[idx].ItemDesc_Japanese		;
		case Language.Temp			:	return item_consumable[idx].ItemDesc_Temp			;
		case Language.Chinese		:	return item_consumable[idx].ItemDesc_Chinese		;
		case Language.Vietnamese	:	return item_consumable[idx].ItemDesc_Vietnamese 	;
		case Language.Hindi			:	return item_consumable[idx].ItemDesc_Hindi 			;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Drop record with an index, a 2-byte Used value and a 4-byte Value.
	/// </summary>
	public class ItemDrop{
		public int Index;
		public short Used;
		public int Value;
	}
	public static ItemDrop[] itemDrop;

	/// <summary>
	/// Loads the three-field drop records. LoadAll does not call this method, so it runs only when
	/// called directly.
	/// </summary>
	public static void LoadItemDrop(TextAsset text)
	{
		if(itemDrop != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : ItemDrop is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("ItemDrop Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		itemDrop = new ItemDrop[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			itemDrop[i] = new ItemDrop{ Index = IntAtOffset(ref offset), Used = ShortAtOffset(ref offset), Value = IntAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (itemDrop[i].Index);
		}
		currentByteArr = null;
		text = null;
	}
	
	
	/// <summary>
	/// Drop box record. The loader fills Index and the raw string _ItemDropRate_Index.
	/// </summary>
	public class ItemDropBox{
		public int Index;
		public string _ItemDropRate_Index;
		public int[] ItemDropRate_Index = new int[10];
	}
	public static ItemDropBox[] itemDropBox;

	public static void LoadItemDropBox(TextAsset text)
	{
		if(itemDropBox != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : ItemDropBox is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("ItemDropBox Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		itemDropBox = new ItemDropBox[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			itemDropBox[i] = new ItemDropBox{ Index = IntAtOffset(ref offset), _ItemDropRate_Index = StringAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (itemDropBox[i]._ItemDropRate_Index);
		}
		currentByteArr = null;
		text = null;
	}
	
	
	/// <summary>
	/// Rate row linking an item index to a 2-byte rate value.
	/// </summary>
	public class ItemDropRate{
		public int Index;
		public int Item;
		public short Rate;
	}
	public static ItemDropRate[] itemDropRate;

	/// <summary>
	/// Loads drop rates with the shared pattern; LoadAll calls it right after LoadItemDropBox.
	/// </summary>
	public static void LoadItemDropRate(TextAsset text)
	{
		if(itemDropRate != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : ItemDropRate is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("ItemDropRate Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		itemDropRate = new ItemDropRate[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			itemDropRate[i] = new ItemDropRate{ Index = IntAtOffset(ref offset), Item = IntAtOffset(ref offset), Rate = ShortAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (itemDropRate[i].Index);
		}
		currentByteArr = null;
		text = null;
	}
	
	
	public class Map_Spot{
		public int Index;
	}
	public static Map_Spot[] map_spot;

	/// <summary>
	/// Loads map spot indices. Like LoadItemDrop and LoadWolrdCode, this sits outside LoadAll.
	/// </summary>
	public static void LoadMapSpot(TextAsset text)
	{
		if(map_spot != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : map_spot is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("map_spot Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		map_spot = new Map_Spot[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			map_spot[i] = new Map_Spot{ Index = IntAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (map_spot[i].Index);
		}
		currentByteArr = null;
		text = null;
	}
	
	
	/// <summary>
	/// Code and name pair, read as two length-prefixed strings per record.
	/// </summary>
	public class WolrdCode{
		public string code;
		public string name;
	}
	public static WolrdCode[] wolrdCode;

	public static void LoadWolrdCode(TextAsset text)
	{
		if(wolrdCode != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : WolrdCode is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("wolrdCode Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		wolrdCode = new WolrdCode[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			wolrdCode[i] = new WolrdCode{ code = StringAtOffset(ref offset), name = StringAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (wolrdCode[i].name);
		}
		currentByteArr = null;
		text = null;
	}
	
	
	/// <summary>
	/// One UI string per language column, addressed by row position in Text_UIGetText.
	/// </summary>
	public class Text_UI{
		public int Index;
		public string Korean;
		public string English;
		public string Spanish;
		public string Portuguese;
		public string Russian;
		public string French;
		public string German;
		public string Italian;
		public string Turkish;
		public string Taiwanese;
		public string Japanese;
		public string Temp;
		public string Chinese;
		public string Vietnamese;
		public string Hindi;
	}
	public static Text_UI[] text_ui;

	/// <summary>
	/// Loads the UI text table with the shared pattern: an Index followed by fifteen strings per
	/// record.
	/// </summary>
	public static void LoadTexUI(TextAsset text)
	{
		if(text_ui != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : Text_UI is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("Text_UI Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		text_ui = new Text_UI[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			text_ui[i] = new Text_UI{ Index = IntAtOffset(ref offset), Korean = StringAtOffset(ref offset), English = StringAtOffset(ref offset),
				Spanish = StringAtOffset(ref offset), Portuguese = StringAtOffset(ref offset), Russian = StringAtOffset(ref offset), French = StringAtOffset(ref offset),
				German = StringAtOffset(ref offset), Italian = StringAtOffset(ref offset), Turkish = StringAtOffset(ref offset), Taiwanese = StringAtOffset(ref offset),
				Japanese = StringAtOffset(ref offset), Temp = StringAtOffset(ref offset), Chinese = StringAtOffset(ref offset), Vietnamese = StringAtOffset(ref offset),
				Hindi = StringAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log ("Hindi : " + text_ui[i].Hindi);
		}
		currentByteArr = null;
		text = null;
	}

	/// <summary>
	/// UI text for the current language, with the table loaded on first use. Rows at or past the
	/// end give an empty string. Only the upper bound is checked, so idx must not be negative.
	/// </summary>
	public static string Text_UIGetText(int idx) {
		if(text_ui == null) {
			LoadTexUI(Resources.Load(PATH_TEXT_UI) as TextAsset);
		}

		if(text_ui.Length <= idx) {
			return string.Empty;
		}

		switch(language)
		{
		case Language.Korean		:	return text_ui[idx].Korean		;
		case Language.English		:	return text_ui[idx].English		;
		case Language.Spanish		:	return text_ui[idx].Spanish		;
		case Language.Portuguese	:	return text_ui[idx].Portuguese	;
		case Language.Russian		:	return text_ui[idx].Russian		;
		case Language.French		:	return text_ui[idx].French		;
		case Language.German		:	return text_ui[idx].German		;
		case Language.Italian		:	return text_ui[idx].Italian		;
		case Language.Turkish		:	return text_ui[idx].Turkish		;
		case Language.Indonesian 	:   return text_ui[idx].Taiwanese   ;
		case Language.Japanese		:	return text_ui[idx].Japanese	;
		case Language.Temp			:	return text_ui[idx].Temp		;
		case Language.Chinese		:	return text_ui[idx].Chinese		;
		case Language.Vietnamese	:	return text_ui[idx].Vietnamese 	;
		case Language.Hindi			:	return text_ui[idx].Hindi 		;
		default						:	return string.Empty;
		}
	}
	
	/// <summary>
	/// Message record. It is like Text_UI, with an extra 2-byte RType read between Index and the
	/// language strings.
	/// </summary>
	public class Text_Message{
		public int Index;
		public short RType;
		public string Korean;
		public string English;
		public string Spanish;
		public string Portuguese;
		public string Russian;
		public string French;
		public string German;
		public string Italian;
		public string Turkish;
		public string Taiwanese;
		public string Japanese;
		public string Temp;
		public string Chinese;
		public string Vietnamese;
		public string Hindi;
	}
	public static Text_Message[] text_message;

	/// <summary>
	/// Loads the message table; RType is read before the Korean column, so the string order is
	/// shifted by 2 bytes compared with Text_UI.
	/// </summary>
	public static void LoadTexMessage(TextAsset text)
	{
		if(text_message != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : text_message is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("text_message Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		text_message = new Text_Message[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			text_message[i] = new Text_Message{ Index = IntAtOffset(ref offset), RType = ShortAtOffset(ref offset), Korean = StringAtOffset(ref offset), English = StringAtOffset(ref offset),
				Spanish = StringAtOffset(ref offset), Portuguese = StringAtOffset(ref offset), Russian = StringAtOffset(ref offset), French = StringAtOffset(ref offset),
				German = StringAtOffset(ref offset), Italian = StringAtOffset(ref offset), Turkish = StringAtOffset(ref offset), Taiwanese = StringAtOffset(ref offset),
				Japanese = StringAtOffset(ref offset), Temp = StringAtOffset(ref offset), Chinese = StringAtOffset(ref offset), Vietnamese = StringAtOffset(ref offset),
				Hindi = StringAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log ("Hindi : " + text_message[i].Hindi);
		}
		currentByteArr = null;
		text = null;
	}

	/// <summary>
	/// Message text for the current language, with the table loaded on first use. Unlike
	/// Text_UIGetText, both a negative idx and an idx past the end give an empty string.
	/// </summary>
	public static string Text_MessageGetText(int idx) {
		if(text_message == null) {
			LoadTexMessage(Resources.Load(PATH_TEXT_MESSAGE) as TextAsset);
		}
		
		if(text_message.Length <= idx || idx < 0) {
			return string.Empty;
		}
		
		switch(language)
		{
		case Language.Korean		:	return text_message[idx].Korean		;
		case Language.English		:	return text_message[idx].English		;
		case Language.Spanish		:	return text_message[idx].Spanish		;
		case Language.Portuguese	:	return text_message[idx].Portuguese	;
		case Language.Russian		:	return text_message[idx].Russian		;
		case Language.French		:	return text_message[idx].French		;
		case Language.German		:	return text_message[idx].German		;
		case Language.Italian		:	return text_message[idx].Italian		;
		case Language.Turkish		:	return text_message[idx].Turkish		;
		case Language.Indonesian 	:   return text_message[idx].Taiwanese   ;
		case Language.Japanese		:	return text_message[idx].Japanese	;
		case Language.Temp			:	return text_message[idx].Temp		;
		case Language.Chinese		:	return text_message[idx].Chinese		;
		case Language.Vietnamese	:	return text_message[idx].Vietnamese 	;
		case Language.Hindi			:	return text_message[idx].Hindi 		;
		default						:	return string.Empty;
		}
	}
	
	/// <summary>
	/// Exchange shop entry. USD and Icon are strings, and MoneyType is a 2-byte field.
	/// </summary>
	public class Shop_Exchange{
		public int Index;
		public short MoneyType;
		public int ItemIndex;
		public string USD;
		public int Price_Gold;
		public string Icon;
	}
	public static Shop_Exchange[] shop_exchange;

	/// <summary>
	/// Loads the exchange shop entries with the shared pattern.
	/// </summary>
	public static void LoadShopExchange(TextAsset text)
	{
		if(shop_exchange != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : Shop_Exchange is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("Shop_Exchange Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		shop_exchange = new Shop_Exchange[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			shop_exchange[i] = new Shop_Exchange{ Index = IntAtOffset(ref offset), MoneyType = ShortAtOffset(ref offset), ItemIndex = IntAtOffset(ref offset),
				USD = StringAtOffset(ref offset), Price_Gold = IntAtOffset(ref offset), Icon = StringAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (shop_exchange[i].Icon);
		}
		currentByteArr = null;
		text = null;
	}
	
	
	/// <summary>
	/// Fighter shop entry linking a shop row to a fighter index, with gold and M prices and an
	/// enable condition.
	/// </summary>
	public class Shop_Fighter{
		public int Index;
		public short Group;
		public int FighterIndex;
		public int Price_Gold;
		public int Price_M;
		public int EnableCondition;
		public string Icon;
	}
	public static Shop_Fighter[] shop_fighter;

	/// <summary>
	/// Loads fighter shop entries; the Icon string comes last in each record.
	/// </summary>
	public static void LoadShopFighter(TextAsset text)
	{
		if(shop_fighter != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : Shop_Fighter is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("Shop_Fighter Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		shop_fighter = new Shop_Fighter[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			shop_fighter[i] = new Shop_Fighter{ Index = IntAtOffset(ref offset), Group = ShortAtOffset(ref offset), FighterIndex = IntAtOffset(ref offset),
				Price_Gold = IntAtOffset(ref offset), Price_M = IntAtOffset(ref offset), EnableCondition = IntAtOffset(ref offset), Icon = StringAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (shop_fighter[i].Index);
		}
		currentByteArr = null;
		text = null;
	}

	/// <summary>
	/// Battle zone shop entry. ItemIndex is a 2-byte field.
	/// </summary>
	public class Shop_BattleZone{
		public int Index;
		public short ItemIndex;
		public int Price_Gold;
		public int Price_M;
	}
	public static Shop_BattleZone[] shop_battleZone;

	/// <summary>
	/// Loads battle zone shop entries with the shared pattern.
	/// </summary>
	public static void LoadShopBattleZone(TextAsset text)
	{
		if(shop_battleZone != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : LoadShopBattleZone is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("shop_battleZone Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		shop_battleZone = new Shop_BattleZone[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			shop_battleZone[i] = new Shop_BattleZone{ Index = IntAtOffset(ref offset), ItemIndex = ShortAtOffset(ref offset),
				Price_Gold = IntAtOffset(ref offset), Price_M = IntAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (shop_battleZone[i].Index);
		}
		currentByteArr = null;
		text = null;
	}

	/// <summary>
	/// Level record. Exp_Bonus is stored in hundredths, so a stored 150 becomes 1.5.
	/// </summary>
	public class Level_Info{
		public int No;
		public int Exp;
		public float Exp_Bonus;
		public int M_Reward;
		public int G_Reward;
		public string Image;
	}
	
	public static Level_Info[] level_Info;

	/// <summary>
	/// Loads level rows from the Rank_Info resource; the log text uses the resource name rather
	/// than the array name.
	/// </summary>
	public static void LoadLevelInfo(TextAsset text)
	{
		if(level_Info != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : Rank_Info is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("Rank_Info Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		level_Info = new Level_Info[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			level_Info[i] = new Level_Info{ No = IntAtOffset(ref offset), Exp = IntAtOffset(ref offset), Exp_Bonus = IntAtOffset(ref offset) / 100f,
				M_Reward = IntAtOffset(ref offset), G_Reward = IntAtOffset(ref offset), Image = StringAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log ("Exp_Bonus : " + level_Info[i].Exp_Bonus);
		}
		currentByteArr = null;
		text = null;
	}

	/// <summary>
	/// Upgrade record in which every stored field is 2 bytes. The fire rates and the shield, magnet
	/// and speed times are milliseconds converted to seconds.
	/// </summary>
	public class Upgrade_Info{
		public short Index;
		public short HPValue;
		public short HPGoldCost;
		public short HPMMoneyCost;
		public short BulletAtk;
		public short BulletLoad;
		public float BulletFireRate;
		public short BulletGoldCost;
		public short BulletMMoneyCost;
		public short RocketAtk;
		public short RocketLoad;
		public float RocketFireRate;
		public short RocketGoldCost;
		public short RocketMMoneyCost;
		public short BombAtk;
		public short BombLoad;
		public float BombFireRate;
		public short BombGoldCost;
		public short BombMMoneyCost;
		public float SheildTime;
		public short SheildTimeGoldCost;
		public short SheildTimeMMoneyCost;
		public float MagnetTime;
		public short MagnetTimeGoldCost;
		public short MagnetTimeMMoneyCost;
		public float SpeedTime;
		public short SpeedTimeGoldCost;
		public short SpeedTimeMMoneyCost;
	}
	
	public static Upgrade_Info[] upgrade_Info;

	/// <summary>
	/// Loads upgrade rows. Index is read as a 2-byte value here, unlike the 4-byte Index of most
	/// other tables.
	/// </summary>
	public static void LoadUpgradeInfo(TextAsset text)
	{
		if(upgrade_Info != null) {
			if(Debug.isDebugBuild) Debug.Log ("TableMgr : Upgrade_Info is already loaded");
			return;
		}
		if(text) {
			if(Debug.isDebugBuild) Debug.Log (text.name);
		} else {
			Debug.Log ("Upgrade_Info Loading Error!!");
			return;
		}

		currentByteArr = Decrypt(text.bytes, KeyData());
		int offset = 0;
		short cnt = ByteToInt16(offset);
		offset += 2;
		upgrade_Info = new Upgrade_Info[cnt];
		for(int i=0; i<cnt; i++) {
			ShortAtOffset(ref offset);
			upgrade_Info[i] = new Upgrade_Info{ Index = ShortAtOffset(ref offset), HPValue = ShortAtOffset(ref offset), HPGoldCost = ShortAtOffset(ref offset), HPMMoneyCost = ShortAtOffset(ref offset),
				BulletAtk = ShortAtOffset(ref offset), BulletLoad = ShortAtOffset(ref offset), BulletFireRate = ShortAtOffset(ref offset) / 1000f,
				BulletGoldCost = ShortAtOffset(ref offset), BulletMMoneyCost = ShortAtOffset(ref offset),
				RocketAtk = ShortAtOffset(ref offset), RocketLoad = ShortAtOffset(ref offset), RocketFireRate = ShortAtOffset(ref offset) / 1000f,
				RocketGoldCost = ShortAtOffset(ref offset), RocketMMoneyCost = ShortAtOffset(ref offset),
				BombAtk = ShortAtOffset(ref offset), BombLoad = ShortAtOffset(ref offset), BombFireRate = ShortAtOffset(ref offset) / 1000f,
				BombGoldCost = ShortAtOffset(ref offset), BombMMoneyCost = ShortAtOffset(ref offset),
				SheildTime = ShortAtOffset(ref offset) / 1000f, SheildTimeGoldCost = ShortAtOffset(ref offset), SheildTimeMMoneyCost = ShortAtOffset(ref offset),
				MagnetTime = ShortAtOffset(ref offset) / 1000f, MagnetTimeGoldCost = ShortAtOffset(ref offset), MagnetTimeMMoneyCost = ShortAtOffset(ref offset),
				SpeedTime = ShortAtOffset(ref offset) / 1000f, SpeedTimeGoldCost = ShortAtOffset(ref offset), SpeedTimeMMoneyCost = ShortAtOffset(ref offset) };
			if(Debug.isDebugBuild) Debug.Log (upgrade_Info[i].Index);
		}
		currentByteArr = null;
		text = null;
	}

	/// <summary>
	/// Loads 17 of the tables in a fixed order; ItemDrop, Map_Spot and WolrdCode are left out. Each
	/// loader returns early when its array is already set, so tables loaded lazily before are
	/// skipped. A missing asset only logs, so loaded still becomes true while that table stays
	/// null.
	/// </summary>
	public static void LoadAll()
	{
		if(!loaded) {
			LoadFighter(Resources.Load(PATH_FIGHTER) as TextAsset);
			LoadFighterReinforce(Resources.Load(PATH_FIGHTER_REINFORCE) as TextAsset);
			LoadNPC(Resources.Load(PATH_NPC) as TextAsset);
			LoadNPCWeapon(Resources.Load(PATH_NPC_WEAPON) as TextAsset);
			LoadItemConsumable(Resources.Load(PATH_ITEM_CONSUMABLE) as TextAsset);
			LoadTexUI(Resources.Load(PATH_TEXT_UI) as TextAsset);
			LoadTexMessage(Resources.Load(PATH_TEXT_MESSAGE) as TextAsset);
			LoadShopExchange(Resources.Load(PATH_SHOP_EXCHANGE) as TextAsset);
			LoadShopFighter(Resources.Load(PATH_SHOP_FIGHTER) as TextAsset);
			LoadShopBattleZone(Resources.Load(PATH_SHOP_BATTLEZONE) as TextAsset);
			LoadLevelInfo(Resources.Load(PATH_LEVEL_INFO) as TextAsset);
			LoadUpgradeInfo(Resources.Load(PATH_UPGRADE_INFO) as TextAsset);
			LoadEpisode(Resources.Load(PATH_EPISODE) as TextAsset);
			LoadMission(Resources.Load(PATH_MISSION) as TextAsset);
			LoadMissionText(Resources.Load(PATH_MISSION_TEXT) as TextAsset);
			LoadItemDropBox(Resources.Load(PATH_ITEMDROPBOX) as TextAsset);
			LoadItemDropRate(Resources.Load(PATH_ITEMDROPRATE) as TextAsset);
			loaded = true;
		}
	}
	
	/// <summary>
	/// The enum starts at 1, so the 0 that PlayerPrefs returns for a missing key is not a member.
	/// The values are stored as ints in PlayerPrefs, so reordering the members changes the meaning
	/// of saved settings. Count marks the end of the list.
	/// </summary>
	public enum Language{
		Korean = 1,
		English,
		Spanish,
		Portuguese,
		Russian,
		French,
		German,
		Italian,
		Turkish,
		Indonesian,
		Japanese,
		Temp,
		Chinese,
		Vietnamese,
		Hindi,
		Count
	}
	
	// RESOURCE PATHs =====================================
	public static string PATH_FIGHTER				= "11_table/aFighter_Info";
	/// <summary>
	/// Paths are relative to a Resources folder and carry no file extension, as Resources.Load
	/// expects. The as-cast turns a missing or non-text asset into null, which each loader logs and
	/// skips.
	/// </summary>
	public static string PATH_FIGHTER_REINFORCE		= "11_table/aFighterReinforce_Info";
	public static string PATH_NPC					= "11_table/bNPC_Info";
	public static string PATH_NPC_WEAPON			= "11_table/bNPC_Weapon_Info";
	public static string PATH_EPISODE				= "11_table/Episode_Info";
	public static string PATH_MISSION				= "11_table/epMission_Info";
	public static string PATH_MISSION_TEXT			= "11_table/epMission_Text";
	public static string PATH_ITEM_CONSUMABLE		= "11_table/Item_Consumable_Info";
	public static string PATH_ITEMDROP				= "11_table/ItemDrop_Info";
	public static string PATH_ITEMDROPBOX			= "11_table/ItemDropBox_Info";
	public static string PATH_ITEMDROPRATE			= "11_table/ItemDropRate_Info";
	public static string PATH_MAP_SPOT				= "11_table/Map_Spot_Info";
	public static string PATH_WOLRD_CODE			= "11_table/zWolrdCode";
	public static string PATH_TEXT_UI				= "11_table/zText_UI";
	public static string PATH_TEXT_MESSAGE			= "11_table/zText_Message";
	public static string PATH_SHOP_EXCHANGE			= "11_table/Shop_Exchange_Info";
	public static string PATH_SHOP_FIGHTER			= "11_table/Shop_Fighter_Info";
	public static string PATH_SHOP_BATTLEZONE		= "11_table/Shop_BattleZone";
	public static string PATH_LEVEL_INFO			= "11_table/Rank_Info";
	public static string PATH_UPGRADE_INFO			= "11_table/Upgrade_Info";
	
	/// <summary>
	/// KeyData joins the four parts in the order 0 to 3. The UTF-8 bytes of the joined text become
	/// the AES key, so their total length must be 16, 24 or 32 bytes.
	/// </summary>
	public static string Key0()
	{
		return "REPLACE0";
	}
	
	public static string Key1()
	{
		return "REPLACE1";
	}
	
	public static string Key2()
	{
		return "REPLACE2";
	}
	
	public static string Key3()
	{
		return "REPLACE3";
	}
	
	
	/// <summary>
	/// Each AtOffset reader returns the value at offset and moves offset past it, so consecutive
	/// calls walk through a record. They read currentByteArr, which is set only during a table
	/// load.
	/// </summary>
	public static byte ByteAtOffset(ref int offset)
	{
		int start = offset;
		offset+=1;
		return currentByteArr[start];
	}
	
	/// <summary>
	/// Reads 2 bytes in little-endian order; the bytes 10 00 give 16.
	/// </summary>
	public static short ShortAtOffset(ref int offset)
	{
		int start = offset;
		offset+=2;
		
		return ByteToInt16(start);
	}
	
	/// <summary>
	/// Reads 4 bytes in little-endian order; the bytes E8 03 00 00 give 1000.
	/// </summary>
	public static int IntAtOffset(ref int offset)
	{
		int start = offset;
		offset+=4;
		
		return ByteToInt32(start);
	}
	
	/// <summary>
	/// Reads 8 bytes from the table buffer and advances offset by 8.
	/// </summary>
	public static long LongAtOffset(ref int offset)
	{
		int start = offset;
		offset+=8;
		
		return ByteToInt64(start);
	}
	
	/// <summary>
	/// The same 8-byte read, but from saveData; LoadForDecrypt uses it for the counters.
	/// </summary>
	public static long LongAtOffsetSaveData(ref int offset)
	{
		int start = offset;
		offset+=8;
		
		return ByteToInt64SaveData(start);
	}
	
	/// <summary>
	/// A string is a 2-byte byte count followed by that many UTF-8 bytes, and offset moves by 2 +
	/// len. For example, a length of 5 at offset 10 reads bytes 12 to 16 and leaves offset at 17.
	/// </summary>
	public static string StringAtOffset(ref int offset)
	{
		short len = ByteToInt16(offset);
		offset+=2;
		
		int start = offset;
		offset+=len;
		
		
		return BytesToStr(start, len);
	}
	
	/// <summary>
	/// Uses ASCII, unlike the UTF-8 field, so each character above 0x7F becomes '?'.
	/// </summary>
	public static byte[] StrToBytes(string str)
	{
		ASCIIEncoding encoding = new System.Text.ASCIIEncoding();	
		return encoding.GetBytes(str);
	}
	
	/// <summary>
	/// ASCII decoding, so each byte above 0x7F becomes '?' in the result.
	/// </summary>
	public static string BytesToStr(byte[] byteArray)
	{
		ASCIIEncoding encoding = new System.Text.ASCIIEncoding();	
		return encoding.GetString(byteArray);
	}
	
	/// <summary>
	/// UTF-8 decode of len bytes of the table buffer starting at offset. StringAtOffset calls it
	/// after reading the length.
	/// </summary>
	public static string BytesToStr(int offset, int len)
	{
		return encoding.GetString(currentByteArr, offset, len);
	}
	
	/// <summary>
	/// Assembles 8 little-endian bytes into a long. Each byte is masked and widened to long before
	/// the shift, so the shifts past 31 bits act on a 64-bit value.
	/// </summary>
	public static long ByteToInt64(int idx)
	{
		return ( currentByteArr[idx]   &0xFF		) |
			   ( (long)(currentByteArr[idx+1]&0xFF)<<8	) |
			   ( (long)(currentByteArr[idx+2]&0xFF)<<16	) |
			   ( (long)(currentByteArr[idx+3]&0xFF)<<24	) |
			   ( (long)(currentByteArr[idx+4]&0xFF)<<32	) |
			   ( (long)(currentByteArr[idx+5]&0xFF)<<40	) |
			   ( (long)(currentByteArr[idx+6]&0xFF)<<48	) |
			   ( (long)(currentByteArr[idx+7]&0xFF)<<56	);
	}

	/// <summary>
	/// The same assembly over saveData; it is the reading counterpart of Int64ToByteSaveData.
	/// </summary>
	public static long ByteToInt64SaveData(int idx)
	{
		return ( saveData[idx]   &0xFF		) |
				( (long)(saveData[idx+1]&0xFF)<<8	) |
				( (long)(saveData[idx+2]&0xFF)<<16	) |
				( (long)(saveData[idx+3]&0xFF)<<24	) |
				( (long)(saveData[idx+4]&0xFF)<<32	) |
				( (long)(saveData[idx+5]&0xFF)<<40	) |
				( (long)(saveData[idx+6]&0xFF)<<48	) |
				( (long)(saveData[idx+7]&0xFF)<<56	);
	}
	
	/// <summary>
	/// Writes src into currentByteArr at idx in little-endian order and advances idx by 8.
	/// </summary>
	public static void Int64ToByte(long src, ref int idx)
	{
		currentByteArr[idx  ]	= (byte)((0xFFL		) & src);          				//			0x 12 34 56 78 1F 2f 7F FF   =>  0x FF
		currentByteArr[idx+1]	= (byte)((src>>8	) & 0xFFL);            			//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 7F
		currentByteArr[idx+2]	= (byte)((src>>16	) & 0xFFL);           			//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 2F
		currentByteArr[idx+3]	= (byte)((src>>24	) & 0xFFL);           			//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 1F
		currentByteArr[idx+4]	= (byte)((src>>32	) & 0xFFL);                   	//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 78
		currentByteArr[idx+5]	= (byte)((src>>40	) & 0xFFL);                   	//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 56
		currentByteArr[idx+6]	= (byte)((src>>48	) & 0xFFL);                   	//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 34
		currentByteArr[idx+7]	= (byte)((src>>56	) & 0xFFL);                   	//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 12
		idx+=8;
	}

	/// <summary>
	/// Save-buffer counterpart of Int64ToByte, used by SaveForEncrypt. A negative value such as -1
	/// writes eight 0xFF bytes and reads back as -1.
	/// </summary>
	public static void Int64ToByteSaveData(long src, ref int idx)
	{
		saveData[idx  ]	= (byte)((0xFFL		) & src);          				//			0x 12 34 56 78 1F 2f 7F FF   =>  0x FF
		saveData[idx+1]	= (byte)((src>>8	) & 0xFFL);            			//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 7F
		saveData[idx+2]	= (byte)((src>>16	) & 0xFFL);           			//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 2F
		saveData[idx+3]	= (byte)((src>>24	) & 0xFFL);           			//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 1F
		saveData[idx+4]	= (byte)((src>>32	) & 0xFFL);                   	//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 78
		saveData[idx+5]	= (byte)((src>>40	) & 0xFFL);                   	//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 56
		saveData[idx+6]	= (byte)((src>>48	) & 0xFFL);                   	//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 34
		saveData[idx+7]	= (byte)((src>>56	) & 0xFFL);                   	//			0x 12 34 56 78 1F 2f 7F FF   =>  0x 12
		idx+=8;
	}
	
	/// <summary>
	/// Four bytes in little-endian order into an int. A top byte of 0x80 or more gives a negative
	/// result, because the last shift lands in the sign bit.
	/// </summary>
	static public int ByteToInt32(int idx)
	{
		return   ( currentByteArr[idx  ] &0xFF  )  |     //  0x12 34 56 78    =>      0x 00 00 00 78
				( (currentByteArr[idx+1] &0xFF) << 8 )   |     //  0x12 34 56 78    =>      0x 00 00 56 00
				( (currentByteArr[idx+2] &0xFF) << 16 )  |     //  0x12 34 56 78    =>      0x 00 34 00 00
				( (currentByteArr[idx+3] &0xFF) << 24 );       //  0x12 34 56 78    =>      0x 12 00 00 00
	}
	
	/// <summary>
	/// Writes src into currentByteArr in little-endian order and advances idx by 4.
	/// </summary>
	public static void Int32ToByte(int src, ref int idx)
	{
		currentByteArr[idx  ]	= (byte)((0xFF) & src);          	  //	0x12 34 56 78    =>  0x 78
		currentByteArr[idx+1]	= (byte)((src>>8) & 0xFF);            //	0x12 34 56 78    =>  0x 56
		currentByteArr[idx+2]	= (byte)((src>>16) & 0xFF);           //	0x12 34 56 78    =>  0x 34
		currentByteArr[idx+3]	= (byte)((src>>24) & 0xFF);           //	0x12 34 56 78    =>  0x 12
		idx+=4;
	}
	
	/// <summary>
	/// The cast to short keeps the sign, so the bytes FF FF give -1. The table record counts are
	/// read with this method.
	/// </summary>
	public static short ByteToInt16(int idx)
	{
		return 	(short)(
				  ( currentByteArr[idx  ] &0xFF  )  		|     //  0x12 34    =>   0x 34
				( (currentByteArr[idx+1] &0xFF) << 8 )   );      //  0x12 34    =>   0x 12
	}
	
	
	/// <summary>
	/// Writes src into currentByteArr in little-endian order and advances idx by 2.
	/// </summary>
	public static void Int16ToByte(short src, ref int idx)
	{
		currentByteArr[idx  ]	= (byte)((0xFF) & src);          	  //	0x12 34    =>  0x 34
		currentByteArr[idx+1]	= (byte)((src>>8) & 0xFF);            //	0x12 34    =>  0x 12
		idx+=2;
	}
	
	
	/// <summary>
	/// Joined key for the table files and the local save. The server helpers use KeyDataServer
	/// instead.
	/// </summary>
	public static string KeyData()
	{
		return (Key0()+Key1()+Key2()+Key3());
	}

	/// <summary>
	/// Key for the hex-wrapped server text, used by ClientToServerEncrypt and
	/// ServerToClientDecrypt.
	/// </summary>
	public static string KeyDataServer()
	{
		return "REPLACE_SERVER16";
	}

	
	/// <summary>
	/// AES (Rijndael with its default 128-bit block) in ECB mode with PKCS7 padding. Each 16-byte
	/// block is encrypted on its own with no IV. The output is the input length rounded up to the
	/// next multiple of 16, with a full extra block when the input is already aligned, as in 3072
	/// to 3088.
	/// </summary>
	public static byte[] Encrypt(byte[] toEncrypt, string key)
	{
		byte[] InputBuffer = encoding.GetBytes(key);

		RijndaelManaged rijndael = new RijndaelManaged();
		rijndael.Key = InputBuffer;
		rijndael.Mode = CipherMode.ECB;
		rijndael.Padding = PaddingMode.PKCS7;

		ICryptoTransform encryptor = rijndael.CreateEncryptor();
		byte[] encryptBytes = encryptor.TransformFinalBlock(toEncrypt, 0, toEncrypt.Length);

		return encryptBytes;
	}
	
	/// <summary>
	/// Reverses Encrypt with the same settings. TransformFinalBlock throws a CryptographicException
	/// when the padding does not check out, such as with a wrong key or a truncated file. The local
	/// named currentByteArr shadows the static field; the loaders store the result in the static
	/// themselves.
	/// </summary>
	public static byte[] Decrypt(byte[] toDecrypt, string key)
	{
		byte[] InputBuffer = encoding.GetBytes(key);

		RijndaelManaged rijndael = new RijndaelManaged();
		rijndael.Key = InputBuffer;
		rijndael.Mode = CipherMode.ECB;
		rijndael.Padding = PaddingMode.PKCS7;
		ICryptoTransform decryptor = rijndael.CreateDecryptor();
		byte[] currentByteArr = decryptor.TransformFinalBlock(toDecrypt, 0, toDecrypt.Length);

		return currentByteArr;
	}

	/// <summary>
	/// Encrypts the UTF-8 bytes of the text with the server key and returns lowercase hex, two
	/// digits per byte. For example, a 5-byte input pads to 16 bytes and gives 32 hex characters.
	/// </summary>
	public static string ClientToServerEncrypt(string toEncrypt)
	{
		byte[] InputBuffer = encoding.GetBytes(KeyDataServer());
		byte[] Src = encoding.GetBytes(toEncrypt);
		
		RijndaelManaged rijndael = new RijndaelManaged();
		rijndael.Key = InputBuffer;
		rijndael.Mode = CipherMode.ECB;
		rijndael.Padding = PaddingMode.PKCS7;
		ICryptoTransform encryptor = rijndael.CreateEncryptor();
		byte[] encryptBytes = encryptor.TransformFinalBlock(Src, 0, Src.Length);
		
		string EncryptedHex = string.Empty;
		for (int i =0 ; i < encryptBytes.Length ; i++)
		{
			// Round-trips the byte through its decimal text to a uint, so {0:x2} prints it as two
			// hex digits; for example, 10 becomes "0a".
			EncryptedHex += string.Format("{0:x2}", Convert.ToUInt32(encryptBytes[i].ToString()));
		}
		
		return EncryptedHex;
	}
	
	/// <summary>
	/// Parses the hex pairs back to bytes, decrypts them with the server key and decodes the result
	/// as UTF-8. An odd length only logs: the division by 2 drops the last character and parsing
	/// carries on.
	/// </summary>
	public static string ServerToClientDecrypt(string hexString)
	{
		byte[] InputBuffer = encoding.GetBytes(KeyDataServer());
		
		if (hexString.Length % 2 != 0)
		{
			Debug.Log("Convert Hex String Error!!");
		}
		byte[] Src = new byte[hexString.Length / 2];
		for (int i = 0; i < Src.Length; i++)
		{
			string temp = hexString.Substring(i * 2, 2);
			// Byte.Parse with HexNumber accepts upper or lower case and throws a FormatException
			// on a pair that is not hex.
			Src[i] = Byte.Parse( temp, NumberStyles.HexNumber, CultureInfo.InvariantCulture.NumberFormat);
		}
		
		RijndaelManaged rijndael = new RijndaelManaged();
		rijndael.Key = InputBuffer;
		rijndael.Mode = CipherMode.ECB;
		rijndael.Padding = PaddingMode.PKCS7;
		ICryptoTransform decryptor = rijndael.CreateDecryptor();
		byte[] decryptBytes = decryptor.TransformFinalBlock(Src, 0, Src.Length);
		
		return encoding.GetString(decryptBytes);
	}
	
	/// <summary>
	/// Writes each character's code as at least two lowercase hex digits, so "AB" gives "4142". A
	/// character above 0xFF produces more than two digits, so the output only splits back into
	/// pairs cleanly for codes up to 0xFF.
	/// </summary>
	public static string ConvertStringToHex(string asciiString)
	{
		string hex = string.Empty;
		foreach (char c in asciiString)
		{
			int tmp = c;
			hex += string.Format("{0:x2}", Convert.ToUInt32(tmp.ToString()));
		}
		return hex;
	}
	
	/// <summary>
	/// Takes two hex digits at a time as one character code, so "4142" gives "AB". Convert.ToUInt32
	/// with base 16 throws on non-hex digits, and an odd-length input fails on the last single
	/// digit when Substring asks for two characters.
	/// </summary>
	public static string ConvertHexToString(string HexValue)
	{
		string StrValue = "";
		while (HexValue.Length > 0)
		{
			StrValue += System.Convert.ToChar(System.Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();
			HexValue = HexValue.Substring(2, HexValue.Length - 2);
		}
		return StrValue;
	}
}
