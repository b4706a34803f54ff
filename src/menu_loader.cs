using UnityEngine;
using System.Collections;

public class menu_loader : MonoBehaviour {
	public AudioClip sonido; 
	// Use this for initialization
	void Start () {
		StartCoroutine(CargarEscena());	
		StartCoroutine(CargarSonido());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator CargarEscena()
	{
		float timeToWait = 8;
		yield return new WaitForSeconds(timeToWait);
	}

	IEnumerator CargarSonido()
	{
		// Plays the clip once, half a second after Start. This needs an AudioSource on this
		// object.
		float timeToWait= .5f;
		yield return new WaitForSeconds(timeToWait);
		audio.PlayOneShot(sonido);
	}

}
