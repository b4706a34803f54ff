using UnityEngine;

public class enCabeza : MonoBehaviour {

	public GameObject kukulcan;
	private bool enBonus;

	// Use this for initialization
	void Start () {
		enBonus = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(enBonus){
			// Drifts right one unit per second.
			kukulcan.transform.position += Vector3.right * Time.deltaTime;
		}else{
			kukulcan.transform.position += Vector3.right * Time.deltaTime;
		}
	
	}

	/// <summary>
	/// Any collision with something other than the player clears the bonus flag.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag == "Player"){
			enBonus = true;

		}else{
			enBonus = false;
		}
	}


}
