using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (coins, LevelManager, Time.timeScale, the scene), so tests run
// one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene holding the GameMaster, and builds what it needs the way a
/// level joins the scripts.
/// </summary>
public abstract class SceneTest
{
    protected Collider2D heroCollider, groundCheck;

    protected SceneTest()
    {
        Time.timeScale = 1f;
        GameMaster.coins = 0;
        Input.SetAxisRaw("Horizontal", 0);
        Application.quitRequested = false;
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid() + ".txt");
        Open("Level_Test");
    }

    protected static void Open(string scene)
    {
        Engine.NewScene(scene);
        Make("GameMaster", "GameMaster").AddComponent<GameMaster>();
    }

    protected static GameObject Make(string name, string tag = "Untagged", Transform parent = null, float x = 0, float y = 0)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    protected static Collider2D Trigger(GameObject o)
    {
        var c = o.AddComponent<Collider2D>();
        c.isTrigger = true;
        return c;
    }

    protected static MonoBehaviour Add(GameObject o, Type script) =>
        (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(o, null);

    /// <summary>A solid collider with no tag, such as a wall or the ground.</summary>
    protected static Collider2D Wall() => Make("Wall").AddComponent<Collider2D>();

    /// <summary>Long enough for at least two physics steps.</summary>
    protected static void Step() => Engine.Run(0.05f);

    /// <summary>The hero as a level holds it: body, animations, sword trigger and ground check.</summary>
    protected Player Hero(float x = 0)
    {
        var o = Make("Hero", "Player", x: x);
        o.AddComponent<Rigidbody2D>();
        heroCollider = o.AddComponent<Collider2D>();
        o.AddComponent<Animator>();
        o.AddComponent<Animation>();
        var attack = Make("AttackTrigger", parent: o.transform);
        var attackCollider = Trigger(attack);
        attack.AddComponent<attackTrigger>();
        var ground = Make("GroundCheck", parent: o.transform);
        groundCheck = Trigger(ground);
        ground.AddComponent<GroundCheck>();
        var player = o.AddComponent<Player>();
        player.AttackTrigger = attackCollider;
        var sword = o.AddComponent<PlayerAttack>();
        sword.AttackTrigger = attackCollider;
        sword.sound = new AudioClip("Sword");
        return player;
    }

    protected static string Printed(Action action)
    {
        var saved = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(saved); }
        return output.ToString();
    }
}
