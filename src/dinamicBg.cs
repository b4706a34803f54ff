/*
 * Patrols the snake object at 6 units per second between x 30 and x -30, flipping it with a 180
 * degree Y rotation at each end, giving it a random height between -1 and 1.5, and setting z to 0.
 */
using UnityEngine;

public class dinamicBg : MonoBehaviour {
	public GameObject snake;
	private int direccion;
	// Use this for initialization
	void Start () {
		direccion = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(snake.transform.position.x > 30){
			snake.transform.position = new Vector3(snake.transform.position.x,Random.Range(-1.0f, 1.5f));
			snake.transform.eulerAngles = new Vector3(0,180,0);
			direccion = -1;
		}
		
		if(snake.transform.position.x < -30){
			snake.transform.position = new Vector3(snake.transform.position.x,Random.Range(-1.0f, 1.5f));
			snake.transform.eulerAngles = new Vector3(0,0,0);
			direccion = +1;
		}
		
		snake.transform.position += Vector3.right * Time.deltaTime * direccion * 6;
		
	}
}
