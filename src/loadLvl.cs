using UnityEngine;

public class loadLvl : MonoBehaviour {
	public string lvlName;
	// Use this for initialization
	void Start () {
	
	}

	public void load(){
		// Time.timeScale carries over into the next scene, so a paused game would load frozen.
		Time.timeScale = 1;
		Application.LoadLevel(lvlName);
	}
}
