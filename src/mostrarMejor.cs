using UnityEngine;

public class mostrarMejor : MonoBehaviour {
	private dfLabel puntaje;
	// Use this for initialization
	void Start () {
		puntaje = GetComponent<dfLabel>();
		// Shows 0 until a best score has been saved under bestV2.
		if (PlayerPrefs.HasKey("bestV2")){
			puntaje.Text = PlayerPrefs.GetFloat("bestV2").ToString();
		}else {
			puntaje.Text = "0";
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
