// Stand-in for NGUI: a panel, keeping its draw depth.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth;
}
