/*
 * Bobs one body segment on the same sine wave as gameEngine, using its static speed and height.
 * When gameEngine raises debeGirar, every segment except the neck plays a turn animation after a
 * delay.
 */
using UnityEngine;
using System.Collections;

public class kukulSegment : MonoBehaviour {

	public float grados;
	public bool girando;
	public bool esCuello;
	private float seno;
	private Animator anim;
	private gameEngine game;
	private int delay;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		game = GameObject.FindGameObjectWithTag("cabeza").GetComponent<gameEngine>();
		girando = false;
		// The text after the sixth character of the object's name sets the delay, and a name that
		// does not parse gives 0.
		if(int.TryParse(transform.name.Substring(6), out delay))
		{
		}
		else
		{
		  delay=0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(grados > 360){
			grados = 0;
		}
		grados+=Time.deltaTime*150*gameEngine.velocidad;
		if(gameEngine.debeGirar && !esCuello){
			StartCoroutine(PlayAnim());

		}
		seno = Mathf.Sin(Mathf.Deg2Rad*grados)*1.5f;
		transform.position = new Vector3(transform.position.x,seno+gameEngine.altura,0);
		transform.eulerAngles = new Vector3(0,0,seno*-4);
	}

	IEnumerator PlayAnim() {
		
		// A delay of 10 waits 2 s, so the segments turn one after another.
		float timeToWait = delay/5.0f;
		yield return new WaitForSeconds(timeToWait);
		anim.Play("cuerpo_l_giro");
		girando = true;
		StartCoroutine(DejarDeGirar());
	}
	IEnumerator DejarDeGirar() {
		
		float timeToWait = 0.6f;
		yield return new WaitForSeconds(timeToWait);
		girando = false;
	}

}
