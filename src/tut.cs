/*
 * Stores an on/off value under the PlayerPrefs key "tut" and colours the attached dfButton to
 * match: red for 0, green otherwise. On the first run it saves 1, and consin flips the value and
 * saves it.
 */
using UnityEngine;

public class tut : MonoBehaviour {
	private dfButton boton;
	private int value =0;
	void Start () {
		boton = GetComponent<dfButton>();
		
		
		if(PlayerPrefs.HasKey("tut")){
			value = PlayerPrefs.GetInt("tut");
			
			if(value == 0){
				boton.NormalBackgroundColor = Color.red;
			}else{
				boton.NormalBackgroundColor = Color.green;
			}
			
		}else{
			// The colour is not set here; Update paints the button green on the next frame.
			PlayerPrefs.SetInt("tut",1);
			value = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(value == 0){
			boton.NormalBackgroundColor = Color.red;
			boton.FocusBackgroundColor = Color.red;
		}else{
			boton.NormalBackgroundColor = Color.green;
			boton.FocusBackgroundColor = Color.green;
		}
		
	}
	
	public void consin(){
		if(value == 0){
			value = 1;
		}else{
			value = 0;
		}
		PlayerPrefs.SetInt("tut",value);
	}
}
