/*
 * Awake sets up Unity Ads in test mode with precaching when the platform supports ads. An
 * on-screen button then shows the default ad with the game paused and logs the result. ClickShowAd
 * shows an ad only when one is ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class pruebaAds : MonoBehaviour {
	public dfButton AdShow;
	public dfLabel label;
	public string zone;
	public bool isReady;
	public bool isSupported;
	private float time;
	
	void Start () {
	}
	
	// Use this for initialization
	void Awake () {
		if(Advertisement.isSupported) {
			Advertisement.allowPrecache = true;
            Advertisement.Initialize("YOUR_TEST_GAME_ID", true);
        } else {
            Debug.Log("Platform not supported");
        }
	}
	
	void OnGUI() {
        // The label is evaluated on every OnGUI call, so it changes to "Show Ad" once an ad is
        // ready.
        if (GUI.Button(new Rect(10, 10, 350, 100), Advertisement.isReady() ? "Show Ad" : "Waiting...")) {
			var options = new ShowOptions();
			options.pause = true;
			options.resultCallback = (result) => {
				Debug.Log("resultado: "+result.ToString());
			};
			Advertisement.Show(null, options);
		}
    }
	
	// Update is called once per frame
	void Update () {
	}
	
	public void ClickShowAd() {
		if(Advertisement.isReady()) {
            Advertisement.Show();
        }
	}
	
	IEnumerator CargarPublicidad() {
		float timeToWait = 7;
		Debug.Log("show ads llamada");
     	yield return new WaitForSeconds(timeToWait);
  	}
}
