/*
 * An empty component; MapMgr looks it up in each tile set and activates its object in GameStart.
 */
using UnityEngine;


public class ObjectCtl : MonoBehaviour {
}
