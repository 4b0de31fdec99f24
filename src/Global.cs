using UnityEngine;

public static class Global
{
	/// <summary>
	/// Euler angles in degrees of a rotation.
	/// </summary>
	public static Vector3 FromQ2(Quaternion q)
	{
		return q.eulerAngles;
	}

	/// <summary>
	/// percent of value, rounded down: GetPercentToValue(200, 30) is 60.
	/// </summary>
	public static int GetPercentToValue(int value, int percent)
	{
		return value * percent / 100;
	}
}
