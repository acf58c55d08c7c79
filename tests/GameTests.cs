/*
 * Plays the game through the example host's text commands and single frames, then checks what was
 * drawn, logged and left in the scene. Each test starts again with Example.Start, most through
 * Level1, which clicks from the title into level 1 and can remove the enemy waves so that only the
 * enemies a test makes take part. Until steps frames of Time.deltaTime until a condition holds or
 * a time budget runs out, and asserts the condition either way. Tests run one at a time because
 * Host, Time and GameManager.Instance are static and shared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Filled by Level1 from the spawner's possibleEnemies before the spawner may be destroyed, so
    /// Fighter can still make enemies after the waves are removed.
    /// </summary>
    static GameObject[] fighterPrefabs;

    /// <summary>
    /// Commands run in the given order, so input set before a wait is in effect during it.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (string c in commands)
            Example.Command(c);
    }

    /// <summary>
    /// Matches a substring of any GUI item recorded this frame; GUI.Item builds each item as kind,
    /// rect, quoted text and an optional [style], so " title" finds a style and "\"0\"" a whole
    /// label text.
    /// </summary>
    static bool Drawn(string text) => Host.Screen.Any(item => item.Contains(text));
    static GameObject[] Named(string name) => Host.Objects.Where(g => g.name == name).ToArray();
    /// <summary>
    /// Null while no live object has the Player tag, as between a death and the respawn.
    /// </summary>
    static GameObject Ship => GameObject.FindWithTag("Player");

    // Width of the red bar drawn at this height: SHIELD 0, BREAKER 25, BOOST 50.
    static float Bar(int y) => float.Parse(Host.Screen.Single(i => i.StartsWith("Box (100, " + y + ", ") && !i.Contains("barBG"))
        .Split('(', ')')[1].Split(", ")[2], CultureInfo.InvariantCulture);

    /// <summary>
    /// The bound counts frames: the default 60 s allows 60 / 0.02 = 3000 frames. done is checked
    /// before each frame and eachFrame runs after it, and the final Assert fails the test if the
    /// budget ran out.
    /// </summary>
    static void Until(Func<bool> done, float seconds = 60f, Action eachFrame = null)
    {
        for (int i = 0; i < seconds / Time.deltaTime && !done(); i++)
        {
            Host.Frame();
            eachFrame?.Invoke();
        }
        Assert.True(done());
    }

    // A fresh engine, the title, Start Game: level 1, by default without its enemy waves.
    static void Level1(bool waves = false)
    {
        Host.Echo = false;
        Example.Start(1);
        // Three seconds pass the splash, and the click at (512, 400) hits Start Game.
        Do("wait 3", "click 512 400");
        GameObject spawner = Named("EnemySpawner")[0];
        fighterPrefabs = spawner.GetComponent<EnemySpawner>().possibleEnemies;
        if (waves)
            return;
        // Destroy only queues the objects; the 0.02 s wait lets a frame run so the spawner and its
        // enemies are gone before the test goes on.
        Object.Destroy(spawner);
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            Object.Destroy(enemy);
        Do("wait 0.02");
    }

    /// <summary>
    /// Places the first possible enemy at height 10, the ship's starting height, at the given x;
    /// with still, its path speed is 0 so it hovers while its cannon works.
    /// </summary>
    static GameObject Fighter(float x, bool still)
    {
        GameObject fighter = (GameObject)Object.Instantiate(fighterPrefabs[0], new Vector3(x, 10, 0), Quaternion.identity);
        if (still)
            fighter.GetComponent<BasicEnemyPath>().speed = 0f;
        return fighter;
    }

    /// <summary>
    /// Aims at each of the two buildings in turn, (512, 729) then (819, 729), and holds fire until
    /// BuildingsRemaining drops by one, so each pass waits for exactly one kill.
    /// </summary>
    static void DestroyBuildings()
    {
        foreach (string aim in new[] { "mouse 512 729", "mouse 819 729" })
        {
            int left = GameManager.Instance.BuildingsRemaining;
            Do(aim, "hold PrimaryFire");
            Until(() => GameManager.Instance.BuildingsRemaining < left);
            Do("release PrimaryFire");
        }
    }

    // The result scene 3 s after the level ends, then back to the title and a fresh game.
    static void ResultThenNewGame(string scene, int finalScore)
    {
        // At 2.9 s after the end the level is still loaded and 0.2 s later the result scene is,
        // bracketing a 3 s delay.
        Do("wait 2.9");
        Assert.Equal("level1", Application.loadedLevelName);
        Do("wait 0.2");
        Assert.Equal(scene, Application.loadedLevelName);
        // The scene's name shows up as a drawn style, next to the final score passed in.
        Assert.True(Drawn(" " + scene) && Drawn("\"Final Score:\"") && Drawn("\"" + finalScore + "\""));
        Assert.True(Screen.showCursor);
        // A click at (512, 720) on the result screen goes back to the title.
        Do("click 512 720");
        Assert.Equal("title", Application.loadedLevelName);
        // A new game starts again at five ships and a score of 0, so nothing carries over from the
        // game that ended.
        Do("wait 3", "click 512 400");
        Assert.True(Drawn("\"Ships Remaining: 5\"") && Host.Screen.Contains("Label (824, 25, 200, 25) \"0\""));
    }

    [Fact]
    public void TitleScreenShowsSplashThenMenuPagesAndQuits()
    {
        Host.Echo = false;
        Example.Start(1);
        // Before any wait only the full-screen splash is drawn.
        Assert.Equal(new[] { "DrawTexture (0, 0, 1024, 768) splash" }, Host.Screen);
        Do("wait 3");
        foreach (string item in new[] { " title", "\"Start Game\"", "\"About and Controls\"", "\"Quit Game\"", "\"Credits\"", "Game Created by" })
            Assert.True(Drawn(item), item);
        Assert.Contains("sound: bgm (loop)", Host.Log);
        string[] title = Host.Screen.ToArray();
        // A click outside every button leaves the title page exactly as it was.
        Do("click 10 10");
        Assert.Equal(title, Host.Screen);
        // (512, 450) opens About and Controls, and (512, 620) on that page returns to the title;
        // (512, 690) opens Credits.
        Do("click 512 450");
        Assert.True(Drawn("About Brobulon The Terrible") && Drawn("Move Ship\nSpeed Boost") && !Drawn("Start Game"));
        Do("click 512 620");
        Assert.Equal(title, Host.Screen);
        Do("click 512 690");
        Assert.True(Drawn("\"Credits\"") && Drawn("Game Done By") && !Drawn("Start Game"));
        // Back from Credits, then (512, 500) on the title is Quit Game, which sends
        // OnApplicationQuit and sets Host.Quit.
        Do("click 512 620", "click 512 500");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void StartGameLoadsLevelWithShipAndHud()
    {
        Host.Echo = false;
        Example.Start(1);
        Do("wait 3", "click 512 400");
        Assert.Equal(1, Application.loadedLevel);
        // GameManager.Instance is the one GameManager object in the loaded level.
        Assert.Same(Named("GameManager").Single(), GameManager.Instance.gameObject);
        GameManager manager = GameManager.Instance;
        Assert.Equal("(0.00, 10.00, 0.00)", Ship.transform.position.ToString());
        Assert.Equal(2, manager.TotalBuildings);
        foreach (string item in new[] { "Planetary Subjugation: 0%", "Ships Remaining: 5", "SCORE:", "\"SHIELD:\"", "\"BOOST:\"", "\"BREAKER:\"" })
            Assert.True(Drawn(item), item);
        Assert.Contains("Label (824, 25, 200, 25) \"0\"", Host.Screen);
    }

    [Fact]
    public void AxesFlyTheShipTowardShipSpeedAndItStopsWithoutInput()
    {
        Level1();
        // After 0.1 s the ship is still speeding up: one frame moves it less than 0.05, while at
        // the full speed of 5 a frame moves 0.1.
        Do("axis Horizontal 1", "wait 0.1");
        float early = Ship.transform.position.x;
        Do("wait 0.02");
        Assert.True(Ship.transform.position.x - early < 0.05f);
        Do("wait 4");
        float x = Ship.transform.position.x;
        Do("wait 0.02");
        // After 4 s it has reached speed 5, so one 0.02 s frame moves it 0.1, checked to three
        // decimals.
        Assert.Equal(5f * 0.02f, Ship.transform.position.x - x, 3);
        Do("axis Horizontal 0", "axis Vertical 1", "wait 1");
        Assert.True(Ship.transform.position.y > 11f);
        // One frame after both axes go back to 0 the ship is still, and it holds that position for
        // the next second.
        Do("axis Vertical 0", "wait 0.02");
        Vector3 stopped = Ship.transform.position;
        Do("wait 1");
        Assert.Equal(stopped.ToString(), Ship.transform.position.ToString());
    }

    [Fact]
    public void BoostDrainsTheBarAndRefillsAtHalfRate()
    {
        Level1();
        Do("axis Horizontal 1", "hold Boost", "wait 4");
        // Four seconds of boost leave 40 of the 200-wide bar, so it drains 40 per second.
        Assert.Equal(200f * 1f / 5f, Bar(50), 0);
        float x = Ship.transform.position.x;
        Do("wait 0.02");
        // Boosted, a frame moves the ship 0.28 to 0.3, against 0.1 without boost.
        Assert.InRange(Ship.transform.position.x - x, 0.28f, 0.3f);
        Do("wait 4");
        // Once the bar is empty, boost stops working and a frame moves about 0.1 again.
        Assert.True(Bar(50) <= 0f);
        x = Ship.transform.position.x;
        Do("wait 0.02");
        Assert.InRange(Ship.transform.position.x - x, 0.09f, 0.11f);
        float empty = Bar(50);
        Do("release Boost", "wait 2");
        // In 2 s without boost the bar regains 40, so it refills at 20 per second, half the drain.
        Assert.Equal(200f * 1f / 5f, Bar(50) - empty, 1);
    }

    [Fact]
    public void CannonFiresTowardTheReticuleAndShotsExpire()
    {
        Level1();
        Do("mouse 512 100", "wait 0.1");
        Transform reticule = GameObject.FindWithTag("Reticule").transform;
        // Mouse x 512 is the screen's centre, so the reticule stands straight above the ship at x
        // 0, at world height 17.4.
        Assert.Equal("(0.00, 17.40, 0.00)", reticule.position.ToString());
        Vector3 spin = reticule.right;
        Do("wait 0.5");
        // The reticule spins: its right vector moves by more than 0.5 in half a second.
        Assert.True((reticule.right - spin).magnitude > 0.5f);
        Assert.False(Screen.showCursor);

        Do("hold PrimaryFire", "wait 0.02");
        GameObject shot = Named("Shot(Clone)").Single();
        Do("wait 1");
        // Holding fire for 1 s leaves 5 or 6 shots, about one each 0.2 s.
        Assert.InRange(Named("Shot(Clone)").Length, 5, 6);
        // The shot flies straight up at speed 5, toward the reticule right above the ship.
        Assert.Equal("(0.00, 5.00, 0.00)", shot.GetComponent<Rigidbody>().velocity.ToString());
        Assert.Equal(20f, Ship.GetComponent<PlayerStatus>().health);
        // The first shot still exists 2.9 s after it appeared and is gone 0.12 s later, so shots
        // last about 3 s.
        Do("release PrimaryFire", "wait 1.9");
        Assert.True(shot);
        Do("wait 0.12");
        Assert.False(shot);
    }

    [Fact]
    public void BreakerBeamChargesCastsAndFiresStraightDown()
    {
        Level1();
        // The breaker bar fills over 30 s: just short of full at 29 s and at 200 by 30 s.
        Do("wait 29");
        Assert.True(Bar(25) < 200f);
        Do("wait 1");
        Assert.Equal(200f, Bar(25), 0);
        PlayerAnimation anim = Ship.GetComponent<PlayerAnimation>();
        // With the bar full, holding SecondaryFire starts the cast and locks input, so the
        // Horizontal axis leaves the ship at x 0.
        Do("hold SecondaryFire", "wait 0.02", "axis Horizontal 1", "wait 2");
        Assert.Equal("breakerBeam", anim.CurrentAnimation);
        Assert.True(Ship.GetComponent<PlayerShip>().InputLocked);
        Assert.Equal(0f, Ship.transform.position.x);
        // After releasing and holding again, no beam shot appears for 2.5 s, then within 0.52 s
        // more the beam fires with its sound.
        Do("release SecondaryFire", "wait 0.02", "hold SecondaryFire", "wait 2.5");
        Assert.Empty(Named("BreakerBeamShot(Clone)"));
        Do("wait 0.52");
        Assert.Contains("sound: breakerBeam", Host.Log);
        int fired = Named("BreakerBeamShot(Clone)").Length;
        Do("wait 0.2");
        // The beam adds 10 shots in 0.2 s, one per frame, and the ship's animation is back to
        // idle.
        Assert.Equal(fired + 10, Named("BreakerBeamShot(Clone)").Length);
        Assert.Equal("idle", anim.CurrentAnimation);
        GameObject beam = Named("BreakerBeamShot(Clone)")[0];
        Assert.Equal("(0.00, -10.00, 0.00)", beam.GetComponent<Rigidbody>().velocity.ToString());
        Assert.Equal(10f, beam.GetComponent<BasicShot>().GetDamage());
        // Firing the beam has drained the bar almost to nothing.
        Assert.True(Bar(25) < 5f);
    }

    [Fact]
    public void SpriteAnimationLoopsItsFramesAndRestartsOnSwitch()
    {
        Level1();
        MeshRenderer skin = Ship.GetComponent<MeshRenderer>();
        List<string> shown = new List<string>();
        // Records the texture of each frame for 40 frames, 0.8 s; keeping only changes shows the
        // three idle frames looping back to shipIdle0.
        Until(() => shown.Count == 40, 1f, () => shown.Add(skin.material.mainTexture.name));
        Assert.Equal(new[] { "shipIdle0", "shipIdle1", "shipIdle2", "shipIdle0" },
            shown.Where((t, i) => i == 0 || t != shown[i - 1]).Take(4));
        // Another 30 s refills the breaker, so holding SecondaryFire switches to the breaker beam
        // frames.
        Do("wait 30", "hold SecondaryFire", "wait 0.3");
        Assert.StartsWith("shipBreakerBeam", skin.material.mainTexture.name);
        // Releasing switches back, and the idle animation restarts at its first frame.
        Do("release SecondaryFire", "wait 0.04");
        Assert.Equal("shipIdle0", skin.material.mainTexture.name);
    }

    [Fact]
    public void ShotOnABuildingTakesItsDamageAndIsSpent()
    {
        Level1();
        Status building = GameObject.FindGameObjectsWithTag("Objective")[0].GetComponent<Status>();
        // Fire is held for one frame only, so a single shot goes at the first building.
        Do("mouse 512 729", "hold PrimaryFire", "wait 0.02", "release PrimaryFire");
        GameObject shot = Named("Shot(Clone)").Single();
        Until(() => building.health < 50f, 3f);
        // That one shot brings the building's health from under 50 to exactly 49 and leaves an
        // impact.
        Assert.Equal(49f, building.health);
        Assert.NotEmpty(Named("Impact(Clone)"));
        Do("wait 0.02");
        // The shot is gone one frame after its hit.
        Assert.False(shot);
    }

    [Fact]
    public void DestroyedBuildingScoresExplodesAndCountsDown()
    {
        Level1();
        GameObject building = GameObject.FindGameObjectsWithTag("Objective")[0];
        HashSet<GameObject> explosions = new HashSet<GameObject>();
        Do("mouse 512 729", "hold PrimaryFire");
        // The kill scores 500 and turns the collider off at once, but BuildingsRemaining still
        // counts the building while it blows up.
        Until(() => GameManager.Instance.CurrentScore > 0);
        Assert.Equal(500, GameManager.Instance.CurrentScore);
        Assert.False(building.GetComponent<Collider>().enabled);
        Assert.Equal(2, GameManager.Instance.BuildingsRemaining);
        Do("release PrimaryFire");
        // Between 20 and 49 explosions appear before the count drops, within a 15 s budget.
        Until(() => GameManager.Instance.BuildingsRemaining == 1, 15f, () => explosions.UnionWith(Named("Explosion(Clone)")));
        Assert.InRange(explosions.Count, 20, 49);
        Assert.Equal("defeated", building.GetComponent<BuildingAnimation>().CurrentAnimation);
        Do("wait 0.6");
        // The explosions clear within 0.6 s, and one of two buildings shows as 50%.
        Assert.Empty(Named("Explosion(Clone)"));
        Assert.True(Drawn("Planetary Subjugation: 50%"));
    }

    [Fact]
    public void CrossingAThousandPointsGivesAShip()
    {
        Level1();
        // Two buildings at 500 each bring the score to 1000 and give one extra ship, 5 to 6, with
        // a single extraLive sound.
        DestroyBuildings();
        Assert.Equal(1000, GameManager.Instance.CurrentScore);
        Assert.Equal(6, GameManager.Instance.RemainingLives);
        Assert.Equal(1, Host.Log.Count(line => line == "sound: extraLive"));
    }

    [Fact]
    public void LastBuildingWinsAndLoadsTheNextScene()
    {
        Level1();
        DestroyBuildings();
        // The win message is drawn one frame after the last kill, and the result scene shows the
        // 1000 points.
        Do("wait 0.02");
        Assert.True(Drawn("PLANETARY CONQUEST"));
        ResultThenNewGame("wonGame", 1000);
    }

    [Fact]
    public void SpawnerSendsFightersThatFlyAndAreCleanedUp()
    {
        Level1(waves: true);
        Transform spawner = Named("EnemySpawner")[0].transform;
        Dictionary<GameObject, List<(float time, Vector3 at)>> seen = new Dictionary<GameObject, List<(float, Vector3)>>();
        HashSet<float> spawnerHeights = new HashSet<float>();
        // Runs to 40 s, recording each frame the spawner's height and every enemy's position.
        Until(() => Time.time > 40f, 41f, () =>
        {
            spawnerHeights.Add(spawner.position.y);
            foreach (GameObject f in GameObject.FindGameObjectsWithTag("Enemy"))
                (seen.TryGetValue(f, out var track) ? track : seen[f] = new List<(float, Vector3)>()).Add((Time.time, f.transform.position));
        });
        // The spawner keeps moving up and down: more than 100 distinct heights.
        Assert.True(spawnerHeights.Count > 100);
        float[] spawnTimes = seen.Values.Select(track => track[0].time).ToArray();
        for (int i = 1; i < spawnTimes.Length; i++)
            Assert.InRange(spawnTimes[i] - spawnTimes[i - 1], 2.99f, 6.03f);
        foreach (var (fighter, track) in seen)
        {
            var (first, last) = (track[0], track[track.Count - 1]);
            float rise = track.Max(p => p.at.y) - track.Min(p => p.at.y);
            // A Fighter(Clone) flies level at 3 per second; any other kind must change height by
            // more than 0.1.
            if (fighter.name == "Fighter(Clone)")
                Assert.True(Math.Abs((last.at.x - first.at.x) / (last.time - first.time) - 3f) < 0.01f && rise < 0.001f);
            else
                Assert.True(rise > 0.1f);
            // The cleanup volume's edge is at 16.5 for a fighter's centre.
            Assert.True(fighter ? last.at.x <= 16.5f : last.at.x > 16.4f);
        }
        // At least one AdvancedFighter came, and at least one fighter had been removed by the end.
        Assert.Contains(seen.Keys, f => f.name == "AdvancedFighter(Clone)");
        Assert.Contains(seen.Keys, f => !f);
    }

    [Fact]
    public void FighterFiresAtThePlayerInsideItsSeekBox()
    {
        Level1();
        // A still fighter at x -4 and height 10 is level with the ship at (0, 10).
        Fighter(-4f, true);
        EnemyCannon cannon = Named("Cannon").Single().GetComponent<EnemyCannon>();
        Do("wait 2");
        Assert.True(cannon.Firing);
        // The enemy cannon points along +x, at the ship to its right.
        Assert.Equal("(1.00, 0.00, 0.00)", cannon.transform.forward.ToString());
        // Both the ship's health and its shield bar have gone down.
        Assert.True(Ship.GetComponent<PlayerStatus>().health < 20f && Bar(0) < 200f);
        // Flying right for 2 s takes the ship out of the box, and the cannon stops.
        Do("axis Horizontal 1", "wait 2", "axis Horizontal 0");
        Assert.False(cannon.Firing);
        GameObject[] shots = Named("EnemyShot(Clone)");
        Do("wait 1");
        // No new enemy shots appear in the next second.
        Assert.Empty(Named("EnemyShot(Clone)").Except(shots));
    }

    [Fact]
    public void CannonPausesToReloadMoreOftenAsAVolleyGoesOn()
    {
        Level1();
        Fighter(-10f, true).transform.position = new Vector3(-10, 19, 0);
        EnemyCannon cannon = Named("Cannon").Single().GetComponent<EnemyCannon>();
        // Firing is forced on, and shots are counted until Time.time passes 63, about 60 s.
        cannon.Firing = true;
        HashSet<GameObject> shots = new HashSet<GameObject>();
        List<float> fired = new List<float>();
        // HashSet.Add is the filter, so each shot's time is recorded only in the frame it first
        // appears.
        Until(() => Time.time > 63f, 61f, () => fired.AddRange(Named("EnemyShot(Clone)").Where(shots.Add).Select(shot => Time.time)));
        float[] gaps = fired.Skip(1).Select((t, i) => t - fired[i]).ToArray();
        // A pause to reload lengthens the gap after a shot; the chance of one grows with each shot.
        Assert.True(gaps.Count(gap => gap > gaps.Min() + 0.001f) > gaps.Length / 8);
    }

    [Fact]
    public void ShotDownFighterStopsExplodesScoresAndGoes()
    {
        Level1();
        GameObject fighter = Fighter(-8f, false);
        BasicEnemyPath path = fighter.GetComponent<BasicEnemyPath>();
        HashSet<GameObject> explosions = new HashSet<GameObject>();
        // Aims at the left of the screen at mid height, where the moving fighter is.
        Do("mouse 100 384", "hold PrimaryFire");
        Until(() => fighter.GetComponent<Status>().health <= 0f, 5f);
        Do("release PrimaryFire");
        // The fighter is worth 30 points, and its path speed drops to 0 as it dies.
        Assert.Equal(30, GameManager.Instance.CurrentScore);
        Assert.Equal(0f, path.speed);
        Vector3 wreck = fighter.transform.position;
        Until(() => !fighter, 3f, () => explosions.UnionWith(Named("Explosion(Clone)")));
        // It gives 5 to 9 explosions, all within 0.5 of the wreck's x, before it disappears within
        // 3 s.
        Assert.InRange(explosions.Count, 5, 9);
        Assert.All(explosions, e => Assert.InRange(e.transform.position.x, wreck.x - 0.5f, wreck.x + 0.5f));
    }

    [Fact]
    public void ShipDiesLosesAShipAndRespawnsButNotOnceTheLevelIsWon()
    {
        Level1();
        Fighter(-4f, true);
        GameObject ship = Ship;
        HashSet<float> shield = new HashSet<float>();
        // The shield bar is sampled each frame, and it is seen partly full before the ship dies.
        Until(() => ship.GetComponent<PlayerStatus>().health <= 0f, 60f, () => shield.Add(Bar(0)));
        Assert.Contains(shield, width => width > 0f && width < 200f);
        Assert.Equal(4, GameManager.Instance.RemainingLives);
        Do("wait 0.02");
        // One frame later the ship object has lost PlayerShip and the reticule is gone, while the
        // wreck stays for its explosions.
        Assert.Null(ship.GetComponent<PlayerShip>());
        Assert.Null(GameObject.FindWithTag("Reticule"));
        Vector3 wreck = ship.transform.position;
        Assert.NotEmpty(Named("Explosion(Clone)"));
        // The wreck is gone by 2.5 s, and by 3 s a new ship stands at the start, (0, 10, 0).
        Do("wait 2.5");
        Assert.False(ship);
        Assert.Null(Ship);
        Do("wait 0.5");
        Assert.Equal("(0.00, 10.00, 0.00)", Ship.transform.position.ToString());

        // Once BeatLevel is set, the next death costs no ship: lives stay at 4.
        GameManager.Instance.BeatLevel = true;
        ship = Ship;
        Until(() => !ship);
        Assert.Equal(4, GameManager.Instance.RemainingLives);
    }

    [Fact]
    public void LosingTheLastShipEndsTheGame()
    {
        Level1();
        // With one ship left, the hovering fighter's kill brings lives to 0, and the game over
        // scene shows a final score of 0.
        GameManager.Instance.RemainingLives = 1;
        Fighter(-4f, true);
        Until(() => GameManager.Instance.RemainingLives == 0);
        ResultThenNewGame("gameOver", 0);
    }
}
