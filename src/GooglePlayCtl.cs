/*
 * Wraps Google Play Games sign-in, the leaderboard and the achievements behind three button
 * handlers and one static reporting method. Each button handler first checks the connection and
 * shows popup 23 when offline. When the player is signed out, it starts sign-in and returns, so
 * the player must press again after the callback succeeds. A sign-in that succeeds from a button
 * stores 2 under the "authenticated" PlayerPrefs key, and Start reads that key on later launches
 * to sign in without a press. CheckGoogleAchievement is static and reports only while the local
 * user is signed in.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using AssemblyCSharp;

public class GooglePlayCtl : MonoBehaviour {

	// 업적 
	static string achievement_starpoaint_5000 			= "ACHIEVEMENT_ID_STARPOINT_5000";
	static string achievement_starpoaint_50000 			= "ACHIEVEMENT_ID_STARPOINT_50000";
	static string achievement_starpoaint_100000			= "ACHIEVEMENT_ID_STARPOINT_100000";
	static string achievement_planes_destroy__fresher 	= "ACHIEVEMENT_ID_PLANES_DESTROY_FRESHER";
	static string achievement_planes_destroy__commonness= "ACHIEVEMENT_ID_PLANES_DESTROY_COMMONNESS";
	static string achievement_planes_destroy__practiced = "ACHIEVEMENT_ID_PLANES_DESTROY_PRACTICED";
	static string achievement_planes_destroy__expert 	= "ACHIEVEMENT_ID_PLANES_DESTROY_EXPERT";
	static string achievement_planes_destroy__artisan 	= "ACHIEVEMENT_ID_PLANES_DESTROY_ARTISAN";
	static string achievement_planes_destroy__master 	= "ACHIEVEMENT_ID_PLANES_DESTROY_MASTER";

	// 리더보드
	static string leaderboard_world_ranking 			= "LEADERBOARD_ID_WORLD_RANKING";

	/// <summary>
	/// Because this is static, the open or closed state of the two sub-buttons is shared by every
	/// instance. GooglePlayBtn flips it, while sign-in from the other two handlers forces it to
	/// true without changing which buttons are visible.
	/// </summary>
	public static bool isOnOff = false;
	public GameObject googlePlayBtn;
	public GameObject googleLeaderboardBtn;
	public GameObject googleAchievementBtn;

	/// <summary>
	/// The sign-in button is always shown here; the leaderboard and achievement buttons keep their
	/// scene state until GooglePlayBtn toggles them.
	/// </summary>
	void Awake() {
		googlePlayBtn.SetActive( true );
	}
	
	// Use this for initialization
	void Start () {
		// GetInt returns 0 when the key is missing, so silent sign-in is tried only on a device
		// where a button sign-in once succeeded and stored 2.
		int authenticated = PlayerPrefs.GetInt ("authenticated");
		if (authenticated == 2) {	// 로그인 한적이 있다
			if (!Social.localUser.authenticated) {
				Social.localUser.Authenticate ((bool success) => {
					if (success) {
						// The nick is replaced by the platform user name only while it still
						// equals the literal checked here, so a nick set elsewhere is kept.
						if(Constant.Instance.userNick.Equals("iOS.noname")) {
							Constant.Instance.userNick = Social.localUser.userName;
						}
					}
					else {
					}
				});
			}
		}
	}
	
	public void GooglePlayBtn() {
		Constant.Instance.CheckConnect ();
		if (Constant.Instance.isConnect)
		{
			// Sign-in is asynchronous: this press only starts it and returns, and the toggle
			// happens on the next press after the callback succeeded.
			if( !Social.localUser.authenticated) {
				Social.localUser.Authenticate ((bool success) => {
					if (success) {
						PlayerPrefs.SetInt ("authenticated", 2); 
						PlayerPrefs.Save ();
					}
					else {
					}
				});
				return;
			}
			// Example: isOnOff is false, so the first signed-in press shows both sub-buttons and
			// the second press hides them again.
			isOnOff = !isOnOff;
			googleLeaderboardBtn.SetActive( isOnOff );
			googleAchievementBtn.SetActive( isOnOff );
		}
		else {
			TagMgr.MainUIMgr.CreatePopup(23);
		}
	}

	public void GoogleLeaderboardBtn() {
		Constant.Instance.CheckConnect ();
		if (Constant.Instance.isConnect) {
			if (!Social.localUser.authenticated) {
				Social.localUser.Authenticate ((bool success) => {
					if (success) {
						PlayerPrefs.SetInt ("authenticated", 2); 
						PlayerPrefs.Save ();
						isOnOff = true;
					}
					else {
					}
				});
				return;
			}

			if( Social.localUser.authenticated ) {
				// The leaderboard UI opens inside the callback whether or not the upload
				// succeeded, so the board appears only after the report attempt finishes.
				Social.ReportScore(Constant.Instance.userBP, leaderboard_world_ranking, (bool success) => {
					((PlayGamesPlatform) Social.Active).ShowLeaderboardUI( leaderboard_world_ranking );
				});
			}
			else {
				Debug.Log ("GoogleLeaderboardBtn Not!");
			}
		}
		else {
			TagMgr.MainUIMgr.CreatePopup(23);
		}
	}
	
	public void GoogleAchievementBtn() {
		Constant.Instance.CheckConnect ();
		if (Constant.Instance.isConnect) {
			if (!Social.localUser.authenticated) {
				Social.localUser.Authenticate ((bool success) => {
					if (success) {
						PlayerPrefs.SetInt ("authenticated", 2); 
						PlayerPrefs.Save ();
						isOnOff = true;
					}
					else {
					}
				});
				return;
			}

			if( Social.localUser.authenticated ) {
				Social.ShowAchievementsUI();
			}
			else {
				Debug.Log ("GoogleAchievementBtn Not!");
			}
		}
		else {
			TagMgr.MainUIMgr.CreatePopup(23);
		}
	}

	/// <summary>
	/// Reports the score and every achievement whose threshold is met. It does nothing while signed
	/// out. Each crossed threshold is sent again on every call, with progress equal to that
	/// threshold, and at least 100 (a percentage: less does not unlock).
	/// </summary>
	public static void CheckGoogleAchievement() {
		if (Social.localUser.authenticated) {

			// 리더보드
			Social.ReportScore (Constant.Instance.userBP, leaderboard_world_ranking, (bool success) => {
			});

			// 업적
			if (Constant.Instance.userBP >= 5000) {
				Social.ReportProgress (achievement_starpoaint_5000, 5000f, (bool success) => {
				});
			}
			if (Constant.Instance.userBP >= 50000) {
				Social.ReportProgress (achievement_starpoaint_50000, 50000f, (bool success) => {
				});
			}
			if (Constant.Instance.userBP >= 100000) {
				Social.ReportProgress (achievement_starpoaint_100000, 100000f, (bool success) => {
				});
			}
			
			// The kill tiers use the same >= checks, so every lower tier is sent too; 320
			// destroyed aircraft sends the fresher tier with 100 and the commonness tier with 300.
			if (NPCMgr.AircraftsDestroyed >= 50) {
				Social.ReportProgress (achievement_planes_destroy__fresher, 100f, (bool success) => {
				});
			}
			if (NPCMgr.AircraftsDestroyed >= 300) {
				Social.ReportProgress (achievement_planes_destroy__commonness, 300f, (bool success) => {
				});
			}
			if (NPCMgr.AircraftsDestroyed >= 500) {
				Social.ReportProgress (achievement_planes_destroy__practiced, 500f, (bool success) => {
				});
			}
			if (NPCMgr.AircraftsDestroyed >= 1000) {
				Social.ReportProgress (achievement_planes_destroy__expert, 1000f, (bool success) => {
				});
			}
			if (NPCMgr.AircraftsDestroyed >= 5000) {
				Social.ReportProgress (achievement_planes_destroy__artisan, 5000f, (bool success) => {
				});
			}
			if (NPCMgr.AircraftsDestroyed >= 10000) {
				Social.ReportProgress (achievement_planes_destroy__master, 10000f, (bool success) => {
				});
			}
		}
	}

}
