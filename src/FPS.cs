using UnityEngine;

public class FPS : MonoBehaviour
{
	/// <summary>
	/// Debug text written by the game for a HUD to show.
	/// </summary>
	public static string str = string.Empty;
}
