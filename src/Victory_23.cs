using UnityEngine;

/// <summary>
/// Exit trigger for level 23, whose routine returns to Menu_6; Start must run before any entry so
/// the player reference is set.
/// </summary>
public class Victory_23 : MonoBehaviour {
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

		// Tag check keeps other colliders from starting the sequence; each player entry starts
		// another coroutine.
		if (col.CompareTag("Player")) {
            StartCoroutine(player.Victory_23(1));
		}

	}
}
