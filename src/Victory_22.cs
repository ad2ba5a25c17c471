/*
 * Exit trigger for level 22: any collider entering it plays the optional clip at this object's
 * position, but only a Player-tagged collider starts the player's Victory_22 coroutine.
 */
using UnityEngine;

public class Victory_22 : MonoBehaviour {
    public AudioClip sound;
	protected Transform posicion;		

    private Player player;

    public float Volum = 1.0f;

	// Use this for initialization
	void Start () {
		posicion = transform;

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
	}

	void OnTriggerEnter2D (Collider2D col) {

		if (sound) {
			AudioSource.PlayClipAtPoint(sound, posicion.position, Volum);
		}

		// The coroutine runs on this component, so it stops if this object is disabled or
		// destroyed.
		if (col.CompareTag("Player")) {
            StartCoroutine(player.Victory_22(1));
		}

	}
}
