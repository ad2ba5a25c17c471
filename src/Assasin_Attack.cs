/*
 * Child trigger that calls the parent Assasin's Attack on each stay callback while a Player-tagged
 * collider is inside.
 */
using UnityEngine;

public class Assasin_Attack : MonoBehaviour {
	public Assasin assasin; 
	
	// Use this for initialization
	void Awake () {
		assasin = gameObject.GetComponentInParent <Assasin> (); 
	}
	
	void OnTriggerStay2D (Collider2D col) {
		if (col.CompareTag ("Player")) {
			assasin.Attack (true); 
			
		}
	}
}
