/*
 * Child trigger that calls the parent Espadachin's Attack each stay callback while a Player-tagged
 * collider is inside.
 */
using UnityEngine;

public class EspadachinAttack : MonoBehaviour {
	public Espadachin espadachin; 
	
	// Use this for initialization
	void Awake () {
		espadachin = gameObject.GetComponentInParent <Espadachin> (); 
	}
	
	void OnTriggerStay2D (Collider2D col) {
		if (col.CompareTag ("Player")) {
			espadachin.Attack (true); 
			
		}
	}
}
