// Stand-in for UnityEngine: LayerMask, with Unity's built-in layers and the project's own (the game's names).
namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] names = new string[32];

		static LayerMask()
		{
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
			names[8] = "AIRPLANE";
			names[9] = "GROUP_1";
			names[10] = "GROUP_2";
		}

		public static int NameToLayer(string layerName)
		{
			return System.Array.IndexOf(names, layerName);
		}
	}
}
