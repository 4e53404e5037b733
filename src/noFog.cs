/*
 * Turns fog off while this camera renders and restores the value saved in Start.
 */
using UnityEngine;

public class noFog : MonoBehaviour {
	
	void Start() {
		doWeHaveFogInScene = RenderSettings.fog;
	}
	void OnPreRender() {
		RenderSettings.fog = false;
	}
	void OnPostRender() {
		RenderSettings.fog = doWeHaveFogInScene;
	}
	private bool doWeHaveFogInScene = false;
}
