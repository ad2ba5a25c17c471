/*
 * Child trigger that calls the parent Archer's Attack on each stay callback while a Player-tagged
 * collider overlaps it.
 */
using UnityEngine;

public class AttackArrow : MonoBehaviour {

	public Archer archer; 
	
	// Use this for initialization
	void Awake () {
		archer = gameObject.GetComponentInParent <Archer> (); 
	}

	void OnTriggerStay2D (Collider2D col) {
		if (col.CompareTag ("Player")) {
			archer.Attack (true); 
		}
	}
}
