/*
 * Plays a timed scene driven by seconds since start: dialogue and talking, then a bucket of water,
 * freezing, and finally the repeat and donate buttons. Setting isWet switches to a shorter
 * sequence that restarts the clock and jumps straight to the drenching.
 */
using UnityEngine;
public class lucks : MonoBehaviour {
	public GameObject pez;
	public GameObject charco;
	public GameObject bg;
	public dfButton repetir,donar;
	public AudioSource dialogo1,cubetazo;
	public ParticleSystem agua;
	public AudioSource aaaah;
	[SerializeField]
	public bool isWet,cubetaVacia;
	private Animator anim;
	private float time;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		time = 0;
		pez.renderer.enabled = false;
		charco.renderer.enabled = false;
		repetir.Hide();
		donar.Hide();
		// Random.Range with ints excludes the upper bound, so a is 0 or 1 and the background shows
		// about half the time.
		int a = Random.Range(0,2);
		if(a==1){
			bg.renderer.enabled = true;
		}else {
			bg.renderer.enabled = false;
		}
		cubetaVacia = false;

	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if(!isWet){
			if(time >0 && time <16 && !dialogo1.isPlaying){
				dialogo1.Play();
			}
			if(time>1 && time<11){
				anim.SetTrigger("hablar");
			}
			if(time>11){
				anim.SetTrigger("idle");
			}
			if(time>12 && time<13){
				anim.SetTrigger("mojar");
				// cubetaVacia makes the splash sound and particles start only once, although the
				// trigger is set on each frame of the window.
				if(!cubetaVacia){
					cubetaVacia = true;
					cubetazo.Play();
					agua.Play();
				}
			}
			if(time>13){
				anim.SetTrigger("helar");
				charco.renderer.enabled = true;
				pez.renderer.enabled = true;
			}
			if(time>16){
				anim.SetTrigger("congelar");
			}
			if(time>18){
				repetir.Show();
				donar.Show();
			}
			if(time>16){
				if(dialogo1.isPlaying){
					dialogo1.Stop();
				}
				if(cubetazo.isPlaying){
					cubetazo.Stop();
				}
			}
		} else{
			if(dialogo1.isPlaying){
				dialogo1.Stop();
			}
			if(!cubetaVacia){
				cubetaVacia = true;
				// Restarting the clock makes the wet sequence's thresholds count from the splash.
				time = 0;
				cubetazo.Play();
				agua.Play();
				aaaah.Play();
			}
			if(time<1){
				anim.SetTrigger("mojar");
			} 
			if(time>1){
				anim.SetTrigger("helar");
				charco.renderer.enabled = true;
				pez.renderer.enabled = true;
			}
			if(time>5){
				anim.SetTrigger("congelar");
			}
			if(time>6){
				repetir.Show();
				donar.Show();
			}
		}
	}
}
