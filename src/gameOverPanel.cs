using UnityEngine;

public class gameOverPanel : MonoBehaviour {
	public dfLabel scoreLbl;
	public dfLabel bestLbl;
	public gameEngine game;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Both values are shown as plain float strings, so 42 shows as "42".
	/// </summary>
	public void setValues(float score, float best){
		bestLbl.Text = best.ToString();
		scoreLbl.Text = score.ToString();
	}
}
