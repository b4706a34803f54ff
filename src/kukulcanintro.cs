/*
 * Animates an intro scene in which linked sprite segments bob on a shared sine wave, each lagging
 * the one ahead, and starts the Google Play connection and analytics tracking. While the button
 * reports a press, all segments slide right, the player body is pushed, the "salto" trigger fires,
 * and the "Main" scene then loads.
 */
using UnityEngine;

public class kukulcanintro : MonoBehaviour {
	public GameObject cuerpo_l,cuerpo_m,cuerpo_s,cola,cabeza,plumas_front,cuello;
	public Rigidbody2D player;
	public Animator anim;
	public jugar boton;
	/// <summary>
	/// Phase angles in degrees, one per segment; seno holds the latest sine, velocidad scales the
	/// wave speed and time counts seconds spent with the button pressed.
	/// </summary>
	private float grados,grados2,grados3,grados4,grados5,grados6,seno,velocidad,time;
	

	// Use this for initialization
	void Start () {
		velocidad = 1;
		grados = 0;
		// Each later segment starts 20 degrees behind the one before (the tail 10 more), so the
		// wave appears to travel from head to tail.
		grados2 = -20;
		grados3 = -40;
		grados4 = -60;
		grados5 = -80;
		grados6 = -90;
		time=0;

		GooglePlayConnection.instance.connect();
		GooglePlayConnection.instance.addEventListener("player_connected", OnPlayerConnected);		

		AndroidGoogleAnalytics.instance.StartTracking();
		AndroidGoogleAnalytics.instance.SetTrackerID("UA-XXXXXX-X");
		Debug.Log("Inicia Analytics");
	}
	
	// Update is called once per frame
	void Update () {

		// Resetting all angles together keeps their offsets; at velocidad 1 the head angle gains
		// 200 degrees per second, so a cycle lasts about 1.8 seconds.
		if(grados > 360){
			grados = 0;
			grados2 = -20;
			grados3 = -40;
			grados4 = -60;
			grados5 = -80;
			grados6 = -90;
		}

		if(boton.presionado()){
			time+= Time.deltaTime;
			cabeza.transform.position = new Vector3(cabeza.transform.position.x + Time.deltaTime*4,cabeza.transform.position.y,0);
			plumas_front.transform.position = new Vector3(plumas_front.transform.position.x + Time.deltaTime*4,plumas_front.transform.position.y,0);
			cuello.transform.position = new Vector3(cuello.transform.position.x + Time.deltaTime*4,cuello.transform.position.y,0);
			
			cuerpo_l.transform.position = new Vector3(cuerpo_l.transform.position.x + Time.deltaTime*4,cuerpo_l.transform.position.y,0);
			cuerpo_m.transform.position = new Vector3(cuerpo_m.transform.position.x + Time.deltaTime*4,cuerpo_m.transform.position.y,0);
			cuerpo_s.transform.position = new Vector3(cuerpo_s.transform.position.x + Time.deltaTime*4,cuerpo_s.transform.position.y,0);
			cola.transform.position = new Vector3(cola.transform.position.x + Time.deltaTime*4,cola.transform.position.y,0);

			// Between 2 and 3 seconds of pressing, the force is added and the trigger set on every
			// frame, so the push builds up until the scene changes.
			if(time>2){
				player.AddForce(new Vector2(8,10));
				anim.SetTrigger("salto");
			}
			if(time>3){
				Application.LoadLevel("Main");
			}
		}




		grados += Time.deltaTime * 200*velocidad;
		grados2 += Time.deltaTime * 200*velocidad;
		grados3 += Time.deltaTime * 200*velocidad;
		grados4 += Time.deltaTime * 200*velocidad;
		grados5 += Time.deltaTime * 200*velocidad;
		grados6 += Time.deltaTime * 200*velocidad;
		seno = Mathf.Sin(Mathf.Deg2Rad*(grados));
		
		// Y is overwritten with the sine, keeping each segment between -1 and 1, and the tilt runs
		// from -4 to 4 degrees against it; x keeps the slide applied above.
		cabeza.transform.position = new Vector3(cabeza.transform.position.x,seno,0);
		cabeza.transform.eulerAngles = new Vector3(0,0,seno*(-4));
		
		plumas_front.transform.position = new Vector3(plumas_front.transform.position.x,seno,0);
		plumas_front.transform.eulerAngles = new Vector3(0,0,seno*(-4));
		
		
		seno = Mathf.Sin(Mathf.Deg2Rad*(grados2));
		cuello.transform.position = new Vector3(cuello.transform.position.x,seno,0);
		
		seno = Mathf.Sin(Mathf.Deg2Rad*(grados3));
		cuerpo_l.transform.position = new Vector3(cuerpo_l.transform.position.x,seno,0);
		cuerpo_l.transform.eulerAngles = new Vector3(0,0,seno*(-4));
		
		seno = Mathf.Sin(Mathf.Deg2Rad*(grados4));
		cuerpo_m.transform.position = new Vector3(cuerpo_m.transform.position.x,seno,0);
		cuerpo_m.transform.eulerAngles = new Vector3(0,0,seno*(-4));
		
		seno = Mathf.Sin(Mathf.Deg2Rad*(grados5));
		cuerpo_s.transform.position = new Vector3(cuerpo_s.transform.position.x,seno,0);
		cuerpo_s.transform.eulerAngles = new Vector3(0,0,seno*(-4));
		
		seno = Mathf.Sin(Mathf.Deg2Rad*(grados6));
		cola.transform.position = new Vector3(cola.transform.position.x,seno,0);
		cola.transform.eulerAngles = new Vector3(0,0,seno*(-4));

		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			OnPlayerConnected();
		}
	}

	void OnPlayerConnected() {
		
		Debug.Log("conectado a play games");
	}
}
