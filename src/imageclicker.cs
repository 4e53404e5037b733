using UnityEngine;

public class imageclicker : MonoBehaviour {
	public string sting;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void clickme(){
		// Opens whatever URL is set in the inspector.
		Application.OpenURL (sting);
	}
}
