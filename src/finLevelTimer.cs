using UnityEngine;

public class finLevelTimer : MonoBehaviour {
	private float tiempo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Returns to the menu once five seconds have passed since load.
		tiempo += Time.deltaTime;
		if(tiempo > 5)
			Application.LoadLevel("Menu");
	}
}
