/*
 * Hazard removed by a Bomb-tagged trigger, or by hitting a solid Player, who takes 1 damage.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D col) {

		if (col.isTrigger) {

			if (col.CompareTag ("Bomb")) {
				Destroy (gameObject);
			}

		}

		if (!col.isTrigger) {
			if (col.CompareTag ("Player")) {
				col.GetComponent<Player>().Damage(1); 

				Destroy (gameObject);
			}
		
		}
	}
}
