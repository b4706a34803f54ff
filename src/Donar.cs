using UnityEngine;

public class Donar : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Button handler that opens the donation page in the device's browser.
	/// </summary>
	public void donar(){
		Application.OpenURL("http://www.alsa.org/");
	}
	
}
