/*
 * Stationary shooter with no range check. Update calls Attack every frame, so it fires at target
 * once per shootInterval at any distance, and at zero health it destroys itself for a coin reward.
 */
using UnityEngine;

public class Canon : MonoBehaviour {
	public int curHealth;
	public int maxHealth; 
	public float arrowSpeed; 
	public float arrowTimer; 
	public float shootInterval;
	public Transform target; 
	public GameObject arrow; 
	public Transform shotPoint; 

	public AudioClip sound;
	protected Transform posicion;
	public float Volum = 1f; 

	// Use this for initialization
	void Start () {
		curHealth = maxHealth; 
		posicion = transform;
	}
	
	// Update is called once per frame
	void Update () {
		Attack (true);

		if (curHealth <= 0){
			Destroy (gameObject);
			GameMaster.coins += 5; 
		}

	}

	void Attack(bool attacking){
		// The timer grows by frame time. With shootInterval 2 at 60 frames per second, a shot
		// leaves about every 120 frames, and the timer restarts from zero without keeping any
		// overshoot.
		arrowTimer += Time.deltaTime; 
		if (arrowTimer >= shootInterval) {
			Vector2 shotDirection = (target.transform.position - transform.position); 
			shotDirection.Normalize (); 

			if (attacking) {
				GameObject arrowShot = Instantiate (arrow, shotPoint.transform.position, shotPoint.transform.rotation) as GameObject; 
				arrowShot.GetComponent<Rigidbody2D> ().velocity = shotDirection * arrowSpeed; 

				arrowTimer = 0; 
				AudioSource.PlayClipAtPoint (sound, posicion.position, Volum);
			}
		}
	}


	public void Damage(int damage){
		curHealth -= damage; 
		gameObject.GetComponent<Animation> ().Play("Player_Flash"); 
	}


}
