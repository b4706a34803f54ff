/*
 * Each frame a ray cast straight down finds what the player stands on. Unless a fall or spin is
 * running, input goes to gestorTouch on mobile or to gestorTeclado elsewhere. A tap on "kukul"
 * ground pushes the player right, and a hold presses it down for up to 4 seconds. While it is not
 * holding, a constant leftward push scaled by gameEngine.velocidad works against it, and the push
 * gets stronger after 4 seconds without input. Tirar and Girar set cayendo and girando, and these
 * flags block input.
 */
using UnityEngine;
using System.Collections;

public class player : MonoBehaviour {
	/// <summary>
	/// Static, so Start must reset it; it is set every frame from the tag under the ray.
	/// </summary>
	public static bool enCabeza = false;
	
	[SerializeField]
	public bool holdState = false;
	
	private Animator anim;
	private Rigidbody2D rigidBody;
	private RaycastHit2D grounded;
	
	private bool isTouch = true;
	private float touchTime = 0.0f;
	private bool newTouch = false;
	/// <summary>
	/// Keeps the stationary branch active after the first 0.2 s until the touch moves or ends.
	/// </summary>
	private bool longPressDetected = false;
	private float holdCount = 0.0f;
	/// <summary>
	/// Seconds since the last impulse or hold; above 4 it adds extra push and plays resbalar.
	/// </summary>
	private float inactividad = 0.0f;
	
	private bool resbalar = false;
	
	private bool playIdle = false;
	private bool cayendo = false;
	
	private bool girando = false;

	void Start () {
		anim = GetComponent<Animator>();
		rigidBody = GetComponent<Rigidbody2D>();
		
		// Turns back on the layer 9/11 collisions that Tirar disables; the setting is global to
		// Physics2D.
		Physics2D.IgnoreLayerCollision(9,11,false);
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			isTouch = true;	
		}else{
			isTouch = false;
			Debug.Log("no es touch");
		}
		
		
		holdState = false;
		touchTime = 0.0f;
		newTouch = false;
		longPressDetected = false;
		holdCount = 0.0f;
		inactividad = 0.0f;
		resbalar = false;
		enCabeza = false;
		playIdle = false;
		cayendo = false;
		girando = false;
	}
	
	void Update () {
		Debug.Log("holdCount"+holdCount);
		// The ray starts one unit below the player and has no distance limit; DrawLine shows only
		// its first half unit.
		grounded =  Physics2D.Raycast(new Vector2(transform.position.x,transform.position.y-1), new Vector2(0,-1));
		Debug.DrawLine(new Vector2(transform.position.x,transform.position.y-1), new Vector2(transform.position.x,transform.position.y-1.5f), Color.red);
		
		inactividad += Time.deltaTime;
		
		if(!cayendo && !girando){
			if(isTouch){
				gestorTouch();
			}else{
				gestorTeclado();
			}
		}
		
		if(grounded.collider != null ){
			if(grounded.collider.tag.Equals("cabeza")){
				enCabeza = true;
				anim.Play("bonus");
				playIdle = true;
			}else{
				// playIdle makes idle play once on leaving cabeza, not every frame.
				if(playIdle){
					anim.Play("idle");
					playIdle = false;	
				}
				
				enCabeza = false;
			}
		}else{
			enCabeza = false;	
		}
			
		
		// With velocidad 1 this adds -8 each frame, and the grounded push below adds -4 more, for
		// -12 in all.
		if(inactividad>4.0f){
			// resbalar plays the animation once per idle spell; input that zeroes inactividad
			// re-arms it.
			if(resbalar){
				resbalar = false;
				anim.Play("resbalar");
			}
			
			rigidBody.AddForce( new Vector2(-4*gameEngine.velocidad*2,0));	
		}else{
			resbalar = true;	
		}		
		
		if(!holdState && !girando){
			// RaycastHit2D converts to true when the ray hit a collider.
			if(grounded){
				rigidBody.AddForce( new Vector2(-4*gameEngine.velocidad,0));
			}
			
			if(grounded.collider != null && grounded.collider.tag.Equals("kukul")){
				if(grounded.collider.gameObject.GetComponent<kukulSegment>().girando){
					StartCoroutine(Tirar());
				}
			}
		}
	}

	public void gestorTouch(){
		// Two or more touches are ignored; with none, holdCount resets, so a fresh press gets the
		// full 4 s.
		if(Input.touchCount == 1){
			Touch myTouch = Input.GetTouch(0);
			
			if (myTouch.phase == TouchPhase.Began ){
				newTouch = true;
				touchTime = Time.time;		
				
				if(grounded.collider != null && grounded.collider.tag.Equals("kukul")){
					// With velocidad 1 the impulse is (120, 30).
					rigidBody.AddForce( new Vector2(120*gameEngine.velocidad,30 ));
					inactividad = 0.0f;
					
					anim.Play("avanzar");
				}
			}else if(myTouch.phase == TouchPhase.Stationary ){
				
				// A stationary touch counts as a long press only after 0.2 s; from then on this
				// branch runs every frame the touch stays still.
				if((newTouch && Time.time - touchTime > 0.2f) || longPressDetected) {
					newTouch = false;
					longPressDetected = true;
					
					holdCount += Time.deltaTime;
					
					if(grounded.collider!= null){
						// Once 4 s of hold have built up, holdState drops until the touch is
						// lifted.
						if(holdCount<4){
							if(grounded.collider!= null){
								if(grounded.collider.tag.Equals("kukul")){
									if(grounded.collider.gameObject.GetComponent<kukulSegment>().girando){
										StartCoroutine(Girar());
									}else{
										anim.Play("agarrarse");
									}
									
								}
								holdState = true;
							}
							
							
							if(!enCabeza){
								rigidBody.AddForce( new Vector2(0,-100));
								rigidBody.angularVelocity = 0;
							}
							
						}else{
							holdState = false;
						}
					}
					
					inactividad = 0.0f;
				}else if(!newTouch && !longPressDetected) {
					newTouch = true;
					touchTime = Time.time;
				}
			}else{
				// Moved, Ended or Canceled clears the hold, but holdCount keeps its value until no
				// touch remains.
				newTouch = false;
				holdState = false;
				longPressDetected = false;
			}
		}else{
			holdCount = 0.0f;	
		}
	}
	
	public void gestorTeclado(){
		if(Input.GetKeyDown(KeyCode.RightArrow)){
			if(grounded.collider != null && grounded.collider.tag.Equals("kukul")){
					rigidBody.AddForce( new Vector2(120*gameEngine.velocidad,30 ));
					inactividad = 0.0f;
					
					anim.Play("avanzar");
				}
		}
		
		
		if(Input.GetKey(KeyCode.DownArrow)){
			if(grounded.collider!= null){
				// Unlike the touch path, holdCount grows here only on kukul ground.
				if(holdCount<4){
					if(grounded.collider!= null){
						if(grounded.collider.tag.Equals("kukul")){
							if(grounded.collider.gameObject.GetComponent<kukulSegment>().girando){
								StartCoroutine(Girar());
							}else{
								anim.Play("agarrarse");
							}
							holdCount += Time.deltaTime;
							Debug.Log("holdCount "+holdCount);
						}
						Debug.Log("holding");
						holdState = true;
					}
					
					
					if(!enCabeza){
						rigidBody.AddForce( new Vector2(0,-100));
						rigidBody.angularVelocity = 0;
					}
					
				}else{
					holdState = false;
				}
			}
			
			inactividad = 0.0f;
		}
		
		if (Input.GetKeyUp (KeyCode.DownArrow)) {
			holdState = false;
			holdCount = 0.0f;
		}
	}
	
	IEnumerator Tirar() {
		float timeToWait = 0.6f;
     	yield return new WaitForSeconds(timeToWait);
     	// The player falls only if it has not grabbed and is not on cabeza; dropping the 9/11
     	// collisions lets it pass through.
     	if(!holdState && !enCabeza){
			Physics2D.IgnoreLayerCollision(9,11,true);
			cayendo = true;
	 		anim.Play("resbalar");
		}
  	}
  	
  	IEnumerator Girar() {
		float timeToWait = 1.2f;
   		anim.Play("girar");
		// For 1.2 s this blocks input and the leftward push in Update.
		girando = true;
		yield return new WaitForSeconds(timeToWait);
		anim.Play("idle");
		girando = false;
	}
}
