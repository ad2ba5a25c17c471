/*
 * Platform that starts falling fallDelay seconds after a Player-tagged collider touches it. Fall
 * turns on physics and makes the collider a trigger, so it no longer holds anything up.
 */
using UnityEngine;
using System.Collections;

public class FallingPlattform : MonoBehaviour {

	private Rigidbody2D rb2d; 
	public float fallDelay; 

	// Use this for initialization
	void Start () {
		rb2d = GetComponent <Rigidbody2D> ();
	}
	
	void OnCollisionEnter2D (Collision2D col) {
	
		if (col.collider.CompareTag ("Player")){
			StartCoroutine(Fall()); 
		}
	}

	IEnumerator Fall(){
		yield return new WaitForSeconds (fallDelay); 
		rb2d.isKinematic = false; 
		GetComponent <Collider2D> ().isTrigger = true;
		yield return 0;
	}
}
