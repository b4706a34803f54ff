/*
 * Animates the head, feather and tail objects on a sine bob and controls the shared speed, height,
 * turn and descend flags that other scripts read through static fields. While the static
 * player.enCabeza flag is set, speed is multiplied by 2.5 and the height climbs; above y 75 a
 * bonus starts, and after 10 s of bonus the height falls back to 0. The score in tiempo grows at a
 * rate chosen by that state. getBest returns the floored score, and setGameOver switches to the
 * end camera.
 */
using UnityEngine;
using System.Collections;

public class gameEngine : MonoBehaviour {
	
	public GameObject cola; //objeto de la cola de kukulcan
	public GameObject cabeza; //objeto de la cabeza kukulcan
	public GameObject plumas_back; //objeto de la cabellera de kukulcan
	public GameObject plumas_front; //objeto de la cabellera de kukulcan
	public GameObject camara; //objeto de la camara
	public GameObject nube; //objeto de la nube
	public GameObject nubeFront; //objeto de la nube
	public GameObject limites; //objeto con los limites de posiciones para el player
	public GameObject cielo; //ultramegaBG
	public ParticleSystem chispas;
	public dfLabel puntosLbl; //texto puntos dentro del juego
	public dfLabel mejorLbl; //texto mejor puntuacion
	public dfLabel velocidadLbl; //texto velocidad
	
	public GUIStyle customGuiStyle; // gui
	public Animator manitaAnim;
	public SpriteRenderer manitaSprite;
	
	public Camera camaraMain;
	public Camera camaraFin;
	
	
	
	private float nubePos;
	public float gradosCabeza; //para que se mueva
	private float gradosCola;
	private float seno;
	private float anguloGiro;
	private float camaraPosX;
	private float camaraPosY;
	private float tiempo; //tiempo del nivel
	
	
	private RaycastHit2D grounded;  
	
	private float best;
	
	private float r;
	private bool enBonus;
	private bool enCabeza;
	
	/// <summary>
	/// Static so other scripts can read it; set when the climb reaches y 90 or the bonus runs out,
	/// and cleared once back at or below y 0.
	/// </summary>
	public static bool bajar;
	private float tiempoBonus;//para determinar cuanto tiempo se lleva en la cabeza
	private float velTmp; //velocidad temporal para los bonus

	private bool aumentoVel;
	private bool disVel;

	private float anguloExtra;
	private bool gameOver;
	
	/// <summary>
	/// Static and reset to 1 in Start, so reloading the scene restarts the speed.
	/// </summary>
	public static float velocidad; //velocidad del juego
	public static float altura; //altura a la que se encuentra kukulcan.

	public static bool debeGirar;
	private float delayGiro;
	private float tiempoSinGiro;
	private float tiempoDeGiro;
	private bool girando;

	private float warningTime;
	private bool showWarning;
	
	// Use this for initialization
	void Start () {
		camaraFin.enabled = false;
		camaraMain.enabled = true;
		enBonus = false;
		enCabeza = false;
		bajar = false;
		altura = 0;
		tiempoBonus = 0;
		anguloGiro = 0;
		camaraPosX = 0;
		camaraPosY = 1.4f; //ajuste Y
		anguloExtra = 0;
		tiempo = 0;
		velocidad = 1;
		nubePos = 0;
		r = 255;
		aumentoVel = true;
		disVel = false;
		
		
		if(PlayerPrefs.HasKey("bestV2")){//revisar si hay un record salvado
						best = PlayerPrefs.GetFloat("bestV2");
				}else{
						best = 0;//si no hay un record anterior poner cero.
				}
		
		mejorLbl.Text = "Record "+ best.ToString(); //mostrar el record
		gameOver = false;
		gradosCola = 180;
		delayGiro = Random.Range(5f,15f);
		tiempoSinGiro=0;
		debeGirar = false;
		tiempoDeGiro=1;
		girando = false;
		warningTime = 2.0f;
		showWarning = false;
		manitaSprite.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Angles wrap to 0 once above 360 before advancing at 150 degrees per second times
		// velocidad.
		if(gradosCabeza > 360){
			gradosCabeza = 0;
			anguloGiro = 0;
		}
		if(gradosCola > 360){
			gradosCola = 0;
		}
		gradosCabeza+=Time.deltaTime*150*velocidad;
		gradosCola+=Time.deltaTime*150*velocidad;
		anguloGiro+=Time.deltaTime*10;
		
		// Amplitude 1.5: with gradosCabeza at 90 the head sits 1.5 above altura and tilts by -6
		// degrees.
		seno = Mathf.Sin(Mathf.Deg2Rad*gradosCabeza)*1.5f;
		// On the head and not descending, climb at 8 units per second until this object's y
		// reaches 90. The turn timer is held at 0 and the warning is cleared, so no turn fires
		// during the climb.
		if(enCabeza){
			if(!bajar){
				tiempoSinGiro=0;
				showWarning = false;
				if(transform.position.y < 90){
					altura+=Time.deltaTime*8;
				}else{
					bajar = true;
				}

				if(transform.position.y > 75){
					enBonus = true;
				}
				chispas.Play();
			}
		}else{
			tiempoSinGiro+=Time.deltaTime;
		}
		
		if(enBonus){
			tiempoBonus += Time.deltaTime;
			Debug.Log ("tiempo bonus: " + tiempoBonus);
		}
		
		// tiempoBonus keeps its value until the descent ends at y 0 or below, so this keeps
		// setting bajar until then.
		if(tiempoBonus > 10){
			bajar = true;
			enBonus = false;
			chispas.Stop();
		}
		
		if(bajar){
			if(transform.position.y > 0){
				altura-=Time.deltaTime*2;
			}else{
				bajar = false;
				tiempoBonus = 0;
			}
		}
		// The aumentoVel and disVel pair applies the 2.5x boost once on entering and undoes it
		// once on leaving; for example, 1.2 becomes 3.0 and returns to 1.2, apart from the
		// per-frame increments.
		if(player.enCabeza){
			enCabeza = true;
			if(aumentoVel){
				aumentoVel = false;
				disVel = true;
				velocidad = velocidad*2.5f;
			}
		}else{
			enCabeza = false;
			
			if(disVel){
				disVel = false;
				aumentoVel = true;
				velocidad = velocidad/2.5f;
			}
		}
		// Moves the player limits with altura, so the allowed area rises and falls with the body.
		limites.transform.position = new Vector3(limites.transform.position.x,altura,0);
		
		cabeza.transform.position = new Vector3(cabeza.transform.position.x,seno+altura,0);
		cabeza.transform.eulerAngles = new Vector3(0,0,seno*-4);
		
		plumas_back.transform.position = new Vector3(plumas_back.transform.position.x,seno+altura,0);
		plumas_back.transform.eulerAngles = new Vector3(0,0,seno*-4);
		
		plumas_front.transform.position = new Vector3(plumas_front.transform.position.x,seno+altura,0);
		plumas_front.transform.eulerAngles = new Vector3(0,0,seno*-4);
		
		// The tail reuses seno with its own angle, which starts at 180 in Start.
		seno = Mathf.Sin(Mathf.Deg2Rad*gradosCola)*1.5f;
		cola.transform.position = new Vector3(cola.transform.position.x,seno+altura,0);
		cola.transform.eulerAngles = new Vector3(0,0,seno*-4);

		// The back cloud drifts at a fixed 3 units per second, and the front cloud scales with
		// velocidad.
		nube.transform.position -= Vector3.right*Time.deltaTime*3;
		if(nube.transform.position.x < -50){
			nubePos = Random.Range(15f,30f);
			nube.transform.position = new Vector3(30,nubePos,0);
		}
		
		nubeFront.transform.position -= Vector3.right*Time.deltaTime*velocidad*5;
		if(nubeFront.transform.position.x < -50){
			nubePos = Random.Range(15f,30f);
			nubeFront.transform.position = new Vector3(40,nubePos,0);
		}
		
		// Random shake range: 0 to 0.3 on the head, 0 to 0.1 otherwise.
		if(enCabeza){
			camaraPosY = Random.Range(0,0.3f);	
		}else{
			camaraPosY = Random.Range(0,0.1f);	
		}

		
		
		// Shows the floored score before this frame's increment. The head check comes first, so
		// the bonus rate applies only off the head. Cruising for 10 s adds 2 points.
		puntosLbl.Text = string.Empty + Mathf.Floor(tiempo);
		if(enCabeza){
			tiempo+=Time.deltaTime;
			puntosLbl.Color = new Color32(189,254,170,255);
		}else if(enBonus){
			tiempo+=Time.deltaTime*5f;
			puntosLbl.Color = new Color32(204,255,0,255);
		}else{
			tiempo+=Time.deltaTime/5;
			puntosLbl.Color = Color.white;
		}


		// debeGirar is true for just the frame the delay is reached, then a new delay of 6 to 20 s
		// is drawn; kukulSegment reads the flag to start its turn.
		if(tiempoSinGiro >= delayGiro){
			delayGiro = Random.Range(6f,20f);
			tiempoSinGiro=0;
			debeGirar = true;
		}else{

			// Requests the tap hint in the last 0.5 s before a turn unless the game is over.
			if(delayGiro-tiempoSinGiro < 0.5f &&  !gameOver){
				showWarning = true;
			}
			debeGirar = false;
		}

		// Added per frame, so how fast the speed grows depends on frame rate.
		velocidad+=0.0001f;

		if(gameOver){
			camaraFin.enabled = true;
			camaraMain.enabled = false;
		}

		if(warningTime>0){
			warningTime -= Time.deltaTime;
		}else{
			warningTime = 2.0f;
		}

		// StartCoroutine runs MostrarManita up to its first yield right away, which clears
		// showWarning. The 0.5 s window sets the flag again on later frames, so the hint restarts
		// during that window.
		if(showWarning){
			StartCoroutine(MostrarManita());
		}
	}
	
	/// <summary>
	/// Score in whole points; for example, 12.8 gives 12.
	/// </summary>
	public float getBest(){
		return Mathf.Floor(tiempo);
	}
	
	/// <summary>
	/// Only stores the flag; Update switches cameras on its next run.
	/// </summary>
	public void setGameOver(bool state){
		gameOver = state;
		
	}
	
	public bool isGameOver(){
		return gameOver;
		
	}

	IEnumerator Girar() {
		
		float timeToWait = 1.2f;
		
		yield return new WaitForSeconds(timeToWait);
		girando = false;
	}

	/// <summary>
	/// Plays the tap animation and shows the hand sprite for 2 s, then hides it.
	/// </summary>
	IEnumerator MostrarManita() {

		float timeToWait = 2f;
		manitaAnim.Play("tap");
		manitaSprite.enabled = true;
		showWarning = false;
		yield return new WaitForSeconds(timeToWait);
		manitaSprite.enabled = false;
	}
}
