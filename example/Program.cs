// The host's part, in place of the Unity editor and player: the project settings (layers, the
// collision matrix, resources), the scenes and prefabs built in code with blank placeholder art,
// and a loop that feeds input commands from standard input to the engine stand-in and prints
// what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Layer indices that Start names in this order from 8 up, so PlayerShots is the layer
    /// registered as CollisionFreq0 and EnemyShots the one registered as EnemyShots, the name the
    /// fighters' cannons give as projectileLayer.
    /// </summary>
    const int Ships = 8, PlayerSide = 9, EnemySide = 10, PlayerShots = 11, EnemyShots = 12, Volumes = 13;
    /// <summary>
    /// Prefab templates filled in by Start. Hull reads explosion and Level1 reads all three, so
    /// Start has to run before either of them.
    /// </summary>
    static GameObject explosion, basicFighter, advancedFighter;

    public static void Main()
    {
        Start(Environment.TickCount);
        string line;
        // Reads commands until standard input ends or the engine sets Host.Quit. Host.Run also
        // checks Quit, so a running wait stops early.
        while (!Host.Quit && (line = Console.ReadLine()) != null)
            Command(line);
        if (Host.Quit)
            Console.WriteLine("application quit");
    }

    /// <summary>A fresh engine with this project's settings, prefabs and scenes; the first frame loads the title.</summary>
    public static void Start(int seed)
    {
        Host.Reset(seed);
        string[] layers = { "Ships", "Player", "Enemy", "CollisionFreq0", "EnemyShots", "Volumes" };
        for (int i = 0; i < layers.Length; i++)
            Host.Layer(Ships + i, layers[i]);
        // A side's shots miss that side's ships and hitboxes and every shot; volumes catch no shots.
        foreach (int other in new[] { Ships, PlayerSide, PlayerShots, EnemyShots, Volumes })
            Physics.IgnoreLayerCollision(PlayerShots, other);
        // Neither list holds the layers below 8. The player list leaves out EnemySide and the
        // enemy list leaves out PlayerSide, so of the ship layers a shot can meet only the other
        // side's hitboxes. Ships is ignored, which keeps shots off the ships' own
        // CharacterControllers.
        foreach (int other in new[] { Ships, EnemySide, EnemyShots, Volumes })
            Physics.IgnoreLayerCollision(EnemyShots, other);

        // Built in dependency order: the shots take the impact effect, the fighters take the enemy
        // shot, and Hull, called inside Fighter and Player, reads explosion.
        explosion = Effect("Explosion", 0.5f);
        GameObject impact = Effect("Impact", 0.2f);
        GameObject enemyShot = Shot<BasicShot>("EnemyShot", impact);
        basicFighter = Fighter<BasicEnemyPath>("Fighter", enemyShot);
        advancedFighter = Fighter<AdvancedFighterPath>("AdvancedFighter", enemyShot);
        Host.Resource("Sprite", Player(Shot<BasicShot>("Shot", impact), Shot<BreakerBeamProjectile>("BreakerBeamShot", impact)));
        Host.Resource("extraLive", new AudioClip { name = "extraLive" });
        Host.Resource("BroGUISkin", new GUISkin { name = "BroGUISkin" });

        // Scenes are indexed in the order they are added, because Host.Load reads scenes[level]:
        // title is 0, level1 is 1, wonGame is 2 and gameOver is 3. Reordering these lines changes
        // what a level number loads.
        Host.Scene("title", Title);
        Host.Scene("level1", Level1);
        Host.Scene("wonGame", () => new GameObject("GameOverScreen").AddComponent<GameOverScreen>().gameOverScreen = Art("wonGame"));
        Host.Scene("gameOver", () => new GameObject("GameOverScreen").AddComponent<GameOverScreen>().gameOverScreen = Art("gameOver"));
        Application.LoadLevel(0);
        // Runs the first frame here, so the title is loaded before any command is read and an
        // opening show already sees it.
        Host.Frame();
    }

    /// <summary>One input command, as read from standard input.</summary>
    public static void Command(string line)
    {
        // Splitting on spaces and tabs with empty entries removed turns a blank line into no
        // words, which the empty case ignores.
        string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        // Invariant culture reads 0.5 the same in every system locale. A missing word throws
        // IndexOutOfRangeException and a bad number throws FormatException; both are caught below.
        float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        try
        {
            switch (w.Length == 0 ? string.Empty : w[0])
            {
                case "": break;
                case "wait": Host.Run(Number(1)); break;
                case "hold": Host.SetButton(w[1], true); break;
                case "release": Host.SetButton(w[1], false); break;
                // Axis values are clamped to -1..1, so axis Horizontal 3 stores 1.
                case "axis": Host.SetAxis(w[1], Mathf.Clamp(Number(2), -1f, 1f)); break;
                case "mouse": Host.Mouse(Number(1), Number(2)); break;
                // Host.Click leaves the click for the next frame's GUI only. Running 0.04 s of
                // frames at once lets that frame happen before a later mouse or click command
                // replaces the click.
                case "click": Host.Click(Number(1), Number(2)); Host.Run(0.04f); break;
                case "show": Console.Write(Host.Show()); break;
                // Unknown commands throw FormatException, so they get the same usage line as
                // malformed ones. Any other exception is not caught here.
                default: throw new FormatException("no such command");
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.Error.WriteLine("? " + line + ": commands are wait S, hold NAME, release NAME, axis NAME V, mouse X Y, click X Y, show");
        }
    }

    /// <summary>
    /// Placeholder art: only the name matters, since Show prints a renderer's texture by name.
    /// </summary>
    static Texture2D Art(string name) => new Texture2D(1, 1) { name = name };

    static SpriteCycle Cycle(string name) =>
        new SpriteCycle { sprites = new[] { Art(name + "0"), Art(name + "1"), Art(name + "2") }, frameRate = 4f };

    /// <summary>
    /// The object gets a Collider only when size is given, so objects made without one never take
    /// part in Host's trigger checks.
    /// </summary>
    static GameObject Part(string name, Vector3 position, int layer, Vector3? size = null, bool trigger = false, GameObject parent = null)
    {
        GameObject go = new GameObject(name) { layer = layer };
        go.transform.position = position;
        if (parent != null)
            go.transform.parent = parent.transform;
        if (size != null)
        {
            Collider c = go.AddComponent<Collider>();
            c.size = size.Value;
            c.isTrigger = trigger;
        }
        return go;
    }

    static MeshRenderer Renderer(GameObject go, string texture)
    {
        MeshRenderer r = go.AddComponent<MeshRenderer>();
        r.material = new Material { name = texture, mainTexture = Art(texture) };
        return r;
    }

    static GameObject Effect(string name, float duration)
    {
        GameObject fx = new GameObject(name);
        ParticleSystem particles = fx.AddComponent<ParticleSystem>();
        particles.duration = duration;
        fx.AddComponent<ParticleCleanup>().pSystem = particles;
        // Host.Prefab takes the template out of the live objects, so only the copies made from it
        // receive Start, Update and the other messages.
        return Host.Prefab(fx);
    }

    static GameObject Shot<T>(string name, GameObject impact) where T : BasicShot
    {
        GameObject shot = Part(name, Vector3.zero, 0, new Vector3(0.5f, 0.5f, 0.5f));
        shot.AddComponent<T>().impactPrefab = impact;
        return Host.Prefab(shot);
    }

    static GameObject Player(GameObject shot, GameObject beamShot)
    {
        // The ship root sits on Ships, which both shot layers ignore. Its CharacterController is
        // itself a Collider but is never hit; damage comes through the Hitbox child that Hull
        // adds.
        GameObject ship = Part("Sprite", Vector3.zero, Ships);
        ship.tag = "Player";
        ship.AddComponent<CharacterController>();
        PlayerShip pilot = ship.AddComponent<PlayerShip>();
        PlayerStatus status = ship.AddComponent<PlayerStatus>();
        status.health = 20f;
        PlayerAnimation anim = ship.AddComponent<PlayerAnimation>();
        anim.skinRenderer = Renderer(ship, "ship");
        anim.idle = Cycle("shipIdle");
        anim.breakerBeam = Cycle("shipBreakerBeam");

        GameObject reticule = Part("Reticule", Vector3.zero, 0);
        reticule.tag = "Reticule";
        reticule.AddComponent<SpriteRotationOverTime>();
        Renderer(reticule, "reticule");
        BasicCannon cannon = ship.AddComponent<BasicCannon>();
        cannon.owner = ship.transform;
        cannon.projectile = shot;
        cannon.reticuleObj = Host.Prefab(reticule);

        BreakerBeam beam = ship.AddComponent<BreakerBeam>();
        beam.beamProjectile = beamShot;
        beam.cannon = ship.transform;
        beam.anim = anim;
        beam.pShip = pilot;
        beam.firingSound = new AudioClip { name = "breakerBeam" };

        Hull(ship, status, PlayerSide);
        return Host.Prefab(ship);
    }

    // A ship's hitbox child, and the explosions that remove the ship when its status runs out.
    static void Hull(GameObject ship, Status status, int side)
    {
        GameObject hitbox = Part("Hitbox", Vector3.zero, side, new Vector3(1, 1, 1), parent: ship);
        hitbox.AddComponent<Hitbox>().myStatus = status;
        // root and collisionGeo point into the ship's own hierarchy, so each Instantiate copy gets
        // references to its own object and hitbox. explosion stays the shared prefab.
        EnemyDestroyedEffect death = ship.AddComponent<EnemyDestroyedEffect>();
        death.root = ship;
        death.collisionGeo = hitbox.GetComponent<Collider>();
        death.explosion = explosion;
    }

    static GameObject Fighter<T>(string name, GameObject enemyShot) where T : BasicEnemyPath
    {
        GameObject fighter = Part(name, Vector3.zero, Ships);
        fighter.tag = "Enemy";
        fighter.AddComponent<CharacterController>();
        fighter.AddComponent<T>().speed = 3f;
        Status status = fighter.AddComponent<Status>();
        status.health = 3f;
        Renderer(fighter, name);

        Hull(fighter, status, EnemySide);

        EnemyCannon cannon = Part("Cannon", Vector3.zero, Ships, parent: fighter).AddComponent<EnemyCannon>();
        cannon.projectile = enemyShot;
        cannon.damage = 1f;
        cannon.rateOfFire = 1f;
        cannon.shotSpeed = 5f;
        // Given by name: this is the name Start registers for layer EnemyShots, the layer the
        // collision matrix sets up for enemy shots.
        cannon.projectileLayer = "EnemyShots";
        // The seek box is an 8 by 8 by 4 trigger on Volumes. Ships and Volumes are not excluded
        // from each other, so it meets the CharacterController of any ship, this fighter's own
        // included.
        Part("SeekBox", Vector3.zero, Volumes, new Vector3(8, 8, 4), true, cannon.gameObject).AddComponent<SeekBox>().cannon = cannon;
        return Host.Prefab(fighter);
    }

    static void Title()
    {
        TitleScreen title = new GameObject("TitleScreen").AddComponent<TitleScreen>();
        title.splashScreen = Art("splash");
        title.titleScreen = Art("title");
        title.bgm = new AudioClip { name = "bgm" };
    }

    static void Level1()
    {
        GameObject camera = Part("Main Camera", new Vector3(0, 10, -1), 0);
        camera.tag = "MainCamera";
        // An orthographic size of 10 makes the view 20 units tall, so from y 10 the camera shows y
        // 0 to 20.
        camera.AddComponent<Camera>().orthographicSize = 10f;

        // Two buildings sit at x 0 and x 8. Each is on EnemySide so player shots reach it, and
        // each has its Hitbox on the building itself rather than on a child.
        foreach (float x in new[] { 0f, 8f })
        {
            GameObject building = Part("Building", new Vector3(x, 1, 0), EnemySide, new Vector3(3, 2, 2));
            building.tag = "Objective";
            Status status = building.AddComponent<Status>();
            status.health = 50f;
            building.AddComponent<Hitbox>().myStatus = status;
            BuildingAnimation anim = building.AddComponent<BuildingAnimation>();
            anim.skinRenderer = Renderer(building, "building");
            anim.idle = Cycle("buildingIdle");
            anim.defeated = Cycle("buildingDefeated");
            BuildingDefeatedEffect effect = building.AddComponent<BuildingDefeatedEffect>();
            effect.collisionGeo = building.GetComponent<Collider>();
            effect.animationComponent = anim;
            effect.explosion = explosion;
            effect.animationOnFinish = "defeated";
        }

        // Enemies spawn at x -16. The 2 by 40 by 10 cleanup trigger sits at x 18 and spans y -10
        // to 30 around its centre.
        GameObject spawner = Part("EnemySpawner", new Vector3(-16, 10, 0), 0);
        EnemySpawner waves = spawner.AddComponent<EnemySpawner>();
        waves.possibleEnemies = new[] { basicFighter, advancedFighter };
        waves.frequencyRange = new Vector2(3f, 6f);
        spawner.AddComponent<SineBasedSpawner>();
        Part("EnemyCleanup", new Vector3(18, 10, 0), Volumes, new Vector3(2, 40, 10), true).AddComponent<EnemyCleanup>();
    }
}
