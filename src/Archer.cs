/*
 * Ranged enemy that wakes while its target is inside wakeRange and fires arrow prefabs at it.
 * Update pushes flags to the animator, refreshes range and side, and at zero health destroys
 * itself and adds coins. Attack is called from outside and keeps its own timer between calls.
 */
using UnityEngine;

public class Archer : MonoBehaviour {
	public int curHealth;
	public int maxHealth; 
	public float distance; 
	public float wakeRange; 
	public float shootInterval;
	public float arrowSpeed; 
	public float arrowTimer; 
	public bool awake = true; 
	public bool shot; 
	public GameObject arrow; 
	/// <summary>
	/// Not looked up in Start, so it must be assigned before the first Update.
	/// </summary>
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
		// These calls push last frame's values, because RangeCheck and the side test below run
		// after them.
		anim.SetBool ("Awake", awake); 
		anim.SetBool ("Shot", shot); 

		RangeCheck ();

		// Shot follows the target's side: true while the target is to the right, false while it is
		// to the left, and unchanged at equal x.
		if (target.transform.position.x > transform.position.x) {
			shot = true; 
		}

		if (target.transform.position.x < transform.position.x) {
			shot = false; 	
		}


		if (curHealth <= 0){
			Destroy (gameObject);
			GameMaster.coins += 5; 
		}

	}

	void RangeCheck(){
		distance = Vector3.Distance (transform.position, target.transform.position); 

		if ( distance < wakeRange){
			awake = true; 
		}

		if ( distance > wakeRange){
			awake = false; 
		}

	}

	public void Attack(bool attacking){
		arrowTimer += Time.deltaTime; 
		if (arrowTimer >= shootInterval) {
			// Example: an offset of (3, 4) normalizes to (0.6, 0.8), so arrowSpeed 10 gives
			// velocity (6, 8); the Vector2 conversion drops z.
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
