using UnityEngine;

/// <summary>
/// The iOS counterpart of PushNotificationAndroid; only the device id is asked of it.
/// </summary>
public class PushNotificationiOS : MonoBehaviour
{
	public string GetDeviceUniqueIdentifier()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
}
