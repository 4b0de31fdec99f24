using UnityEngine;

/// <summary>
/// Base of TagMgr. TagMgr is used only through its static members, so nothing is kept here.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
}
