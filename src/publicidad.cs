using UnityEngine;
using UnityEngine.Advertisements;

public class publicidad : MonoBehaviour {
	private bool mostrado = false;

	// Use this for initialization
	void Start () {
		Advertisement.Initialize("YOUR_GAME_ID", false);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Checks every frame until an ad is ready, and shows that one only.
		if(!mostrado && Advertisement.isReady()) {
			mostrado = true;
			Advertisement.Show();
			Debug.Log("show ads");
		}
	}
}
