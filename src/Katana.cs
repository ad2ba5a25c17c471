/*
 * Projectile that deals 3 damage to a Player and is destroyed on any solid collider.
 */
using UnityEngine;

public class Katana : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D col) {
		if (!col.isTrigger) {
			if (col.CompareTag ("Player")) {
				col.GetComponent<Player>().Damage(3); 
				
			}
			Destroy (gameObject);
		}
		
	}
}
