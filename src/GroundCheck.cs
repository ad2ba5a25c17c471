using UnityEngine;

/// <summary>
/// The hero's ground sensor: a small trigger under the hero that keeps the Player's grounded flag
/// true while it touches solid ground.
/// </summary>
public class GroundCheck : MonoBehaviour {

	private Player player; 

	void Awake () {
		// Needs a Player on this object or a parent.
		player = gameObject.GetComponentInParent <Player> (); 
	}

	void OnTriggerEnter2D (Collider2D col) {
		// Only solid colliders are ground; pickups and sensors are triggers.
		if (!col.isTrigger) {
			player.grounded = true; 
		}
	}

	void OnTriggerStay2D (Collider2D col) {
		if (!col.isTrigger) {
			player.grounded = true; 
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (!col.isTrigger) {
			player.grounded = false; 
		}
	}
}
