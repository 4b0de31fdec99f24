// Stand-in for UnityEngine: the Standard Assets image effect GrayscaleEffect, only switched on and off by the scripts.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
}
