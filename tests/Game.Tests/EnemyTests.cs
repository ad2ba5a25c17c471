using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    /// <summary>
    /// Copies are found by the template's name plus (Clone). The template itself is left out by
    /// that name, and Prefab keeps it at x 100.
    /// </summary>
    static GameObject[] Shots(GameObject prefab) => Engine.objects.Where(o => o.name == prefab.name + "(Clone)").ToArray();

    static GameObject Prefab(Type shotScript)
    {
        var shot = Make(shotScript.Name, x: 100);
        shot.AddComponent<Rigidbody2D>();
        Trigger(shot);
        Add(shot, shotScript);
        return shot;
    }

    static MonoBehaviour Enemy(Type script, Player hero)
    {
        var o = Make(script.Name, "Enemy");
        o.AddComponent<Collider2D>();
        o.AddComponent<Animator>();
        o.AddComponent<Animation>();
        dynamic enemy = Add(o, script);
        enemy.maxHealth = 100;
        enemy.target = hero.transform;
        enemy.sound = new AudioClip("Shot");
        return enemy;
    }

    static Collider2D Sensor(MonoBehaviour enemy, Type sensorScript)
    {
        var sensor = Make("Sensor", parent: enemy.transform);
        Add(sensor, sensorScript);
        return Trigger(sensor);
    }

    /// <summary>A shot passes through triggers, hurts the hero and is gone after any solid hit.</summary>
    void ShotRules(GameObject prefab, int damage)
    {
        var hero = heroCollider.GetComponent<Player>();
        var shot = Shots(prefab)[0].GetComponent<Collider2D>();
        int health = hero.curHealth;
        // A bare trigger sensor: the shot must survive touching it.
        Engine.Touch(shot, Trigger(Make("Sensor")));
        Engine.Frame();
        Assert.True(shot);

        Engine.Touch(shot, heroCollider);
        Engine.Frame();
        Assert.Equal(health - damage, hero.curHealth);
        // The shot is gone after one frame, because the engine removes destroyed objects only at
        // the end of a frame.
        Assert.False(shot);

        var another = Shots(prefab)[0].GetComponent<Collider2D>();
        Engine.Touch(another, Wall());
        Engine.Frame();
        Assert.False(another);
        Assert.Equal(health - damage, hero.curHealth);
    }

    /// <summary>Held in range from now on, the enemy shoots once a second.</summary>
    static void ShootsOncePerSecond(GameObject prefab)
    {
        Engine.Run(0.5f);
        Assert.Empty(Shots(prefab));
        Engine.Run(0.6f);
        Assert.Single(Shots(prefab));
        Engine.Run(1);
        Assert.Equal(2, Shots(prefab).Length);
    }

    static void Dies(MonoBehaviour enemy, int reward)
    {
        int coins = GameMaster.coins;
        ((dynamic)enemy).Damage(100);
        Engine.Frame();
        Assert.False(enemy);
        Assert.Equal(coins + reward, GameMaster.coins);
    }

    [Theory]
    [InlineData(typeof(Archer), typeof(AttackArrow), typeof(Arrow), 1)]
    [InlineData(typeof(Musketeman), typeof(Musketeman_Attack), typeof(Bullet), 2)]
    public void RangedEnemyWakesAndShootsWhileTheHeroStaysInRange(Type script, Type sensorScript, Type shotScript, int damage)
    {
        var hero = Hero(-3);
        var enemy = Enemy(script, hero);
        dynamic e = enemy;
        e.wakeRange = 5;
        e.shootInterval = 1;
        e.shotPoint = Make("ShotPoint", parent: enemy.transform, x: -0.5f).transform;
        var prefab = Prefab(shotScript);
        if (script == typeof(Archer)) { e.arrow = prefab; e.arrowSpeed = 4; }
        else { e.bullet = prefab; e.bulletSpeed = 4; }
        var range = Sensor(enemy, sensorScript);
        Engine.Frame();
        Assert.True(e.awake);

        // Moving the hero from x -3 to -6 and back crosses wakeRange 5: the enemy is awake at the
        // first position and not at the second.
        hero.transform.position = new Vector3(-6, 0, 0);
        Engine.Frame();
        Assert.False(e.awake);

        hero.transform.position = new Vector3(-3, 0, 0);
        Engine.Touch(range, heroCollider);
        ShootsOncePerSecond(prefab);
        // The hero is to the left, so each shot must fly with a negative x velocity.
        Assert.All(Shots(prefab), shot => Assert.True(shot.GetComponent<Rigidbody2D>().velocity.x < 0));

        ShotRules(prefab, damage);
        Dies(enemy, 5);
    }

    [Fact]
    public void CanonFiresEveryIntervalWhateverTheDistance()
    {
        // The hero is 100 units away, so the canon's firing cannot depend on range or on a sensor
        // contact.
        var hero = Hero(-100);
        var canon = (Canon)Enemy(typeof(Canon), hero);
        canon.shootInterval = 1;
        canon.arrowSpeed = 4;
        canon.shotPoint = canon.transform;
        var prefab = canon.arrow = Prefab(typeof(Gun));

        ShootsOncePerSecond(prefab);

        ShotRules(prefab, 1);
        Dies(canon, 5);
    }

    [Theory]
    [InlineData(typeof(Assasin), typeof(Assasin_Attack), typeof(Katana), 3, 5)]
    [InlineData(typeof(Espadachin), typeof(EspadachinAttack), typeof(Knife), 2, 5)]
    [InlineData(typeof(Ninja), typeof(Ninja_Attack), typeof(Katana), 3, 10)]
    public void SwordEnemyWalksUpToTheHeroAndSwings(Type script, Type sensorScript, Type hitScript, int damage, int reward)
    {
        var hero = Hero(-3);
        var enemy = Enemy(script, hero);
        dynamic e = enemy;
        e.wakeRange = 2;
        e.goAttack = 6;
        e.speed = 1;
        e.attackInterval = 1;
        e.swordSpeed = 5;
        e.myBody = enemy.gameObject;
        e.HitPoint = enemy.transform;
        var prefab = e.swordhit = Prefab(hitScript);
        var range = Sensor(enemy, sensorScript);
        var at = enemy.transform;

        // Speed 1 for 0.5 s moves the enemy about 0.5 to the left, toward the hero, facing left
        // with localScale.x -1. It stays not awake because the hero is outside wakeRange 2.
        Engine.Run(0.5f);
        Assert.InRange(at.position.x, -0.6f, -0.4f);
        Assert.Equal(-1, at.localScale.x);
        Assert.False(e.awake);

        // With the hero 3 to the right, inside goAttack 6, the enemy walks back about 0.5 to near
        // x 0 and turns to face right.
        hero.transform.position = new Vector3(at.position.x + 3, 0, 0);
        Engine.Run(0.5f);
        Assert.InRange(at.position.x, -0.1f, 0.1f);
        Assert.Equal(1, at.localScale.x);

        float x = at.position.x;
        // At 10 away, beyond goAttack 6, the enemy must stand still. At 1 away, inside wakeRange
        // 2, it wakes but also stands still.
        hero.transform.position = new Vector3(x + 10, 0, 0);
        Engine.Run(0.5f);
        Assert.Equal(x, at.position.x);

        hero.transform.position = new Vector3(x + 1, 0, 0);
        Engine.Run(0.5f);
        Assert.Equal(x, at.position.x);
        Assert.True(e.awake);

        // Sword hits are clones of the hit template, so the same timing and hit rules as for shots
        // apply to them.
        Engine.Touch(range, heroCollider);
        ShootsOncePerSecond(prefab);

        ShotRules(prefab, damage);
        Dies(enemy, reward);
    }
}
