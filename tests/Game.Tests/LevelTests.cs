/*
 * Checks level scripts by building each one in a fresh scene and driving it with touches and timed
 * engine runs: hazards, patrolling movers, a falling platform, level exits and the mission menu
 * pages. Scripts that differ only by a number, such as Victory_NN and MissionButtons_N, are looked
 * up by name in the Game assembly and added through reflection, and their fields are read or
 * filled the same way. Saved coins are checked in LevelManager static fields, in PlayerPrefs and
 * in the PlayerPrefs file, and menu pages are rebuilt from PlayerPrefs to check the stars and
 * unlocked buttons they show.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void HazardsHurtOnlyTheHero()
    {
        var hero = Hero();
        // Health is raised to 50 so the combined damage of all six hazards, 1 + 5 + 2 + 2 + 2 + 1
        // = 13, cannot kill the hero mid-loop.
        hero.maxHealth = 50;
        var stranger = Make("Stranger", "Enemy").AddComponent<Collider2D>();
        Engine.Frame();
        hero.curHealth = 50;
        foreach (var (script, damage) in new[] { (typeof(Spikes), 1), (typeof(BorderDeath), 5), (typeof(Fire), 2), (typeof(Snake), 2), (typeof(Snow), 2), (typeof(Bomb), 1) })
        {
            var hazard = Make(script.Name);
            var collider = Trigger(hazard);
            Add(hazard, script);
            Engine.Frame();
            int health = hero.curHealth;

            // A collider tagged Enemy touches first and must leave health unchanged; only the
            // hero's collider costs the listed damage.
            Engine.Touch(collider, stranger);
            Assert.Equal(health, hero.curHealth);
            Engine.Touch(collider, heroCollider);
            Assert.Equal(health - damage, hero.curHealth);
        }
        // The bomb from the table is gone after this frame, so touching the hero removes it.
        Engine.Frame();
        Assert.DoesNotContain(Engine.objects, o => o.name == "Bomb");

        var bomb = Make("Bomb", "Bomb");
        var other = Make("Bomb", "Bomb");
        bomb.AddComponent<Bomb>();
        other.AddComponent<Bomb>();
        // Two bombs touching each other destroy both, with no hero involved.
        Engine.Touch(Trigger(bomb), Trigger(other));
        Engine.Frame();
        Assert.False(bomb);
        Assert.False(other);
    }

    [Theory]
    [InlineData(typeof(Fire))]
    [InlineData(typeof(Snake))]
    [InlineData(typeof(Snow))]
    [InlineData(typeof(Elevator))]
    public void PatrolTurnsAtBothEnds(Type script)
    {
        Hero();
        var mover = Make(script.Name);
        dynamic patrol = Add(mover, script);
        // The mover starts at y = 0 and patrols between 1 and -1; the 0.11 margin allows a small
        // overshoot past each end.
        patrol.speed = 6;
        patrol.pos1 = 1;
        patrol.pos2 = -1;
        // Both extremes start at 0, the spawn height, so each bound must actually be reached
        // within the 60 frames.
        float top = 0, bottom = 0;
        for (int i = 0; i < 60; i++)
        {
            Engine.Frame();
            top = Math.Max(top, mover.transform.position.y);
            bottom = Math.Min(bottom, mover.transform.position.y);
        }
        Assert.InRange(top, 1f, 1.11f);
        Assert.InRange(bottom, -1.11f, -1f);
    }

    [Fact]
    public void FallingPlatformDropsAfterTheHeroLands()
    {
        Hero();
        var platform = Make("Platform");
        var body = platform.AddComponent<Rigidbody2D>();
        body.isKinematic = true;
        var collider = platform.AddComponent<Collider2D>();
        platform.AddComponent<FallingPlattform>().fallDelay = 0.5f;
        Engine.Frame();

        // A touch by an untagged wall must not start the fall, even after a full second.
        Engine.Touch(collider, Wall());
        Engine.Run(1);
        Assert.True(body.isKinematic);

        // With fallDelay 0.5 the platform is still kinematic and solid at 0.4 s, and by 0.6 s it
        // has dropped and become a trigger.
        Engine.Touch(collider, heroCollider);
        Engine.Run(0.4f);
        Assert.True(body.isKinematic);
        Assert.False(collider.isTrigger);
        Engine.Run(0.2f);
        Assert.False(body.isKinematic);
        Assert.True(collider.isTrigger);
    }

    [Fact]
    public void EachExitSavesTheCoinsAndLoadsItsMenuPage()
    {
        for (int n = 1; n <= 24; n++)
        {
            // Levels 1 to 4 return to Menu and the others to Menu_((n - 1) / 4 + 1), so level 5
            // gives Menu_2 and level 24 gives 23 / 4 + 1 = 6, Menu_6. Level 13 waits 3 seconds
            // before loading, the rest wait 1.
            string level = $"Level_{n:00}", page = n <= 4 ? "Menu" : "Menu_" + ((n - 1) / 4 + 1);
            float wait = n == 13 ? 3 : 1;
            Open(level);
            Hero();
            var exit = Make("Exit");
            var collider = Trigger(exit);
            // Victory_01 to Victory_24 are found by name in the Game assembly.
            Add(exit, Type.GetType($"Victory_{n:00}, Game"));
            // A distinct coin count per level, 10 + n, shows that each level saves under its own
            // key.
            GameMaster.coins = 10 + n;
            Engine.Frame();

            // An untagged collider must not set off the exit, even after the full wait.
            Engine.Touch(collider, Wall());
            Engine.Run(wait + 0.2f);
            Assert.Equal(level, Application.loadedLevelName);

            Engine.Touch(collider, heroCollider);
            // The scene must still be the level 0.1 s before the wait ends and must be the menu
            // page 0.1 s after it.
            Engine.Run(wait - 0.1f);
            Assert.Equal(level, Application.loadedLevelName);
            Engine.Run(0.2f);
            Assert.Equal(page, Application.loadedLevelName);
            Assert.Equal(0, GameMaster.coins);
            // The coins land in the LevelManager static field, in PlayerPrefs and as a key=value
            // line in the PlayerPrefs file, while the running count returns to 0.
            Assert.Equal(10 + n, typeof(LevelManager).GetField("coinsL" + n).GetValue(null));
            Assert.Equal(10 + n, PlayerPrefs.GetInt("SavedCoinsL" + n));
            Assert.Contains($"SavedCoinsL{n}={10 + n}", File.ReadAllLines(PlayerPrefs.path));
        }
    }

    /// <summary>The coins that earn each mission's three stars, missions 9 to 24.</summary>
    static readonly int[] fullCount = { 103, 121, 104, 119, 105, 105, 124, 141, 112, 111, 107, 154, 139, 128, 183, 200 };

    /// <summary>
    /// Opens Menu_N and builds its MissionButtons_N script with a fresh object, named after the
    /// field, in every GameObject field, then runs a frame so the script can set stars and buttons
    /// from the saved coins. The next-page button, if the script has one, starts inactive so a
    /// later check can tell whether the script turned it on.
    /// </summary>
    static MonoBehaviour Page(int page)
    {
        Open("Menu_" + page);
        var o = Make("Buttons");
        var buttons = Add(o, Type.GetType("MissionButtons_" + page + ", Game"));
        foreach (var field in buttons.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(buttons, Make(field.Name));
        }
        Named(buttons, "ButtonGoMenu" + (page + 1))?.SetActive(false);
        ((dynamic)buttons).sound = new AudioClip("Click");
        Engine.Frame();
        return buttons;
    }

    /// <summary>
    /// Returns null when the script has no field of that name, as on page 6, which has no
    /// ButtonGoMenu7.
    /// </summary>
    static GameObject Named(MonoBehaviour buttons, string name) =>
        (GameObject)buttons.GetType().GetField(name)?.GetValue(buttons);

    /// <summary>
    /// Counts how many of Star1L{mission} to Star3L{mission} are active.
    /// </summary>
    static int Stars(MonoBehaviour buttons, int mission) =>
        Enumerable.Range(1, 3).Count(i => Named(buttons, $"Star{i}L{mission}").activeSelf);

    [Fact]
    public void MissionPagesTurnCoinsIntoStarsAndOpenTheNextMission()
    {
        // Mission 9 needs 103 coins for three stars; the pairs show 0 coins give none, 1 and 50
        // give one star, 51 gives two and 103 gives three.
        foreach (var (coins, stars) in new[] { (0, 0), (1, 1), (50, 1), (51, 2), (103, 3) })
        {
            PlayerPrefs.SetInt("SavedCoinsL9", coins);
            Assert.Equal(stars, Stars(Page(3), 9));
        }

        for (int page = 3; page <= 6; page++)
        {
            // Page N holds missions 4N - 3 to 4N, so page 3 holds 9 to 12 and page 6 holds 21 to
            // 24, matching fullCount indexed by m - 9.
            var missions = Enumerable.Range(page * 4 - 3, 4).ToArray();
            foreach (bool full in new[] { true, false })
            {
                // Each pass saves either the exact three-star count or one coin less, and one coin
                // less must drop every mission to two stars.
                foreach (int m in missions) PlayerPrefs.SetInt("SavedCoinsL" + m, fullCount[m - 9] - (full ? 0 : 1));
                var buttons = Page(page);
                foreach (int m in missions)
                {
                    Assert.Equal(full ? 3 : 2, Stars(buttons, m));
                    Assert.Equal(full ? 3 : 2, typeof(LevelManager).GetField($"nivel{m}_estrellas").GetValue(null));
                    // The first mission on a page is skipped; each later mission's button is
                    // active exactly when the page's saved counts are full.
                    if (m > missions[0]) Assert.Equal(full, Named(buttons, "Mission_" + m).activeSelf);
                }
                // The next page opens only at full stars and never from page 6, where the missing
                // button reads as false.
                Assert.Equal(full && page < 6, Named(buttons, "ButtonGoMenu" + (page + 1))?.activeSelf ?? false);
            }
        }
    }

    [Fact]
    public void MissionPageButtonsLoadTheirScenesOrQuit()
    {
        for (int page = 3; page <= 6; page++)
        {
            var type = Type.GetType("MissionButtons_" + page + ", Game");
            // Every public method that the page script declares itself is treated as a button and
            // invoked on a freshly built page.
            foreach (var button in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                Application.quitRequested = false;
                button.Invoke(Page(page), null);
                Engine.Frame();
                // Exit must request quit; any other name maps to its scene, so a method Mission10
                // must load Level_10 and GoMenu4 must load Menu_4.
                if (button.Name == "Exit") Assert.True(Application.quitRequested);
                else Assert.Equal(button.Name.Replace("Mission", "Level_").Replace("GoMenu", "Menu_"), Application.loadedLevelName);
            }
        }
    }

    [Fact]
    public void PickupsPlayTheirClipOnAnyEntry()
    {
        // The wall is untagged, so these touches show the clip plays for any collider, not only
        // the hero.
        var stranger = Wall();
        var coin = Make("Coin");
        var coinCollider = Trigger(coin);
        var heart = Make("Heart");
        var heartCollider = Trigger(heart);
        heart.AddComponent<Heart>().sound = new AudioClip("HeartClip");
        var script = coin.AddComponent<Coin>();
        script.sound = new AudioClip("CoinClip");
        Engine.Frame();

        // Printed captures console output during the touch, and the clip name must appear in it.
        Assert.Contains("CoinClip", Printed(() => Engine.Touch(coinCollider, stranger)));
        Assert.Contains("HeartClip", Printed(() => Engine.Touch(heartCollider, stranger)));
        // With no clip set, a touch prints nothing at all.
        script.sound = null;
        heart.GetComponent<Heart>().sound = null;
        Assert.Equal("", Printed(() => Engine.Touch(coinCollider, Wall())));
        Assert.Equal("", Printed(() => Engine.Touch(heartCollider, Wall())));
    }
}
