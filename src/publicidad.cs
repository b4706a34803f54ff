using UnityEngine;
using UnityEngine.Advertisements;

public class publicidad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Advertisement.Initialize("YOUR_GAME_ID", false);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Checks every frame, so an ad is shown whenever one becomes ready.
		if(Advertisement.isReady()) {
			Advertisement.Show();
			Debug.Log("show ads");
		}
	}
}
