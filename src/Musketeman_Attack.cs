/*
 * Child trigger that drives the parent Musketeman's Attack while a Player-tagged collider stays
 * inside, and clears its shot flag when that collider leaves.
 */
using UnityEngine;

public class Musketeman_Attack : MonoBehaviour {
	public Musketeman musketeman; 

	// Use this for initialization
	void Awake () {
		musketeman = gameObject.GetComponentInParent <Musketeman> (); 
	}

	void OnTriggerStay2D (Collider2D col) {
		if (col.CompareTag ("Player")) {
			musketeman.Attack (true); 
			
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.CompareTag ("Player")) {
			musketeman.shot = false; 
		}
	}
}
