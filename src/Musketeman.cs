/*
 * Update feeds Awake and Shot to the animator, refreshes awake from the distance to target, and
 * removes the enemy with a 5-coin reward at zero health. Attack, called by a child trigger, both
 * sets shot and fires bullet prefabs at target once per shootInterval.
 */
using UnityEngine;

/// <summary>
/// Ranged enemy like Archer, but shot turns on when Attack is called and off when the hero leaves
/// the attack trigger.
/// </summary>
public class Musketeman : MonoBehaviour {
	public int curHealth;
	public int maxHealth; 
	public float distance; 
	public float wakeRange; 
	public float shootInterval;
	public float bulletSpeed; 
	public float bulletTimer; 
	public bool awake = true; 
	public bool shot; 
	public GameObject bullet; 
	public Transform target; 
	private Animator anim; 	
	public Transform shotPoint; 
	private GameMaster gm; 	

	public AudioClip sound;
	protected Transform posicion;
	public float Volum = 1f; 

	// Use this for initialization

	void Awake(){
		anim = gameObject.GetComponent <Animator> (); 		
		gm = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster> (); 
	}

	void Start () {
		curHealth = maxHealth; 
		posicion = transform;
	}

	// Update is called once per frame
	void Update () {
		// The animator sees last frame's awake, as RangeCheck runs afterwards.
		anim.SetBool ("Awake", awake); 
		anim.SetBool ("Shot", shot); 
		
		RangeCheck ();
	
		if (curHealth <= 0){
			Destroy (gameObject);
			GameMaster.coins += 5; 
		}

	}

	void RangeCheck(){
		// Full straight-line distance, unlike the x-only gap the melee enemies use; at exactly
		// wakeRange, awake keeps its last value.
		distance = Vector3.Distance (transform.position, target.transform.position); 

		if ( distance < wakeRange){
			awake = true; 
		}

		if ( distance > wakeRange){
			awake = false; 
		}

	}

	public void Attack(bool attacking){
		bulletTimer += Time.deltaTime; 
		// Shot turns true on the first stay callback, before any bullet is ready, and stays true
		// until the exit handler clears it.
		shot = true; 

		if (bulletTimer >= shootInterval) {
			Vector2 bulletDirection = (target.transform.position - transform.position); 
			bulletDirection.Normalize (); 
			
			if (attacking) {

				GameObject bulletShot = Instantiate (bullet, shotPoint.transform.position, shotPoint.transform.rotation) as GameObject; 
				bulletShot.GetComponent<Rigidbody2D> ().velocity = bulletDirection * bulletSpeed; 
	
				bulletTimer = 0; 
				AudioSource.PlayClipAtPoint (sound, posicion.position, Volum);
			}
		}
	}


	public void Damage(int damage){
		curHealth -= damage; 
		gameObject.GetComponent<Animation> ().Play("Player_Flash"); 
	}
}
