/*
 * On entry of the collider tagged Player, starts Player.Victory_06 here, which after 1 second
 * saves coinsL6 and loads Menu_2.
 */
using UnityEngine;

public class Victory_06 : MonoBehaviour {

    public AudioClip sound;
    public float Volum = 1f;

    private Player player;
    protected Transform posicion;

    void Start()
    {
        posicion = GetComponent<Transform>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Any collider entering plays the sound, before the tag is checked.
        if (sound != null)
        {
            AudioSource.PlayClipAtPoint(sound, posicion.position, Volum);
        }

        if (col.CompareTag("Player"))
        {
            StartCoroutine(player.Victory_06(1));
        }
    }
}
