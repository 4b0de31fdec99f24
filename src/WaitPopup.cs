using UnityEngine;

/// <summary>
/// Wait popup that spins a loading bar. The static state is shared by every instance and records
/// what the wait is for.
/// </summary>
public class WaitPopup : MonoBehaviour 
{
	
	public enum STATE
	{
		None = -1,
		Gold = 0,
		MMoney = 1,
		Airplane = 2,
		Profile = 3,
		GoogleCloudUpload = 4,
		GoogleCloudDownload = 5,
		MyRank = 6,
		AllRank = 7,
		NationRank = 8,
		NationMyRank = 9,
		CampChoice = 10,
		Exit = 11,
		AddFreeGold = 12,
		CustomMissionStart = 13,
		OK = 14,
		GoogleLeaderboard = 15,
		GoogleAchievement = 16,
		GoogleUpdate = 17,
		Share = 18,
		InGame = 19,
		DateOut = 20,
		restartGold = 21,
		Cnt,
	}
	public static STATE state = STATE.None;
	public int idx = 0;

	public Transform loadingBar;
	private float m_fElapsedTimer = 0.0f;

	public UILabel text;
	
	public Texture iOS;
	public UITexture texture;
		
	void Start () 
	{
	}
	
	void LateUpdate () 
	{
		// The angle grows by 2 degrees each frame, so the spin is tied to frame rate rather than
		// time.
		m_fElapsedTimer += 2f;
		loadingBar.transform.localRotation = Quaternion.Euler( 0.0f, 0.0f, m_fElapsedTimer );
	}
}
