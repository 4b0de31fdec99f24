using UnityEngine;

public class MSCloudCtl : MonoBehaviour {

	public Color mainColor = new Color32(120, 120, 120, 90);
	public Color storeColor = new Color32(103, 88, 68, 52);
	Renderer[] rend;

	// Use this for initialization
	void Start () {
		TagMgr.MSCloudCtl = this;
	}

	/*
	** 구름 색상
	** isMainMenu true : 메인화면, false : 창고
	*/
	public void SetCloudColor(bool isMainMenu) {
		if (rend == null) {
			// Child renderers are gathered once, on first use; children added later are not
			// tinted.
			rend = gameObject.GetComponentsInChildren<Renderer>();
		}
		for (int i = 0; i < rend.Length; i++) {
			// Renderer.material makes a copy of the material for each renderer, so only these
			// clouds change. The shader needs a _TintColor property.
			rend[i].material.SetColor("_TintColor", isMainMenu ? mainColor : storeColor);
		}
	}
	
}
