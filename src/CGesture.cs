using UnityEngine;

/// <summary>
/// Receives the recognised stroke as an enGesture value.
/// </summary>
public delegate void DelegateGestureEvent(int iType);

public enum enGesture
{
	enGesture_NONE = 0,
	enGesture_LEFT_LINE,
	enGesture_RIGHT_LINE,
	enGesture_UP_LINE,
	enGesture_DOWN_LINE,
}

/// <summary>
/// Swipe recogniser for one finger. A stroke that moves minLength pixels from where it began,
/// within limitTime seconds, is reported once as a line in its main direction (screen y grows
/// upwards). The stroke is then spent until the next GestureStart.
/// </summary>
public class CGesture
{
	public float minLength = 20f;
	public float limitTime = 1f;

	private DelegateGestureEvent gestureEvent;
	private bool isTouch;
	private float touchTime;
	private Vector2 startPt;

	public void SetDelegateGesture(DelegateGestureEvent d)
	{
		gestureEvent = d;
	}

	public void GestureStart(Vector2 pt, int idx)
	{
		isTouch = true;
		touchTime = 0f;
		startPt = pt;
	}

	public void GestureUdpate(Vector2 pt, int idx)
	{
		Check(pt);
	}

	public void GestureEnd(Vector2 pt, int idx)
	{
		Check(pt);
		isTouch = false;
	}

	public void Udpate(float dt)
	{
		if (isTouch)
		{
			touchTime += dt;
			// A slow drag is not a swipe.
			if (touchTime > limitTime)
			{
				isTouch = false;
			}
		}
	}

	void Check(Vector2 pt)
	{
		if (!isTouch)
		{
			return;
		}

		Vector2 d = pt - startPt;
		if (d.magnitude < minLength)
		{
			return;
		}

		enGesture g;
		if (Mathf.Abs(d.x) >= Mathf.Abs(d.y))
		{
			g = d.x < 0 ? enGesture.enGesture_LEFT_LINE : enGesture.enGesture_RIGHT_LINE;
		}
		else
		{
			g = d.y > 0 ? enGesture.enGesture_UP_LINE : enGesture.enGesture_DOWN_LINE;
		}

		isTouch = false;
		if (gestureEvent != null)
		{
			gestureEvent((int)g);
		}
	}
}
