/*
 * Trigger zone that deals 5 damage to the Player cached at Start whenever a Player-tagged collider
 * enters.
 */
using UnityEngine;

public class BorderDeath : MonoBehaviour {
	
	private Player player; 

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>(); 
	}

	void OnTriggerEnter2D (Collider2D col) {

		if (col.CompareTag ("Player")) {
			player.Damage(5); 
		}

	}
}
