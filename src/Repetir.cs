using UnityEngine;

public class Repetir : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Button handler that reloads the bucket mini-game scene from the start.
	/// </summary>
	public void empezar(){
		Application.LoadLevel("Cubetazo");
	}
}
