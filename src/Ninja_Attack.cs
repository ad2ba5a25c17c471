/*
 * Child trigger that calls the parent Ninja's Attack each stay callback while a Player-tagged
 * collider is inside.
 */
using UnityEngine;

public class Ninja_Attack : MonoBehaviour {
	public Ninja ninja; 

	// Use this for initialization
	void Awake () {
		ninja = gameObject.GetComponentInParent <Ninja> (); 
	}

	void OnTriggerStay2D (Collider2D col) {
		if (col.CompareTag ("Player")) {
			ninja.Attack (true); 
		}
	}
}
