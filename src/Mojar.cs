/*
 * Swaps this button's background sprite when the linked lucks object first reports an empty
 * bucket, or when empezar marks it wet for the first time.
 */
using UnityEngine;

public class Mojar : MonoBehaviour {
	public lucks player;
	public dfAtlas atlas;
	
	public bool vaciar;
	
	private dfButton cubeta;
	private bool doOnce;
	
	// Use this for initialization
	void Start () {
		cubeta = GetComponent<dfButton>();
		doOnce = true;
		vaciar = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(player.cubetaVacia && doOnce){
			cubeta.BackgroundSprite = "Cubeta";
			doOnce = false;
		}
	}
	
	public void empezar(){
		if(!player.isWet){
			player.isWet = true;
			cubeta.BackgroundSprite = "Cubeta";
		}
	}
}
