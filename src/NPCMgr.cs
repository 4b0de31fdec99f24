/*
 * Keeps three lists of NPC controllers, loads one mission's goals from TableMgr.mission, counts
 * progress toward them and decides when the mission ends. Every tenth frame FixedUpdate activates
 * only the NPCs near the plane along z. Init resets the goal arrays to -1 and empties the lists.
 * SetCheckResult then parses the mission's bracketed strings into those arrays and calls
 * SetDropItem and SetMark, in that order, so the drop slots are filled before drops are handed
 * out. CheckKill, CheckProtect and AddDScore raise the running counters, and CheckResult compares
 * them with the goals and calls TagMgr.GameUIMgr.InGame_GoLanding.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPCMgr : MonoBehaviour {

	public GameObject[]		Objects;
	/// <summary>
	/// One counter per Objects entry, allocated in Start, raised by AddCnt and zeroed by Init.
	/// </summary>
	[System.NonSerialized]
	public int[] cnt;

	/// <summary>
	/// FixedUpdate and SetMark walk all three lists; SetDropItem draws from npc0 when the plane is
	/// in group 1, otherwise from npc1, and always adds npc2.
	/// </summary>
	public List<NPCCtl>		npc0;
	public List<NPCCtl>		npc1;
	public List<NPCCtl>		npc2;

    /// <summary>
    /// Each Kill_TgGroup array holds up to ten NPC table indices, with -1 for an empty slot. The
    /// matching HP array holds the HP percentage at or below which that target counts, and slot i
    /// of one pairs with slot i of the other.
    /// </summary>
    [System.NonSerialized]
    public int[] Kill_TgGroup1 = new int[10];
    [System.NonSerialized]
    public int[] Kill_TgGroup1HP = new int[10];
    [System.NonSerialized]
    public int[] Kill_TgGroup2 = new int[10];
    [System.NonSerialized]
    public int[] Kill_TgGroup2HP = new int[10];
    [System.NonSerialized]
    public int[] Kill_TgGroup3 = new int[10];
    [System.NonSerialized]
    public int[] Kill_TgGroup3HP = new int[10];
	/// <summary>
	/// Score added through AddDScore since the last SetDropItem call, which zeroes it.
	/// </summary>
	[System.NonSerialized]
    public int DScore = 0; 
    /// <summary>
    /// Each objective has an OnOff flag, a goal (SucCondition) and a running count
    /// (SucConditionCur). CheckResult treats an objective whose flag is off as met, and turns the
    /// flag off once the count reaches the goal.
    /// </summary>
    [System.NonSerialized]
    public bool		Move_OnOff = false;
    [System.NonSerialized]
    public int		Move_TotalPoint = 0;
    [System.NonSerialized]
    public int		Move_SucCondition = 0;
    [System.NonSerialized]
    public int		Move_SucConditionCur = 0;

    [System.NonSerialized]
    public bool		Kill_OnOff = false;
    [System.NonSerialized]
    public int		Kill_TotalTarget1 = 0;   
    [System.NonSerialized]
    public int		Kill_SucCondition1 = 0;
    [System.NonSerialized]
    public int		Kill_SucCondition1Cur = 0;
    [System.NonSerialized]
    public int		Kill_TotalTarget2 = 0; 
    [System.NonSerialized]
    public int		Kill_SucCondition2 = 0;
    [System.NonSerialized]
    public int		Kill_SucCondition2Cur = 0;
    [System.NonSerialized]
    public int		Kill_TotalTarget3 = 0; 
    [System.NonSerialized]
    public int		Kill_SucCondition3 = 0;
    [System.NonSerialized]
    public int		Kill_SucCondition3Cur = 0;

    [System.NonSerialized]
    public bool		Score_OnOff = false;
    [System.NonSerialized]
    public int		Score_SucCondition = 0;
    [System.NonSerialized]
    public int		Score_SucConditionCur = 0;

    /// <summary>
    /// Protect groups are laid out like the kill groups, but a target counts once it reaches
    /// MOVE_OK state or falls to its HP threshold.
    /// </summary>
    [System.NonSerialized]
    public bool		Protect_OnOff = false;
    [System.NonSerialized]
    public int		Protect_TotalTarget1 = 0;   
    [System.NonSerialized]
    public int		Protect_SucCondition1 = 0;
    [System.NonSerialized]
    public int		Protect_SucCondition1Cur = 0;
    [System.NonSerialized]
    public int		Protect_TotalTarget2 = 0; 
    [System.NonSerialized]
    public int		Protect_SucCondition2 = 0;
    [System.NonSerialized]
    public int		Protect_SucCondition2Cur = 0;
    [System.NonSerialized]
    public int		Protect_TotalTarget3 = 0; 
    [System.NonSerialized]
    public int		Protect_SucCondition3 = 0;
    [System.NonSerialized]
    public int		Protect_SucCondition3Cur = 0;
	[System.NonSerialized]
	public int[] Protect_TgGroup1 = new int[10];
	[System.NonSerialized]
	public int[] Protect_TgGroup1HP = new int[10];
	[System.NonSerialized]
	public int[] Protect_TgGroup2 = new int[10];
	[System.NonSerialized]
	public int[] Protect_TgGroup2HP = new int[10];
	[System.NonSerialized]
	public int[] Protect_TgGroup3 = new int[10];
	[System.NonSerialized]
	public int[] Protect_TgGroup3HP = new int[10];

	/// <summary>
	/// Parallel drop slots: slot j gives item drop box DropItem_ItemIndex[j] to DropItem_Count[j]
	/// NPCs whose table index is DropItem_NPC[j]; -1 marks an unused value.
	/// </summary>
	[System.NonSerialized]
    public int[] DropItem_ItemIndex = new int[10];
    [System.NonSerialized]
    public int[] DropItem_Count = new int[10];
    [System.NonSerialized]
    public int[] DropItem_NPC = new int[10];

	[System.NonSerialized]
	static public long		InfantryKilled = 0;
	[System.NonSerialized]
	static public long		AircraftsDestroyed = 0;
	[System.NonSerialized]
	static public long		VehiclesDestroyed = 0;
	[System.NonSerialized]
	static public long		BuildingsDestroyed = 0;
	/// <summary>
	/// Scratch buffer for ConvertString: it holds the digits read so far between separators and is
	/// set back to empty after each number is parsed.
	/// </summary>
	string str;

    public void FixedUpdate()
	{
        // The culling pass runs only on every tenth rendered frame; in between, NPC active states
        // stay as they were.
        if (Time.frameCount % 10 == 0)
        {
			// Without a plane there is no reference position, so nothing is toggled.
			if(TagMgr.AirplaneCtl != null)
			{
	            float a = 0;
	            for (int i = 0; i < npc0.Count; ++i)
	            {
					a = (npc0[i].transform.position.z - TagMgr.AirplaneCtl.transform.position.z);
	                // An NPC stays active while its z is more than 100 behind and less than 500
	                // ahead of the plane. With the plane at z 800, an NPC at 1250 (a = 450) is
	                // active, while one at 1350 (a = 550) or 650 (a = -150) is turned off.
	                if (a > -100 && a < 500)
	                {
	                    // Checking activeSelf first skips redundant SetActive calls.
	                    if (!npc0[i].gameObject.activeSelf)
	                    {
	                        npc0[i].gameObject.SetActive(true);
	                    }
	                }
	                else
	                {
	                    if (npc0[i].gameObject.activeSelf)
	                    {
	                        npc0[i].gameObject.SetActive(false);
	                    }
	                }
	            }

	            // npc1 and npc2 use the same window.
	            for (int i = 0; i < npc1.Count; ++i)
	            {
					a = (npc1[i].transform.position.z - TagMgr.AirplaneCtl.transform.position.z);
	                if (a > -100 && a < 500)
	                {
	                    if (!npc1[i].gameObject.activeSelf)
	                    {
	                        npc1[i].gameObject.SetActive(true);
	                    }
	                }
	                else
	                {
	                    if (npc1[i].gameObject.activeSelf)
	                    {
	                        npc1[i].gameObject.SetActive(false);
	                    }
	                }
	            }

	            for (int i = 0; i < npc2.Count; ++i)
	            {
					a = (npc2[i].transform.position.z - TagMgr.AirplaneCtl.transform.position.z);
	                if (a > -100 && a < 500)
	                {
	                    if (!npc2[i].gameObject.activeSelf)
	                    {
	                        npc2[i].gameObject.SetActive(true);
	                    }
	                }
	                else
	                {
	                    if (npc2[i].gameObject.activeSelf)
	                    {
	                        npc2[i].gameObject.SetActive(false);
	                    }
	                }
	            }
			}
        }
	}

	void Start ()
	{
		 // The manager survives scene loads, so its lists and mission state carry over until Init
		 // clears them.
		 DontDestroyOnLoad(this.gameObject);
		// cnt must exist before Init runs, since Init writes to every entry without a null check.
		cnt = new int[Objects.Length];

		npc0 = new List<NPCCtl>();
		npc1 = new List<NPCCtl>();
		npc2 = new List<NPCCtl>();

		InitItemDropBox();
	}

	/// <summary>
	/// For each drop box row, fills ItemDropRate_Index with -1 and then parses the bracketed
	/// _ItemDropRate_Index text into it, so entries the text does not list stay -1.
	/// </summary>
	public void InitItemDropBox()
	{
		if(TableMgr.itemDropBox != null)
		{
			for(int i=0; i<TableMgr.itemDropBox.Length; i++)
			{
				InitIntArry(ref TableMgr.itemDropBox[i].ItemDropRate_Index);
				ConvertString(ref TableMgr.itemDropBox[i].ItemDropRate_Index, ref TableMgr.itemDropBox[i]._ItemDropRate_Index);
			}
		}
	}

	/// <summary>
	/// For each drop slot that names an NPC index, collects the matching candidates and gives the
	/// slot's item to up to Count of them, chosen at random.
	/// </summary>
	public void SetDropItem()
	{
		int i;

		// Picks the candidate pool by the plane's group, then adds npc2 to a copy of it.
		List<NPCCtl> _npc = npc0;
		List<NPCCtl> npcidx = new List<NPCCtl>();

		DScore = 0;

		if(TagMgr.AirplaneCtl.isGroup(1))
		{
			// Working on a copy leaves the registered npc0 and npc1 lists unchanged when npc2 is
			// appended.
			_npc = new List<NPCCtl>(npc0);
			if(Debug.isDebugBuild) Debug.Log("_npg " + _npc.Count);
		}
		else
		{
			_npc = new List<NPCCtl>(npc1);
			if(Debug.isDebugBuild) Debug.Log("_npg " + _npc.Count);
		}

		for(i=0 ; i<npc2.Count; ++i)
		{
			_npc.Add(npc2[i] );
		}

		if(Debug.isDebugBuild) Debug.Log("DropItem_NPC.Length: " + DropItem_NPC.Length );
		for(int j=0; j<DropItem_NPC.Length; ++j)
		{
			if(Debug.isDebugBuild) Debug.Log("DropItem_NPC[j]: " + DropItem_NPC[j]);
			// A negative NPC index marks an unused slot, including the -1 left by Init.
			if(DropItem_NPC[j] >= 0)
			{
				for(i = 0; i < _npc.Count; ++i)
				{
					if(_npc[i].tableIndex == DropItem_NPC[j])
					{
						npcidx.Add(_npc[i]);
						if(Debug.isDebugBuild) Debug.Log("+++++++++_npc[i]: " + _npc[i]);
					}
				}

				if(Debug.isDebugBuild) Debug.Log("DropItem_Count[j]: " + DropItem_Count[j] );
				// A Count of -1 or 0 runs this loop zero times. Example: with DropItem_NPC[j] =
				// 12, Count 2 and three NPCs of tableIndex 12, two different ones get the item;
				// with only one match, the loop stops once the list is empty.
				for(int k=0; k<DropItem_Count[j]; ++k)
				{
					if(Debug.isDebugBuild) Debug.Log("npcidx.Count: " + npcidx.Count );
					if(0 >= npcidx.Count) break;
					// Random.Range with ints excludes the upper bound, so any candidate can be picked.
					int rand = Random.Range (0, npcidx.Count);
					
					if(Debug.isDebugBuild) Debug.Log(npcidx.Count-1);
					if(Debug.isDebugBuild) Debug.Log(rand);
					if(Debug.isDebugBuild) Debug.Log(" ItemDropBox 테이블 : " + DropItem_ItemIndex[j]);
					if(Debug.isDebugBuild) Debug.Log(" 아이템 넣어줄 NPC: " + npcidx[rand].tableIndex);
					if(Debug.isDebugBuild) Debug.Log(" 아이템 넣어줄 NPC IDX: " + rand);
					
					// A negative item index gives nothing: the candidate is not removed and the
					// loop moves on to its next pass.
					if(DropItem_ItemIndex[j] >= 0)
					{
						
						npcidx[rand].SetItemDropRate(DropItem_ItemIndex[j]);
						// Removing the chosen NPC keeps one slot from giving it the item twice.
						npcidx.RemoveAt(rand);

					}
					else
					{
						continue;
					}
				}

				// Candidates are gathered afresh for each slot, so one NPC can receive items from
				// different slots.
				npcidx.Clear();
			}
		}

	}

	/// <summary>
	/// Feeds both the mission score count and DScore.
	/// </summary>
	public void AddDScore( int score )
	{
		Score_SucConditionCur += score;

		DScore += score;
	}

	/// <summary>
	/// Parses text such as "[3:5:7]" into iarr[0..2] = 3, 5, 7. '[' is skipped, digits collect in
	/// str, and each ':' or ']' parses str and moves on to the next slot. Slots past the last
	/// number keep whatever Init or InitItemDropBox left there, normally -1, and "[]" leaves iarr
	/// unchanged.
	/// </summary>
	void ConvertString(ref int[] iarr, ref string s)
	{
		if(s != "[]")
		{
			char[] carr = s.ToCharArray();

			int j = 0;
			for(int i=0; i<carr.Length; ++i) 
			{
				if(carr[i] == '[')
				{
					continue;
				}
				else if(carr[i] == ':')
				{
					iarr[j] = int.Parse(str);
					++j;
					str = string.Empty;
				}
				else if(carr[i] == ']')
				{
					iarr[j] = int.Parse(str);
					++j;
					str = string.Empty;
				}
				else
				{
					str += carr[i];
				}
			}
		}
	}

	/// <summary>
	/// ghp is a percentage. A value of 100 requires hp at or below zero; any other value compares
	/// hp with Global.GetPercentToValue of the NPC's table HP and ghp.
	/// </summary>
	bool CheckKillCnt(int ghp, NPCCtl npcCtl)
	{
		bool result = false;
		if(ghp == 100)
		{
			if(npcCtl.hp <= 0)
			{
				result = true;
			}
		}
		else
		{
			if(npcCtl.hp <= Global.GetPercentToValue( TableMgr.npc[npcCtl.tableIndex].HP, ghp ) )
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Walks slot by slot. In each slot only the first group (1, then 2, then 3) whose table index
	/// matches is tested, and the first counted match breaks out, so one call adds at most one to
	/// one counter and sets isCheckKill.
	/// </summary>
	public bool CheckKill( NPCCtl npcCtl )
	{
		bool result = false;

		if(Debug.isDebugBuild) Debug.Log("+++++++++CheckKill: " + npcCtl.name);

		for(int i=0; i< Kill_TgGroup1.Length; ++i)
		{
			if(Kill_TgGroup1[i] == npcCtl.tableIndex)
			{
				if(CheckKillCnt(Kill_TgGroup1HP[i],npcCtl))
				{
					result = true;
					Kill_SucCondition1Cur += 1;
					npcCtl.isCheckKill = true;
					if(Debug.isDebugBuild) Debug.Log("Kill_SucCondition1Cur: " + Kill_SucCondition1Cur);
					if(Debug.isDebugBuild) Debug.Log("Kill_SucCondition1: " + Kill_SucCondition1);

					break;
				}
			}
			else if(Kill_TgGroup2[i] == npcCtl.tableIndex)
			{
				if(CheckKillCnt(Kill_TgGroup2HP[i],npcCtl))
				{
					result = true;
					Kill_SucCondition2Cur += 1;
					npcCtl.isCheckKill = true;
					if(Debug.isDebugBuild) Debug.Log("Kill_SucCondition2Cur: " + Kill_SucCondition2Cur);
					if(Debug.isDebugBuild) Debug.Log("Kill_SucCondition2: " + Kill_SucCondition2);
					break;
				}
			}
			else if(Kill_TgGroup3[i] == npcCtl.tableIndex)
			{
				if(CheckKillCnt(Kill_TgGroup3HP[i],npcCtl))
				{
					result = true;
					Kill_SucCondition3Cur += 1;
					npcCtl.isCheckKill = true;
					if(Debug.isDebugBuild) Debug.Log("Kill_SucCondition3Cur: " + Kill_SucCondition3Cur);
					if(Debug.isDebugBuild) Debug.Log("Kill_SucCondition3: " + Kill_SucCondition3);
					break;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// ghp is not used; a protect target counts as soon as it is in MOVE_OK state.
	/// </summary>
	bool CheckProtectCnt(int ghp, NPCCtl npcCtl)
	{
		bool result = false;
		if(npcCtl.IsState(NPCCtl.STATE.MOVE_OK))
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Same HP threshold rule as CheckKillCnt.
	/// </summary>
	bool CheckProtectDie(int ghp, NPCCtl npcCtl)
	{
		bool result = false;
		if(ghp == 100)
		{
			if(npcCtl.hp <= 0)
			{
				result = true;
			}
		}
		else
		{
			if(npcCtl.hp <= Global.GetPercentToValue( TableMgr.npc[npcCtl.tableIndex].HP, ghp ) )
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Same slot and group order as CheckKill. A matched target counts if it has reached MOVE_OK or
	/// dropped to its HP threshold; both outcomes add to the same group counter and set
	/// isCheckProtect.
	/// </summary>
	public bool CheckProtect( NPCCtl npcCtl )
	{
		bool result = false;

		if(Debug.isDebugBuild) Debug.Log("-------------------CheckProtect: " + npcCtl.name);

		for(int i=0; i < Protect_TgGroup1.Length; ++i)
		{
			if(Protect_TgGroup1[i] == npcCtl.tableIndex)
			{
				if(CheckProtectCnt(Protect_TgGroup1HP[i],npcCtl))
				{
					Protect_SucCondition1Cur += 1;
					npcCtl.isCheckProtect = true;
					result = true;
					if(Debug.isDebugBuild) Debug.Log("Protect_SucCondition1Cur: " + Protect_SucCondition1Cur);
					if(Debug.isDebugBuild) Debug.Log("Protect_SucCondition1: " + Protect_SucCondition1);
					break;
				}
				if(CheckProtectDie(Protect_TgGroup1HP[i],npcCtl))
				{
					Protect_SucCondition1Cur += 1;
					npcCtl.isCheckProtect = true;
					result = true;
					if(Debug.isDebugBuild) Debug.Log("Protect_SucCondition1Cur: " + Protect_SucCondition1Cur);
					break;
				}
			}
			else if(Protect_TgGroup2[i] == npcCtl.tableIndex)
			{
				if(CheckProtectCnt(Protect_TgGroup2HP[i],npcCtl))
				{
					Protect_SucCondition2Cur += 1;
					npcCtl.isCheckProtect = true;
					result = true;
					if(Debug.isDebugBuild) Debug.Log("Protect_SucCondition2Cur: " + Protect_SucCondition2Cur);
					if(Debug.isDebugBuild) Debug.Log("Protect_SucCondition2: " + Protect_SucCondition2);
					break;
				}
				if(CheckProtectDie(Protect_TgGroup2HP[i],npcCtl))
				{
					Protect_SucCondition2Cur += 1;
					npcCtl.isCheckProtect = true;
					result = true;
					if(Debug.isDebugBuild) Debug.Log("Protect_SucCondition2Cur: " + Protect_SucCondition2Cur);
					break;
				}

			}
			else if(Protect_TgGroup3[i] == npcCtl.tableIndex)
			{
				if(CheckProtectCnt(Protect_TgGroup3HP[i],npcCtl))
				{
					Protect_SucCondition3Cur += 1;
					npcCtl.isCheckProtect = true;
					result = true;
					if(Debug.isDebugBuild) Debug.Log("Protect_SucCondition3Cur: " + Protect_SucCondition3Cur);
					if(Debug.isDebugBuild) Debug.Log("Protect_SucCondition3: " + Protect_SucCondition3);
					break;
				}
				if(CheckProtectDie(Protect_TgGroup3HP[i],npcCtl))
				{
					Protect_SucCondition3Cur += 1;
					npcCtl.isCheckProtect = true;
					result = true;
					if(Debug.isDebugBuild) Debug.Log("Protect_SucCondition3Cur: " + Protect_SucCondition3Cur);
					break;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Loads mission idx: each objective block runs only when its table flag is 1, target strings
	/// are parsed into the group arrays, and drops and marks are set up last.
	/// </summary>
	public void SetCheckResult( int idx )
    {
		if(Debug.isDebugBuild) Debug.Log("MISSION IDX : " + idx);

		// Set true here first; CheckResult clears it when a protect goal is reached.
		Landing.isComplete = true;

        if (TableMgr.mission[ idx ].Move_OnOff == 1)
        {
            Move_OnOff  = true;
            Move_TotalPoint = TableMgr.mission[ idx ].Move_TotalPoint;
            Move_SucCondition = TableMgr.mission[ idx ].Move_SucCondition;
            Move_SucConditionCur = 0;
            if(Debug.isDebugBuild) Debug.Log("이동 미션 있다.");
        }

        if (TableMgr.mission[ idx ].Kill_OnOff == 1)
        {

			// ConvertString overwrites only the slots it lists, so these arrays rely on Init
			// having reset them to -1 beforehand.
			ConvertString( ref Kill_TgGroup1, ref TableMgr.mission[ idx ].Kill_TgGroup1);
			ConvertString( ref Kill_TgGroup1HP, ref TableMgr.mission[ idx ].Kill_TgGroup1HP);

			// The kill objective turns on only if some group lists a first target; -1 in slot 0
			// means that group is empty.
			if(Kill_TgGroup1[0] != -1)
				Kill_OnOff = true;

            Kill_SucCondition1 = TableMgr.mission[ idx ].Kill_SucCondition1;

			ConvertString( ref Kill_TgGroup2, ref TableMgr.mission[ idx ].Kill_TgGroup2);
			ConvertString( ref Kill_TgGroup2HP, ref TableMgr.mission[ idx ].Kill_TgGroup2HP);
			if(Kill_TgGroup2[0] != -1)
				Kill_OnOff = true;
            Kill_SucCondition2 = TableMgr.mission[ idx ].Kill_SucCondition2;

			ConvertString( ref Kill_TgGroup3, ref TableMgr.mission[ idx ].Kill_TgGroup3);
			ConvertString( ref Kill_TgGroup3HP, ref TableMgr.mission[ idx ].Kill_TgGroup3HP);
			if(Kill_TgGroup3[0] != -1)
				Kill_OnOff = true;
            Kill_SucCondition3 = TableMgr.mission[ idx ].Kill_SucCondition3;


            if(Debug.isDebugBuild) Debug.Log("킬 미션 있다.");
        }

        if (TableMgr.mission[ idx ].Score_OnOff == 1)
        {
            Score_OnOff = true;
            Score_SucCondition = TableMgr.mission[ idx ].Score_SucCondition;
            // The score count is reset here; Init leaves it alone.
            Score_SucConditionCur = 0;
            if(Debug.isDebugBuild) Debug.Log("점수 미션 있다.");
        }

        if (TableMgr.mission[ idx ].Protect_OnOff == 1)
        {

			ConvertString( ref Protect_TgGroup1, ref TableMgr.mission[ idx ].Protect_TgGroup1);
			ConvertString( ref Protect_TgGroup1HP, ref TableMgr.mission[ idx ].Protect_TgGroup1HP);
			if(Protect_TgGroup1[0] != -1)
				Protect_OnOff = true;
            Protect_SucCondition1 = TableMgr.mission[ idx ].Protect_SucCondition1;
            Protect_TotalTarget1 = TableMgr.mission[ idx ].Protect_TotalTarget1;

			ConvertString( ref Protect_TgGroup2, ref TableMgr.mission[ idx ].Protect_TgGroup2);
			ConvertString( ref Protect_TgGroup2HP, ref TableMgr.mission[ idx ].Protect_TgGroup2HP);
			if(Protect_TgGroup2[0] != -1)
				Protect_OnOff = true;
            Protect_SucCondition2 = TableMgr.mission[ idx ].Protect_SucCondition2;
            Protect_TotalTarget2 = TableMgr.mission[ idx ].Protect_TotalTarget2;

			ConvertString( ref Protect_TgGroup3, ref TableMgr.mission[ idx ].Protect_TgGroup3);
			ConvertString( ref Protect_TgGroup3HP, ref TableMgr.mission[ idx ].Protect_TgGroup3HP);
			if(Protect_TgGroup3[0] != -1)
				Protect_OnOff = true;

            Protect_SucCondition3 = TableMgr.mission[ idx ].Protect_SucCondition3;
            Protect_TotalTarget3 = TableMgr.mission[ idx ].Protect_TotalTarget3;

            if(Debug.isDebugBuild) Debug.Log("보호 미션 있다.");
			if(Debug.isDebugBuild)
			{
				for ( int i=0; i< Protect_TgGroup1.Length; ++i)
				{
					Debug.Log("Protect_TgGroup1: " + Protect_TgGroup1[i]);
					Debug.Log("Protect_TgGroup1HP: " + Protect_TgGroup1HP[i]);
				}

				for ( int i=0; i< Protect_TgGroup1.Length; ++i)
				{
					Debug.Log("Protect_TgGroup2: " + Protect_TgGroup2[i]);
					Debug.Log("Protect_TgGroup2HP: " + Protect_TgGroup2HP[i]);
				}

				for ( int i=0; i< Protect_TgGroup1.Length; ++i)
				{
					Debug.Log("Protect_TgGroup3: " + Protect_TgGroup3[i]);
					Debug.Log("Protect_TgGroup3HP: " + Protect_TgGroup3HP[i]);
				}
			}
        }

		// Drop slots are parsed for every mission, whether or not any objective is enabled.
		ConvertString( ref DropItem_ItemIndex, ref TableMgr.mission[ idx ].DropItem_ItemIndex);
		ConvertString( ref DropItem_Count, ref TableMgr.mission[ idx ].DropItem_Count);
		ConvertString( ref DropItem_NPC, ref TableMgr.mission[ idx ].DropItem_NPC);
		if(Debug.isDebugBuild)
		{
			for(int i=0;i<DropItem_ItemIndex.Length; ++i)
			{
				Debug.Log("DropItem_ItemIndex: " + DropItem_ItemIndex[i]);
				Debug.Log("DropItem_Count: " + DropItem_Count[i]);
				Debug.Log("DropItem_NPC: " + DropItem_NPC[i]);
			}
		}
		
		// SetDropItem needs the DropItem arrays parsed just above, and SetMark is called last,
		// once targets and drops are all set.
		SetDropItem();

		SetMark();
    }

	/// <summary>
	/// Calls CheckIcon on every NPC in all three lists.
	/// </summary>
	public void SetMark()
	{
		for(int i=0;i<npc0.Count; ++i)
		{
			npc0[i].CheckIcon();
		}
		for(int i=0;i<npc1.Count; ++i)
		{
			npc1[i].CheckIcon();
		}
		for(int i=0;i<npc2.Count; ++i)
		{
			npc2[i].CheckIcon();
		}
	}

	/// <summary>
	/// Returns early while the result screen is up or the game is paused.
	/// </summary>
	public void CheckResult()
	{
		if(TagMgr.GameUIMgr.isResult)
		{
			return;
		}

		if(TagMgr.GameMgr.isPause)
		{
			return;
		}

		bool bMove = false;
		bool bKill = false;
		bool bScore = false;
		bool bProtect = false;

        // An objective that is off counts as met. Once its count reaches the goal it is turned
        // off, so later calls also count it as met.
        if (Move_OnOff)
        {
            if (Move_SucCondition <= Move_SucConditionCur)
            {
				bMove = true;
                Move_OnOff = false;
            }
        }
		else
		{
			bMove = true;
		}

        if (Kill_OnOff)
        {
			// All three groups must reach their goals, and a group whose goal is 0 is met by any
			// count of 0 or more. For example, goals 3, 0, 0 with counts 3, 0, 0 complete the kill
			// objective.
			if(Kill_SucCondition1 <= Kill_SucCondition1Cur &&
			   Kill_SucCondition2 <= Kill_SucCondition2Cur &&
			   Kill_SucCondition3 <= Kill_SucCondition3Cur)
			{
				bKill = true;
				Kill_OnOff = false;
			}
        }
		else
		{
			bKill = true;
		}

        if (Score_OnOff)
        {
            if (Score_SucCondition <= Score_SucConditionCur)
            {
				bScore = true;
                Score_OnOff = false;
            }
        }
		else
		{
			bScore = true;
		}

        if (Protect_OnOff)
        {
			// && binds tighter than ||, so this is true when any one group with a positive goal
			// reaches it. That ends the mission at once with Landing.isComplete false, skipping
			// MissionUpdate and the all-objectives check below.
			if(Protect_SucCondition1 > 0 && Protect_SucCondition1 <= Protect_SucCondition1Cur ||
			   Protect_SucCondition2 > 0 && Protect_SucCondition2 <= Protect_SucCondition2Cur ||
			   Protect_SucCondition3 > 0 && Protect_SucCondition3 <= Protect_SucCondition3Cur)
			{
				bProtect = true;
				Landing.isComplete = false;
				TagMgr.GameUIMgr.isResult = true;
				TagMgr.GameUIMgr.InGame_GoLanding();
				return;
			}
        }	
		else
		{
			bProtect = true;
		}

		// Runs on every call that gets past the early returns above.
		TagMgr.MissionClear.MissionUpdate();

		// The result opens when every objective is met or the plane's hp has reached zero.
		if(bMove && bKill && bScore && bProtect || TagMgr.AirplaneCtl.hp <= 0)
		{
			TagMgr.GameUIMgr.isResult = true;
			TagMgr.GameUIMgr.InGame_GoLanding();
		}

	}

	/// <summary>
	/// -1 marks an empty slot: SetDropItem skips negative NPC and item indices, a count of -1 runs
	/// no loop, and SetCheckResult reads -1 in slot 0 as an empty group.
	/// </summary>
	void InitIntArry( ref int[] arr)
	{
		for(int i=0; i<arr.Length; ++i)
		{
			arr[i] = -1;
		}
	}

	/// <summary>
	/// Sets every counter and goal to zero and every target and drop array to -1, and replaces the
	/// NPC lists with new empty ones. DScore and Score_SucConditionCur are not reset here.
	/// </summary>
	public void	Init()
	{
		for (int i = 0; i < Objects.Length; ++i)
		{
			cnt[i] = 0;
		}

		Move_OnOff = false;
		Move_TotalPoint = 0;
		Move_SucCondition = 0;
		Move_SucConditionCur = 0;

		Kill_OnOff = false;
		InitIntArry(ref Kill_TgGroup1);
		InitIntArry(ref Kill_TgGroup1HP);
		Kill_TotalTarget1 = 0;
		Kill_SucCondition1 = 0;
		Kill_SucCondition1Cur = 0;

		InitIntArry(ref Kill_TgGroup2);
		InitIntArry(ref Kill_TgGroup2HP);
		Kill_TotalTarget2 = 0;
		Kill_SucCondition2 = 0;
		Kill_SucCondition2Cur = 0;

		InitIntArry(ref Kill_TgGroup3);
		InitIntArry(ref Kill_TgGroup3HP);
		Kill_TotalTarget3 = 0;
		Kill_SucCondition3 = 0;
		Kill_SucCondition3Cur = 0;

		Score_OnOff = false;
		Score_SucCondition = 0;

		Protect_OnOff = false;
		InitIntArry(ref Protect_TgGroup1);
		InitIntArry(ref Protect_TgGroup1HP);
		Protect_TotalTarget1 = 0;
		Protect_SucCondition1 = 0;
		Protect_SucCondition1Cur = 0;
		
		InitIntArry(ref Protect_TgGroup2);
		InitIntArry(ref Protect_TgGroup2HP);
		Protect_TotalTarget2 = 0;
		Protect_SucCondition2 = 0;
		Protect_SucCondition2Cur = 0;
		
		InitIntArry(ref Protect_TgGroup3);
		InitIntArry(ref Protect_TgGroup3HP);
		Protect_TotalTarget3 = 0;
		Protect_SucCondition3 = 0;
		Protect_SucCondition3Cur = 0;


		InitIntArry( ref DropItem_ItemIndex);
		InitIntArry( ref DropItem_Count);
		InitIntArry( ref DropItem_NPC);

		// Each list is replaced by a new empty List right after its loop, so all three end up
		// empty.
		for(int i=0; i<npc0.Count; ++i)
		{
			npc0.RemoveAt(i);
		}
		npc0 = null;
		npc0 = new List<NPCCtl>();

		for(int i=0; i<npc1.Count; ++i)
		{
			npc1.RemoveAt(i);
		}
		npc1 = null;
		npc1 = new List<NPCCtl>();

		for(int i=0; i<npc2.Count; ++i)
		{
			npc2.RemoveAt(i);
		}
		npc2 = null;
		npc2 = new List<NPCCtl>();
	}

	/// <summary>
	/// Ignores indices at or past the end of cnt, and calls made before cnt exists.
	/// </summary>
	public void	AddCnt(int idx)
	{
		if (cnt != null && cnt.Length > idx)
		{
			++cnt[idx];
		}
	}

	/// <summary>
	/// Returns a new instance of Objects[objectIdx] at pos and rot. An index outside the array or
	/// an empty slot is logged and returns null.
	/// </summary>
	public GameObject Create(int objectIdx, Vector3 pos, Quaternion rot)
	{
		if (objectIdx < Objects.Length && objectIdx > -1 && Objects[objectIdx] != null)
		{
			GameObject go = Instantiate(Objects[objectIdx], pos, rot) as GameObject;
			return go;
		}

		Debug.Log("NPCMgr Create Idx Error!:: " + objectIdx);

		return null;
	}

	/// <summary>
	/// Spawns at the prefab's own transform; only the index range is checked.
	/// </summary>
	public GameObject Create(int objectIdx)
	{
		if (objectIdx < Objects.Length && objectIdx > -1)
		{
			GameObject go = Instantiate(Objects[objectIdx]);
			return go;
		}
		
		Debug.Log("NPCMgr Create Idx Error!:: " + objectIdx);
		
		return null;
	}
}
