using UnityEngine;

/// <summary>
/// Exit trigger for level 24, whose routine returns to Menu_6, otherwise matching the other exits.
/// </summary>
public class Victory_24 : MonoBehaviour {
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

		// A missing clip just skips the sound; Volum is passed straight through as the playback
		// volume.
		if (sound) {
			AudioSource.PlayClipAtPoint(sound, posicion.position, Volum);
		}

		if (col.CompareTag("Player")) {
            StartCoroutine(player.Victory_24(1));
		}

	}
}
