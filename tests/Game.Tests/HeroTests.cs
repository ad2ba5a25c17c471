/*
 * Drives the hero through scripted scenes: each test builds objects with the SceneTest helpers,
 * advances the engine by frames or by spans of seconds, and then checks coins, velocities, health,
 * the loaded scene, time scale, camera position or the sword trigger. Touch and Untouch make two
 * colliders meet and part, and Step runs long enough for physics to apply a call made just before
 * it. The tests lean on the shared static state that the base constructor resets, such as
 * GameMaster.coins and Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests : SceneTest
{
    [Fact]
    public void CoinTouchingTheHeroIsCountedAndGone()
    {
        // Hero must come first because it sets heroCollider, which the touch below uses.
        Hero();
        var coin = Make("Coin", "Coin");
        var collider = Trigger(coin);
        coin.AddComponent<Coin>();
        Engine.Frame();

        Engine.Touch(collider, heroCollider);
        Engine.Frame();

        Assert.Equal(1, GameMaster.coins);
        // A destroyed Unity object compares as false, so this checks the coin was destroyed, and
        // the next line checks the engine no longer lists it.
        Assert.False(coin);
        Assert.DoesNotContain(coin, Engine.objects);
    }

    [Fact]
    public void HeroJumpsFromTheGroundAndOnceInTheAir()
    {
        var hero = Hero();
        var body = hero.GetComponent<Rigidbody2D>();
        var ground = Wall();
        Engine.Frame();
        // Touching the child ground check, not the hero's body, is what puts the hero on the
        // ground here.
        Engine.Touch(groundCheck, ground);
        Step();

        hero.Jump();
        Step();
        Assert.True(body.velocity.y > 0);

        // With the ground contact removed and the body falling at -2, one more jump is still
        // accepted.
        Engine.Untouch(groundCheck, ground);
        body.velocity = new Vector2(0, -2);
        hero.Jump();
        Step();
        Assert.True(body.velocity.y > 0);

        // A second jump in the air is refused, so the falling velocity of -2 is left unchanged.
        body.velocity = new Vector2(0, -2);
        hero.Jump();
        Step();
        Assert.Equal(-2, body.velocity.y);

        // A fresh hero in a newly opened scene has never touched ground, and its jump leaves
        // vertical velocity at 0.
        Open("Level_Test");
        hero = Hero();
        Engine.Frame();
        hero.Jump();
        Step();
        Assert.Equal(0, hero.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void StartMovingMovesTheHeroAndAHeldKeyWins()
    {
        var hero = Hero();
        var body = hero.GetComponent<Rigidbody2D>();
        Engine.Frame();

        hero.StartMoving(1);
        Step();
        Assert.Equal(hero.maxSpeed, body.velocity.x);
        Assert.True(hero.transform.position.x > 0);

        // A held horizontal axis of -1 overrides the earlier StartMoving(1) and flips velocity to
        // -maxSpeed.
        Input.SetAxisRaw("Horizontal", -1);
        Step();
        Assert.Equal(-hero.maxSpeed, body.velocity.x);

        // Both the axis and the button direction must be zero for the hero to stop.
        Input.SetAxisRaw("Horizontal", 0);
        hero.StartMoving(0);
        Step();
        Assert.Equal(0, body.velocity.x);
    }

    [Fact]
    public void MoveButtonsPushAndTurnTheHero()
    {
        var hero = Hero();
        var body = hero.GetComponent<Rigidbody2D>();
        Engine.Frame();

        hero.MoveLeft();
        Step();
        Assert.True(body.velocity.x < 0);
        Assert.Equal(-1, hero.transform.localScale.x);

        // Pressing right while left is still held cancels to 0 velocity and keeps the hero facing
        // left at scale -1.
        hero.MoveRight();
        Step();
        Assert.Equal(0, body.velocity.x);
        Assert.Equal(-1, hero.transform.localScale.x);

        // Releasing left leaves only right held, so the hero moves right and turns to scale 1.
        hero.UpLeft();
        Step();
        Assert.True(body.velocity.x > 0);
        Assert.Equal(1, hero.transform.localScale.x);

        hero.UpRight();
        Step();
        Assert.Equal(0, body.velocity.x);
    }

    [Fact]
    public void DamageHeartsAndDeath()
    {
        Open("Level_05");
        var hero = Hero();
        Engine.Frame();

        // In Level_05 the hero ends at 3 after Damage(2), so it began at 5; a heart then adds one
        // for 4.
        hero.Damage(2);
        Assert.Equal(3, hero.curHealth);
        Assert.True(hero.GetComponent<Animation>().IsPlaying("Player_Flash"));

        var heart = Make("Heart", "Heart");
        Engine.Touch(Trigger(heart), heroCollider);
        Engine.Frame();
        Assert.Equal(4, hero.curHealth);
        Assert.False(heart);

        // At full health a heart adds nothing, so health stays capped at maxHealth.
        hero.curHealth = hero.maxHealth;
        Engine.Touch(Trigger(Make("Heart", "Heart")), heroCollider);
        Engine.Frame();
        Assert.Equal(hero.maxHealth, hero.curHealth);

        // Lethal damage reloads the same level, destroys the hero and resets the 7 coins to 0.
        GameMaster.coins = 7;
        hero.Damage(hero.maxHealth);
        Engine.Frame();
        Assert.Equal("Level_05", Application.loadedLevelName);
        Assert.False(hero);
        Assert.Equal(0, GameMaster.coins);
    }

    [Fact]
    public void HudShowsTheHeartSpriteOfTheHealth()
    {
        var hero = Hero();
        var hud = Make("HUD").AddComponent<HUD>();
        // Six sprites cover indices 0 to 5; after one point of damage the HUD must show index 4.
        hud.HeartSprites = new Sprite[6];
        for (int i = 0; i < 6; i++) hud.HeartSprites[i] = new Sprite("Hearts" + i);
        hud.HeartUI = Make("HeartUI").AddComponent<Image>();
        Engine.Frame();

        hero.Damage(1);
        Engine.Frame();

        Assert.Same(hud.HeartSprites[4], hud.HeartUI.sprite);
    }

    [Fact]
    public void PauseStopsTimeAndItsButtonsLeave()
    {
        var hero = Hero();
        var pause = Make("Pause").AddComponent<Pause>();
        pause.ButtonPause = Make("ButtonPause");
        pause.PauseUI = Make("PauseUI");
        // The pause menu starts hidden so the checks below can see OnPause show it.
        pause.PauseUI.SetActive(false);
        Engine.Frame();
        hero.StartMoving(1);

        // The hero was set moving before pausing; with timeScale at 0 its x position must not
        // change over the step.
        pause.OnPause();
        float x = hero.transform.position.x;
        Step();
        Assert.True(pause.PauseUI.activeSelf);
        Assert.False(pause.ButtonPause.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(x, hero.transform.position.x);

        pause.Resume();
        Step();
        Assert.False(pause.PauseUI.activeSelf);
        Assert.True(pause.ButtonPause.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(hero.transform.position.x > x);

        // Restart resets coins and reloads the current scene, Level_Test, which destroys the old
        // hero.
        GameMaster.coins = 3;
        pause.Restart();
        Engine.Frame();
        Assert.Equal(0, GameMaster.coins);
        Assert.Equal("Level_Test", Application.loadedLevelName);
        Assert.False(hero);

        pause.MainMenu();
        Engine.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);

        pause.Quit();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void CameraEasesTowardTheHeroInsideItsBounds()
    {
        var hero = Hero();
        var camera = Make("Camera").AddComponent<CameraFollow>();
        camera.transform.position = new Vector3(0, 0, -10);
        // With 0.3 seconds of smoothing, 0.1 s moves the camera only part of the way toward (4,
        // 2).
        camera.smoothTimeX = camera.smoothTimeY = 0.3f;
        Engine.Frame();

        hero.transform.position = new Vector3(4, 2, 0);
        Engine.Run(0.1f);
        var p = camera.transform.position;
        Assert.InRange(p.x, 0.01f, 3.9f);
        Assert.InRange(p.y, 0.01f, 1.9f);
        Assert.Equal(-10, p.z);

        Engine.Run(3);
        // The third argument is decimal precision, so after 3 seconds the camera must round to 4
        // and 2 at one decimal place.
        Assert.Equal(4, camera.transform.position.x, 1);
        Assert.Equal(2, camera.transform.position.y, 1);

        // With bounds on, the target (4, 2) is clamped to the max corner (3, 1), while z stays at
        // -10, inside the -20 to 0 range.
        camera.bounds = true;
        camera.minCameraPos = new Vector3(-1, -1, -20);
        camera.maxCameraPos = new Vector3(3, 1, 0);
        Engine.Run(0.1f);
        Assert.Equal(3, camera.transform.position.x);
        Assert.Equal(1, camera.transform.position.y);
        Assert.Equal(-10, camera.transform.position.z);
    }

    [Fact]
    public void SwordSwingHitsSolidEnemiesForAboutAThirdOfASecond()
    {
        var hero = Hero();
        var sword = hero.GetComponent<PlayerAttack>();
        var enemy = Make("Canon", "Enemy");
        var body = enemy.AddComponent<Collider2D>();
        enemy.AddComponent<Animation>();
        var canon = enemy.AddComponent<Canon>();
        // A canon health of 100 makes a single 50-point hit show as 50 left.
        canon.maxHealth = 100;
        canon.shootInterval = 1000;
        var sensor = Trigger(Make("Sensor", "Enemy", enemy.transform));
        Engine.Frame();
        Assert.False(hero.AttackTrigger.enabled);

        sword.Go();
        Engine.Frame();
        Assert.True(hero.AttackTrigger.enabled);
        // The sword touches both the canon's solid collider and its child trigger sensor, yet
        // health drops by 50 only once.
        Engine.Touch(hero.AttackTrigger, body);
        Engine.Touch(hero.AttackTrigger, sensor);
        Assert.Equal(50, canon.curHealth);

        // The trigger is still on after the earlier frame plus 0.25 s and is off by 0.35 s, so a
        // swing ends between those times.
        Engine.Run(0.25f);
        Assert.True(hero.AttackTrigger.enabled);
        Engine.Run(0.1f);
        Assert.False(hero.AttackTrigger.enabled);

        // A swing with no sound clip must still enable the trigger.
        sword.sound = null;
        sword.Go();
        Engine.Frame();
        Assert.True(hero.AttackTrigger.enabled);
    }
}
