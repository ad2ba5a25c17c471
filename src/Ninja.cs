/*
 * Melee enemy that works on the x gap to the Player. Within wakeRange it is awake and attacking,
 * between wakeRange and goAttack it runs myBody toward the Player, and beyond that it idles.
 * Update pushes the flags to the animator, then RangeCheck resets them and RangeGoAttack may set
 * run. A child trigger calls Attack to spawn sword hits on a timer.
 */
using UnityEngine;

public class Ninja : MonoBehaviour {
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
			// Worth 10 coins, twice the reward of the other enemies here.
			GameMaster.coins += 10; 
		}
		
	}

	void RangeCheck(){
		// Positive when this enemy is right of the target, negative when left; the sign sets the
		// run direction.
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
	
		// Example: enemy x 2, player x 9, wakeRange 2, goAttack 10 gives distance -7, so myBody
		// moves right with x scale 1.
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
		// The timer keeps its value between stays, so after a long gap the first stay callback
		// fires at once.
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
		anim.SetBool ("Attack", attack); 
	}

	public void Damage(int damage){
		curHealth -= damage; 
		gameObject.GetComponent<Animation> ().Play("Player_Flash"); 
	}
}
