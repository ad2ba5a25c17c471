/*
 * Melee enemy that tracks the Player along x. It stands and attacks within wakeRange, runs toward
 * the Player between wakeRange and goAttack, and idles farther out. Each frame RangeCheck resets
 * the flags and RangeGoAttack may then set run and move myBody. A child trigger calls Attack,
 * which spawns a sword hit projectile on a timer.
 */
using UnityEngine;

public class Assasin : MonoBehaviour {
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
			Destroy (gameObject);
			GameMaster.coins += 5; 
		}
		
	}
	
	void RangeCheck(){
		// Signed x gap, positive when this enemy is right of the target; RangeGoAttack uses the
		// sign to pick the run direction.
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
		
		// Example: enemy x 10, player x 4, wakeRange 3, goAttack 8 gives distance 6, so myBody
		// moves left and its x scale flips to -1.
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
					print ("dfds"); 
					
				}
				
			}
		}
	}
	
	public void Attack(bool attacking){
		attacktimer += Time.deltaTime;
		
		if (attacktimer >= attackInterval) {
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
		// Pushes attack to the animator at once, so the hit shows without waiting for the next
		// Update.
		anim.SetBool ("Attack", attack); 
	}

	public void Damage(int damage){
		curHealth -= damage; 
		gameObject.GetComponent<Animation> ().Play("Player_Flash"); 
	}
}
