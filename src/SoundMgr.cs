using UnityEngine;

/// <summary>
/// Plays the game's sounds. Each sound is a GameObject with an AudioSource and a SoundCtl: one-shot
/// effects are new objects that SoundCtl removes when done, looping sounds (gun, booster, motor and
/// the two music tracks) are children kept here and started or stopped. Effects and loops follow
/// TableMgr.soundEffect, music follows TableMgr.bgm, vibration TableMgr.vivration.
/// </summary>
public class SoundMgr : MonoBehaviour
{
	/// <summary>
	/// Effect clips indexed by the sound index the callers pass.
	/// </summary>
	public AudioClip[] Objects;

	public AudioClip gunClip;
	public AudioClip boosterUpClip;
	public AudioClip motorClip;
	public AudioClip bgmLobyClip;
	public AudioClip bgmIngameClip;

	/// <summary>
	/// Motor volume while flying straight; a turn raises it and UpdateMotor eases it back.
	/// </summary>
	public float motorVolume = 0.5f;

	private AudioSource gun;
	private AudioSource boosterUp;
	private AudioSource motor;
	private AudioSource bgmLoby;
	private AudioSource bgmIngame;

	void Awake()
	{
		gun = CreateSound(gunClip, true);
		boosterUp = CreateSound(boosterUpClip, true);
		motor = CreateSound(motorClip, true);
		bgmLoby = CreateSound(bgmLobyClip, true);
		bgmIngame = CreateSound(bgmIngameClip, true);

		gun.transform.parent = transform;
		boosterUp.transform.parent = transform;
		motor.transform.parent = transform;
		bgmLoby.transform.parent = transform;
		bgmIngame.transform.parent = transform;

		motor.volume = motorVolume;
	}

	/// <summary>
	/// Survives scene loads; GameMgr loads the SoundMgr scene only while none is found.
	/// </summary>
	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	AudioSource CreateSound(AudioClip clip, bool loop)
	{
		GameObject go = new GameObject("Sound");
		AudioSource audioSou = go.AddComponent<AudioSource>();
		go.AddComponent<SoundCtl>();
		audioSou.clip = clip;
		audioSou.loop = loop;
		return audioSou;
	}

	public void PlaySoundEff(int idx)
	{
		if (TableMgr.soundEffect == (int)OnOff.Off)
		{
			return;
		}

		if (idx < Objects.Length && idx > -1 && Objects[idx] != null)
		{
			AudioSource audioSou = CreateSound(Objects[idx], false);
			audioSou.GetComponent<SoundCtl>().tableIndex = idx;
			audioSou.Play();
		}
		else
		{
			Debug.Log("SoundMgr PlaySoundEff Idx Error!:: " + idx);
		}
	}

	void PlayLoop(AudioSource audioSou, int onOff)
	{
		if (onOff == (int)OnOff.On && !audioSou.isPlaying)
		{
			audioSou.Play();
		}
	}

	public void PlaySoundGun()
	{
		PlayLoop(gun, TableMgr.soundEffect);
	}

	public void StopSoundGun()
	{
		gun.Stop();
	}

	public void PlaySoundBoosterUp()
	{
		PlayLoop(boosterUp, TableMgr.soundEffect);
	}

	public void StopSoundBoosterUp()
	{
		boosterUp.Stop();
	}

	public void PlaySoundMotor()
	{
		motor.volume = motorVolume;
		PlayLoop(motor, TableMgr.soundEffect);
	}

	public void StopSoundMotor()
	{
		motor.Stop();
	}

	/// <summary>
	/// Called every frame by the plane: eases the motor back to its flying volume.
	/// </summary>
	public void UpdateMotor()
	{
		motor.volume = Mathf.Lerp(motor.volume, motorVolume, Time.deltaTime);
	}

	public void VolumeMotor(float volume)
	{
		motor.volume = volume;
	}

	public void PlaySoundBGMLoby()
	{
		bgmIngame.Stop();
		PlayLoop(bgmLoby, TableMgr.bgm);
	}

	public void StopSoundBGMLoby()
	{
		bgmLoby.Stop();
	}

	public void PlaySoundBGMIngame()
	{
		bgmLoby.Stop();
		PlayLoop(bgmIngame, TableMgr.bgm);
	}

	public void StopSoundBGMIngame()
	{
		bgmIngame.Stop();
	}

	public void Vibrate()
	{
		if (TableMgr.vivration == (int)OnOff.On)
		{
			Handheld.Vibrate();
		}
	}
}
