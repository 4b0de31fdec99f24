// Stand-in for NGUI: tweens the local rotation between two sets of euler angles.
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f)
	{
		transform.localRotation = Quaternion.Euler(from * (1f - f) + to * f);
	}
}
