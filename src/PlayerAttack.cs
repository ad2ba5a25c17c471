/*
 * Turns each Go call into one timed swing: Update enables the attack collider, plays the optional
 * sound and sets the Animator's Attacking flag, then after attackCd seconds turns these off and
 * clears go.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour {

    private bool attacking;
    private bool go;
    private float attackTimer;
    /// <summary>
    /// 0.3 s is about 18 frames at 60 fps.
    /// </summary>
    private float attackCd = 0.3f;
    public Collider2D AttackTrigger;
    private Animator anim;

    public AudioClip sound;
    public float Volum = 1f;

    protected Transform posicion;

    void Awake()
    {
        anim = gameObject.GetComponent<Animator>();
        AttackTrigger.enabled = false;

    }

    void Start ()
    {
        posicion = GetComponent<Transform>();

    }
	

	void Update ()
    {
        if (go)
        {
            // With no sound clip assigned the swing runs without a sound.
            if (!attacking)
            {
                attacking = true;
                attackTimer = attackCd;
                if (sound != null)
                    AudioSource.PlayClipAtPoint(sound, posicion.position, Volum);


                AttackTrigger.enabled = true;
            }


            // Also runs on the starting frame, so the countdown begins at once.
            if (attacking)
            {

                if (attackTimer > 0)
                {
                    attackTimer -= Time.deltaTime;
                }
                else
                {
                    attacking = false;
                    AttackTrigger.enabled = false;
                    // Go calls made during a swing change nothing, because go is already true.
                    go = false;
                }
            }

            // Set after clearing, so the Animator receives false before these updates stop.
            anim.SetBool("Attacking", attacking);
        }
    }



    public void Go()
    {
        go = true;
    }
}
