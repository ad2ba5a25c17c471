/*
 * Melee enemy driven by its horizontal gap to the Player. Inside wakeRange it is awake and
 * attacking, between wakeRange and goAttack it runs toward the Player, and farther out all flags
 * are off. Update sends the flags to the animator before RangeCheck resets them and RangeGoAttack
 * may set run. A child trigger calls Attack, which launches a sword hit on a timer.
 */
using UnityEngine;

public class Espadachin : MonoBehaviour {
	public int curHealth;
	public int maxHealth; 
	public float distance; 
	public float distanceABS; 
	public float goAttack; 
	public float wakeRange; 
	public float attacktimer;
	public float attackInterval;
	public float swordSpeed; 
	public float speed;
	public bool awake = true; 
	public bool attack;
	public bool run; 
	public Transform target; 
	private Animator anim; 	
	private GameMaster gm; 
	public GameObject swordhit; 
	public Transform HitPoint; 
	public GameObject myBody; 
	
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
		target = GameObject.FindGameObjectWithTag ("Player").transform;
		posicion = transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		anim.SetBool ("Awake", awake); 
		anim.SetBool ("Attack", attack); 
		anim.SetBool ("Run", run); 
		
		RangeCheck ();
		RangeGoAttack (); 
		
		
		if (curHealth <= 0){
			// Destroy takes effect after this frame's updates, so the coin line still runs, and
			// only once.
			Destroy (gameObject);
			GameMaster.coins += 5; 
		}
		
	}
	
	void RangeCheck(){
		distance = transform.position.x - target.transform.position.x; 
		distanceABS = Mathf.Abs (distance); 
		
		if ( distanceABS < wakeRange){
			awake = true; 
			attack = true; 
			run = false; 	
		}
		
		if ( distanceABS > wakeRange){
			awake = false; 
			attack = false; 
			run = false;
		}
		
	}
	
	void RangeGoAttack (){
		
		// The comparisons are strict. At exactly wakeRange, neither this branch nor RangeCheck's
		// branches change the flags, so they keep last frame's values.
		if (distanceABS < goAttack && distanceABS > wakeRange) {
			run = true;
			
			if (run) {
				if (distance > 0) {
					myBody.transform.Translate (Vector2.left * Time.deltaTime * speed);
					myBody.transform.localScale = new Vector3(-1,1,1);
					
				} 
				if (distance < 0) {
					myBody.transform.Translate (Vector2.right* Time.deltaTime * speed);
					myBody.transform.localScale = new Vector3(1,1,1);
					
				}
				
			}
		}
	}
	
	public void Attack(bool attacking){
		attacktimer += Time.deltaTime;
		
		if (attacktimer >= attackInterval) {
			// The sword hit's velocity is the unit vector toward target times swordSpeed; the
			// timer restarts only when a hit is spawned.
			Vector2 swordDirection = (target.transform.position - transform.position); 
			swordDirection.Normalize ();  
			if (attacking) {
				attack = true; 
				GameObject swordShot = Instantiate (swordhit, HitPoint.transform.position, HitPoint.transform.rotation) as GameObject; 
				swordShot.GetComponent<Rigidbody2D> ().velocity = swordDirection * swordSpeed; 
				attacktimer = 0;
				AudioSource.PlayClipAtPoint (sound, posicion.position, Volum);
			}
		}
		anim.SetBool ("Attack", attack); 
	}

	public void Damage(int damage){
		curHealth -= damage; 
		gameObject.GetComponent<Animation> ().Play("Player_Flash"); 
	}
}
