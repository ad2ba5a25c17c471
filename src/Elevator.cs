/*
 * Moves up and down along its local axis between pos2 and pos1, reversing after the step that
 * reaches a bound, so it can overshoot by one frame's movement.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {

	public float speed; 
	public float pos1; 
	public float pos2; 
	public bool dirUp = true; 

	// Update is called once per frame
	void Update () {
		
		if (dirUp) {
			transform.Translate (Vector2.up * speed * Time.deltaTime); 
		} else {
			transform.Translate (-Vector2.up * speed * Time.deltaTime); 
		}

		if (transform.position.y >= pos1) {
			dirUp = false; 
		}

		if (transform.position.y <= pos2) {
			dirUp = true; 
		}
	}
}
