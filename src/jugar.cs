using UnityEngine;

public class jugar : MonoBehaviour {
	private bool isPressed;
	// Use this for initialization
	void Start () {
		isPressed = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Latched: once pressed, presionado stays true for this object's life.
	/// </summary>
	public void empezar(){
		isPressed = true;
	}
	
	public bool presionado(){
		return isPressed;
	}
}
