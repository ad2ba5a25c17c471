/*
 * Plays its clip at its own position when any trigger contact begins, if a clip is assigned.
 */
using UnityEngine;

public class Heart : MonoBehaviour
{
	public AudioClip sound;
	protected Transform posicion;
	public float Volum = 1f;
	
	void Start()
	{
		posicion = transform;
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (sound)
		{
			AudioSource.PlayClipAtPoint (sound, posicion.position, Volum);
		}
	}
}
