using UnityEngine;

/// <summary>
/// The iOS billing listener TagMgr keeps a field for; nothing in the game calls it.
/// </summary>
public class MyStoreKitEventListener : MonoBehaviour
{
}
