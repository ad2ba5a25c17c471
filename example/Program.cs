using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part for one mission: builds Level_09's objects as its scene would, plays it by
/// frames on the stand-in engine, reporting the contacts the level makes, then opens Menu_3.
/// </summary>
static class Program
{
    /// <summary>
    /// Set by BuildLevel09 and read by Main and Frame, so BuildLevel09 must run before either of
    /// them.
    /// </summary>
    static Player hero;
    static Collider2D heroCollider, groundCheck, ground, archerBody;
    static CameraFollow cameraFollow;
    static Pause pause;
    static Archer archer;

    /// <summary>The level is flat: a zone touches the hero while his x is within its half width.</summary>
    static readonly Dictionary<Collider2D, float> zones = new Dictionary<Collider2D, float>();
    /// <summary>
    /// Holds the zones the hero overlaps now. Frame sends Touch only when a zone is added here and
    /// Untouch only when it is removed, so a contact begins and ends once, however many frames it
    /// lasts.
    /// </summary>
    static readonly HashSet<Collider2D> touching = new HashSet<Collider2D>();

    static void Main()
    {
        Engine.NewScene("Level_09");
        BuildLevel09();
        // This first frame runs Awake and Start on every script just built, before any contact is
        // reported.
        Engine.Frame();
        Say($"Level_09 built: hero at {hero.transform.position}, health {hero.curHealth}, coins {GameMaster.coins}");
        // The ground is solid and the sensor is a trigger, so Touch sends OnTriggerEnter2D, and
        // GroundCheck sets grounded because the other collider is not a trigger.
        Engine.Touch(groundCheck, ground);
        Say($"ground check touches the ground: grounded {hero.grounded}");

        // The walks end just past each pickup and hazard: coins at x 2 and 4, spikes at 6 and the
        // heart at 10.5, each touched within 0.3 of its x. The archer's sensor zone spans x 9 to
        // 19.
        Walk(2.5f);
        Walk(4.5f);
        Walk(6.5f);
        Walk(9.5f);
        Say($"archer awake {archer.awake}; the hero waits in its range");
        // This is 90 frames at the 1/60 s step, with the hero standing inside the archer's sensor
        // zone; Frame picks up any arrow made meanwhile.
        Wait(1.5f);
        Walk(11f);

        pause.OnPause();
        float x = hero.transform.position.x;
        // Frames still run while paused. The engine scales both deltaTime and the number of fixed
        // steps by Time.timeScale, so the x printed before and after shows whether the hero moved
        // during these 30 frames.
        Wait(0.5f);
        Say($"paused: timeScale {Time.timeScale}, panel shown {pause.PauseUI.activeSelf}, hero x {x:F2} -> {hero.transform.position.x:F2}");
        pause.Resume();
        Say($"resumed: timeScale {Time.timeScale}, panel shown {pause.PauseUI.activeSelf}");

        Walk(13f);
        hero.GetComponent<PlayerAttack>().Go();
        Frame();
        Say($"sword swing: attack trigger on {hero.AttackTrigger.enabled}");
        // Touch ignores a disabled collider, so this contact reaches the archer only if the swing
        // has turned the attack trigger on.
        Engine.Touch(hero.AttackTrigger, archerBody);
        Frame();
        Say($"the sword hits the archer: archer gone {!archer}, coins {GameMaster.coins}");

        // The exit zone is touched once the hero is within 0.5 of x 16, that is from x 15.5.
        Walk(16f);
        // Read before the wait so the run's coins can be compared with the saved value and with
        // the counter after the scene changes.
        int coins = GameMaster.coins;
        Wait(1.2f);
        Say($"after the exit's wait: scene {Application.loadedLevelName}, SavedCoinsL9 {PlayerPrefs.GetInt("SavedCoinsL9")} (run's coins {coins}), counter {GameMaster.coins}");

        var page = BuildMenu3();
        // Runs Awake and Start on the page script, after every one of its fields has been filled.
        Engine.Frame();
        int stars = new[] { page.Star1L9, page.Star2L9, page.Star3L9 }.Count(s => s.activeSelf);
        Say($"Menu_3 shows {stars} star(s) for mission 9; mission 10 open: {page.Mission_10.activeSelf}");
    }

    /// <summary>
    /// Every object is made and its fields set before any frame, since Awake and Start run only
    /// inside Engine.Frame. The hero's Player and PlayerAttack share one attack trigger collider.
    /// </summary>
    static void BuildLevel09()
    {
        Make("GameMaster", "GameMaster").AddComponent<GameMaster>();
        ground = Make("Ground", y: -1).AddComponent<Collider2D>();

        var o = Make("Hero", "Player");
        o.AddComponent<Rigidbody2D>();
        heroCollider = o.AddComponent<Collider2D>();
        o.AddComponent<Animator>();
        o.AddComponent<Animation>();
        var attack = Make("AttackTrigger", parent: o.transform, x: 0.6f);
        var attackCollider = Trigger(attack);
        attack.AddComponent<attackTrigger>();
        var sensor = Make("GroundCheck", parent: o.transform, y: -0.5f);
        groundCheck = Trigger(sensor);
        sensor.AddComponent<GroundCheck>();
        hero = o.AddComponent<Player>();
        hero.AttackTrigger = attackCollider;
        var sword = o.AddComponent<PlayerAttack>();
        sword.AttackTrigger = attackCollider;
        sword.sound = new AudioClip("sword");

        var hud = Make("HUD").AddComponent<HUD>();
        // One sprite per health value from 0 to maxHealth; with a maxHealth of 5, the array holds
        // six sprites, hearts_0 to hearts_5.
        hud.HeartSprites = Enumerable.Range(0, hero.maxHealth + 1).Select(i => new Sprite("hearts_" + i)).ToArray();
        hud.HeartUI = Make("HeartUI").AddComponent<Image>();

        cameraFollow = Make("Main Camera").AddComponent<CameraFollow>();
        cameraFollow.transform.position = new Vector3(0, 0, -10);
        cameraFollow.smoothTimeX = 0.2f;
        cameraFollow.smoothTimeY = 0.2f;
        cameraFollow.bounds = true;
        cameraFollow.minCameraPos = new Vector3(0, 0, -10);
        cameraFollow.maxCameraPos = new Vector3(14, 2, -10);

        pause = Make("Pause").AddComponent<Pause>();
        pause.ButtonPause = Make("ButtonPause");
        pause.PauseUI = Make("PauseUI");
        pause.PauseUI.SetActive(false);

        Zone("Coin", "Coin", 2f, 0.3f).AddComponent<Coin>().sound = new AudioClip("coin");
        Zone("Coin", "Coin", 4f, 0.3f).AddComponent<Coin>().sound = new AudioClip("coin");
        Zone("Heart", "Heart", 10.5f, 0.3f).AddComponent<Heart>().sound = new AudioClip("heart");
        Zone("Spikes", "Untagged", 6f, 0.3f).AddComponent<Spikes>();

        var archerObject = Make("Archer", "Enemy", x: 14f);
        archerBody = archerObject.AddComponent<Collider2D>();
        archerObject.AddComponent<Animator>();
        archerObject.AddComponent<Animation>();
        archer = archerObject.AddComponent<Archer>();
        archer.maxHealth = 50;
        archer.wakeRange = 6;
        archer.shootInterval = 1;
        archer.arrowSpeed = 6;
        archer.target = o.transform;
        archer.sound = new AudioClip("bow");
        archer.shotPoint = Make("ShotPoint", parent: archerObject.transform, x: 13.5f).transform;
        // The archer's sensor is a zone reaching 5 on each side of x 14. It is parented to the
        // archer, so Engine.Remove takes it away with the archer.
        Zone("AttackArrow", "Untagged", 14f, 5f, archerObject.transform).AddComponent<AttackArrow>();
        // The arrow template stays in the scene at x -50 and is not a zone, so it never touches
        // the hero. Frame finds copies of it by the name Arrow(Clone).
        var arrow = Make("Arrow", x: -50f);
        arrow.AddComponent<Rigidbody2D>();
        Trigger(arrow);
        arrow.AddComponent<Arrow>();
        archer.arrow = arrow;

        Zone("Exit", "Untagged", 16f, 0.5f).AddComponent<Victory_09>().sound = new AudioClip("victory");
    }

    static MissionButtons_3 BuildMenu3()
    {
        var page = Make("MissionButtons").AddComponent<MissionButtons_3>();
        // Every public GameObject field gets a fresh object named after the field, so none of
        // those fields is left null.
        foreach (var field in typeof(MissionButtons_3).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(page, Make(field.Name));
        }
        page.ButtonGoMenu4.SetActive(false);
        page.sound = new AudioClip("click");
        return page;
    }

    /// <summary>A trigger that the hero touches within halfWidth of its x.</summary>
    static GameObject Zone(string name, string tag, float x, float halfWidth, Transform parent = null)
    {
        // Registers the new trigger collider with its half width; from then on Frame compares the
        // hero's x against it on each frame.
        var o = Make(name, tag, parent, x);
        zones[Trigger(o)] = halfWidth;
        return o;
    }

    static GameObject Make(string name, string tag = "Untagged", Transform parent = null, float x = 0, float y = 0)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static Collider2D Trigger(GameObject o)
    {
        var c = o.AddComponent<Collider2D>();
        c.isTrigger = true;
        return c;
    }

    static void Walk(float toX)
    {
        // Needs the hero to move right while the axis reads 1, since the loop ends only when his x
        // reaches toX. The axis is then set back to 0 and one more frame runs.
        Input.SetAxisRaw("Horizontal", 1);
        while (hero.transform.position.x < toX) Frame();
        Input.SetAxisRaw("Horizontal", 0);
        Frame();
        Say($"walked right to x {hero.transform.position.x:F2}: camera at {cameraFollow.transform.position}");
    }

    static void Wait(float seconds)
    {
        // Counts frames, not game time: 1.5 s is 90 frames, and they still pass when
        // Time.timeScale is 0.
        for (int i = 0; i < Math.Round(seconds / Engine.frameStep); i++) Frame();
    }

    /// <summary>One frame, then the contacts that began or ended, as the level's colliders would make them.</summary>
    static void Frame()
    {
        Engine.Frame();
        // Once a loaded level has replaced Level_09, its objects are gone, and no more contacts
        // are made.
        if (Application.loadedLevelName != "Level_09") return;
        foreach (var shot in Engine.objects.Where(o => o.name == "Arrow(Clone)"))
        {
            var c = shot.GetComponent<Collider2D>();
            // Each new shot is registered once, as a zone of half width 0.3 like the pickups, and
            // announced with its velocity.
            if (!zones.ContainsKey(c))
            {
                zones[c] = 0.3f;
                Say($"the archer shoots an arrow: velocity {shot.GetComponent<Rigidbody2D>().velocity}");
            }
        }
        float x = hero.transform.position.x;
        // z.Key is false for a destroyed collider, so the zones of picked-up coins, spent arrows
        // and a dead archer drop out.
        foreach (var (zone, halfWidth) in zones.Where(z => z.Key).ToList())
        {
            // With a coin at x 2 and half width 0.3, the hero touches it from x 1.7 to 2.3.
            bool overlaps = Math.Abs(zone.transform.position.x - x) <= halfWidth;
            if (overlaps && touching.Add(zone))
            {
                Engine.Touch(zone, heroCollider);
                Say($"{zone.gameObject.name} touches the hero at x {x:F2}: health {hero.curHealth}, coins {GameMaster.coins}");
            }
            else if (!overlaps && touching.Remove(zone))
            {
                Engine.Untouch(zone, heroCollider);
            }
        }
    }

    static void Say(string line) => Console.WriteLine(line);
}
