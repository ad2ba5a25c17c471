/*
 * Projectile that deals 2 damage to a Player and is destroyed on any solid collider.
 */
using UnityEngine;

public class Knife : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D col) {
		if (! col.isTrigger) {
			if (col.CompareTag ("Player")) {
				col.GetComponent<Player>().Damage(2); 
				
			}

			Destroy (gameObject);
		}
		
	}
}
