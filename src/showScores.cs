/*
 * Opens the Google Play leaderboard named by LEADERBOARD_ID when showLeaderBoard is called.
 */
using UnityEngine;

public class showScores : MonoBehaviour {
	private string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void showLeaderBoard(){
		GooglePlayManager.instance.showLeaderBoardById (LEADERBOARD_ID);
		Debug.Log("leader board show");
	}
}
