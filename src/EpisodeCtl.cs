/*
 * Holds the static mission selection for the chosen episode. SetMissionUpdate fills missionIdx
 * with that episode's difficulty-0 mission rows, and CurrentMissionIdx turns the selected slot
 * plus the chosen difficulty into a mission table row. The fighter group decides which block of
 * the episode table is used.
 */
using UnityEngine;

public class EpisodeCtl : MonoBehaviour {

	/// <summary>
	/// An episode's byte in the save, as EpisodeOnClick shows it: 0 locked, 1 open, 2 silver, 3
	/// gold. AD (the next episode opened) must equal Current and Main must equal IsMission, for
	/// SaveCheckResult promotes only from Current and from Main.
	/// </summary>
	public enum STATE
	{
		Lock = 0,
		Current = 1,
		AD = 1,
		IsMission = 2,
		Main = 2,
		MainMission = 3,
		Clear = 3,
	}

	/// <summary>
	/// Mission table rows by slot, with -1 marking an unused slot, so one episode can list at most
	/// 100 difficulty-0 missions.
	/// </summary>
	public static int[] missionIdx = new int[100];

	public GameObject[] episodes;

	public static int selectIdx = 0;
	
	public static int GetGroupToEniIdx(){
		int group = GetGroup();
        int idx = 0;
		// Group 2 episodes start four rows into the episode table; other groups start at row 0.
		if(group == 2) idx = 4;

		return idx;
	}

	public static int GetGroup(){
		int group = TableMgr.fighter[TagMgr.MainPivot.GetTableIdx()].Group;
		return group;
	}


	public static int CurrentMissionIdx()
	{
		// Adds the difficulty to the stored difficulty-0 row: row 12 at difficulty 2 gives 14, and
		// the result is clamped to the last mission row.
		int n = missionIdx[MissionInfoCtl.mSelectIdx] + DifficultyBtn.DifficultyLevel;
        if ( n > TableMgr.mission.Length - 1 )
        {
            n = TableMgr.mission.Length - 1;
        }

        // The tutorial ignores the selection and uses row 180 for group 1 and row 181 otherwise.
        if (MainUIMgr.isTutorial)
		{
			int group = GetGroup();
			if(group == 1)
			{
				n = 180;
			}
			else
			{
				n = 181;
			}
		}

		return n;
	}

	public static void SetMissionUpdate()
	{
		MissionInfoCtl.mSelectIdx = 0;

		for(int i=0; i<missionIdx.Length; ++i)
		{
			missionIdx[i] = -1;
		}


		int j = 0;

		for(int i=0; i<TableMgr.mission.Length; ++i)
		{
			// selectIdx must already name the episode; EpisodeOnClick sets it before calling this.
			if(TableMgr.episode[selectIdx + GetGroupToEniIdx()].EpiSodeNo == TableMgr.mission[i].EpisodeNo)
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log(" EpiSodeNo : " + TableMgr.episode[selectIdx + GetGroupToEniIdx()].EpiSodeNo);
                    Debug.Log(" EpiSodeNo1: " + TableMgr.mission[i].EpisodeNo);
                }

				if(TableMgr.mission[i].DifficultyLevel == 0)
				{
					missionIdx[j++] = i;

                    if (missionIdx[j - 1] != -1)
                    {
                        if (missionIdx[j - 1] < TableMgr.mission_text.Length)
                        {
                            Debug.Log(missionIdx[j - 1] + "  " + TableMgr.mission_text[missionIdx[j - 1]].MissOrder_Korean);
                            Debug.Log("TEX IDX : " + missionIdx[j - 1]);
                        }
                        else
                        {
                            Debug.Log(missionIdx[j - 1] + "  Error MissOrder_Korean");
                        }
                    }
				}
			}
		}


        if (Debug.isDebugBuild)
        {
            Debug.Log("TagMgr.MissionInfoCtl : " + TagMgr.MissionInfoCtl);

            Debug.Log("mNum : " + j);
        }

		if(TagMgr.MissionInfoCtl != null )
		{
			TagMgr.MissionInfoCtl.UpdateMission();
		}
	}
}
