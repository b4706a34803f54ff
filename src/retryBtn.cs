/*
 * Restores normal time scale, then reloads the current scene.
 */
using UnityEngine;

public class retryBtn : MonoBehaviour {

	void Start () {
	
	}
	
	public void reload(){
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
}
