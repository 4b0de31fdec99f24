/*
 * Positions the camera around the airplane exposed by TagMgr.AirplaneCtl once per LateUpdate,
 * after registering itself as TagMgr.CameraCtl in Start. Two presets (Type 0 back, Type 1 side)
 * set offset, tilt and damping and are saved in PlayerPrefs; reset restores the values captured at
 * Start. While paused with a live airplane and active main UI it slowly orbits the target,
 * otherwise it trails it. An Animator on camers plays scripted moves, which UpdateAni watches to
 * restore the preset or end the boom sequence.
 */
using UnityEngine;

public class CameraCtl : MonoBehaviour {
	
	public static string ANI_DAMAGE = "Base Layer.Damage01";
	public static string ANI_DAMAGE2 = "Base Layer.test";
	public static string ANI_DAMAGE3 = "Base Layer.test2";
	public static string ANI_START1 = "Base Layer.Start_action";
	public static string ANI_START2 = "Base Layer.Start_action02";
	public static string ANI_START3 = "Base Layer.Start_action03";
	public static string ANI_START4 = "Base Layer.Start_action04";
	public static string ANI_BOOM2 = "Base Layer.boom_camera";
	public static string ANI_BOOM1 = "Base Layer.boom_ready";
	public static string ANI_GAMEOVER = "Base Layer.Gameover_animation";
	
	float addF = 0;
		
	/// <summary>
	/// World x the follow camera eases toward, not an offset from the target: 0 for the back view,
	/// 22.61 for the side view.
	/// </summary>
	public float addLeftRight = 0;
	float addLR = 0;
	
	public int Type = 0;		// 0: back  1: side

	#region CONST_VALUE
	public float up = 2.2f;
	public float addForword = -3;
	public float rotationDamping = 4.2f;
	public float positionDamping = 2f;
	public Vector3 rot = new Vector3(0,
				                0,
				                0);
	
	float up_0 = 14;
	float addForword_0 = -25;
	float addLeftRight_0 = 22.61f;
	float rotationDamping_0 = 3f;
	float positionDamping_0 = 3f;
	Vector3 rot_0 = new Vector3(20,
				                -30,
				                0);


	float up_1 = 14;
	float addForword_1 = -25;
	float rotationDamping_1 = 3f;
	float positionDamping_1 = 3f;
	Vector3 rot_1 = new Vector3(20,
				                25,
				                0);


	#endregion

	float addLeftRight_1 = 0;

	#region DEFAULT_VALUE
	/// <summary>
	/// Backups of up, rotationDamping, positionDamping and rot, taken in Start after the saved
	/// preset is applied; reset copies them back.
	/// </summary>
	float u = 0, r = 0, p = 0;
	Vector3 ro = Vector3.zero;
	#endregion
	
	GameObject target;
	
	float f = -1;

	public float 	_distance = 9.9f;
	public float 	_distanceBackup = 9.9f;
	public float 	_distanceDamping = 2;
	
	public float 	_height = 9.39f;
	public float 	_heightDamping = 2;
	
	GrayscaleEffect ge;
	
	Animator animator;
	AnimatorStateInfo stateInfo;
	
	public GameObject accelEffect;
	
	public Transform camers;
	public Transform mainCamers;
	
	public 	float 	_startHeight;
	public 	float _rotationDamping;
	public float _wantedRotationAngle;
	public float _StartRotationAngle;
	
	
	/// <summary>
	/// damagePlay gates the countdown in UpdateAni; when damagePlayTime falls below zero during a
	/// damage state, the preset is re-applied.
	/// </summary>
	float damagePlayTime = 0;
	bool damagePlay = false;
	
	float addUp;
	
	void Start ()
	{
		TagMgr.CameraCtl = this;
		
		// The saved type is applied before the backups below are taken, so for Type 0 or 1 reset
		// returns to that preset.
		Type = PlayerPrefs.GetInt("CamUIType");
		ChangeCameraType();
		
		ge = mainCamers.GetComponent<GrayscaleEffect>();
		
		animator = camers.GetComponent<Animator>();
		stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		animator.applyRootMotion = false;
		animator.enabled = false;
		
		u = up;
		r = rotationDamping;
		p = positionDamping;
		ro = rot;
		if( TagMgr.AirplaneCtl != null ) f = TagMgr.AirplaneCtl.camForward;
		_startHeight = _height;
		
		_StartRotationAngle = _wantedRotationAngle = transform.eulerAngles.y;
	}

	/// <summary>
	/// Cycles only between 0 and 1; ChangeCameraType must be called afterwards for the new type to
	/// take effect and be saved.
	/// </summary>
	public void AddCountCameraType()
	{
		Type ++;
		
		if( Type > 1 ) Type = 0;
	}
	
	public void ChangeCameraType()
	{
		// Types other than 0 and 1 keep the current values but are still sent to the UI and saved.
		if( Type == 0 ) // back
		{
			up = 16f;
			addForword = -25;
			addLeftRight = 0;
			rotationDamping = 3f;
			positionDamping = 11f;
			rot = new Vector3(20,
				                0,
				                0);
		}
		else if( Type == 1 ) // side
		{
			up = 16.7f;
			addForword = -25;
			addLeftRight = 22.61f;
			rotationDamping = 3f;
			positionDamping = 11f;
			rot = new Vector3(20,
				                -25,
				                0);
	
		}
		
		if( TagMgr.UIGame != null ) TagMgr.UIGame.ChangeUIType(Type);
		
		if( TagMgr.AirplaneCtl != null && TagMgr.CameraCtl.Type == 0 ) TagMgr.AirplaneCtl.ControlCam();
		
		PlayerPrefs.SetInt("CamUIType", Type);
		PlayerPrefs.Save();
	}
	
	public void PlayAniStart(string ani)
	{
		animator.enabled = true;
		animator.CrossFade( ani, 0f, 0);
	}

	public bool isPlayAni(){
		return damagePlayTime > 0;
	}

	public void PlayAni(string ani)
	{
		stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		// Requests are ignored while the game-over state plays, so it cannot be interrupted.
		if( stateInfo.IsName(ANI_GAMEOVER) ) return;
		
		if( ani.Equals(ANI_DAMAGE) )
		{
			ChangeCameraType();
		}
		else if( ani.Equals(ANI_DAMAGE3) )
		{
			damagePlayTime = 0;
			damagePlay = false;
			
			ChangeCameraType();
		}

		animator.enabled = true;
		// Restarts the state from normalized time 0, even if it is already playing.
		animator.Play(ani, 0, 0f);

	}
	
	void UpdateAni()
	{
		stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		
		if( stateInfo.IsName(ANI_DAMAGE) || stateInfo.IsName(ANI_DAMAGE2) )
		{
			if( stateInfo.normalizedTime > 1 )
			{
			}
			
			if( damagePlay == true )
			{
				damagePlayTime -= Time.deltaTime;
				
				if( damagePlayTime < 0 )
				{
					ChangeCameraType();
					damagePlay = false;
				}
			}
		}
		else if( stateInfo.IsName(ANI_DAMAGE3) )
		{
			if( stateInfo.normalizedTime > 1 )
			{
			}
		}
		else if( stateInfo.IsName(ANI_START1) )
		{
			if( stateInfo.normalizedTime > 1 )
			{
			}
		}
		else if( stateInfo.IsName(ANI_START2) )
		{
			if( stateInfo.normalizedTime > 1 )
			{
			}
		}
		else if( stateInfo.IsName(ANI_START3) )
		{
			if( stateInfo.normalizedTime > 1 )
			{
			}
		}
		else if( stateInfo.IsName(ANI_START4) )
		{
			if( stateInfo.normalizedTime > 1 )
			{
			}
		}
		else if( stateInfo.IsName(ANI_BOOM1) )
		{
			if( stateInfo.normalizedTime > 1 )
			{
			}
		}
		else if( stateInfo.IsName(ANI_BOOM2) )
		{
			// When the boom camera state finishes, tracking returns to the airplane and the time
			// scale is set back to 1.
			if( stateInfo.normalizedTime >= 1.0 )
			{
				TagMgr.CameraCtl.SetTarget(TagMgr.AirplaneCtl.gameObject);
				Time.timeScale = 1f;
			}
		}
	}
	
	/// <summary>
	/// Requires TagMgr.AirplaneCtl; restores the Start backups, discarding values set since by
	/// ChangeCameraType or other callers.
	/// </summary>
	public void reset()
	{
		up = u;
		f = TagMgr.AirplaneCtl.camForward;
		rotationDamping = r;
		positionDamping = p;
		rot = ro;
	}
	void LateUpdate ()
	{
		// Nothing moves until both the airplane and main UI are registered; a frame with a null
		// target only acquires it.
		if( TagMgr.AirplaneCtl == null || TagMgr.MainUIMgr == null ) return;
		
		if (target == null)
		{
			SearchTarget ();
			return;
		}
		
		if( animator.enabled == true )
		{
			UpdateAni();
		}
			
		if( TagMgr.GameMgr.isPause == true && TagMgr.AirplaneCtl.hp > 0 && TagMgr.MainUIMgr.gameObject.activeSelf == true  )
		{
			float targetHeight = target.transform.position.y + _height;
			float currentRotationAngle = transform.eulerAngles.y;			// 카메라의 Y축 회전 값	
			float currentHeight = transform.position.y;						// 카메라의 Y축 위치 값
			
			// The wanted yaw drops 3 degrees per second, so the camera circles the target; e.g. 10
			// s of orbiting lowers it by 30 degrees.
			_wantedRotationAngle = _wantedRotationAngle - ( Time.deltaTime * 3 );

			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, _wantedRotationAngle, rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, targetHeight, _heightDamping * Time.deltaTime);

			Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
			
			transform.position = target.transform.position;
			
			_distance = Mathf.Lerp(_distance, _distanceBackup, _distanceDamping * Time.deltaTime);

			transform.position -= currentRotation * Vector3.forward * _distance;
			
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

			transform.LookAt(target.transform.position + Vector3.up/4);
		}
		else
		{
			// Follow mode: z is target z plus addForword plus camForward; e.g. with the back
			// preset (-25) and camForward 0, the camera sits 25 units behind.
			addF = target.transform.position.z + addForword + TagMgr.AirplaneCtl.camForward;
			
			// x and y are absolute world values; each frame closes deltaTime*4.5 of the x gap,
			// about 7.5% at 60 fps.
			addLR = Mathf.Lerp(transform.position.x, addLeftRight , Time.deltaTime * 4.5f);
	
			// Super jump or super fly raises the height goal by MOVE_ADD_UP; at 60 fps each frame
			// closes 5% of the gap.
			if( TagMgr.AirplaneCtl.isSuperJump || TagMgr.AirplaneCtl.isSuperFly )
			{
				addUp = Mathf.Lerp(addUp, up + TagMgr.AirplaneCtl.MOVE_ADD_UP, Time.deltaTime * 3f);
			}
			else
			{
				addUp = Mathf.Lerp(addUp, up, Time.deltaTime * 3f);
			}
			
			transform.position = new Vector3(addLR, addUp,addF);
			
			// Rotation eases toward the target's rotation tilted by rot, e.g. 20 degrees pitch for
			// both presets plus -25 yaw for the side view.
			transform.rotation = Quaternion.Lerp(transform.rotation, target.transform.rotation * Quaternion.Euler(rot), Time.deltaTime * rotationDamping);
		}
	}
	
	void SearchTarget ()
	{
		if( TagMgr.AirplaneCtl != null )
		{
			target = TagMgr.AirplaneCtl.gameObject;
			transform.position = target.transform.position + ( target.transform.forward * TagMgr.AirplaneCtl.camForward) + ( target.transform.up * up);
		}
	}
	
	public void SetPosRot( Transform t )
	{
		SearchTarget();

		transform.rotation = TagMgr.AirplaneCtl.transform.rotation;
	}
	
	
	public void SetTarget( GameObject b )
	{
		target = b;		
	}
	
	/// <summary>
	/// Shake offsets are added straight to the position; in follow mode the next LateUpdate
	/// rebuilds y from addUp and z from the target, while x eases from its shifted value, so a
	/// left-right nudge fades over several frames.
	/// </summary>
	public void SetShakeForwardBack(float add)
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + add);
	}
	
	public void SetShakeLeftRight(float add)
	{
		transform.position = new Vector3(transform.position.x + add, transform.position.y, transform.position.z);
	}
	
	public void SetShakeUpDown(float add)
	{
		transform.position = new Vector3(transform.position.x, transform.position.y + add, transform.position.z);
	}
	
	public void SetGrayscaleEffect(bool istrue)
	{
		if( istrue == true )
		{
			ge.enabled = true;
		}
		else
		{
			ge.enabled = false;
		}
	}
}
