/*
 * Spins at 150 degrees per second and waits a random delay, then moves left at 5 times
 * gameEngine.velocidad. Past x = -50 it respawns at x = 20 with a new height near cabeza. Hitting
 * the Player lowers velocidad by 0.25, lengthens later delays, respawns the object and slows time.
 * It destroys itself once the game is over.
 */
using UnityEngine;
using System.Collections;

public class pluma : MonoBehaviour {
	
	public GameObject cabeza;
	public gameEngine game;
	
	private float rotation;
	private float posY;
	private float posX;
	private float delay;
	
	private int platform = 0;
	private bool isTouch = true;
	
	private float aumentos = 0.0f;
	
	void Start () {
		rotation = 0;
		posX = 20;
		aumentos = 0.0f;
		posY = getRandomHeight();
		transform.position = new Vector3(posX, posY, 0);
		
		delay = getRandomDelay();
		
		game = cabeza.GetComponent<gameEngine>();
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			isTouch = true;	
		}else{
			isTouch = false;
			Debug.Log("no es touch");
		}
	}
	
	void Update () {
		if(rotation< 360){
			rotation+= Time.deltaTime*150;
		}else{
			rotation = 0;
		}
		
		delay -= Time.deltaTime;
		
		if(delay<0){			
			if(transform.position.x < -50){
				reset();
			}else{
				posX -= Time.deltaTime*gameEngine.velocidad*5;
			}	
		}
		
		transform.position = new Vector3(posX,transform.position.y,0);
		transform.eulerAngles = new Vector3(0,0,rotation);
		
		if(game.isGameOver()){
			Destroy(transform.gameObject);
		}
	}
	
	void OnMouseDown(){
	}
	
	private float getRandomHeight(){
		// If cabeza is at y = 2, the height falls between 1.5 and 2.8.
		return Random.Range(cabeza.transform.position.y-0.5f, cabeza.transform.position.y+0.8f);		
	}
	
	private float getRandomDelay(){
		// At first the delay is 20–50 s; after two hits aumentos is 20, so the delay is 40–70 s.
		return Random.Range(20+aumentos, 50+aumentos);
	}
	
	private void reset(){
		rotation = 0;
		posX = 20;
		posY = getRandomHeight();
		transform.position = new Vector3(posX, posY, 0);
		
		delay = getRandomDelay();
	}
	
	void OnCollisionEnter2D (Collision2D col) {
		Debug.Log("collide Pluma");
		if (col.gameObject.tag == "Player") {
			gameEngine.velocidad -= 0.25f;
			aumentos+=10;
			reset();
			StartCoroutine(SlowMo());
		}
	}
	
	IEnumerator SlowMo() {
		float timeToWait = 1;
		Time.timeScale = 0.5f;
     	// WaitForSeconds uses scaled time, so at 0.5 this lasts about 2 real seconds.
     	yield return new WaitForSeconds(timeToWait);
     	Time.timeScale = 1;
  	}
    
}
