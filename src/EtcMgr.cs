using UnityEngine;

/// <summary>
/// Found by its tag "EtcMgr" through TagMgr.EtcMgr.
/// </summary>
public class EtcMgr : MonoBehaviour
{
}
