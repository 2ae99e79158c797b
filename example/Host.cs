// The console host: it plays the Unity engine's part for the game's scripts. It builds what each
// scene holds as the engine loads it, loads scene 0, then turns typed commands into clicks, the back
// key, game time, hits and the goal.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Set by Start and cleared by Stop when Application.quitting fires; Main reads no more
    /// commands once it is false.
    /// </summary>
    public static bool running;

    static void Main (string[] args)
    {
        // Set before Start so that every script in scene 0 already sees the Android platform.
        if (args.Contains("--android"))
            Application.platform = RuntimePlatform.Android;
        Start();
        string line;
        while (running && (line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Start ()
    {
        running = true;
        // Removing first keeps a single Stop handler even when Start runs more than once.
        Application.quitting -= Stop;
        Application.quitting += Stop;
        Engine.scenes[0] = Menu;
        for (int i = 1; i <= 3; i++)
        {
            // A copy per pass: the lambdas would otherwise share i and all build Level(4).
            int scene = i;
            Engine.scenes[i] = () => Level(scene);
        }
        // Destroys the roots that are not kept and runs Menu; Settle then starts the new
        // components before the first listing.
        SceneManager.LoadScene(0);
        Settle();
        Show();
    }

    static void Stop ()
    {
        running = false;
        Console.WriteLine("quit");
    }

    static void Menu ()
    {
        new GameObject("StartGame").AddComponent<StartGame>();
        // The root is named MainMenu(Clone) but its buttons keep plain names, so click PlayButton
        // finds them.
        Object.Instantiate(Resources.Load("Menu/MainMenu"));
    }

    static void Level (int scene)
    {
        new GameObject("Track" + scene);
        GameObject hud = new GameObject("HUD");
        foreach (string name in new[] { "PauseButton", "CameraButton" })
            Child(hud, name).AddComponent<HudMenuListener>();
        GameManager manager = new GameObject("GameManager") { tag = "GameManager" }.AddComponent<GameManager>();
        manager.hud = hud;
        manager.healthBar = Child(hud, "HealthBar").AddComponent<UISprite>();
        manager.healthBar.spriteName = "health";

        GameObject car = new GameObject("PlayerCar") { tag = "Player" };
        car.AddComponent<Rigidbody>();
        car.AddComponent<MyCarControl>();

        GameObject camera = new GameObject("MainCamera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        CameraManager views = camera.AddComponent<CameraManager>();
        views.views = new[] { Child(camera, "BackView"), Child(camera, "TopView"), Child(camera, "FrontView") };
        // Only BackView stays active, matching index 0, the view CameraManager starts from.
        views.views[1].SetActive(false);
        views.views[2].SetActive(false);

        GameObject explosion = new GameObject("Explosion");
        explosion.SetActive(false);
        // Enemies start farther away in higher levels: in scene 2 EnemyCar1 starts at (-4, 0, 80)
        // with waypoints (-4, 0, 180) and (-4, 0, 280), and EnemyCar2 starts at (60, 0, 160).
        Enemy<EnemyCarMove>("EnemyCar1", new Vector3(-4, 0, 40 * scene), Vector3.forward, explosion);
        Enemy<EnemyCarMoveLeft>("EnemyCar2", new Vector3(60, 0, 80 * scene), Vector3.left, explosion);
    }

    static GameObject Child (GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static void Enemy<T> (string name, Vector3 start, Vector3 heading, GameObject explosion) where T : Component, new()
    {
        GameObject enemy = new GameObject(name) { tag = "Enemy" };
        enemy.transform.position = start;
        enemy.AddComponent<Hit_Normal>().explosion = explosion;
        enemy.AddComponent<Rigidbody>().useGravity = false;
        SWS.splineMove path = enemy.AddComponent<SWS.splineMove>();
        path.waypoints = new[] { start + heading * 100, start + heading * 200 };
        enemy.AddComponent<T>();
    }

    /// <summary>Plays frames until no new component starts.</summary>
    static void Settle ()
    {
        // Frame(0) lets no game time pass. A Start may add objects or load a scene, as Loading
        // does, and their components only start on the next pass.
        while (Engine.Frame(0)) { }
    }

    static void Show ()
    {
        Console.WriteLine("showing: " + string.Join(", ", Engine.Roots().Where(g => g.activeSelf).Select(g => g.name)));
    }

    public static void Command (string line)
    {
        // Splits into the verb and the rest, which is trimmed; an empty line gives the verb "" and
        // so the help text.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "", arg = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (verb)
            {
                case "click":
                    // A name with no active object prints a notice and returns, skipping Settle
                    // and the listing.
                    if (Named(arg) is GameObject button)
                        button.SendMessage("OnClick");
                    else
                        return;
                    break;
                case "key" when arg == "escape":
                    Engine.ReleaseKey(KeyCode.Escape);
                    break;
                case "wait":
                    // Invariant culture, so 0.5 parses the same in any locale.
                    float seconds = float.Parse(arg, CultureInfo.InvariantCulture);
                    // Time passes in frames of at most 0.125 s: wait 0.3 plays 0.125, 0.125 and
                    // 0.05.
                    for (float t = 0; t < seconds; t += 0.125f)
                        Engine.Frame(Math.Min(0.125f, seconds - t));
                    break;
                case "damage":
                    Player().Damage(float.Parse(arg, CultureInfo.InvariantCulture));
                    break;
                case "finish":
                    Player().GameComplete();
                    break;
                case "shoot":
                    // Only objects that carry an AS_BulletHiter, or a subclass of it, can be shot.
                    if (Named(arg) is GameObject enemy && enemy.GetComponent<AS_BulletHiter>() != null)
                        Shoot(enemy);
                    else
                        return;
                    break;
                case "look":
                    // look and quit return early, so no frames run and no listing follows.
                    Look();
                    return;
                case "quit":
                    Application.Quit();
                    return;
                default:
                    Console.WriteLine("commands: click NAME, key escape, wait SECONDS, damage AMOUNT, finish, shoot NAME, look, quit");
                    return;
            }
            // Starts whatever the command created, such as a menu that a click opened, before the
            // listing.
            Settle();
        }
        catch (Exception e)
        {
            // Errors such as a bad number or a missing player car print as type and message; the
            // listing still follows.
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
        Show();
    }

    static GameObject Named (string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
            Console.WriteLine("nothing active is named " + name);
        return found;
    }

    static MyCarControl Player ()
    {
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        if (car == null)
            throw new InvalidOperationException("no player car in this scene");
        return car.GetComponent<MyCarControl>();
    }

    /// <summary>A bullet hits the car at its position, then collides with it.</summary>
    static void Shoot (GameObject enemy)
    {
        GameObject bullet = new GameObject("Bullet") { tag = "Bullet" };
        // OnHit runs first with the car's own position and the bullet, then OnCollisionEnter with
        // a Collision whose object is the bullet; the bullet is destroyed after both.
        enemy.GetComponent<AS_BulletHiter>().OnHit(new RaycastHit { point = enemy.transform.position }, bullet.AddComponent<AS_Bullet>());
        enemy.SendMessage("OnCollisionEnter", new Collision { gameObject = bullet });
        Object.Destroy(bullet);
    }

    static void Look ()
    {
        foreach (GameObject root in Engine.Roots())
            Print(root, "");
        Console.WriteLine("timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
        // Each stored line is key, tab, value, shown as key=value; with no file nothing follows
        // prefs:.
        Console.WriteLine("prefs: " + (File.Exists(PlayerPrefs.file) ? string.Join(", ", File.ReadAllLines(PlayerPrefs.file).Select(l => l.Replace('\t', '='))) : ""));
    }

    static void Print (GameObject go, string indent)
    {
        // An inactive object hides its whole subtree from the listing.
        if (!go.activeSelf)
            return;
        UISprite sprite = go.GetComponent<UISprite>();
        // The position shows only when it is not zero; a sprite shows [hidden] when disabled,
        // otherwise its name plus the fill when below 1, as in [health 0.5].
        Console.WriteLine(indent + go.name
            + (go.transform.localPosition.Equals(Vector3.zero) ? "" : " at " + go.transform.localPosition)
            + (sprite == null ? "" : !sprite.enabled ? " [hidden]" : " [" + sprite.spriteName + (sprite.fillAmount < 1 ? " " + sprite.fillAmount : "") + "]"));
        for (int i = 0; i < go.transform.childCount; i++)
            Print(go.transform.GetChild(i).gameObject, indent + "  ");
    }
}
