using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The mission-info panel: lists the missions of the chosen episode (EpisodeCtl.missionIdx) at the
/// chosen difficulty, each with its lock or complete mark from the save, and keeps the row to play
/// in mSelectIdx.
/// </summary>
public class MissionInfoCtl : MonoBehaviour
{
	/// <summary>
	/// A mission's byte in the save. Lock must be 0, since a new save is all zeros.
	/// </summary>
	public enum STATE
	{
		Lock = 0,
		Current = 1,
		Complete = 2,
	}

	/// <summary>
	/// Missions per difficulty in the save, as TableMgr.SaveCheckResult lays them out.
	/// </summary>
	private const int MISSION_MAX = 12;

	public static int mSelectIdx = 0;

	/// <summary>
	/// One entry per row: the mission title, the lock mark and the complete mark.
	/// </summary>
	public UILabel[] titles;
	public GameObject[] locks;
	public GameObject[] completes;

	void Awake()
	{
		TagMgr.MissionInfoCtl = this;
	}

	// EpisodeCtl fills the list before the panel is first shown (and this registered): fill it
	// each time it is shown.
	void OnEnable()
	{
		UpdateMission();
	}

	/// <summary>
	/// The saved state of a row at the current episode and difficulty, from the save of the
	/// fighter's group (the same bytes SaveCheckResult writes).
	/// </summary>
	STATE GetState(int row)
	{
		byte[] save = EpisodeCtl.GetGroup() == 1 ? Constant.Instance.saveData1 : Constant.Instance.saveData2;
		int idx = 20 + (EpisodeCtl.selectIdx * MISSION_MAX * 3) + (MISSION_MAX * DifficultyBtn.DifficultyLevel) + row;
		return (STATE)save[idx];
	}

	public void UpdateMission()
	{
		for (int i = 0; i < titles.Length; i++)
		{
			bool isMission = i < MISSION_MAX && EpisodeCtl.missionIdx[i] != -1;
			titles[i].gameObject.SetActive(isMission);
			if (!isMission)
			{
				continue;
			}

			// The difficulty variant follows its base mission, as in EpisodeCtl.CurrentMissionIdx.
			int n = EpisodeCtl.missionIdx[i] + DifficultyBtn.DifficultyLevel;
			if (n > TableMgr.mission.Length - 1)
			{
				n = TableMgr.mission.Length - 1;
			}
			titles[i].text = TableMgr.MissionText_MissTitle(TableMgr.mission[n].Mission_Text);

			STATE state = GetState(i);
			locks[i].SetActive(state == STATE.Lock);
			completes[i].SetActive(state == STATE.Complete);
		}

		// A locked row cannot be played: the choice moves to the last open row.
		if (GetState(mSelectIdx) == STATE.Lock)
		{
			for (int i = 0; i < MISSION_MAX && EpisodeCtl.missionIdx[i] != -1; i++)
			{
				if (GetState(i) != STATE.Lock)
				{
					mSelectIdx = i;
				}
			}
		}
	}

	/// <summary>
	/// The player picks a row (its number, as the row's button sends it); locked or empty rows
	/// are ignored.
	/// </summary>
	public void Select(string rowNo)
	{
		int row = int.Parse(rowNo);
		if (row > -1 && row < MISSION_MAX && EpisodeCtl.missionIdx[row] != -1 && GetState(row) != STATE.Lock)
		{
			mSelectIdx = row;
		}
	}
}
