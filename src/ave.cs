/*
 * Moves a bird leftward at its own speed times the shared game speed and respawns it at x 24 with
 * a random height once it passes x -60. Touching the player while holdState is set makes it spin
 * and turns off its colliders; otherwise the player is pushed back and up.
 */
using UnityEngine;

public class ave : MonoBehaviour {
	public bool morir;
	
	public float maxPos = 60;
	public float minPos = 3;
	private float tempPos;
	public float velocidad = 7f;

	private float rotation;

	// Use this for initialization
	void Start () {
		rotation=0;
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.position -= Vector3.right * Time.deltaTime * gameEngine.velocidad * velocidad;
		if(transform.position.x < -60){
			randomPos();
		}
		if(morir){
			
			// Rotation wraps to 0 after 360, so at 250 degrees per second one full spin takes
			// about 1.44 s.
			if(rotation < 360){
				rotation+=Time.deltaTime*250;
			}else{
				rotation = 0;
			}
			transform.eulerAngles = new Vector3(0,0,rotation);
		}
		
	}
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag == "Player"){
				
			if(col.gameObject.GetComponent<player>().holdState){
				morir = true;
				SetAllCollidersStatus(false);
				Debug.Log("choque morir");
			}else{
				Debug.Log ("choque");
				col.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-100,60));
			}

		}//if is player
	}
	
	public void randomPos(){
		morir = false;
		SetAllCollidersStatus(true);
		
		tempPos = Random.Range(minPos, maxPos);
		transform.position = new Vector3(24,tempPos,0);
		transform.eulerAngles = new Vector3(0,180,0);
	}

	public void SetAllCollidersStatus(bool active) {
		Collider2D[] cols = GetComponents<Collider2D>();
		foreach (Collider2D col in cols) {
			col.enabled = active;
		}
	}

}
