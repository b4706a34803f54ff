using UnityEngine;

public class opacityLevel : MonoBehaviour {
	private SpriteRenderer sprite;
	/// <summary>
	/// Alpha from 0 to 255. The byte cast wraps other values, so 256 becomes 0.
	/// </summary>
	public int opacity = 255;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer>();
		sprite.color = new Color32(255,255,255,(byte)opacity);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
