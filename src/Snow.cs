/*
 * Hazard that travels up and down between pos2 and pos1 and hits the Player found at Start for 2
 * damage when a Player-tagged collider enters.
 */
using UnityEngine;

public class Snow : MonoBehaviour {

	public float speed; 
	public float pos1; 
	public float pos2; 
	private Player player; 
	public bool dirUp = true; 

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>(); 
	}
	
	// Update is called once per frame
	void Update () {
		
		if (dirUp) {
			transform.Translate (Vector2.up * speed * Time.deltaTime); 
		} else {
			transform.Translate (-Vector2.up * speed * Time.deltaTime); 
		}

		// Both bounds are tested after moving, so the turn happens on the frame after y crosses
		// pos1 or pos2.
		if (transform.position.y >= pos1) {
			dirUp = false; 
		}

		if (transform.position.y <= pos2) {
			dirUp = true; 
		}
	}


	void OnTriggerEnter2D (Collider2D col) {

		if (col.CompareTag ("Player")) {
			player.Damage(2); 
		}

	}
}
