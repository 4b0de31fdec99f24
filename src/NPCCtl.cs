/*
 * Drives one table-configured NPC unit: it reads its stats from the row of TableMgr.npc that
 * tableIndex selects, takes damage, and handles its own death. Start checks that index and builds
 * a kinematic Rigidbody. It then sets the layer from the group, copies HP, adds a marker icon and
 * registers the unit in the NPCMgr list for its group. Every LateUpdate keeps the HP bar over the
 * unit and moves it forward while the player's airplane is within W1Range. Trigger and collision
 * callbacks all go through CollisionEnter into CheckHP, which runs the death sequence: effects,
 * splash trigger, scoring, item reward, mission checks and kill counters. SetState records the
 * previous state and drives the grey-out and detaching on death; trainHead is shared by every
 * instance.
 */
using UnityEngine;
using AssemblyCSharp;

public class NPCCtl : MonoBehaviour
{
    public Transform weapon1;
    public Transform weapon2;
    public Transform effect1;
    /// <summary>
    /// Material swapped onto every cached renderer by SetItemDropRate, whether or not the roll
    /// picked an item.
    /// </summary>
    public Material mat1;
    public Material mat2;
    /// <summary>
    /// SetDieColor reparents each transform in child under parent; it does so only when both the
    /// array and parent are set.
    /// </summary>
    public Transform parent;
    public Transform[] child;

    /// <summary>
    /// Row of TableMgr.npc that every stat lookup uses; with the default of -1, Start removes this
    /// component before anything else runs.
    /// </summary>
    public int tableIndex = -1;
    /// <summary>
    /// Replaced in Start by the table HP, so the inspector value only matters before Start; CheckHP
    /// subtracts damage from it and can drive it below zero.
    /// </summary>
    public int hp = 100;

    float W1CoolTime = 0.0f;
    float W2CoolTime = 0.0f;
    /// <summary>
    /// Tested by SetStatePre: while a move position is set, returning to the previous state goes to
    /// MOVE instead.
    /// </summary>
    [System.NonSerialized]
    public MovePosition nextMovePos = null;

    /// <summary>
    /// Filled by WRange with the first enemy NPC found in weapon 1 range; while it or
    /// airplaneTarget is set, WRange does not scan the NPC lists again.
    /// </summary>
    [System.NonSerialized]
    public NPCCtl npcTarget = null;
    [System.NonSerialized]
    public AirplaneCtl airplaneTarget = null;

    /// <summary>
    /// When true, CheckHP skips NPCMgr.CheckKill for this unit; isCheckProtect below does the same
    /// for CheckProtect.
    /// </summary>
    [System.NonSerialized]
    public bool isCheckKill = false;
    [System.NonSerialized]
    public bool isCheckProtect = false;
    private Rigidbody r;
    /// <summary>
    /// Shared by every instance: the last unit with one of the listed table indices to enter MOVE.
    /// </summary>
    public static NPCCtl trainHead;

    /// <summary>
    /// While true, LateUpdate does not move the unit forward.
    /// </summary>
    public bool isRotation = false;

    /// <summary>
    /// Values are compared against the Class column of the NPC table by isClass, isClassStop and
    /// the kill counters in CheckHP.
    /// </summary>
    public enum CLASS_IDX
    {
        IDX00 = 0,//対人ユニット01
        IDX01 = 1,//対人ユニット02
        IDX02 = 2,//詳細
        IDX03 = 3,//車両ユニット綾機動
        IDX04 = 4,//車両ユニット楔機動
        IDX05 = 5,//陸ユニット輸送
        IDX06 = 6,//陸ユニット輸送護衛
        IDX07 = 7,//海上ユニット綾機動
        IDX08 = 8,//海上ユニット楔機動
        IDX09 = 9,//海上ユニット輸送
        IDX10 = 10,//戦闘攻撃機
        IDX11 = 11,//戦闘機
        IDX12 = 12,//双発ジェット爆撃機
        IDX13 = 13,//大型4発ジェット爆撃機
        IDX14 = 14,//破壊目標
        IDX15 = 15,//街並み01
        IDX16 = 16,//街並み02
        CNT = 17,
    }

    /// <summary>
    /// Only MOVE and DIE have side effects in SetState; DIE also makes CheckHP and CollisionEnter
    /// ignore later hits.
    /// </summary>
    public enum STATE
    {
        IDLE,
        MOVE,
        MOVE_OK,
        ATTACK,

        //自分とユニットの対戦
        USER_CHECK_STATE,
        USER_VS_UNIT_G_BACK,        //地上ユニット
        USER_VS_UNIT_G_FORWARD,     //地上ユニット
        USER_VS_UNIT_G_STOP,        //地上ユニット
        USER_VS_TRAIN_G_ATTACK,     //地上ユニット
        USER_VS_UNIT_AIR_BACK,      //空中ユニット
        USER_VS_UNIT_AIR_FORWARD,   //空中ユニット

        //ユニットとユニットの対戦
        UNIT_CHECK_STATE,
        UNIT_G_VS_G_STOP,           //地上ユニット
        UNIT_G_VS_G_MOVE,           //地上ユニット
        UNIT_G_VS_AIR,              //空中ユニット
        UNIT_VS_UNIT_BOMBER,
        DIE,
    }

    /// <summary>
    /// SetState copies state into statePre before overwriting it, so SetStatePre can return one
    /// step back.
    /// </summary>
    STATE state = STATE.IDLE;
    STATE statePre = STATE.IDLE;

    /// <summary>
    /// Full Animator state paths (layer name plus state) for Animator.Play; CheckHP plays ANI_DIE
    /// when the unit dies.
    /// </summary>
    public static string ANI_ATTACK = "Base Layer.att";
    public static string ANI_DIE = "Base Layer.die";
    public static string ANI_IDLE = "Base Layer.idle";
    public static string ANI_WALK = "Base Layer.walk";
    private Animator animator = null;
    [System.NonSerialized]
    public GameObject mark;
    [System.NonSerialized]
    public GameObject hpbar;
    [System.NonSerialized]
    public NpcHpBar npcHpBar;
    /// <summary>
    /// Cached renderers shared by SetDieColor, ChangeMat and SetReander; each refills it lazily
    /// when it is still null.
    /// </summary>
    [System.NonSerialized]
    Renderer[] rend = null;
    [System.NonSerialized]
    public GameObject icon;
    [System.NonSerialized]
    public GameObject dropItem;
    /// <summary>
    /// When this is null, LateUpdate parks the HP bar off screen instead of tracking the unit.
    /// </summary>
    [System.NonSerialized]
    Collider c;
    /// <summary>
    /// Set once the first player hit creates the HP bar; LateUpdate then treats a null hpbar as
    /// destroyed and hides the icon and dropItem.
    /// </summary>
    private bool ishpBarInit = false;
    private bool isJackpot = false;
    private int SplashDamage = 0;
    private float SplashTime = 0;
    [System.NonSerialized]
    public int item_ConsumableIdx = -1;

    /// <summary>
    /// Name given to a dead unit once its splash trigger is armed; CheckHP tests it so the splash
    /// setup runs at most once.
    /// </summary>
    private string Jackpot = "_Jackpot";

    //タグ取得
    // Use this for initialization
    void Start()
    {
        //####### ここから枠組み #######
        if (-1 >= tableIndex || TableMgr.npc.Length - 1 < tableIndex)
        {
            // Destroy(this) removes only this component, not the GameObject; an index outside
            // TableMgr.npc would make every later table lookup throw.
            Destroy(this);
            return;
        }
        // A Rigidbody is needed for trigger and collision callbacks to fire; an added one is
        // kinematic and gravity-free so physics does not move the unit.
        r = gameObject.GetComponent<Rigidbody>();
        if (null == r)
        {
            r = gameObject.AddComponent<Rigidbody>();
            r.useGravity = false;
            r.isKinematic = true;
        }
        animator = gameObject.GetComponent<Animator>();
        if (null != animator)
        {
            //rootMotionをoffにしないとアニメで移動します
            animator.applyRootMotion = false;
            //ヒューマノイドリグでないと、そもそもrootMotionの影響を受けないので切っておく
            if (!animator.isHuman)
            {
                // A non-humanoid Animator is switched off here; CheckHP switches it back on to
                // play the death animation.
                animator.enabled = false;
            }
        }

        //陸用レイヤー  レーダー用レイヤーに変更してます
        if (isGroup(1))
        {
            // Units in group 0 or other groups keep their scene layer; the layer matters later
            // because bullets only hit when their layer differs.
            gameObject.layer = LayerMask.NameToLayer("GROUP_1");
        }
        else if (isGroup(2))
        {
            gameObject.layer = LayerMask.NameToLayer("GROUP_2");
        }
        // The tag is set before the icon and list steps, so other units and bullets see this
        // object as an NPC from its first frame.
        gameObject.tag = "NPCCtl";
        hp = TableMgr.npc[tableIndex].HP;
        CheckIcon();
        // The unit is only registered when NPCMgr exists; RemoveNPCList in OnDestroy undoes this
        // step.
        AddNPCList();
        // Renderers and the collider are cached last, after any components above have been added.
        rend = gameObject.GetComponentsInChildren<Renderer>();
        c = gameObject.GetComponent<Collider>();
    }

    /// <summary>
    /// Rewards the player for an item carried by a destroyed unit; the parameter hides the field of
    /// the same name, and CheckHP passes that field in.
    /// </summary>
    public void UseItemConsumableInGame(int item_ConsumableIdx)
    {
        if (-1 < item_ConsumableIdx)
        {
            // Every valid index is counted and announced with the item's name, even indices that
            // have no branch below.
            TagMgr.DropItemMgr.AddCnt(item_ConsumableIdx);
            TagMgr.GameUIMgr.CreateDropItemText(string.Format(TableMgr.Text_UIGetText(97), TableMgr.Item_Consumable_Name(item_ConsumableIdx)));
            // Item 0 refills missiles to the fighter's RocketLoad and reinitialises the missile
            // button so it shows the new count.
            if (item_ConsumableIdx == 0)
            {
                //ミサイル回復
                TagMgr.AirplaneCtl.missileCnt = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].RocketLoad;
                TagMgr.BtnMissile.Init();

                if (-1 < TableMgr.item_consumable[item_ConsumableIdx].EffectIndex)
                {
                    // Each branch attaches its effect to the airplane's w1_plane_dy_smoke02
                    // transform with zero local offset and rotation, so the effect follows the
                    // plane; a negative EffectIndex means no effect.
                    GameObject g = TagMgr.EffectMgr.Create(TableMgr.item_consumable[item_ConsumableIdx].EffectIndex, Vector3.zero);
                    if (null != g)
                    {
                        g.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            else if (item_ConsumableIdx == 1 || item_ConsumableIdx == 2)
            {
                //耐久力回復
                int HP = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP * TableMgr.item_consumable[item_ConsumableIdx].RecoveryRate / 100;
                // Heals a percentage of the base fighter HP using integer division: base HP 1000
                // with RecoveryRate 30 gives 1000*30/100 = 300.
                TagMgr.AirplaneCtl.hp += HP;
                // Capped at the max HP with upgrades, as the HP bar uses.
                if (TagMgr.AirplaneCtl.hp > (TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP + Constant.Instance.HP_GetHP()))
                {
                    TagMgr.AirplaneCtl.hp = TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP + Constant.Instance.HP_GetHP();
                }

                if (-1 < TableMgr.item_consumable[item_ConsumableIdx].EffectIndex)
                {
                    GameObject g = TagMgr.EffectMgr.Create(TableMgr.item_consumable[item_ConsumableIdx].EffectIndex, Vector3.zero);
                    if (null != g)
                    {
                        g.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            else if (item_ConsumableIdx == 4)
            {
                //無敵
                TagMgr.AirplaneCtl.AvoidabilityTimeBackup = TableMgr.item_consumable[item_ConsumableIdx].ServiceTime;
                // The item's ServiceTime becomes the invulnerability duration before the timer
                // starts.
                TagMgr.AirplaneCtl.StartAvoidability();

                if (-1 < TableMgr.item_consumable[item_ConsumableIdx].EffectIndex)
                {
                    GameObject g = TagMgr.EffectMgr.Create(TableMgr.item_consumable[item_ConsumableIdx].EffectIndex, Vector3.zero);
                    if (null != g)
                    {
                        g.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            else if (item_ConsumableIdx == 13 || item_ConsumableIdx == 14 || item_ConsumableIdx == 15)
            {
                // These three item groups only show their effect; any stat changes they cause
                // happen elsewhere.
                if (-1 < TableMgr.item_consumable[item_ConsumableIdx].EffectIndex)
                {
                    GameObject g = TagMgr.EffectMgr.Create(TableMgr.item_consumable[item_ConsumableIdx].EffectIndex, Vector3.zero);
                    if (null != g)
                    {
                        g.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            else if (item_ConsumableIdx == 22 || item_ConsumableIdx == 23 || item_ConsumableIdx == 24)
            {
                if (-1 < TableMgr.item_consumable[item_ConsumableIdx].EffectIndex)
                {
                    GameObject g = TagMgr.EffectMgr.Create(TableMgr.item_consumable[item_ConsumableIdx].EffectIndex, Vector3.zero);
                    if (null != g)
                    {
                        g.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            else if (item_ConsumableIdx == 25 || item_ConsumableIdx == 26 || item_ConsumableIdx == 27)
            {
                if (-1 < TableMgr.item_consumable[item_ConsumableIdx].EffectIndex)
                {
                    GameObject g = TagMgr.EffectMgr.Create(TableMgr.item_consumable[item_ConsumableIdx].EffectIndex, Vector3.zero);
                    if (null != g)
                    {
                        g.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localRotation = Quaternion.identity;
                    }
                }
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Picks at most one reward from the drop box's rate rows by rolling them in order against a
    /// shrinking total. Rows with index -1 are skipped, and if no row hits, item_ConsumableIdx
    /// stays as it was.
    /// </summary>
    public void SetItemDropRate(int DropItem_ItemIndex)
    {
        int TgRate = 100;
        for (int i = 0; i < TableMgr.itemDropBox[DropItem_ItemIndex].ItemDropRate_Index.Length; i++)
        {
            int idx = TableMgr.itemDropBox[DropItem_ItemIndex].ItemDropRate_Index[i];
            if (-1 < idx)
            {
                // Random.Range with int arguments excludes the maximum, so the roll is
                // 0..TgRate-1. With rates 30 then 50, the first row hits on rolls 0..29 out of
                // 100; otherwise TgRate drops to 70, and the second hits on every roll 0..69,
                // because 50 >= roll covers 0..50.
                if (TableMgr.itemDropRate[idx].Rate >= UnityEngine.Random.Range(0, TgRate))
                {
                    item_ConsumableIdx = TableMgr.itemDropRate[idx].Item;
                    break;
                }
                else
                {
                    // Taking the missed rate out of the total makes the next row's rate count
                    // against what is left of the original 100.
                    TgRate -= TableMgr.itemDropRate[idx].Rate;
                }
            }
        }

        // mat2 is applied whenever it is assigned, marking the unit after the roll, even when no
        // item was picked.
        if (null != mat2)
        {
            ChangeMat(mat2);
        }
    }

    /// <summary>
    /// Greys out a dead unit. Reparenting child changes the hierarchy, so the renderer cache is
    /// rebuilt afterwards.
    /// </summary>
    public void SetDieColor()
    {
        if (null != child && null != parent)
        {
            for (int i = 0; i < child.Length; i++)
            {
                child[i].parent = parent;
            }
            rend = gameObject.GetComponentsInChildren<Renderer>();
        }

        //一応チェック
        if (null == rend)
        {
            rend = gameObject.GetComponentsInChildren<Renderer>();
        }

        for (int i = 0; i < rend.Length; i++)
        {
            if (null != rend[i] && null != rend[i].material)
            {
                // Reading Renderer.material gives each renderer its own material instance, so only
                // this unit turns grey; 77 out of 255 is about 30% brightness on each channel.
                rend[i].material.SetColor("_Color", new Color32(77, 77, 77, 255));
            }
        }
    }

    /// <summary>
    /// Assigns the same material to every cached renderer, replacing all the materials they had.
    /// </summary>
    public void ChangeMat(Material mat)
    {
        //一応チェック
        if (null == rend)
        {
            rend = gameObject.GetComponentsInChildren<Renderer>();
        }

        for (int i = 0; i < rend.Length; i++)
        {
            if (null != rend[i] && null != rend[i].material)
            {
                rend[i].material = mat;
            }
        }
    }

    /// <summary>
    /// Shows or hides the unit's renderers and its marker icon together; only renderers with a
    /// material are toggled.
    /// </summary>
    public void SetReander(bool onoff)
    {
        //一応チェック
        if (null == rend)
        {
            rend = gameObject.GetComponentsInChildren<Renderer>();
        }


        for (int i = 0; i < rend.Length; i++)
        {
            if (null != rend[i] && null != rend[i].material)
            {
                rend[i].enabled = onoff;
            }
        }

        if (null != icon)
        {
            icon.SetActive(onoff);
        }
    }

    /// <summary>
    /// Creates at most one marker icon, parented one unit above the object. Kill mode takes
    /// priority, then score mode, then protect mode; an icon that already exists is never replaced.
    /// </summary>
    public void CheckIcon()
    {
        if(null==TagMgr.NPCMgr)
        {
            return;
        }
        // When Start calls this, c has not been cached yet, so a SphereCollider is fetched here.
        if (null == c)
        {
            c = gameObject.GetComponent<SphereCollider>();
        }

        int i;
        // The loop runs over Kill_TgGroup1's length but indexes groups 2 and 3 with the same i, so
        // those arrays must be at least that long.
        if (TagMgr.NPCMgr.Kill_OnOff)
        {
            for (i = 0; i < TagMgr.NPCMgr.Kill_TgGroup1.Length; i++)
            {
                if (null != icon)
                {
                    break;
                }
                if (TagMgr.NPCMgr.Kill_TgGroup1[i] == tableIndex)
                {
                    icon = TagMgr.EffectMgr.CreateDontDelete(25, gameObject.transform.position);
                    icon.transform.parent = this.transform;
                    icon.transform.localPosition = Vector3.up;
                    icon.transform.localRotation = Quaternion.identity;
                    break;
                }
                // A table index found in any of the three target groups gets the same kill icon,
                // effect 25.
                if (TagMgr.NPCMgr.Kill_TgGroup2[i] == tableIndex)
                {
                    icon = TagMgr.EffectMgr.CreateDontDelete(25, gameObject.transform.position);
                    icon.transform.parent = this.transform;
                    icon.transform.localPosition = Vector3.up;
                    icon.transform.localRotation = Quaternion.identity;
                    break;
                }
                if (TagMgr.NPCMgr.Kill_TgGroup3[i] == tableIndex)
                {
                    icon = TagMgr.EffectMgr.CreateDontDelete(25, gameObject.transform.position);
                    icon.transform.parent = this.transform;
                    icon.transform.localPosition = Vector3.up;
                    icon.transform.localRotation = Quaternion.identity;
                    break;
                }
            }
        }
        else if (TagMgr.NPCMgr.Score_OnOff)
        {
            // In score mode, only units whose table row gives a positive DScore get an icon.
            if (0 < TableMgr.npc[tableIndex].DScore)
            {
                if (null == icon)
                {
                    icon = TagMgr.EffectMgr.CreateDontDelete(27, gameObject.transform.position);
                    icon.transform.parent = this.transform;
                    icon.transform.localPosition = Vector3.up;
                    icon.transform.localRotation = Quaternion.identity;
                }
            }
        }
        else if (TagMgr.NPCMgr.Protect_OnOff)
        {
            // Protect mode mirrors kill mode, using effect 26 and the Protect_TgGroup arrays,
            // which have the same length requirement.
            for (i = 0; i < TagMgr.NPCMgr.Protect_TgGroup1.Length; i++)
            {
                if (null != icon)
                {
                    break;
                }
                if (TagMgr.NPCMgr.Protect_TgGroup1[i] == tableIndex)
                {
                    icon = TagMgr.EffectMgr.CreateDontDelete(26, gameObject.transform.position);
                    icon.transform.parent = this.transform;
                    icon.transform.localPosition = Vector3.up;
                    icon.transform.localRotation = Quaternion.identity;
                    break;
                }
                if (TagMgr.NPCMgr.Protect_TgGroup2[i] == tableIndex)
                {
                    icon = TagMgr.EffectMgr.CreateDontDelete(26, gameObject.transform.position);
                    icon.transform.parent = this.transform;
                    icon.transform.localPosition = Vector3.up;
                    icon.transform.localRotation = Quaternion.identity;
                    break;
                }
                if (TagMgr.NPCMgr.Protect_TgGroup3[i] == tableIndex)
                {
                    icon = TagMgr.EffectMgr.CreateDontDelete(26, gameObject.transform.position);
                    icon.transform.parent = this.transform;
                    icon.transform.localPosition = Vector3.up;
                    icon.transform.localRotation = Quaternion.identity;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Adds the unit to NPCMgr's list for group 0, 1 or 2 and to the map when one exists; units of
    /// any other group are not registered.
    /// </summary>
    void AddNPCList()
    {
        if (null == TagMgr.NPCMgr)
        {
            return;
        }
        // WRange looks up targets in these lists: group 1 units search npc2, and group 2 units
        // search npc1.
        if (0 == TableMgr.npc[tableIndex].Group)
        {
            TagMgr.NPCMgr.npc0.Add(this);
            if (null != TagMgr.Map)
            {
                TagMgr.Map.AddNpc0(this);
            }
        }
        else if (1 == TableMgr.npc[tableIndex].Group)
        {
            TagMgr.NPCMgr.npc1.Add(this);
            if (null != TagMgr.Map)
            {
                TagMgr.Map.AddNpc1(this);
            }
        }
        else if (2 == TableMgr.npc[tableIndex].Group)
        {
            TagMgr.NPCMgr.npc2.Add(this);
            if (null != TagMgr.Map)
            {
                TagMgr.Map.AddNpc2(this);
            }
        }
    }

    /// <summary>
    /// Removes the unit from its group list; the map is not updated here.
    /// </summary>
    void RemoveNPCList()
    {
        if (null == TagMgr.NPCMgr)
        {
            return;
        }
        // Also covers the case where Start removed the component for a bad index, since OnDestroy
        // still runs then.
        if (TableMgr.npc.Length <= tableIndex || -1 >= tableIndex)
        {
            return;
        }
        if (0 == TableMgr.npc[tableIndex].Group)
        {
            TagMgr.NPCMgr.npc0.Remove(this);
        }
        else if (1 == TableMgr.npc[tableIndex].Group)
        {
            TagMgr.NPCMgr.npc1.Remove(this);
        }
        else if (2 == TableMgr.npc[tableIndex].Group)
        {
            TagMgr.NPCMgr.npc2.Remove(this);
        }
    }

    float MoveSpeed()
    {
        return TableMgr.npc[tableIndex].MoveSpeed;
    }

    /// <summary>
    /// Returns false instead of throwing when the table is not loaded or tableIndex is out of
    /// range, which is why Start can call it before anything else is set up.
    /// </summary>
    bool isGroup(int group)
    {
        if(null!=TableMgr.npc)
        {
            if (TableMgr.npc.Length <= tableIndex || -1 >= tableIndex)
            {
                return false;
            }
            return group == TableMgr.npc[tableIndex].Group;
        }
        return false;
    }
    int GetGroup()
    {
        return TableMgr.npc[tableIndex].Group;
    }
    short GetLocation()
    {
        return TableMgr.npc[tableIndex].Location;
    }
    short GetClass()
    {
        return TableMgr.npc[tableIndex].Class;
    }

    /// <summary>
    /// True for the classes IDX03, IDX04, IDX05, IDX14, IDX15 and IDX16.
    /// </summary>
    bool isClassStop()
    {
        return TableMgr.npc[tableIndex].Class == (int)NPCCtl.CLASS_IDX.IDX03 || TableMgr.npc[tableIndex].Class == (int)NPCCtl.CLASS_IDX.IDX04 || TableMgr.npc[tableIndex].Class == (int)NPCCtl.CLASS_IDX.IDX05 || TableMgr.npc[tableIndex].Class == (int)NPCCtl.CLASS_IDX.IDX14 || TableMgr.npc[tableIndex].Class == (int)NPCCtl.CLASS_IDX.IDX15 || TableMgr.npc[tableIndex].Class == (int)NPCCtl.CLASS_IDX.IDX16;
    }

    bool isWeapon(bool isWeapon1)
    {
        if (isWeapon1)
        {
            return 0 < TableMgr.npc[tableIndex].Weapon1;
        }
        return 0 < TableMgr.npc[tableIndex].Weapon2;
    }

    /// <summary>
    /// Looks up the weapon row named by the unit's Weapon1 or Weapon2 column and returns that row's
    /// Index field, not the row number.
    /// </summary>
    int isWeaponIdx(bool isWeapon1)
    {
        int idx = TableMgr.npc[tableIndex].Weapon1;
        if (!isWeapon1)
        {
            idx = TableMgr.npc[tableIndex].Weapon2;
        }

        return TableMgr.npcWeapon[idx].Index;
    }

    /// <summary>
    /// Decides whether the chosen weapon can fire at a target with the given Location code, by
    /// comparing it with this unit's own Location.
    /// </summary>
    bool isAttackDirection(bool isWeapon1, short npcLocation)
    {
        int idx;
        if (isWeapon1)
        {
            idx = TableMgr.npc[tableIndex].Weapon1;
        }
        else
        {
            idx = TableMgr.npc[tableIndex].Weapon2;
        }

        // AttackDirection 0 never fires, 1 fires at the same Location, 2 fires at a different
        // Location, and 3 always fires; any other value is treated like 0. For example, with 1 and
        // this unit's Location 2, the player (passed as 2) is a valid target.
        int ad = TableMgr.npcWeapon[idx].AttackDirection;
        if (0 == ad)
        {
            return false;
        }
        if (1 == ad)
        {
            return TableMgr.npc[tableIndex].Location == npcLocation;
        }
        if (2 == ad)
        {
            return TableMgr.npc[tableIndex].Location != npcLocation;
        }
        if (3 == ad)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Picks a target within weapon 1 range for a unit of group 1 or 2, giving the player airplane
    /// priority. Both checks use W1Range and need weapon 1; weapon 2 alone never selects a target.
    /// </summary>
    void WRange()
    {
        bool isW1 = isWeapon(true);
        bool isW2 = isWeapon(false);
        if (isW1 || isW2)
        {
            if (isGroup(1))
            {
                // The player is only considered when the fighter's group differs from this unit's
                // group, and is checked as Location 2.
                if (null == airplaneTarget && TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].Group != TableMgr.npc[tableIndex].Group)
                {
                    float d = Vector3.Distance(this.transform.position, TagMgr.AirplaneCtl.transform.position);
                    if (d < TableMgr.npc[tableIndex].W1Range && isW1 && isAttackDirection(true, 2))
                    {
                        airplaneTarget = TagMgr.AirplaneCtl;
                        SetState(STATE.USER_CHECK_STATE);
                    }
                }

                // The NPC scan is skipped once any target is held, and it stops at the first enemy
                // in range, so the order of the list decides which enemy is chosen.
                if (null == npcTarget && null == airplaneTarget)
                {
                    foreach (NPCCtl ctl in TagMgr.NPCMgr.npc2)
                    {
                        if (null == ctl)
                        {
                            continue;
                        }
                        float d = Vector3.Distance(this.transform.position, ctl.transform.position);
                        if (d < TableMgr.npc[tableIndex].W1Range)
                        {
                            if (isW1 && isAttackDirection(true, TableMgr.npc[ctl.tableIndex].Location))
                            {
                                npcTarget = ctl;
                                SetState(STATE.UNIT_CHECK_STATE);
                                break;
                            }
                            else if (isW2)
                            {
                            }
                        }
                    }
                }
            }
            else if (isGroup(2))
            {
                if (null == airplaneTarget && TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].Group != TableMgr.npc[tableIndex].Group)
                {
                    float d = Vector3.Distance(this.transform.position, TagMgr.AirplaneCtl.transform.position);
                    if (d < TableMgr.npc[tableIndex].W1Range && isW1 && isAttackDirection(true, 2))
                    {
                        airplaneTarget = TagMgr.AirplaneCtl;
                        SetState(STATE.USER_CHECK_STATE);
                    }
                }

                if (null == npcTarget && null == airplaneTarget)
                {
                    // Group 2 scans npc1, the mirror of the group 1 branch above.
                    foreach (NPCCtl ctl in TagMgr.NPCMgr.npc1)
                    {
                        if (null == ctl)
                        {
                            continue;
                        }
                        float d = Vector3.Distance(this.transform.position, ctl.transform.position);
                        if (d < TableMgr.npc[tableIndex].W1Range)
                        {
                            if (isW1 && isAttackDirection(true, TableMgr.npc[ctl.tableIndex].Location))
                            {
                                npcTarget = ctl;
                                SetState(STATE.UNIT_CHECK_STATE);
                                break;
                            }
                            else if (isW2)
                            {
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns part of the way toward pos each call: Slerp with t = deltaTime*speed, so at 60 fps and
    /// speed 3 it covers about 5% of the remaining angle per frame.
    /// </summary>
    public void Look(Vector3 pos, float speed)
    {
        Vector3 newDir = pos - this.transform.position;
        Quaternion newRot = Quaternion.LookRotation(newDir);
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, newRot, Time.deltaTime * speed);
    }
    /// <summary>
    /// Slerps toward the inverse of the look rotation toward pos, using the same per-frame fraction
    /// as Look.
    /// </summary>
    public void LookInverse(Vector3 pos, float speed)
    {
        Vector3 newDir = pos - this.transform.position;
        Quaternion newRot = Quaternion.Inverse(Quaternion.LookRotation(newDir));
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, newRot, Time.deltaTime * speed);
    }

    /// <summary>
    /// Runs after Update so the HP bar follows the position the unit has reached this frame;
    /// nothing here runs while paused or without a player airplane.
    /// </summary>
    protected void LateUpdate()
    {
        if (TagMgr.GameMgr.isPause || null==TagMgr.AirplaneCtl)
        {
            return;
        }

        if (ishpBarInit)
        {
            if (null != hpbar)
            {
                if (hpbar.activeSelf)
                {
                    if (null == c)
                    {
                        // Vector3.left * -1000 is (1000, 0, 0), which moves the bar away while the
                        // unit has no collider.
                        hpbar.transform.position = Vector3.left * -1000.0f;
                    }
                    else
                    {
                        // Takes the point 5 units above the unit through the main camera's
                        // viewport and back out through the UI camera, so the bar sits over the
                        // unit on screen.
                        hpbar.transform.position = TagMgr.GameUIMgr.camera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint(transform.position + Vector3.up * 5));
                        npcHpBar.SetBar(hp, TableMgr.npc[tableIndex].HP);
                    }
                }
            }
            else//hpバーが消えてます
            {
                // With ishpBarInit set, a null hpbar means CheckHP destroyed it on death, so the
                // icon and dropItem are hidden as well.
                if (null != icon)
                {
                    icon.SetActive(false);
                }
                if (null != dropItem)
                {
                    dropItem.SetActive(false);
                }
            }
        }

        if (NPCCtl.STATE.DIE == state)
        {
            return;
        }

        // Any pending splash damage is applied before movement; it may kill the unit this frame.
        CheckJackpot();
        if (NPCCtl.STATE.DIE != state && !isRotation)
        {
            // Units with Location 1 never move here; all others drive straight ahead at the table
            // MoveSpeed, in units per second, while the player is within W1Range.
            if (1 != GetLocation())
            {
                float dis = Vector3.Distance(this.transform.position, TagMgr.AirplaneCtl.transform.position);
                if (dis < TableMgr.npc[tableIndex].W1Range)
                {
                    transform.Translate(Vector3.forward * Time.deltaTime * MoveSpeed());
                }
            }
        }
    }

    /// <summary>
    /// Destroys the UI objects owned by this unit, since they are not its children in every case,
    /// and then takes it off its group list.
    /// </summary>
    public void OnDestroy()
    {
        if (null != icon)
        {
            Object.DestroyObject(icon);
        }
        if (null != mark)
        {
            Object.DestroyObject(mark);
        }
        if (null != hpbar)
        {
            Object.DestroyObject(hpbar);
        }
        RemoveNPCList();
    }

    /// <summary>
    /// Applies subHP damage. bulletidx is the hitting bullet's table index, or -1 for collisions
    /// and splash, which skips the death effect and sound. isPlayer marks a player hit, which
    /// creates the HP bar.
    /// </summary>
    public void CheckHP(int subHP, int bulletidx, bool isPlayer)
    {
        // A unit dies once: a wreck (its splash trigger, a pick-up) takes no more damage.
        if (NPCCtl.STATE.DIE == state)
        {
            return;
        }
        // HP drops even when there is no player airplane, but the death handling below then never
        // runs.
        hp -= subHP;

        if (null == TagMgr.AirplaneCtl)
        {
            return;
        }
        if (hp <= 0)
        {
            // DIE is set first, so any re-entrant call during the death handling returns at the
            // guard above.
            SetState(NPCCtl.STATE.DIE);

            if (null != TagMgr.NPCMgr)
            {
                // NPCMgr is told which table row was destroyed before any cleanup.
                TagMgr.NPCMgr.AddCnt(tableIndex);
            }
            // The death effect is parented to effect1 when it is set, otherwise to the unit
            // itself, so it moves with the falling or animated body.
            if (bulletidx != -1)
            {
                if (-1 < TableMgr.npc[tableIndex].DieEffect)
                {
                    GameObject g;
                    if (null != effect1)
                    {
                        g = TagMgr.EffectMgr.Create(TableMgr.npc[tableIndex].DieEffect, effect1.position);
                        if (null != g)
                        {
                            g.transform.parent = effect1;
                            g.transform.localPosition = Vector3.zero;
                            g.transform.localRotation = Quaternion.identity;
                        }
                    }
                    else
                    {
                        g = TagMgr.EffectMgr.Create(TableMgr.npc[tableIndex].DieEffect, this.transform.position);
                        if (null != g)
                        {
                            g.transform.parent = this.transform;
                            g.transform.localPosition = Vector3.zero;
                            g.transform.localRotation = Quaternion.identity;
                        }
                    }
                }
                if (-1 < TableMgr.npc[tableIndex].DieSound)
                {
                    TagMgr.SoundMgr.PlaySoundEff(TableMgr.npc[tableIndex].DieSound);
                }
            }

            // The Animator may have been disabled in Start, so it is re-enabled before playing the
            // death state, and the Rigidbody is removed so physics does not fight the animation.
            if (null != animator)
            {
                animator.enabled = true;
                animator.Play(ANI_DIE);
                Destroy(gameObject.GetComponent<Rigidbody>());
            }
            else
            {
                // Without an animator, units of the listed classes become dynamic bodies and are
                // pushed down with force 1000 so they fall; others stay where they are.
                if (isClass(NPCCtl.CLASS_IDX.IDX00) || isClass(NPCCtl.CLASS_IDX.IDX01)
                    || isClass(NPCCtl.CLASS_IDX.IDX10) || isClass(NPCCtl.CLASS_IDX.IDX11) || isClass(NPCCtl.CLASS_IDX.IDX12) || isClass(NPCCtl.CLASS_IDX.IDX13) || isClass(NPCCtl.CLASS_IDX.IDX14))
                {
                    if (null == r)
                    {
                        r = gameObject.AddComponent<Rigidbody>();
                    }
                    r.isKinematic = false;
                    r.useGravity = true;
                    r.AddForce(Vector3.down * 1000.0f);
                }
            }

            // A unit with SplashDamage of 0 or more becomes a short-lived trigger on layer GROUP_1
            // whose SphereCollider radius is SplashRadius. Other units touching it in that window
            // receive the trigger callback.
            if (TableMgr.npc[tableIndex].SplashDamage > -1 && gameObject.name != Jackpot)
            {
                gameObject.layer = LayerMask.NameToLayer("GROUP_1");

                var splashc = gameObject.GetComponent<SphereCollider>();
                if (null != splashc)
                {
                    splashc.isTrigger = true;
                    splashc.radius = TableMgr.npc[tableIndex].SplashRadius;
                }

                // The rename makes the name check above fail next time, so the splash is armed
                // only once.
                gameObject.name = Jackpot;
                r.isKinematic = false;
                // The trigger and Rigidbody last 0.2 seconds, then are destroyed so the splash
                // touches units only briefly.
                Destroy(splashc, 0.2f);
                Destroy(r, 0.2f);
            }

            if (null != icon)
            {
                Destroy(icon);//爆破前のアイコンは消して置く。
            }

            if (null != mark)
            {
                Destroy(mark);
            }

            if (null != hpbar)
            {
                Destroy(hpbar);
            }

            // Table rows 85 and 90 and classes IDX14 to IDX16 keep their object as a grey wreck;
            // every other unit is removed 3 seconds later. When there is no splash, the collider
            // goes at once so the wreck stops blocking.
            if (85 != tableIndex && 90 != tableIndex && !isClass(NPCCtl.CLASS_IDX.IDX14) && !isClass(NPCCtl.CLASS_IDX.IDX15) && !isClass(NPCCtl.CLASS_IDX.IDX16))
            {
                if (TableMgr.npc[tableIndex].SplashDamage <= -1)
                {
                    Destroy(GetComponent<Collider>());
                }
                Destroy(this.gameObject, 3);
            }
            else if (TableMgr.npc[tableIndex].SplashDamage <= -1)
            {
                Destroy(GetComponent<Collider>());
            }

            // The reward is granted directly at death; there is no pick-up step in this code.
            if (-1 < item_ConsumableIdx)
            {
                UseItemConsumableInGame(item_ConsumableIdx);
            }

            // Every death counts toward the airplane's destroy counter and NPCMgr's score,
            // whatever dealt the damage.
            TagMgr.AirplaneCtl.MmoneyDestory++;
            if (null != TagMgr.NPCMgr)
            {
                TagMgr.NPCMgr.AddDScore(TableMgr.npc[tableIndex].DScore);

                bool isCheck = false;
                // CheckProtect still runs when CheckKill already returned true, but its result can
                // only set isCheck, never clear it; CheckResult runs once if either returned true.
                if (TagMgr.NPCMgr.Kill_OnOff && !isCheckKill)
                {
                    isCheck = TagMgr.NPCMgr.CheckKill(this);
                }
                if (TagMgr.NPCMgr.Protect_OnOff && !isCheckProtect)
                {
                    if (isCheck)
                    {
                        TagMgr.NPCMgr.CheckProtect(this);
                    }
                    else
                    {
                        isCheck = TagMgr.NPCMgr.CheckProtect(this);
                    }
                }
                if (isCheck)
                {
                    TagMgr.NPCMgr.CheckResult();
                }
            }
            // Class 0 to 1 counts as infantry, 10 to 13 as aircraft, 3 to 9 as vehicles (10 is
            // taken by the earlier branch) and 14 to 16 as buildings; class 2 and any other value
            // count in none of them.
            if (0 <= TableMgr.npc[tableIndex].Class && 1 >= TableMgr.npc[tableIndex].Class)
            {
                NPCMgr.InfantryKilled++;
            }
            else if (10 <= TableMgr.npc[tableIndex].Class && 13 >= TableMgr.npc[tableIndex].Class)
            {
                NPCMgr.AircraftsDestroyed++;
            }
            else if (3 <= TableMgr.npc[tableIndex].Class && 10 >= TableMgr.npc[tableIndex].Class)
            {
                NPCMgr.VehiclesDestroyed++;
            }
            else if (14 <= TableMgr.npc[tableIndex].Class && 16 >= TableMgr.npc[tableIndex].Class)
            {
                NPCMgr.BuildingsDestroyed++;
            }
        }
        else
        {
            if (isPlayer)
            {
                // The HP bar is created only on the first player hit, and the bar's style comes
                // from whether the player shares the unit's group.
                if (false == ishpBarInit && null == hpbar)
                {
                    hpbar = TagMgr.GameUIMgr.CreateNpcHpBar(TagMgr.AirplaneCtl.isGroup(TableMgr.npc[tableIndex].Group));
                    npcHpBar = hpbar.GetComponent<NpcHpBar>();
                    if (null != hpbar)
                    {
                        ishpBarInit = true;
                    }
                }
            }

            // Hit effect ids: bullet index 3 uses effect 4 for both kinds of target; other bullets
            // use 18 for classes 0 and 2 and 10 for everything else.
            int bulletEfc = 18;
            int lightEfc = 10;
            if (3==bulletidx)
            {
                bulletEfc = 4;
                lightEfc = 4;
            }
            // Classes 0 and 2 get bulletEfc and all other classes lightEfc; the effect is parented
            // to effect1 when it is set, otherwise left at the unit's position.
            if (0 == TableMgr.npc[tableIndex].Class || 2 == TableMgr.npc[tableIndex].Class)//建物は除外
            {
                if (null != effect1)
                {
                    GameObject g = TagMgr.EffectMgr.Create( bulletEfc, effect1.position);
                    if (null != g)
                    {
                        g.transform.parent = effect1;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localRotation = Quaternion.identity;
                    }
                }
                else
                {
                    TagMgr.EffectMgr.Create(bulletEfc, this.transform.position);
                }
            }
            else//爆発エフェクトを出す
            {
                if (null != effect1)
                {
                    GameObject g = TagMgr.EffectMgr.Create(lightEfc, effect1.position);
                    if (null != g)
                    {
                        g.transform.parent = effect1;
                        g.transform.localPosition = Vector3.zero;
                        g.transform.localRotation = Quaternion.identity;
                    }
                }
                else
                {
                    TagMgr.EffectMgr.Create(lightEfc, this.transform.position);
                }
            }
            if (null != TagMgr.NPCMgr)
            {
                bool isCheck = false;
                if (TagMgr.NPCMgr.Kill_OnOff && !isCheckKill)
                {
                    isCheck = TagMgr.NPCMgr.CheckKill(this);
                }
                if (TagMgr.NPCMgr.Protect_OnOff && !isCheckProtect)
                {
                    if (isCheck)
                    {
                        TagMgr.NPCMgr.CheckProtect(this);
                    }
                    else
                    {
                        isCheck = TagMgr.NPCMgr.CheckProtect(this);
                    }
                }
                if (isCheck)
                {
                    TagMgr.NPCMgr.CheckResult();
                }
            }
        }
    }

    /// <summary>
    /// While isJackpot is set, counts SplashTime down by frame time; once it drops below zero,
    /// applies SplashDamage once through CheckHP as a non-player hit with no bullet, then clears
    /// the flag.
    /// </summary>
    public void CheckJackpot()
    {
        if (isJackpot)
        {
            SplashTime -= Time.deltaTime;
            if (SplashTime < 0)
            {
                CheckHP(SplashDamage, -1, false);
                isJackpot = false;
            }
        }
    }

    /// <summary>
    /// Routes a contact by the other object's tag. NPC-on-NPC, bullet, world and airplane contacts
    /// are checked in that order, and only the first match is handled.
    /// </summary>
    protected void CollisionEnter(string name, GameObject o)
    {

        if (null == TagMgr.AirplaneCtl)
        {
            return;
        }
        if (state == NPCCtl.STATE.DIE)
        {
            return;
        }
        if (TagMgr.isNPC(name) && !IsState(NPCCtl.STATE.DIE))
        {
            // Only two units that both have Location 2 damage each other by ramming; other NPC
            // contacts are ignored.
            if (GetLocation() == 2)
            {
                NPCCtl ctl = o.GetComponent<NPCCtl>();
                if (ctl.GetLocation() == 2 && !ctl.IsState(NPCCtl.STATE.DIE))
                {
                    // Both HPs are read before either call, because CheckHP changes this.hp. With
                    // 30 against 50, this unit takes 50 and dies, and the other takes 30 and keeps
                    // 20.
                    int npcHp = this.hp;
                    int hp = ctl.hp;
                    CheckHP(hp, -1, false);
                    ctl.CheckHP(npcHp, -1, false);
                }
            }
        }
        else if (TagMgr.isBullet(name) && (gameObject.layer != o.layer))
        {
            // Only bullets on another layer do damage, so each side's bullets pass through its own
            // units; a bullet object named "A" counts as a player hit.
            BulletCtl ctl = o.GetComponent<BulletCtl>();
            CheckHP(ctl.subHp, ctl.tableIndex, ("A" == o.name));
        }
        else if (TagMgr.isFlyAllCol(name))
        {
            // Contact with this tag deactivates the unit without killing it, so no score or
            // counters change.
            this.gameObject.SetActive(false);
        }
        else if (TagMgr.isAirplane(name) && state != NPCCtl.STATE.DIE)
        {
            // 100000 damage kills any unit with HP up to that amount and is marked as a player
            // hit; CheckHP's early return leaves a unit that is already dead untouched.
            CheckHP(100000, -1, true);
            r.isKinematic = false;
            r.useGravity = true;
            r.AddForce(Vector3.down * 1000.0f);
            SetState(NPCCtl.STATE.DIE);

            // During either invulnerability window the player only gets the damage camera
            // animation and loses no HP.
            if (TagMgr.AirplaneCtl.isAvoidabilityTime || TagMgr.AirplaneCtl.isAvoidabilityTimeNPC)
            {
                TagMgr.CameraCtl.PlayAni(CameraCtl.ANI_DAMAGE);
            }
            else
            {
                TagMgr.SoundMgr.PlaySoundEff(57);
                TagMgr.SoundMgr.Vibrate();
                // The player loses the unit's AfterEffect HP, and the bar is redrawn against base
                // fighter HP plus the upgrade bonus.
                TagMgr.AirplaneCtl.hp -= TableMgr.npc[tableIndex].AfterEffect;
                TagMgr.AirPlaneHP.SetBar(TagMgr.AirplaneCtl.hp, TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP + Constant.Instance.HP_GetHP());
                if (TagMgr.AirplaneCtl.hp <= 0)
                {
                    TagMgr.CameraCtl.PlayAni(CameraCtl.ANI_DAMAGE3);
                }
                else
                {
                    TagMgr.CameraCtl.PlayAni(CameraCtl.ANI_DAMAGE2);
                    // A surviving player gets half a second of NPC invulnerability, so one ram
                    // cannot hit twice in a row.
                    TagMgr.AirplaneCtl.AvoidabilityTimeBackup = 0.5f;
                    TagMgr.AirplaneCtl.StartAvoidabilityNPC();
                    TagMgr.AirplaneCtl.CreateAvoidabilityEffect();
                }
            }
        }
    }

    protected void OnTriggerEnter(Collider other)
    {
        // Triggers and solid collisions are handled the same way, through the other object's tag
        // and GameObject.
        CollisionEnter(other.transform.tag, other.transform.gameObject);
    }

    protected void OnCollisionEnter(Collision other)
    {
        CollisionEnter(other.transform.tag, other.transform.gameObject);
    }

    public bool isClass(CLASS_IDX idx)
    {
        return TableMgr.npc[tableIndex].Class == (int)idx;
    }

    public bool IsState(STATE s)
    {
        return this.state == s;
    }
    /// <summary>
    /// With a move target set, goes to MOVE through SetState, which updates statePre; otherwise it
    /// writes statePre back directly, leaving statePre unchanged.
    /// </summary>
    public void SetStatePre()
    {
        if (null != nextMovePos)
        {
            SetState(STATE.MOVE);
        }
        else
        {
            this.state = statePre;
        }
    }
    /// <summary>
    /// Runs the entry side effects for s and then shifts the current state into statePre. Entering
    /// the same state again still runs them and overwrites statePre with that state.
    /// </summary>
    public void SetState(STATE s)
    {
        switch (s)
        {
            case STATE.IDLE:
                break;
            case STATE.MOVE:
                {
                    // Any unit with one of these table indices that enters MOVE replaces the
                    // shared trainHead, so the last one to enter wins.
                    if (85 == tableIndex || 90 == tableIndex || 221 == tableIndex || 222 == tableIndex || 223 == tableIndex || 224 == tableIndex || 225 == tableIndex || 226 == tableIndex)
                    {
                        trainHead = this;
                    }
                }
                break;
            case STATE.ATTACK:
                break;
            case STATE.USER_CHECK_STATE:
                break;
            case STATE.USER_VS_UNIT_G_BACK:
                break;
            case STATE.USER_VS_UNIT_G_FORWARD:
                break;
            case STATE.USER_VS_UNIT_G_STOP:
                break;
            case STATE.USER_VS_TRAIN_G_ATTACK:
                break;
            case STATE.USER_VS_UNIT_AIR_BACK:
                break;
            case STATE.USER_VS_UNIT_AIR_FORWARD:
                break;
            case STATE.UNIT_CHECK_STATE:
                break;
            case STATE.UNIT_G_VS_G_STOP:
                break;
            case STATE.UNIT_G_VS_G_MOVE:
                break;
            case STATE.UNIT_G_VS_AIR:
                break;
            case STATE.DIE:
                {
                    // Greying comes first, because SetDieColor may reparent child transforms and
                    // rebuild the renderer cache.
                    SetDieColor();

                    // A parent driven by TweenRotation would keep turning the wreck, so the unit
                    // is detached and its rotation reset; the unit's own TweenRotation is removed
                    // for the same reason.
                    if (null != transform.parent)
                    {
                        TweenRotation tr = transform.parent.gameObject.GetComponent<TweenRotation>();
                        if (null != tr)
                        {
                            transform.rotation = Quaternion.identity;
                            transform.parent = null;
                        }
                    }

                    TweenRotation tr1 = gameObject.GetComponent<TweenRotation>();
                    if (null != tr1)
                    {
                        transform.rotation = Quaternion.identity;
                        Destroy(tr1);
                    }
                }
                break;
            case STATE.MOVE_OK:
                break;
        }
        // Order matters: statePre must take the old value before state is overwritten, or
        // SetStatePre would return to the new state.
        this.statePre = this.state;
        this.state = s;
    }
}
