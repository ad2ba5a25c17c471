/*
 * When the collider tagged Player enters, starts Player.Victory_13 on this component, which stores
 * coinsL13 and loads Menu_4.
 */
using UnityEngine;

public class Victory_13 : MonoBehaviour {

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
        if (sound != null)
        {
            AudioSource.PlayClipAtPoint(sound, posicion.position, Volum);
        }

        if (col.CompareTag("Player"))
        {
            // Passes 3, so saving and loading wait three seconds here.
            StartCoroutine(player.Victory_13(3));
        }
    }
}
