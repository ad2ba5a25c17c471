using UnityEngine;

/// <summary>
/// Exit trigger for level 21, whose routine returns to Menu_6. It plays an optional sound on any
/// entry and starts the routine only when the player enters.
/// </summary>
public class Victory_21 : MonoBehaviour {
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

		// The sound plays for every collider entering, not only the player.
		if (sound) {
			AudioSource.PlayClipAtPoint(sound, posicion.position, Volum);
		}

		if (col.CompareTag("Player")) {
            StartCoroutine(player.Victory_21(1));
		}

	}
}
