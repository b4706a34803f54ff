using UnityEngine;

public class lluvia : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Draws the rain on the ForeGround sorting layer, in front of sprites on layers ordered
		// below it.
		particleSystem.renderer.sortingLayerName ="ForeGround";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
