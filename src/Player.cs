/*
 * Controls the player body and its level progress. Public input methods such as StartMoving,
 * MoveLeft, MoveRight, UpLeft and UpRight only set fields, and Jump applies its force at once. The
 * frame loops read those fields: Update pushes with forces while a direction flag is set, feeds
 * the Animator, clamps health and reloads the scene once health reaches 0, while FixedUpdate
 * writes horizontal velocity and caps it at maxSpeed. Coin and heart triggers change the static
 * GameMaster.coins and curHealth. Each Victory_NN coroutine, started by a matching goal trigger,
 * stores that run's coins in LevelManager and PlayerPrefs, zeroes the counter and loads a menu
 * scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Last value given to StartMoving; FixedUpdate applies it on every physics step until another
    /// call replaces it.
    /// </summary>
    private float hInput;

    /// <summary>
    /// Cap on horizontal speed in either direction, applied in FixedUpdate after all of its
    /// velocity writes.
    /// </summary>
    public float maxSpeed = 3f;
    /// <summary>
    /// Serves twice: as the velocity scale in Move and as the base of the button-held force in
    /// Update.
    /// </summary>
    public float speed = 50f;
    /// <summary>
    /// Jump clears grounded, but nothing in this class sets it true again.
    /// </summary>
    public bool grounded, canDoubleJump;
    public float jumpPower = 250f;
    public int curHealth;
    public int maxHealth = 5;
    /// <summary>
    /// Multiplies speed for the button-held force: 50 × 2.4 gives a force of 120 on each frame a
    /// button is held.
    /// </summary>
    public float multiSpeed = 2.4f;
    /// <summary>
    /// dJumpCount counts air jumps since the last grounded jump, and an air jump needs it to be
    /// below nAlloJump.
    /// </summary>
    public int nAlloJump = 1, dJumpCount;

    /// <summary>
    /// Set by MoveLeft and MoveRight and cleared by UpLeft and UpRight, so each flag holds from
    /// press to release.
    /// </summary>
    private bool moveLeft, moveRight;
    public bool jumping;

    private Rigidbody2D rb2d;
    private Animator anim;

    private GameMaster gm;

    private AudioSource soundcoin;
    public Collider2D AttackTrigger;

    int i;

    void Awake()
    {
        anim = gameObject.GetComponent<Animator>();
        // Keeps the attack collider off from the start; the field must be assigned, or this line
        // throws.
        AttackTrigger.enabled = false;
    }


    // Use this for initialization
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        // Health starts full each time the scene loads, including after Die reloads it.
        curHealth = maxHealth;
        // Needs an object tagged GameMaster that holds a GameMaster component; otherwise this line
        // throws.
        gm = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
    }

    void Update()
    {
        // Speed uses the absolute x velocity, so moving left and moving right give the same value.
        anim.SetBool("Grounded", grounded);
        anim.SetFloat("Speed", Mathf.Abs(rb2d.velocity.x));

        // Holding both directions matches neither branch, so no force is added.
        if (moveLeft && !moveRight)
        {
            // The force is added once per rendered frame, so the total push grows with the frame
            // rate.
            rb2d.AddForce(Vector2.left * speed * multiSpeed);
            // Flipping the x scale mirrors the sprite and every child transform along with it.
            transform.localScale = new Vector3(-1, 1, 1);
        }

        if (moveRight && !moveLeft)
        {
            rb2d.AddForce(Vector2.right * speed * multiSpeed);
            transform.localScale = new Vector3(1, 1, 1);
        }

        // A heart taken at full health lifts curHealth above maxHealth until this clamp: at 5, a
        // heart gives 6, then this sets it back to 5.
        if (curHealth > maxHealth)
        {
            curHealth = maxHealth;
        }

        // Checked every frame, so Damage does not handle death itself; any health of 0 or below
        // triggers Die.
        if (curHealth <= 0)
        {
            Die();
        }


    }

    /// <summary>
    /// Velocity x comes from the StartMoving input, unless a key is held: a keyboard axis other
    /// than 0 is applied last and wins.
    /// </summary>
    void FixedUpdate()
    {
        Move(hInput);

        float h = Input.GetAxisRaw("Horizontal");

        if (h != 0)
        {
            Move(h);
        }

        // Example: StartMoving(1) with speed 50 sets x to 50, which this caps to 3; the next check
        // caps -50 to -3 the same way.
        if (rb2d.velocity.x > maxSpeed)
        {
            rb2d.velocity = new Vector2(maxSpeed, rb2d.velocity.y);
        }

        if (rb2d.velocity.x < -maxSpeed)
        {
            rb2d.velocity = new Vector2(-maxSpeed, rb2d.velocity.y);
        }
    }

    /// <summary>
    /// Overwrites only x and keeps y, so gravity and jump impulses still act.
    /// </summary>
    void Move(float horizontalInput)
    {
        Vector2 velocity = rb2d.velocity;
        velocity.x = horizontalInput * speed;
        rb2d.velocity = velocity;
    }

    /// <summary>
    /// The value sticks: after StartMoving(-1) the player keeps moving left until StartMoving(0) is
    /// called.
    /// </summary>
    public void StartMoving(float horizontalInput)
    {
        this.hInput = horizontalInput;
    }

    public void MoveLeft()
    {
        moveLeft = true;
    }

    public void MoveRight()
    {
        moveRight = true;
    }

    public void UpLeft()
    {
        moveLeft = false;
    }

    public void UpRight()
    {
        moveRight = false;
    }

    /// <summary>
    /// A grounded jump applies one upward force of jumpPower and reopens the air jump. In the air
    /// at most one jump follows, because that jump clears canDoubleJump and only a grounded jump
    /// sets it again, even if nAlloJump is raised.
    /// </summary>
    public void Jump()
    {
        jumping = true;

        if (jumping)
        {
            if (grounded)
            {
                rb2d.AddForce(Vector2.up * jumpPower);
                canDoubleJump = true;
                grounded = false;
                // Resets the air-jump count for the new jump.
                dJumpCount = 0;
            }
            else
            {
                if (canDoubleJump && dJumpCount < nAlloJump)
                {
                    canDoubleJump = false;
                    grounded = false;
                    // Zeroing vertical velocity first gives the air jump the same lift whether the
                    // body is rising or falling.
                    rb2d.velocity = new Vector2(rb2d.velocity.x, 0);
                    rb2d.AddForce(Vector2.up * jumpPower);
                    dJumpCount++;
                }
            }
        }
    }

    public void Die()
    {
        // GameMaster.coins is static and outlives the reload, so it is zeroed first to restart the
        // scene at 0 coins.
        GameMaster.coins = 0;
        // Reloads the current scene by index, which recreates its objects with their starting
        // values.
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// No lower bound: health may go negative, and the next Update then calls Die.
    /// </summary>
    public void Damage(int dmg)
    {
        curHealth -= dmg;
        // Needs an Animation component with a clip named Player_Flash on this same object.
        gameObject.GetComponent<Animation>().Play("Player_Flash");
    }

    void OnTriggerEnter2D(Collider2D col)
    {

        // Coins go to the static counter, so the total lasts until a Victory coroutine or Die
        // reads or resets it.
        if (col.CompareTag("Coin"))
        {
            Destroy(col.gameObject);
            GameMaster.coins++;         
        }

        if (col.CompareTag("Heart"))
        {
            Destroy(col.gameObject);
            // Not capped here; Update brings it back down to maxHealth.
            curHealth++;
        }

    }


    #region Levels

    /// <summary>
    /// Runs on the MonoBehaviour that started it, so the wait stops if that object is disabled or
    /// destroyed first.
    /// </summary>
    public IEnumerator Victory_01(int seconds)
    {

        // seconds is the delay before saving; most goal triggers pass 1.
        yield return new WaitForSeconds(seconds);

        // This run's total overwrites the stored one, whether it is higher or lower.
        LevelManager.coinsL1 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL1", LevelManager.coinsL1);
        // Save writes PlayerPrefs to disk now, so the total is kept even if the game closes soon
        // after.
        PlayerPrefs.Save();

        // Zeroed because the static counter outlives the scene load.
        GameMaster.coins = 0;
        // Victory_01 to Victory_04 return to Menu.
        Application.LoadLevel("Menu");

    }

    /// <summary>
    /// Same steps as Victory_01, using coinsL2 and the key SavedCoinsL2.
    /// </summary>
    public IEnumerator Victory_02(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL2 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL2", LevelManager.coinsL2);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu");

    }

    public IEnumerator Victory_03(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL3 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL3", LevelManager.coinsL3);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu");

    }

    public IEnumerator Victory_04(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL4 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL4" , LevelManager.coinsL4);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu");

    }

    public IEnumerator Victory_05(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL5 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL5", LevelManager.coinsL5);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        // Victory_05 to Victory_08 return to Menu_2.
        Application.LoadLevel("Menu_2");

    }

    public IEnumerator Victory_06(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL6 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL6", LevelManager.coinsL6);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_2");

    }

    public IEnumerator Victory_07(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL7 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL7", LevelManager.coinsL7);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_2");

    }

    public IEnumerator Victory_08(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL8 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL8", LevelManager.coinsL8);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_2");

    }

    public IEnumerator Victory_09(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL9 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL9", LevelManager.coinsL9);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        // Victory_09 to Victory_12 return to Menu_3.
        Application.LoadLevel("Menu_3");

    }

    public IEnumerator Victory_10(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL10 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL10", LevelManager.coinsL10);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_3");

    }

    public IEnumerator Victory_11(int seconds)
    {


        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL11 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL11", LevelManager.coinsL11);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_3");

    }

    public IEnumerator Victory_12(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL12 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL12", LevelManager.coinsL12);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_3");

    }

    public IEnumerator Victory_13(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL13 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL13", LevelManager.coinsL13);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        // Victory_13 to Victory_16 return to Menu_4.
        Application.LoadLevel("Menu_4");

    }

    public IEnumerator Victory_14(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL14 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL14", LevelManager.coinsL14);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_4");

    }

    public IEnumerator Victory_15(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL15 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL15", LevelManager.coinsL15);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_4");

    }

    public IEnumerator Victory_16(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL16 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL16", LevelManager.coinsL16);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_4");

    }

    public IEnumerator Victory_17(int seconds)
    {


        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL17 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL17", LevelManager.coinsL17);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        // Victory_17 to Victory_20 return to Menu_5.
        Application.LoadLevel("Menu_5");

    }

    public IEnumerator Victory_18(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL18 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL18", LevelManager.coinsL18);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_5");

    }

    public IEnumerator Victory_19(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL19 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL19", LevelManager.coinsL19);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_5");

    }

    public IEnumerator Victory_20(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL20 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL20", LevelManager.coinsL20);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_5");

    }

    public IEnumerator Victory_21(int seconds)
    {


        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL21 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL21", LevelManager.coinsL21);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        // Victory_21 to Victory_24 return to Menu_6.
        Application.LoadLevel("Menu_6");

    }

    public IEnumerator Victory_22(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL22 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL22", LevelManager.coinsL22);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_6");

    }

    public IEnumerator Victory_23(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL23 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL23", LevelManager.coinsL23);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_6");

    }

    public IEnumerator Victory_24(int seconds)
    {

        yield return new WaitForSeconds(seconds);

        LevelManager.coinsL24 = GameMaster.coins;
        PlayerPrefs.SetInt("SavedCoinsL24", LevelManager.coinsL24);
        PlayerPrefs.Save();

        GameMaster.coins = 0;
        Application.LoadLevel("Menu_6");

    }

    #endregion
}
