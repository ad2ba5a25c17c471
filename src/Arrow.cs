/*
 * Projectile that deals 1 damage to a Player and is destroyed on any solid collider.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D col) {
		if (!col.isTrigger) {
			if (col.CompareTag ("Player")) {
				col.GetComponent<Player>().Damage(1); 
				
			}
			
			Destroy (gameObject);
		}
		
	}
}
