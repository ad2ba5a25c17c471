using UnityEngine;

/// <summary>
/// Forwards the hero's presence in this trigger to the parent Assasin every physics step.
/// </summary>
public class Assasin_Attack : MonoBehaviour {
	public Assasin espadachin; 
	
	// Use this for initialization
	void Awake () {
		// Needs an Assasin on this object or one of its parents.
		espadachin = gameObject.GetComponentInParent <Assasin> (); 
	}
	
	void OnTriggerStay2D (Collider2D col) {
		if (col.CompareTag ("Player")) {
			espadachin.Attack (true); 
			
		}
	}
}
