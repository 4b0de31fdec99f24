/*
 * Component that only stores an integer index on its game object.
 */
using UnityEngine;

public class AirtPlanePivot : MonoBehaviour {

	public int index;
}
