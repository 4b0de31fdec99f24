/*
 * Spins the attached transform about Z by 0.5 degrees per rendered frame, so the speed follows
 * frame rate: 15 degrees per second at 30 fps.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;

public class LoadingBar : MonoBehaviour {
	#region MEMBER_VAR
	public Texture iOS;
	private float m_fElapsedTimer   = 0.0f;

	#endregion

	void Awake() {
	}

	void LateUpdate() {
		// 각도, 수치는 조절여부에 따라 변경(변경 주기, 변화량)
		m_fElapsedTimer += 0.5f;
		transform.localRotation = Quaternion.Euler( 0, 0, m_fElapsedTimer);
	}
}
