/*
 * Controls the player aircraft in a Unity scene. It reads per-aircraft stats from
 * TableMgr.fighter[tableIndex] plus upgrade bonuses from Constant.Instance, and turns swipes and
 * arrow keys into lane targets held in move_left_right and move_up_down. FixedUpdate eases the
 * transform toward those targets while advancing along z at speed. LateUpdate runs the game-over
 * sequence, the automatic start, weapon firing and the countdowns of timed power-ups. Start
 * registers this component as TagMgr.AirplaneCtl, and most other methods reach state through that
 * reference, so Start must run first. Power-ups add to speed when they begin and subtract when
 * they end, so each begin must be paired with exactly one end.
 */
using UnityEngine;
using AssemblyCSharp;

public class AirplaneCtl : MonoBehaviour {

	/// <summary>
	/// Row into TableMgr.fighter used by nearly every stat lookup. It must be set to a valid row
	/// before Start runs, because Start calls InitUpgrade.
	/// </summary>
	public int	tableIndex = -1;

	/// <summary>
	/// Forward movement along z, in units per second. Start sets it to 0, LateUpdate replaces it
	/// with MoveSpeed() once the start delay passes, and power-ups add to and subtract from it.
	/// </summary>
	public float	speed	=  15.0f;
	/// <summary>
	/// Lerp factor per second in FixedUpdate. InitUpgrade overwrites it with the table TurnRate /
	/// 1000, so a table value of 5000 gives 5.
	/// </summary>
	public float	TurnRate = 50.0f;

	/// <summary>
	/// Set by SetRotY: true while the calibrated tilt is outside ±3.
	/// </summary>
	[System.NonSerialized] public bool	isLeftRight;

	/// <summary>
	/// GetHeigth and UpdateBombAmi start their rays this far above the origin and cast down
	/// m_fMinLength + m_fMaxLength. With the defaults the ray spans from 20 above to 500 below.
	/// </summary>
	public float	m_fMinLength	= 20.0f;
	public float	m_fMaxLength	= 500.0f;
	/// <summary>
	/// Accumulated Euler angles. SetRotX clamps x to ±89, SetRotY clamps z to ±25, and SetPosRot
	/// copies yaw only.
	/// </summary>
	public Vector3	m_vRot			= new Vector3(0, 0, 0);
	[System.NonSerialized] public bool		isGun;
	/// <summary>
	/// Time left before the next shot. LateUpdate decrements it every frame and Gun resets it to
	/// gunDelayTime after each shot.
	/// </summary>
	[System.NonSerialized] private float	gunDelayTimeCur;
	public float	gunDelayTime	= 0.3f;
	/// <summary>
	/// Reload cooldown handed to BtnGun each time a magazine section is used up in Gun.
	/// </summary>
	public float	gunCoolTime		= 1.0f;
	[System.NonSerialized] private float	gunCoolTimeCur;

	/// <summary>
	/// One gesture tracker per tracked touch; only the first two touches are read. Both report to
	/// OnDelegateGestureEvent.
	/// </summary>
	private CGesture gesture  = new CGesture();
	private CGesture gesture1 = new CGesture();


	/// <summary>
	/// Rounds left and magazine size. InitUpgrade and SetGun refill gunCntCur to gunCntMax.
	/// </summary>
	[System.NonSerialized] public int		gunCntCur =  120;
	[System.NonSerialized] public int		gunCntMax =  120;

	[System.NonSerialized] public bool		isBoosterUp;
	public float	boosterUpAdd = 20;
	public float	boosterCoolTime = 5;

	/// <summary>
	/// While true, LateUpdate calls Missile every frame, and the missile button cooldown limits the
	/// actual rate.
	/// </summary>
	[System.NonSerialized] public bool		isMissile;
	public float	missileCoolTime = 1.0f;
	public int		missileCnt = 50;

	[System.NonSerialized] public bool		isBomb;
	public float	bombCoolTime = 2.0f;
	public int		bombCnt = 20;
	/// <summary>
	/// Marker object created by Bomb on first use and moved to each aim point afterwards.
	/// </summary>
	[System.NonSerialized] public GameObject bombTargetBackup;

	/// <summary>
	/// Charges left for Dummy. When they run out, Dummy refills them from FlechetteLoad and starts
	/// a dummyCoolTime cooldown on the button.
	/// </summary>
	public int		dummyCnt = 0;
	public float	dummyCoolTime = 3.0f;

	public float	camLeftRight;
	public float	camForward = -9f;
	/// <summary>
	/// Current hit points. InitUpgrade overwrites this value, and bullets and distance travelled
	/// lower it. At 0 or below, LateUpdate starts game over.
	/// </summary>
	public float	hp = 200f;

	/// <summary>
	/// Tilt reference. InitAcceleration captures it and SetRotX subtracts it.
	/// </summary>
	private float	m_fAccX;
	/// <summary>
	/// Subtracted from the input in SetRotY. InitAcceleration sets it to 0.
	/// </summary>
	private float	m_fAccY;
	private float	m_fAccZ;

	public Transform pilot01;
	public Transform propeller;
	public Transform w1_front_L_wing00;
	public Transform w1_front_L_wing01;
	public Transform w1_front_L_wing02;
	public Transform w1_front_R_wing00;
	public Transform w1_front_R_wing01;
	public Transform w1_front_R_wing02;
	/// <summary>
	/// Muzzle transform. It is the spawn point and direction for gun bullets and the origin of the
	/// bomb aim ray.
	/// </summary>
	public Transform w1_plane_dy_fire01;
	public Transform w1_plane_dy_fire02;
	public Transform w1_plane_dy_L_trail01;
	public Transform w1_plane_dy_propeller;
	public Transform w1_plane_dy_R_trail01;
	public Transform w1_plane_dy_smoke01;
	/// <summary>
	/// Parent for the effect objects created by the pickup methods, so those effects follow the
	/// plane.
	/// </summary>
	public Transform w1_plane_dy_smoke02;
	public Transform w1_tail_center;
	public Transform w1_tail_L_wing00;
	public Transform w1_tail_R_wing00;
	public GameObject gunEff01;
	/// <summary>
	/// Aim marker for bombs. InitBomb instantiates it and UpdateBombAmi moves it each frame, so it
	/// must exist before the in-game UI becomes active.
	/// </summary>
	[System.NonSerialized] public GameObject bombBar;
	[System.NonSerialized] public GameObject hideWall;

	[System.NonSerialized] public GameObject BWF_ef_cha01;
	[System.NonSerialized] public GameObject BWF_ef_cha02;
	[System.NonSerialized] public GameObject BWF_ef_cha07;

	/// <summary>
	/// Running ammo costs. GetCost sums the bullet, bomb and rocket costs.
	/// </summary>
	[System.NonSerialized] public int bulletCost;
	[System.NonSerialized] public int FireCost;
	[System.NonSerialized] public int bombCost;
	[System.NonSerialized] public int rocketCost;
	[System.NonSerialized] public int flechCost;

	/// <summary>
	/// Clip names looked up in the Animation component. Each named clip must exist there, or the
	/// indexer and CrossFade calls fail.
	/// </summary>
	private string ANI_IDLE			= "Idle";
	private string ANI_L30			= "L30";
	private string ANI_R30			= "R30";
	private string ANI_L360			= "L360";
	private string ANI_R360			= "R360";
	private string ANI_GAMEOVER		= "Gameover";


	/// <summary>
	/// Player shield flag. While it is set, CollisionEnter ignores bullet damage.
	/// </summary>
	[System.NonSerialized] public bool isAvoidabilityTime;
	/// <summary>
	/// Shield flag that shares the AvoidabilityTime countdown but is not checked by CollisionEnter.
	/// </summary>
	[System.NonSerialized] public bool isAvoidabilityTimeNPC;
	/// <summary>
	/// Duration that StartAvoidability and StartAvoidabilityNPC load into AvoidabilityTime. Callers
	/// set it first.
	/// </summary>
	[System.NonSerialized] public float AvoidabilityTimeBackup;
	/// <summary>
	/// Upgrade-derived shield duration that InitUpgrade keeps apart, so that Dummy always restores
	/// the same value even after SetAvoidability changes AvoidabilityTimeBackup.
	/// </summary>
	private float btnAvoidabilityTimeBackup;
	/// <summary>
	/// Live shield countdown, decremented in LateUpdate. Once it drops below 0, the shield ends.
	/// </summary>
	public float AvoidabilityTime = 2.0f;

	[System.NonSerialized] public GameObject AvoidabilityEffObj;
	/// <summary>
	/// Start freezes this body on all axes and FixedUpdate zeroes its velocity, so the plane moves
	/// only through writes to the transform.
	/// </summary>
	[System.NonSerialized] public Rigidbody rigidbody;
	[System.NonSerialized] public bool isGameOver = false;
	/// <summary>
	/// LateUpdate sets this to 3 when game over begins and counts it down to time the result
	/// screens.
	/// </summary>
	[System.NonSerialized] public float gameOverTimer = 2.8f;

	/// <summary>
	/// All child renderers found at Start. SetShild sets the shield shader float on each of their
	/// materials.
	/// </summary>
	[System.NonSerialized] private Renderer[]  rend;
	private float bulletDPowertime;
	/// <summary>
	/// z position at which the last distance-based hp drain was applied.
	/// </summary>
	private float nowPosz;
	
	/// <summary>
	/// Height targets: 0 is ground level, MOVE_VAL_UP is a normal hop and MOVE_ADD_UP is the super
	/// height. Sideways targets are -20, 0 or +20.
	/// </summary>
	private float MOVE_VAL_DOWN			= 0;
	private float MOVE_VAL_LEFT_RIGHT	= 20;

	private float MOVE_VAL_UP			= 13;						//mv up down
	[System.NonSerialized]
	public float MOVE_ADD_UP			= 30;						//mv up down

	/// <summary>
	/// Targets that FixedUpdate eases toward. FixedUpdate also compares move_up_down for equality
	/// with the constants to detect arrival, so it must only hold those exact values.
	/// </summary>
	private	float move_left_right = 0;
	private	float move_up_down = 0;

	/// <summary>
	/// Delay before the automatic start. It counts down only while speed is 0 or less.
	/// </summary>
	private float StartTime		= 0.3f;

	[System.NonSerialized] public int gold = 0;
	[System.NonSerialized] public int Mmoney = 100;
	[System.NonSerialized] public int MmoneyItem = 0;
	[System.NonSerialized] public int MmoneyDestory = 0;

	/// <summary>
	/// -1000 marks the enemy layer as not yet resolved. AmiCtl resolves it on first use.
	/// </summary>
	int layer = -1000;

	/// <summary>
	/// Every projectile this plane spawns is renamed to this value.
	/// </summary>
	string bulletName = "A";

	/// <summary>
	/// Double-tap detection: a second click within catchTime seconds and within 30 pixels of the
	/// first buys a shield.
	/// </summary>
	private	float lastClickTime;
	private	Vector2 lastClickPos;
	public float catchTime = 0.25f;
	
	[System.NonSerialized] public bool isMagnet = false;
	[System.NonSerialized] public float magnetTime = 15.0f;
	[System.NonSerialized] public bool isSpeedup = false;
	[System.NonSerialized] public float speedupTime = 15.0f;
	/// <summary>
	/// Start overwrites this with 20. SetSpeedUp adds it once, and the speed-up expiry in
	/// LateUpdate subtracts it.
	/// </summary>
	private float speedAdd = 10.0f;
	[System.NonSerialized] public bool isSuperJump = false;
	[System.NonSerialized] public float superJumpTime = 5.0f;
	[System.NonSerialized] public bool isSuperFly = false;
	[System.NonSerialized] public float superFlyTime = 5.0f;


	/// <summary>
	/// Damage written into each spawned projectile's subHp. InitUpgrade sets these and DamageReSet
	/// may lower them.
	/// </summary>
	public int BulletDPower = 0;
	public int RocketDPower = 0;
	public int BombDPower = 0;

	[System.NonSerialized] public int c;

	private bool ishpBarInit;
	[System.NonSerialized] public GameObject hpbar;
	[System.NonSerialized] public NpcHpBar npcHpBar;
	[System.NonSerialized] public bool isAdhp;
	[System.NonSerialized] public bool isAdTime;
	[System.NonSerialized] public bool isAdReload;
	[System.NonSerialized] public bool isAdShild;

	/// <summary>
	/// Current hp divided by the table HP plus the HP upgrade; for example, 150 / 200 gives 0.75.
	/// Hit damage is not clamped, so the result can go below 0.
	/// </summary>
	public float GetHPRatio() {
		return hp / ( TableMgr.fighter [tableIndex].HP + Constant.Instance.HP_GetHP() );
	}



	/// <summary>
	/// Only acts on a state change, so repeated start calls do not stack speed. Starting adds 20
	/// speed, sets a 5 second timer and targets height 30. FixedUpdate counts the timer down only
	/// once the plane has reached that height, and then calls this with false.
	/// </summary>
	public void SetSuperJump(bool isStart)
	{
		if( !isSuperJump && isStart ) {
			speed += 20f;
			superJumpTime = 5f;
			move_up_down = MOVE_ADD_UP;
			isSuperJump = true;
			
			TagMgr.SoundMgr.StopSoundGun();
			TagMgr.SoundMgr.PlaySoundBoosterUp();
			
			if( null != MapMgr.nowMapJump ) {
				// Places the jump map at the plane's current z and at the super height.
				MapMgr.nowMapJump.gameObject.transform.position = new Vector3(0, move_up_down, transform.position.z);
				MapMgr.nowMapJump.gameObject.SetActive (true);
			}
			
			TagMgr.SoundMgr.PlaySoundEff (25);
			TagMgr.CameraCtl.accelEffect.SetActive(true);
			
		} else if (isSuperJump & !isStart) {
			speed -= 20f;
			superJumpTime = 0;
			// When super fly is still active, the height target is left at the super height
			// instead of being dropped to the normal hop height.
			if( !isSuperFly ) {
				move_up_down = MOVE_VAL_UP;
			}
			isSuperJump = false;
			
			TagMgr.SoundMgr.StopSoundBoosterUp();
			if ( isGun ) {
				TagMgr.SoundMgr.PlaySoundGun();
			}
			
			if( null != MapMgr.nowMapJump ) {
				MapMgr.nowMapJump.gameObject.SetActive (false);
				// The reference is cleared after the object is destroyed, so a later start does
				// not use the destroyed object. LoadJumpMap then runs as a coroutine owned by this
				// component.
				DestroyObject( MapMgr.nowMapJump.gameObject );
				MapMgr.nowMapJump = null;
				
				StartCoroutine( MapMgr.Instance.LoadJumpMap() );
			}
			
			TagMgr.SoundMgr.PlaySoundEff (26);
			TagMgr.CameraCtl.accelEffect.SetActive(false);
		}
	}
	
	/// <summary>
	/// Same pattern as SetSuperJump but with +40 speed. While isSuperFly is set, ControlUp and
	/// ControlDown ignore input, and ending it always returns the height target to MOVE_VAL_UP.
	/// </summary>
	public void SetSuperFly(bool isStart)
	{
		if( !isSuperFly && isStart ) {
			speed += 40f;
			superFlyTime = 5f;
			move_up_down = MOVE_ADD_UP;
			isSuperFly = true;
			
			TagMgr.SoundMgr.StopSoundGun();
			TagMgr.SoundMgr.PlaySoundBoosterUp();
			
			if( null != MapMgr.nowMapSuperFly ) {
				MapMgr.nowMapSuperFly.gameObject.transform.position = new Vector3(0, move_up_down, transform.position.z);
				MapMgr.nowMapSuperFly.gameObject.SetActive (true);
			}
			
			TagMgr.SoundMgr.PlaySoundEff (25);
			TagMgr.CameraCtl.accelEffect.SetActive(true);
			
		} else if (isSuperFly & !isStart) {
			speed -= 40f;
			superFlyTime = 0;
			move_up_down = MOVE_VAL_UP;
			isSuperFly = false;
			
			TagMgr.SoundMgr.StopSoundBoosterUp();
			if ( isGun ) {
				TagMgr.SoundMgr.PlaySoundGun();
			}
			
			if( null != MapMgr.nowMapSuperFly ) {
				MapMgr.nowMapSuperFly.gameObject.SetActive (false);
				DestroyObject( MapMgr.nowMapSuperFly.gameObject );
				MapMgr.nowMapSuperFly = null;

				StartCoroutine( MapMgr.Instance.LoadSuperFlyMap() );
			}
			
			TagMgr.SoundMgr.PlaySoundEff (26);
			TagMgr.CameraCtl.accelEffect.SetActive(false);
		}
	}

	/// <summary>
	/// Speed is raised only if speed-up is not already active, but the duration is refreshed on
	/// every call. Two pickups therefore give a single +speedAdd with the timer restarted.
	/// </summary>
	public void SetSpeedUp()
	{
		if( !isSpeedup ) {
			speed += speedAdd;
		}
		isSpeedup = true;
		// Duration is the table speedUpCoolTime plus the upgrade bonus. The same value drives the
		// button's cooldown display.
		speedupTime = TableMgr.fighter [tableIndex].speedUpCoolTime + Constant.Instance.SPEED_GetSpeed ();
		// effect
		GameObject effObj = TagMgr.EffectMgr.Create (22, Vector3.zero);

		effObj.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
		effObj.transform.localPosition = Vector3.zero;
		effObj.transform.localRotation = Quaternion.identity;
		TagMgr.BtnBoosterUp.gameObject.SetActive( true );
		TagMgr.BtnBoosterUp.SetCoolTime( speedupTime );

		TagMgr.SoundMgr.PlaySoundEff (61);
		TagMgr.CameraCtl.accelEffect.SetActive(true);
	}

	public void SetMagnet(float magnetT)
	{
		// The argument is always replaced: the duration comes from the table MagneticCoolTime plus
		// the upgrade bonus.
		magnetT = TableMgr.fighter [tableIndex].MagneticCoolTime + Constant.Instance.MAGNET_GetMagnet ();

		isMagnet = true;
		magnetTime = magnetT;
		// effect
		GameObject effObj = TagMgr.EffectMgr.Create (31, Vector3.zero);
		if( null != effObj ) {
			effObj.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
			effObj.transform.localPosition = Vector3.zero;
			effObj.transform.localRotation = Quaternion.identity;
		}
		TagMgr.BtnMagnet.gameObject.SetActive( true );
		TagMgr.BtnMagnet.SetCoolTime( magnetTime );
		TagMgr.SoundMgr.PlaySoundEff (65);
	}

	/// <summary>
	/// Refills the magazine and enables auto-fire. LateUpdate calls this when the flight starts.
	/// </summary>
	public void SetGun()
	{
		GameObject effObj = TagMgr.EffectMgr.Create (21, Vector3.zero);
		
		effObj.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
		effObj.transform.localPosition = Vector3.zero;
		effObj.transform.localRotation = Quaternion.identity;

		isGun = true;
		gunCntCur = gunCntMax;
		TagMgr.BtnGun.gameObject.SetActive( true );
		TagMgr.BtnGun.GunReSet();
		TagMgr.SoundMgr.PlaySoundEff (69);
	}

	/// <summary>
	/// Does nothing when no missile button exists. With isUseMoney set, it costs 300 of userM and
	/// saves; for example, userM 250 shows the empty-money text instead. Without isUseMoney, it is
	/// free.
	/// </summary>
	public void SetMissile(bool isUseMoney)
	{
		if( null != TagMgr.BtnMissile ) {
			int consumMoney = 300;
			
			if( consumMoney <= Constant.Instance.userM || false == isUseMoney ) {
				if( true == isUseMoney ) {
					Constant.Instance.UpdateUser( Constant.Instance.userBP, Constant.Instance.userM-consumMoney, Constant.Instance.userGold );
					TableMgr.SaveForEncrypt( true );
				}
				
				GameObject effObj = TagMgr.EffectMgr.Create (21, Vector3.zero);
				
				effObj.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
				effObj.transform.localPosition = Vector3.zero;
				effObj.transform.localRotation = Quaternion.identity;
				
				// Refills rockets from the table RocketLoad plus the upgrade bonus.
				missileCnt = TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].RocketLoad +  Constant.Instance.ROCKET_GetLoad ();
				TagMgr.BtnMissile.gameObject.SetActive( true );
				TagMgr.BtnMissile.FirstSetCoolTime( missileCoolTime );
				isMissile = true;
				TagMgr.SoundMgr.PlaySoundEff (63);
			} else {
				TagMgr.GameUIMgr.Activemmoeny_empty_text();
			}
		}
	}

	public void SetBomb()
	{
		GameObject effObj = TagMgr.EffectMgr.Create (21, Vector3.zero);
		
		effObj.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
		effObj.transform.localPosition = Vector3.zero;
		effObj.transform.localRotation = Quaternion.identity;
		
		isBomb = true;
		// Refills bombs from the table and shows the aim marker that UpdateBombAmi then positions.
		bombCnt = TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].BombLoad + Constant.Instance.BOMB_GetLoad ();
		TagMgr.BtnBomb.gameObject.SetActive( true );
		TagMgr.BtnBomb.FirstSetCoolTime( bombCoolTime );
		BombAmiOnOff (true);
		TagMgr.SoundMgr.PlaySoundEff (71);
	}

	public void SetHP(int AddHp)
	{
		// The argument is ignored. The heal is AddHPFuel plus the HP upgrade, reduced by 5% for
		// each step of c above 1 and never less than half. For example, with maxHp 100: c=3 gives
		// 100*10/100=10, so 90; c=12 gives 55 off, so 45, which rises to 50. A c below 1 makes the
		// reduction negative.
		int maxHp = TableMgr.fighter [tableIndex].AddHPFuel + Constant.Instance.HP_GetHP ();
		AddHp = maxHp * ( ( this.c - 1 ) * 5 ) / 100;
		AddHp = maxHp - AddHp;
		if (AddHp < maxHp / 2) {
			AddHp = maxHp / 2;
		}

		GameObject effObj = TagMgr.EffectMgr.Create (22, Vector3.zero);
		
		effObj.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
		effObj.transform.localPosition = Vector3.zero;
		effObj.transform.localRotation = Quaternion.identity;
		
		TagMgr.SoundMgr.PlaySoundEff ( 67 );
		
		hp += AddHp;
		
		// The cap is the table HP plus the upgrade, not the AddHPFuel value used for the heal
		// amount.
		int maxHP = TableMgr.fighter [tableIndex].HP + Constant.Instance.HP_GetHP ();
		if( hp > maxHP ) {
			hp = maxHP;
		}
		
		TagMgr.AirPlaneHP.SetBar( hp, maxHP);
	}

	/// <summary>
	/// Counts paid shield purchases: the first costs 500, the second 1000, and so on. It is
	/// incremented before the money check, so a declined attempt also raises later prices.
	/// </summary>
	private int	mmoneyCnt = 0;
	/// <summary>
	/// The first argument is not read. It acts only when the dummy button exists, no player shield
	/// is running and the button object is inactive. It then heals half of max hp, up to the cap,
	/// and starts the shield for the table ItemShiedCoolTime plus the upgrade. It also shows the
	/// button cooldown and charges money unless isGetItem is set.
	/// </summary>
	public void SetAvoidability(float _AvoidabilityTime, bool isGetItem )
	{
		if( null != TagMgr.BtnDummy && false == isAvoidabilityTime && false == TagMgr.BtnDummy.gameObject.activeSelf ) {
			if( false == isGetItem ) {
				mmoneyCnt++;
			}

			int consumMoney = 500 * mmoneyCnt;
			if( consumMoney <= Constant.Instance.userM || true == isGetItem ) {
				int maxHp = TableMgr.fighter [tableIndex].HP + Constant.Instance.HP_GetHP ();
				hp += maxHp / 2;
				
				if( hp > maxHp ) {
					hp = maxHp;
				}

				if( false == isGetItem ) {
					// Money is deducted and saved only for paid use; item pickups skip both.
					Constant.Instance.UpdateUser( Constant.Instance.userBP, Constant.Instance.userM-consumMoney, Constant.Instance.userGold );
					TableMgr.SaveForEncrypt( true );
				}

				TagMgr.AirplaneCtl.AvoidabilityTimeBackup =  TableMgr.fighter [tableIndex].ItemShiedCoolTime  + Constant.Instance.SHILED_GetShiled ();
				TagMgr.AirplaneCtl.StartAvoidability();
				TagMgr.AirplaneCtl.CreateAvoidabilityEffect();
				
				GameObject effObj = TagMgr.EffectMgr.Create (23, Vector3.zero);
				
				effObj.transform.parent = TagMgr.AirplaneCtl.w1_plane_dy_smoke02;
				effObj.transform.localPosition = Vector3.zero;
				effObj.transform.localRotation = Quaternion.identity;
				
				TagMgr.BtnDummy.gameObject.SetActive(true);
				TagMgr.BtnDummy.SetCoolTime(TagMgr.AirplaneCtl.AvoidabilityTimeBackup);
				
				TagMgr.SoundMgr.PlaySoundEff(73);
				if( false == isGetItem ) {
					TagMgr.GameUIMgr.Activemmoeny_use_text(consumMoney);
				}
			} else {
				TagMgr.GameUIMgr.Activemmoeny_empty_text();
			}
		}
	}

	public void InitAvoidability()
	{
		// Ends any player shield at once and removes the shader effect.
		TagMgr.AirplaneCtl.AvoidabilityTime = 0;
		TagMgr.AirplaneCtl.isAvoidabilityTime = false;

		if (null != TagMgr.AirplaneCtl.AvoidabilityEffObj) {
			TagMgr.AirplaneCtl.AvoidabilityEffObj.SetActive(false);
		}
		
		TagMgr.AirplaneCtl.SetShild(false);
		
		if (null != TagMgr.BtnDummy) {
			// The button is activated so that SetCoolTime(-5) is applied to it, and then hidden
			// again.
			TagMgr.BtnDummy.gameObject.SetActive(true);
			TagMgr.BtnDummy.SetCoolTime(-5f);
			TagMgr.BtnDummy.gameObject.SetActive(false);
		}
	}
    // init airplane stat info
	public void InitUpgrade()
	{
		// Derives all combat stats from the table row plus upgrades, so it needs a valid
		// tableIndex. The shield duration is stored in both backups, and then the live countdown
		// is zeroed so that no shield is running.
		AvoidabilityTime =  TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].ItemShiedCoolTime +  Constant.Instance.SHILED_GetShiled ();

		btnAvoidabilityTimeBackup	= AvoidabilityTimeBackup = AvoidabilityTime;
		AvoidabilityTime = 0f;
		
		// RateOfFire is in milliseconds. For example, 300 gives 0.3 s, minus the fire-rate
		// upgrade. The first shot can fire as soon as the countdown goes below 0.
		gunDelayTimeCur = gunDelayTime	= TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].RateOfFire / 1000f - Constant.Instance.GUN_GetFireRate ();
		gunCntMax = TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].BulletLoad + Constant.Instance.GUN_GetLoad ();
		gunCntCur = gunCntMax;

		missileCnt = TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].RocketLoad + Constant.Instance.ROCKET_GetLoad ();

		bombCnt = TableMgr.fighter [TagMgr.AirplaneCtl.tableIndex].BombLoad + Constant.Instance.BOMB_GetLoad ();
	
		
		hp = TableMgr.fighter [tableIndex].HP + Constant.Instance.HP_GetHP ();


		TurnRate		= TableMgr.fighter [tableIndex].TurnRate / 1000.0f;


		// The table reload time is divided by 1000 to get the cooldown passed to BtnGun.
		gunCoolTime			= TableMgr.fighter [tableIndex].BulletReloadTime/1000;
		missileCoolTime = TableMgr.fighter [tableIndex].RocketCoolTime -  Constant.Instance.ROCKET_GetFireRate ();
		bombCoolTime = TableMgr.fighter [tableIndex].BombCoolTime - Constant.Instance.BOMB_GetFireRate ();
		
		BulletDPower = TableMgr.fighter [tableIndex].BulletDPower + Constant.Instance.GUN_GetAtk ();
		RocketDPower = TableMgr.fighter [tableIndex].RocketDPower + Constant.Instance.ROCKET_GetAtk ();
		BombDPower = TableMgr.fighter [tableIndex].BombDPower + Constant.Instance.BOMB_GetAtk ();
		
	
		// Dummy cooldown and charges come straight from the table, with no upgrade bonus.
		dummyCoolTime = TableMgr.fighter [tableIndex].FlechCoolTime;
		dummyCnt =  TableMgr.fighter [tableIndex].FlechetteLoad;
	}

	void Start () {
		// Other components reach this plane through TagMgr.AirplaneCtl, including several methods
		// of this class, so this assignment must come first.
		TagMgr.AirplaneCtl = this;
		gameObject.layer = LayerMask.NameToLayer( "AIRPLANE" );
		
		rigidbody = gameObject.GetComponent<Rigidbody>();
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		
		rend = gameObject.GetComponentsInChildren<Renderer>();
		
		bulletCost = 0;
		FireCost = 0;
		bombCost = 0;
		rocketCost = 0;
		flechCost = 0;

		gesture.SetDelegateGesture( new DelegateGestureEvent(this.OnDelegateGestureEvent) );
		gesture1.SetDelegateGesture( new DelegateGestureEvent(this.OnDelegateGestureEvent) );

		animation = GetComponent<Animation>();
		animation.CrossFade( ANI_IDLE );


		// Speed 0 makes LateUpdate run the StartTime countdown before the plane moves.
		speed = 0;
		isGameOver = false;


		w1_plane_dy_fire01.rotation = Quaternion.identity;

		// Runs before InitUpgrade, so the tilt reference is scaled by the inspector TurnRate (50
		// by default, giving ×125), not by the table value.
		InitAcceleration();

		bulletDPowertime = Time.realtimeSinceStartup + 10;
		nowPosz = 0;


		isMagnet = false;
		magnetTime = 15f;

		isSpeedup = false;
		speedupTime = 15f;
		speedAdd = 20f;

		gunEff01.SetActive (false);

		// InitBomb runs before InitUpgrade, so its bombCnt > 0 check sees the inspector count
		// rather than the table load.
		InitBomb ();
		InitUpgrade ();
	}

	public void DamageReSet()
	{
		// Recomputes weapon damage from the table plus upgrades, minus 5% for each step of c, and
		// never below half. For example, a base of 40 with c=4 gives 40*20/100=8 off, so 32. With
		// c=12, 24 is taken off, so 16, which rises to 20.
		int beforeBullet = TableMgr.fighter [tableIndex].BulletDPower + Constant.Instance.GUN_GetAtk ();
		int beforeRocket = TableMgr.fighter [tableIndex].RocketDPower + Constant.Instance.ROCKET_GetAtk ();
		int beforeBomb = TableMgr.fighter [tableIndex].BombDPower + Constant.Instance.BOMB_GetAtk ();

		int minusDamage = beforeBullet * ((c)*5) / 100;
		BulletDPower = beforeBullet - minusDamage;
		if (BulletDPower < beforeBullet / 2) {
			BulletDPower = beforeBullet / 2;
		}
		minusDamage = beforeRocket * ((c)*5) / 100;
		RocketDPower = beforeRocket - minusDamage;
		if (RocketDPower < beforeRocket / 2) {
			RocketDPower = beforeRocket / 2;
		}
		minusDamage = beforeBomb * ((c)*5) / 100;
		BombDPower = beforeBomb - minusDamage;
		if (BombDPower < beforeBomb / 2) {
			BombDPower = beforeBomb / 2;
		}
	}

	public void PlayAniIdle()
	{
		// Fetches the Animation component again before playing idle.
		animation = GetComponent<Animation>();
		animation.CrossFade( ANI_IDLE );
	}

	public void InitAcceleration()
	{
		// Resets pitch but keeps yaw and roll.
		m_vRot = new Vector3(0, m_vRot.y, m_vRot.z );
		
		// Stores the device's current y tilt, scaled like TurnRate*2.5, as the neutral point that
		// SetRotX measures from.
		m_fAccX		= Input.acceleration.y * (TurnRate* 2.5f ) ;
		m_fAccY		= 0;
		m_fAccZ		= 0;
	}

	public float MoveSpeed()
	{
		// TopSpeed is divided by 1000; for example, 15000 gives 15 units per second.
		return TableMgr.fighter [tableIndex].TopSpeed / 1000.0f;
	}


	public void StartAvoidability()
	{
		// Loads the countdown from AvoidabilityTimeBackup, so callers set that first. LateUpdate
		// ends the shield once the countdown drops below 0.
		isAvoidabilityTime = true;
		AvoidabilityTime = AvoidabilityTimeBackup;
	}
	
	public void StartAvoidabilityNPC()
	{
		// Shares the same countdown as the player shield, but CollisionEnter still applies damage
		// while only this flag is set.
		isAvoidabilityTimeNPC = true;
		AvoidabilityTime = AvoidabilityTimeBackup;
	}
	
	public void SetShild(bool s) 
	{ 
		// Writes the shield float to every child renderer's material: 1 turns it on, 0 turns it
		// off.
		if (s) 
		{ 
			for (int i = 0; i < rend.Length; i++) 
			{
				rend[i].material.SetFloat("_shild_on_off", 1);
			}
		}
		else
		{
			for (int i = 0; i < rend.Length; i++) 
			{
				rend[i].material.SetFloat("_shild_on_off", 0);
			}
		}
	}
	
	public void CreateAvoidabilityEffect()
	{
		SetShild(true);
	}
	
	
	// 주어진 그룹이 자신의 그룹과 동일하다면 TRUE, 아니라면 FALSE
	public bool isGroup( int group )
	{
		// Returns false when the table is not loaded. AmiCtl uses this to pick the opposing
		// group's layer.
		if( null != TableMgr.fighter ) {
			return group == TableMgr.fighter [tableIndex].Group;
		}
		return false;
	}

	public int GetCost()
	{
		// Only bullet, bomb and rocket costs are summed.
		return bulletCost + bombCost + rocketCost;
	}

	public void GunAmiOnOff(bool onoff)
	{
		w1_plane_dy_fire01.gameObject.SetActive( onoff );
	}

	public void BombAmiOnOff(bool onoff)
	{
		// Safe to call before InitBomb has created the marker.
		if (null != bombBar) {
			bombBar.SetActive( onoff );
		}
	}

	//bar kill
	public void OnDestroy()
	{
		// Destroys the hp bar along with the plane.
		if (hpbar != null) {
			DestroyObject(hpbar);
		}
	}

	void Update () 
	{
		// Only the first two touches are tracked. They are mapped by their index in the touch
		// list, so if the first finger lifts, the second finger's touch becomes index 0 and feeds
		// the first tracker.
		int touchCnt = Input.touchCount;

		if (touchCnt >= 2) {
			touchCnt = 2;
		}
		
		for (int i = 0; i < touchCnt; i++) {
			Touch touch = Input.GetTouch(i);
			
			Vector2 pt = touch.position;
			
			// Only Began, Ended and Moved are forwarded; Stationary and Canceled touches are
			// ignored.
			if (touch.phase == TouchPhase.Began) {
				if( i == 0 ) {
					gesture.GestureStart(pt, 0);
				} else {
					gesture1.GestureStart(pt, 0);
				}
			} else if (touch.phase == TouchPhase.Ended) {
				if( i == 0 ) {
					gesture.GestureEnd(pt, 0);
				} else {
					gesture1.GestureEnd(pt, 0);
				}
			} else if (touch.phase == TouchPhase.Moved) {
				if( i == 0 ) {
					gesture.GestureUdpate(pt, 0);
				} else {
					gesture1.GestureUdpate(pt, 0);
				}
			}
		}

		// Both trackers are ticked every frame, even with no touches, so time-based gesture logic
		// keeps running.
		if (null != gesture) {
			gesture.Udpate(Time.deltaTime);
		}

		if (null != gesture1) {
			gesture1.Udpate(Time.deltaTime);
		}
	}

	void LateUpdate () 
	{
		// game over
		if (hp <= 0) {
			// First game-over frame: removes effects, stops loops, pauses the game and hides the
			// in-game UI. It then sets the timer to 3 s.
			if (!isGameOver) {
				if (BWF_ef_cha01 != null) {
					DestroyObject(BWF_ef_cha01);
				}
				
				if (BWF_ef_cha02 != null) {
					DestroyObject(BWF_ef_cha02);
				}
				
				
				TagMgr.SoundMgr.StopSoundMotor();
				TagMgr.SoundMgr.StopSoundGun();
				TagMgr.SoundMgr.StopSoundBoosterUp();
				
				isGameOver = true;
				
				TagMgr.GameMgr.isPause = true;
				
				// touch screen off
				TagMgr.GameUIMgr.inGame.SetActive(false);
				
				gameOverTimer = 3f;
				
				TagMgr.SoundMgr.PlaySoundEff (68);
			}

			gameOverTimer -= Time.deltaTime;
			// From 1 to 4 seconds after death, while the timer is between 2 and -1, the setting
			// and result panels are shown once.
			if( 2f > gameOverTimer && -1f <= gameOverTimer ) {
				if( false == TagMgr.GameUIMgr.gyroSetting.activeSelf ) {
					TagMgr.GameUIMgr.gyroSetting.SetActive( true );
					TagMgr.GameUIMgr.S_M_G.SetActive(true);
				}
			}
			
			// Once the timer falls between -1 and -2, the game goes to the landing screen. Setting
			// the timer to -3 keeps this block from running again.
			if( -1f >= gameOverTimer && -2f <= gameOverTimer ) {
				TagMgr.GameUIMgr.gyroSetting.SetActive( false );
				
				TagMgr.GameUIMgr.isResult = true;
	
				Landing.isComplete = false;

				TagMgr.GameUIMgr.InGame_GoLanding();

				gameOverTimer = -3f;
			}
			return;
		}

		// game水가 중지 상태에서 return;
		if (TagMgr.GameMgr.isPause || Time.timeScale == 0) {
			// While paused, the object controller is hidden only before the flight has started,
			// when speed is still 0.
			if (null != MapMgr.objectCtl && 0 == speed && MapMgr.objectCtl.gameObject.activeSelf) {
				MapMgr.objectCtl.gameObject.SetActive(false );
			}
			return;
		}
		
		// Automatic start: StartTime counts down and waits for the help overlay to finish. Then
		// the gun is enabled, cruise speed is set, and StartTime is set to 1 for any later
		// restart.
		if (speed <= 0) {
			StartTime -= Time.deltaTime;
			if ( StartTime <= 0 && TagMgr.GameUIMgr.helpEnableTime <= 0 ) {
				SetGun();
				
				speed = MoveSpeed();
				StartTime = 1f;
				
				if (null != MapMgr.objectCtl && false == MapMgr.objectCtl.gameObject.activeSelf) {
					MapMgr.objectCtl.gameObject.SetActive(true);
				}
			}
		}
		
		TagMgr.AirPlaneHP.SetBar (hp, TableMgr.fighter [tableIndex].HP + Constant.Instance.HP_GetHP ());

		// Counted down even while not firing, so the first shot after a pause is immediate.
		gunDelayTimeCur -= Time.deltaTime;
		
		// Keyboard and mouse input use the same gate as gestures: the in-game UI must be active
		// and the touch-screen overlay hidden.
		if( TagMgr.GameUIMgr.inGame.activeSelf && false == TagMgr.GameUIMgr.touchScreen.activeSelf ) {
			UpdateBombAmi();
			
			if( Input.GetKeyUp("space") || Input.GetKeyUp(KeyCode.Return) ) {
				SetAvoidability(30f, false);
			}
			
			if( Input.GetKeyUp("left") ) {
				ControlLeft();
			} else if( Input.GetKeyUp("right") ) {
				ControlRight();
			}
			
			if( Input.GetKeyUp("up") ) {
				ControlUp();
			} else if( Input.GetKeyUp("down") ) {
				ControlDown();
			}
			
			if( Input.GetButtonDown("Fire1") ) {
				// Double click: for example, clicks 0.2 s apart and 10 px apart buy a shield,
				// while clicks 0.3 s apart or 40 px apart do not.
				if( Time.time - lastClickTime < catchTime ) {
					float distance = Vector2.Distance( lastClickPos, new Vector2(Input.mousePosition.x, Input.mousePosition.y) ); // 좌표값 기준으로 거리 구함
					
					if( distance < 30 ) {
						SetAvoidability(30f, false);
					}
				} else {
				}
				lastClickTime	= Time.time;
				lastClickPos	= new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				
				// Any click dismisses the control help while it is still counting down.
				if( TagMgr.GameUIMgr.controlHelp.activeSelf && TagMgr.GameUIMgr.helpEnableTime > 0 ) {
					TagMgr.GameUIMgr.helpEnableTime = 0;
				}
			}
		}
		
		// engine sound
		if( null != TagMgr.SoundMgr ) {
			TagMgr.SoundMgr.UpdateMotor();
		}
		
		// gun...
		if( !isSuperJump && !isSuperFly ) {
			if (isGun && TagMgr.BtnGun.isReay()) {
				if( gunCntCur > 0 ) {
					Gun();
					
					// The firing effect, sound and button state start once, on the first shot of a
					// burst.
					if( !gunEff01.activeSelf ) {
						gunEff01.SetActive (true);
						TagMgr.SoundMgr.PlaySoundGun ();
						
						TagMgr.BtnGun.SetGunAction(true);
					}
				} else {
					// Out of ammo: the gun turns off. On the next frame the else branch stops the
					// effect and sound.
					isGun = false;
					TagMgr.SoundMgr.PlaySoundEff (70);
				}
			} else {
				if( gunEff01.activeSelf ) {
					gunEff01.SetActive (false);
					
					TagMgr.SoundMgr.StopSoundGun();
					
					TagMgr.BtnGun.SetGunAction(false);
				}
			}
			
			// missile
			if (isMissile) {
				if( missileCnt > 0 ) {
					Missile();
				} else {
					isMissile = false;
					TagMgr.BtnMissile.gameObject.SetActive(false);
					TagMgr.SoundMgr.PlaySoundEff (64);
				}
			}
			
			// bomb
			if (isBomb) {
				if( bombCnt > 0 ) {
					Bomb();
				} else {
					isBomb = false;
					TagMgr.BtnBomb.gameObject.SetActive(false);
					BombAmiOnOff( false );
					TagMgr.SoundMgr.PlaySoundEff (72);
				}
			}
			
			// Player and NPC shields share one countdown. When it runs out, both flags are cleared
			// and the shader effect is removed.
			if (isAvoidabilityTime || isAvoidabilityTimeNPC) {
				AvoidabilityTime -= Time.deltaTime;
				if( AvoidabilityTime < 0 ) {
					
					if( true == isAvoidabilityTime ) {
						TagMgr.SoundMgr.PlaySoundEff (68);
					}
					
					if( null != AvoidabilityEffObj ) {
						AvoidabilityEffObj.SetActive(false);
					}
					
					SetShild(false);
					
					if( false == isAvoidabilityTimeNPC ) {
						TagMgr.SoundMgr.PlaySoundEff(26);
					}

					isAvoidabilityTime = false;
					isAvoidabilityTimeNPC = false;
				}
			}
			
			
			if (isMagnet) {
				magnetTime -= Time.deltaTime;
				if (magnetTime < 0) {
					isMagnet = false;
					TagMgr.BtnMagnet.gameObject.SetActive(false);
					TagMgr.SoundMgr.PlaySoundEff (66);
				}
			}
			
			if (isSpeedup) {
				speedupTime -= Time.deltaTime;
				if (speedupTime < 0) {
					isSpeedup = false;
					// Undoes the single speedAdd that SetSpeedUp applied.
					speed -= speedAdd;
					
					TagMgr.BtnBoosterUp.gameObject.SetActive(false);
					TagMgr.SoundMgr.PlaySoundEff (62);
					TagMgr.CameraCtl.accelEffect.SetActive(false);
				}
			}
		}
	}
	
	
	public void FixedUpdate() {
		// game水가 중지 상태에서 return;
		if (TagMgr.GameMgr.isPause || Time.timeScale == 0) {
			return;
		}

		// During super jump, the timer only runs while the plane is at the super height, within
		// 0.001, so the full 5 s is spent at that height.
		if (isSuperJump) {
			if( move_up_down == MOVE_ADD_UP ) {
				Vector3 pos=this.transform.position;
				if(pos.y+0.001f>=MOVE_ADD_UP)
					if( (superJumpTime -= Time.deltaTime) <=0 ) {
						SetSuperJump(false);
					}		
			}

			if( move_up_down == MOVE_VAL_DOWN ) {
				if( transform.position.y <= MOVE_VAL_DOWN + 0.001f ) {
					move_up_down = 0;
				}
			}
		} else {
			// Reaching the hop height sets the target to 0, so an up move rises to 13 and then
			// eases back to ground level.
			if( move_up_down == MOVE_VAL_UP ) {
				if( transform.position.y+0.001f >= MOVE_VAL_UP ) {
					move_up_down = 0;
				}
			}
			if( move_up_down == MOVE_VAL_DOWN ) {
				if( transform.position.y <= MOVE_VAL_DOWN + 0.001f ) {
					move_up_down = 0;
				}
			}
		}
		
		// position control
		transform.position =
			new Vector3( Mathf.Lerp(transform.position.x, move_left_right, Time.deltaTime*TurnRate ), Mathf.Lerp(transform.position.y, move_up_down, Time.deltaTime*TurnRate ), transform.position.z + Time.deltaTime * speed);
		
		
		// battle point up
		if (speed > 0 && null != TagMgr.UIGame) {

			// Hp drains by the distance travelled. At speed 15 that is 15 hp per second. The
			// battle point shown is the whole-number z.
			hp -= transform.position.z - nowPosz;

			TagMgr.UIGame.SetBattlePoint((int)transform.position.z );
			nowPosz = transform.position.z;
		}
		
		// Clears any velocity picked up from physics so it cannot add to the transform-driven
		// motion.
		rigidbody.velocity = Vector3.zero;
		
	}
	
	void AmiCtl()
	{
		// Casts 1000 units along the muzzle's facing. The enemy layer is resolved once: group 1
		// targets GROUP_2 and group 2 targets GROUP_1. If the plane is in neither group, the layer
		// stays -1000 and is retried on the next call.
		RaycastHit[] hits = Physics.RaycastAll( w1_plane_dy_fire01.position, w1_plane_dy_fire01.forward, 1000);
		bool isGid = false;
		
		if (-1000 == layer) {
			if( isGroup( 1 ) ) {
				layer = LayerMask.NameToLayer("GROUP_2");
			} else if( isGroup( 2 ) ) {
				layer = LayerMask.NameToLayer("GROUP_1");
			}
		}
		for( int i=0;i<hits.Length;i++ ) {
			if( hits[i].transform.gameObject.layer == layer ) {
				isGid = true;
				break;
			}
		}
	}
	
	public bool isMyBullet(BulletCtl b)
	{
		// True for bullet types 0, 3 and 4, the same types that Gun, Missile and Bomb spawn.
		return b.tableIndex == 0 || b.tableIndex == 3 || 4 == b.tableIndex;
	}
	
	protected void CollisionEnter(string name, GameObject o) {
		// Damage applies to tags that TagMgr.isBullet accepts, only while the player shield is
		// off, and only when this object's name differs from bulletName.
		if( TagMgr.isBullet( name ) && !isAvoidabilityTime && bulletName != gameObject.name ) {
			BulletCtl bullet = o.GetComponent<BulletCtl>(); 
			hp -= bullet.subHp;
			

			TagMgr.AirPlaneHP.SetBar( hp, TableMgr.fighter [tableIndex].HP + Constant.Instance.HP_GetHP ());
			
			// A fatal hit plays the heavy camera shake. The actual game-over sequence starts in
			// LateUpdate, which checks hp every frame.
			if (hp <= 0) {
				TagMgr.SoundMgr.PlaySoundEff (57);
				TagMgr.SoundMgr.Vibrate();
				
				TagMgr.CameraCtl.PlayAni(CameraCtl.ANI_DAMAGE3);
			} else {
				// A hit that leaves the plane alive attaches a smoke effect to the smoke transform
				// so it follows the plane.
				GameObject effectObj = TagMgr.EffectMgr.Create( 17, w1_plane_dy_smoke01.transform.position );
				effectObj.transform.parent = w1_plane_dy_smoke01.transform;
			}

			TagMgr.SoundMgr.PlaySoundEff (57);
			TagMgr.SoundMgr.Vibrate();
			
			TagMgr.CameraCtl.PlayAni(CameraCtl.ANI_DAMAGE);
		}
	}
	
	public int GetAddDamage()
	{
		return addDamage;
	}
	
	protected void OnTriggerEnter(Collider other) {
		// Trigger and solid collisions both go to CollisionEnter, keyed by the other object's tag.
		CollisionEnter( other.transform.tag, other.transform.gameObject );
	}
	
	protected void OnCollisionEnter(Collision other) {
		CollisionEnter( other.transform.tag, other.transform.gameObject );
	}
	
	public void InitBomb()
	{
		// The marker is created only once, and only when bombs are loaded and GameMgr exists. It
		// stays hidden until SetBomb shows it.
		if( 0 < bombCnt ) {
			if( null == bombBar ) {
				if( null != TagMgr.GameMgr ) {
					bombBar = (GameObject) Instantiate(TagMgr.GameMgr.bombBar);
				}
			}
			
			BombAmiOnOff (false);
		}
	}
	
	private int addDamage;
	private Animation animation;
	
	public void ControlCam()
	{
		// Camera type 0 uses offsets -10, 0 and +10 for the left, centre and right lanes. Type 1
		// uses 15.61, 22.61 and 29.61. Other types are left unchanged.
		if (TagMgr.CameraCtl.Type == 0) {
			if (move_left_right == 0) {
				TagMgr.CameraCtl.addLeftRight = 0;
			} else if (move_left_right == -MOVE_VAL_LEFT_RIGHT) {
				TagMgr.CameraCtl.addLeftRight = -10.0f;
			} else if (move_left_right == MOVE_VAL_LEFT_RIGHT) {
				TagMgr.CameraCtl.addLeftRight = 10.0f;
			}
		} else if (TagMgr.CameraCtl.Type == 1) {
			if (move_left_right == 0) {
				TagMgr.CameraCtl.addLeftRight = 22.61f;
			} else if (move_left_right == -MOVE_VAL_LEFT_RIGHT) {
				TagMgr.CameraCtl.addLeftRight = 15.61f;
			} else if (move_left_right == MOVE_VAL_LEFT_RIGHT) {
				TagMgr.CameraCtl.addLeftRight = 29.61f;
			}
		} else {
			
		}
	}
	
	private void ControlLeft() {
		// Steps one lane left unless already in the left lane, so the target stays within -20, 0
		// or +20. For example, 20 goes to 0, 0 goes to -20, and -20 stays put.
		if( move_left_right >= 0 ) {
			move_left_right -= MOVE_VAL_LEFT_RIGHT;
		}
		ControlCam();
		
		animation[ANI_R30].speed = 7;
		animation.CrossFade(ANI_R30, 0);
		
		TagMgr.SoundMgr.VolumeMotor (1.0f);
		
		TagMgr.SoundMgr.PlaySoundEff (40);
	}
	
	private void ControlRight() {
		// Mirror of ControlLeft: steps one lane right unless already in the right lane.
		if( move_left_right <= 0 ) {
			move_left_right += MOVE_VAL_LEFT_RIGHT;
		}
		ControlCam();
		
		animation[ANI_L30].speed = 7;
		animation.CrossFade(ANI_L30, 0);
		
		TagMgr.SoundMgr.VolumeMotor (1.0f);
		
		TagMgr.SoundMgr.PlaySoundEff (42);
	}
	
	private void ControlUp() {
		
		if( isSuperFly ) {
			return;
		}
		// An up or down move ends a running super jump first; if none is running, the call does
		// nothing.
		SetSuperJump (false);
		
		move_up_down = MOVE_VAL_UP;
		
		animation.CrossFade(ANI_IDLE);
		
		TagMgr.SoundMgr.VolumeMotor (1.0f);
		
		TagMgr.SoundMgr.PlaySoundEff (41);
	}
	
	private void ControlDown() {
		
		if( isSuperFly ) {
			return;
		}
		SetSuperJump (false);
		
		move_up_down = MOVE_VAL_DOWN;
		
		animation[ANI_L360].speed = 2;
		animation.CrossFade(ANI_L360, 0);
		
		TagMgr.SoundMgr.VolumeMotor (1.0f);
		
		TagMgr.SoundMgr.PlaySoundEff (40);
	}
	
	public void OnDelegateGestureEvent(int iType) {
		// Gestures are ignored after death and while the in-game UI is inactive or the touch
		// overlay is showing.
		if (hp <= 0) {
			return ;
		}

		if (!TagMgr.GameUIMgr.inGame.activeSelf || TagMgr.GameUIMgr.touchScreen.activeSelf) {
			return;
		}

		if (null == animation) {
			animation = GetComponent<Animation>();
		}
		
		switch( (enGesture)iType ) {
		case enGesture.enGesture_LEFT_LINE:
			ControlLeft();
			break;
		case enGesture.enGesture_RIGHT_LINE:
			ControlRight();
			break;
		case enGesture.enGesture_UP_LINE:
			ControlUp();
			break;
		case enGesture.enGesture_DOWN_LINE:
			ControlDown();
			break;
		}
		
		// Queues idle to play after the current move clip completes, so every gesture settles back
		// to idle.
		animation.CrossFadeQueued(ANI_IDLE, 0, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
	}
	
	public void SetRotX(float fX)
	{
		// The sign flips cancel out, so the applied rate is fX minus the tilt reference m_fAccX.
		fX = fX * -1 - m_fAccX * -1;
		
		fX *= -1;
		
		
		
		m_vRot.x += Time.deltaTime * fX;
		if( m_vRot.x > 89 ) 
		{
			m_vRot.x = 89;
		}
		if( m_vRot.x < -89 ) {
			m_vRot.x = -89;
		}
		
		
		// Wing deflection follows pitch but is limited to ±25, and drops to 0 at the ±89 pitch
		// limit. For example, pitch 40 gives 25, and pitch 89 gives 0.
		float		 _roly = m_vRot.x;
		if( m_vRot.x > 25 ) _roly = 25.0f;
		if( m_vRot.x < -25 ) _roly = -25.0f;
		if( m_vRot.x >= 89) _roly = 0.0f;
		if( m_vRot.x <= -89) _roly = 0.0f;
		
		//left roll
		w1_front_L_wing00.localRotation = Quaternion.Euler( _roly, 0, 0 );
		w1_front_L_wing01.localRotation = Quaternion.Euler( _roly, 0, 0 );
		if (null != w1_front_L_wing02) {
			w1_front_L_wing02.localRotation = Quaternion.Euler( _roly, 0, 0 );
		}
		
		//right roll
		w1_front_R_wing00.localRotation = Quaternion.Euler( _roly, 0, 0 );
		w1_front_R_wing01.localRotation = Quaternion.Euler( _roly, 0, 0 );
		if (null != w1_front_R_wing02) {
			w1_front_R_wing02.localRotation = Quaternion.Euler( _roly, 0, 0 );
		}
		
		//tail
		w1_tail_L_wing00.localRotation = Quaternion.Euler( _roly * -1, 0, 0 );
		w1_tail_R_wing00.localRotation = Quaternion.Euler( _roly * -1, 0, 0 );
	}
	
	public void SetRotY(float fY)
	{
		float congty = fY;
		
		// Writes the raw accelerometer and input values to the FPS display string every call.
		FPS.str = "ACX: " + Input.acceleration.x 
			+ " ACY: " + Input.acceleration.y 
				+ " ACZ: " + Input.acceleration.z
					+ "\nm_fAccY: " + m_fAccY 
						+ " fY: " + fY;
		
		
		fY -= m_fAccY;
		
		m_vRot.y += Time.deltaTime * fY;
		
		//y axis control
		if ((fY <= 3) && (fY >= -3)) {
			isLeftRight = false;
			m_vRot.z = Mathf.Lerp (m_vRot.z, 0, Time.deltaTime * 4.8f);
		} else {
			isLeftRight = true;
			m_vRot.z = Mathf.Lerp (m_vRot.z, congty * -1, Time.deltaTime * 4.8f);
		}
		
		if( m_vRot.z > 25 ) 
		{
			m_vRot.z = 25;
		}
		if( m_vRot.z < -25 ) 
		{
			m_vRot.z = -25;
		}
		
		w1_tail_center.localRotation = Quaternion.Euler( 0, m_vRot.z, 0 );
	}
	
	public void SetPosRot(Transform t) {
		// Ignores null. Takes only the yaw of the given rotation, plus its position.
		if( null == t ) {
			return;
		}
		
		m_vRot = Global.FromQ2( t.rotation );
		m_vRot.x = 0;//xax
		m_vRot.z = 0;//zax

		transform.rotation = Quaternion.Euler( m_vRot );
		transform.position = t.position;

	}

	public Vector3 GetDownPos()
	{
		// Last terrain point found by GetHeigth.
		return DownPos;
	}

	private Vector3 DownPos;
	//
	private float GetHeigth() {
		// Returns 0 when no ground is hit. RaycastAll results are not sorted by distance, so when
		// several ground objects are hit, the height comes from whichever one the loop reads last
		// before both a ground and a terrain hit are found.
		float h = 0f;
		RaycastHit[] hits = Physics.RaycastAll(transform.position - Vector3.down * m_fMinLength, Vector3.down, m_fMaxLength + m_fMinLength); 
		
		bool isGround = false;
		bool isTerrain = false;
		for( int i=0;i<hits.Length;i++ ) {
			if( (TagMgr.isTerrain( hits[i].transform.gameObject.tag ) ) ) {
				DownPos = hits[i].point;
				isTerrain = true;
			}
			
			if( TagMgr.isGround( hits[i].transform.gameObject.tag ) ) {
				h = hits[i].point.y;
				isGround = true;
			}	
			
			if( isGround && isTerrain ) {
				break;
			}
		}
		
		return h;
	}
	
	private void isFrward() {
		// Casts from one unit behind the plane to 4 units ahead. The first fence hit eases the yaw
		// toward the fence's own yaw.
		RaycastHit[] hits = Physics.RaycastAll(transform.position - transform.forward, transform.forward, 5f);

		for( int i=0;i<hits.Length;i++ ) {
			if( TagMgr.isFence( hits[i].transform.gameObject.tag ) ) {
				m_vRot.y = Mathf.Lerp( m_vRot.y , Global.FromQ2( hits[i].transform.rotation ).y, (Time.deltaTime * 4.8f) );
				break;
			}	
		}
	}
	private Vector3 UpdateBombAmi()
	{
		// Casts down at a point bombAimForward ahead of the muzzle and puts the marker 3 units
		// above the first terrain hit. With no terrain hit, the marker keeps its old position. It
		// needs bombBar to exist.
		RaycastHit[] hits = Physics.RaycastAll( w1_plane_dy_fire01.position + w1_plane_dy_fire01.forward*bombAimForward - Vector3.down * m_fMinLength, Vector3.down, m_fMaxLength + m_fMinLength); 
		for( int i=0;i<hits.Length;i++ ) {
			if( TagMgr.isTerrain( hits[i].transform.gameObject.tag ) ) {
				bombBar.transform.position = hits[i].point + (Vector3.up*3);
				break;
			}
		}

		return bombBar.transform.position;
	}
	
	/// <summary>
	/// Forward distance shared by the aim ray and the bomb spawn point, so the marker shows where
	/// bombs appear.
	/// </summary>
	public float	bombAimForward = 40;
	public void Gun()
	{
		if (gunDelayTimeCur < 0 && TagMgr.BtnGun.isReay())
		{
			// Random spread of up to ±0.5 degrees in pitch and yaw.
			Vector3	shift = new Vector3( Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0 );
			GameObject bullet = TagMgr.BulletMgr.Create(0, w1_plane_dy_fire01.position, w1_plane_dy_fire01.rotation*Quaternion.Euler(shift));
			bullet.name = bulletName;
			bullet.layer = LayerMask.NameToLayer( "AIRPLANE" );
			BulletCtl bulletm = bullet.GetComponent<BulletCtl>();
			bulletm.subHp = BulletDPower;
			
			TagMgr.CameraCtl.SetShakeUpDown(0.02f);
			
			gunCntCur--;
			// After each shot, every gunCntMax / 8 rounds closes a section. With 120 that happens
			// every 15 rounds, at 105, 90 and so on down to 0. When BtnGun accepts the next
			// section, the section's cost is added and the reload cooldown starts. gunCntMax must
			// be at least 8, since gunCntMax / 8 is the divisor.
			if( gunCntCur % ( gunCntMax / 8 ) == 0 && TagMgr.BtnGun.SetGunNext() ) {
				bulletCost += TableMgr.fighter [tableIndex].BulletCost;
				TagMgr.BtnGun.SetCoolTime( gunCoolTime );
			}
			
			gunDelayTimeCur = gunDelayTime;
		}
	}
	
	public void Missile()
	{
		if (missileCnt > 0 && TagMgr.BtnMissile.isReay()) {
			GameObject bullet;
			// Alternates launch sides by count parity. For example, 50 launches from the right
			// trail and 49 from the left.
			if (missileCnt % 2 == 0) {
				bullet = TagMgr.BulletMgr.Create (3, w1_plane_dy_R_trail01.position, Quaternion.identity);
			} else {
				bullet = TagMgr.BulletMgr.Create (3, w1_plane_dy_L_trail01.position, Quaternion.identity);
			}
			
			bullet.name = bulletName;
			bullet.layer = LayerMask.NameToLayer ("AIRPLANE");
			BulletCtl bulletm = bullet.GetComponent<BulletCtl> ();
			bulletm.subHp = RocketDPower;
			bulletm.Range = TableMgr.fighter [tableIndex].RocketRange;
			
			missileCnt--;
			
			rocketCost += TableMgr.fighter [tableIndex].RocketCost;
			
			TagMgr.CameraCtl.SetShakeForwardBack (0.2f);
			
			TagMgr.BtnMissile.SetCoolTime (missileCoolTime);
			
			
			TagMgr.SoundMgr.PlaySoundEff (52);
		}
	}
	
	public void Bomb()
	{
		if (bombCnt > 0 && TagMgr.BtnBomb.isReay()) {
			// The bomb spawns ahead of the muzzle, pitched 90 degrees to point down, and keeps the
			// muzzle's yaw and roll.
			Vector3 angle = Global.FromQ2 (w1_plane_dy_fire01.rotation);
			
			GameObject bullet = TagMgr.BulletMgr.Create (4, w1_plane_dy_fire01.position + w1_plane_dy_fire01.forward * bombAimForward, Quaternion.Euler (90f, angle.y, angle.z));
			
			bullet.name = bulletName;
			bullet.layer = LayerMask.NameToLayer ("AIRPLANE");
			BulletCtl bulletm = bullet.GetComponent<BulletCtl> ();
			bulletm.subHp = BombDPower;
			
			bombCnt--;
			
			bombCost += TableMgr.fighter [tableIndex].BombCost;
			
			Vector3 m_aim = UpdateBombAmi ();
			
			if (null == bombTargetBackup) {
				bombTargetBackup = new GameObject ("BOMB_TARGET");
			}
			
			bombTargetBackup.transform.position = m_aim;
			
			
			m_aim = Global.FromQ2 (transform.rotation);
			bombTargetBackup.transform.rotation = Quaternion.Euler (0, m_aim.y, 0);
			
			
			// If the aimed ground point is at or above the spawn height, the bomb is moved to 20
			// units above that point instead.
			if (bombTargetBackup.transform.position.y >= bullet.transform.position.y) {
				bullet.transform.position = new Vector3 (bombTargetBackup.transform.position.x, bombTargetBackup.transform.position.y + 20f, bombTargetBackup.transform.position.z);
			}
			
			TagMgr.CameraCtl.SetShakeUpDown(-0.3f);
			
			TagMgr.BtnBomb.SetCoolTime (bombCoolTime);
		}
	}
	
	public void Dummy()
	{
		// 회피기가 활성화된 경우에는 발동되지 않는다

		if (dummyCnt > 0 && TagMgr.BtnDummy.isReay() && !isAvoidabilityTime) {
			// Only acts while the idle clip is playing, so it does not interrupt a move. It fires
			// gesture event 4, restores the upgrade-derived shield duration and starts the shield.
			if( animation.IsPlaying( ANI_IDLE ) ) {
				OnDelegateGestureEvent(4);
				
				AvoidabilityTimeBackup =	btnAvoidabilityTimeBackup;
				TagMgr.AirplaneCtl.StartAvoidability();
				
				dummyCnt--;
				
				// The last charge refills the count from the table and starts the button cooldown.
				// Otherwise the button just shows the remaining count.
				if (dummyCnt <= 0) {
					dummyCnt =  TableMgr.fighter [tableIndex].FlechetteLoad;
					TagMgr.BtnDummy.SetCoolTime( dummyCoolTime );
				} else {
					TagMgr.BtnDummy.SetCnt( dummyCnt );
				}
				
			}

			// If the button is not ready after this call, the empty message is shown.
			if( false == TagMgr.BtnDummy.isReay() ) {
				TagMgr.GameUIMgr.Activerefresh_empty_text();		//refresh empty msg
			}
		}
	}
	
	public int BombDRadius()
	{
		// Damage radii come straight from the table row, with no upgrade bonus.
		return TableMgr.fighter [tableIndex].BombDRadius;
	}
	public int RocketDRadius()
	{
		return TableMgr.fighter [tableIndex].RocketDRadius;
	}
	
	public void InitHP()
	{
		// Restores hp to the table HP plus the upgrade bonus.
		hp = TableMgr.fighter [tableIndex].HP + Constant.Instance.HP_GetHP ();
	}
}
