using UnityEngine;
using System.Collections;

public class finNivel : MonoBehaviour {
	public gameEngine game;
	public dfPanel gameOverdfPanel;

	private float best;
	
	private gameOverPanel scriptPanel;
	private string LEADERBOARD_NAME = "leaderboard_best_scores";
	// Use this for initialization
	void Start () {
		scriptPanel = gameOverdfPanel.GetComponent<gameOverPanel>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag == "Player"){
			// Saves the run score only if it beats the stored one; gameEngine reads the same
			// 'bestV2' key.
			if(PlayerPrefs.HasKey("bestV2")){//revisar si hay un record salvado
				best = PlayerPrefs.GetFloat("bestV2");
				if(best < game.getBest()){//ver si el record actual es el puntaje anterior
					PlayerPrefs.SetFloat("bestV2",game.getBest());
					best = game.getBest();
				}
			}else{
				PlayerPrefs.SetFloat("bestV2",game.getBest());//si no hay un record anterior ponerlo como maximo.
				best = game.getBest();
			}
			

			// Submits the saved best, truncated to int, not the current run's score.
			GooglePlayManager.instance.submitScore(LEADERBOARD_NAME,(int)best);
			game.setGameOver(true);
			// Freezes and hides the player so it no longer moves or shows.
			col.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			col.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			scriptPanel.setValues(game.getBest(),PlayerPrefs.GetFloat("bestV2"));
			// The panel appears one second after the hit.
			StartCoroutine(MostrarPanel());
		}//if is player
	}

	IEnumerator MostrarPanel() {
		
		float timeToWait = 1.0f;
		
		yield return new WaitForSeconds(timeToWait);
		gameOverdfPanel.Show();
	}
}
