using UnityEngine;

/// <summary>
/// Found by its tag "SpotMgr" through TagMgr.SpotMgr.
/// </summary>
public class SpotMgr : MonoBehaviour
{
}
