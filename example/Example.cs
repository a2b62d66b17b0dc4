// Plays Unity's part: scenes, keys and the frame loop.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    static int scene;
    static GameObject player;
    static AudioSource music, sfx;
    /// <summary>
    /// Jump word seen in the previous frame; Frame compares it with the current line so that
    /// presses and releases last one frame.
    /// </summary>
    static bool jumpHeld;

    public static void Main()
    {
        Load(0);
        // Each input line holds one frame's keys, and the loop ends when ReadLine returns null.
        while (Console.ReadLine() is string line)
        {
            Frame(line);
            Console.WriteLine(State());
        }
    }

    public static string State()
    {
        var state = $"scene {scene}";
        if (scene == 1)
        {
            var velocity = player.GetComponent<Rigidbody2D>().velocity;
            // Load removes the parati template from the list, so only spawned copies are counted.
            var paratis = GameObject.scene.Where(o => o.name == "parati").Select(o => $" {o.transform.position.x:F2}");
            state += $" at {player.transform.position.x:F2},{player.transform.position.y:F2} velocity {velocity.x:F2},{velocity.y:F2} ["
                + string.Join(" ", new[] { "Jump", "IsGrounded", "IsRunning", "Transformed" }.Where(player.GetComponent<Animator>().GetBool))
                + (player.GetComponent<SpriteRenderer>().flipX ? "] flipped" : "]") + $" pesos {player.GetComponent<Text>().text} paratis {paratis.Count()}{string.Concat(paratis)}";
        }
        return state + (music.isPlaying ? " music" : "") + (sfx.isPlaying ? " sfx " + sfx.clip.name : "");
    }

    public static void Load(int index)
    {
        scene = index;
        // Clearing the request keeps Frame from reloading on every later frame.
        SceneManager.sceneToLoad = null;
        // GameObject constructors add themselves to this list, so it must be cleared before the
        // new scene is built.
        GameObject.scene.Clear();
        if (index == 0)
        {
            Add<MenuController>(new GameObject("menu"), 1);
            Add<DefaultSettings>(new GameObject("settings"));
        }
        else
        {
            // Ground spans x -4 to 146 with its top at y 0; mask value 8 is 1 << 3, so casts see
            // only this layer.
            Box("ground", 71, -0.5f, 150, 1, false).layer = 3;
            player = Box("Player", 0, 0.5f, 1, 1, false);
            var ground = new LayerMask { value = 8 };
            var collider = player.GetComponent<BoxCollider2D>();
            Add<PlayerController>(player, ground, collider, player.AddComponent<Rigidbody2D>(), player.AddComponent<Text>());
            Add<AnimationHandler>(player, ground, collider, player.AddComponent<Animator>(), player.AddComponent<SpriteRenderer>());
            for (var x = 2; x < 15; x++)
                Box("Peso", x, 0.5f, 0.5f, 0.5f);
            Box("Escada", -2, 3, 1, 6);
            Box("Morte", -20, -5, 32, 1);
            Box("Destroy", -10, 1.5f, 1, 10);
            Add<LevelMove>(Box("exit", 20, 1, 1, 2), 0);
            // The template is kept out of the scene so it gets no messages or physics; Instantiate
            // adds its copies back.
            var parati = Box("parati", 0, 0, 1, 1);
            parati.AddComponent<ParatiController>();
            GameObject.scene.Remove(parati);
            Add<ParatiSpawner>(Box("spawner", 25, 1.5f, 1, 1), parati);
        }
        var sounds = new GameObject("sounds");
        music = sounds.AddComponent<AudioSource>();
        sfx = sounds.AddComponent<AudioSource>();
        Add<SoundsManager>(sounds, music, sfx, new AudioClip { name = "music" }, new AudioClip { name = "death" }, new AudioClip { name = "win" });
        Send("Start");
    }

    public static void Frame(string keys)
    {
        // Split with no arguments cuts on whitespace, so "left jump" gives both words.
        var words = keys.Split();
        var wasHeld = jumpHeld;
        jumpHeld = words.Contains("jump");
        Input.anyKey = keys.Trim() != "";
        // Axis and key names are ignored, and right wins when both directions are given.
        Input.GetAxis = axisName => words.Contains("right") ? 1 : words.Contains("left") ? -1 : 0;
        Input.GetKey = key => words.Contains("up");
        // Holding jump for three frames gives a button-down on the first and a button-up on the
        // frame after the last.
        Input.GetButtonDown = buttonName => jumpHeld && !wasHeld;
        Input.GetButtonUp = buttonName => wasHeld && !jumpHeld;
        Send("FixedUpdate");
        Physics2D.Simulate(Time.deltaTime);
        Send("Update");
        // Scene changes wait until FixedUpdate, the physics step and Update have all run.
        if (SceneManager.sceneToLoad is int next)
            Load(next);
    }

    private static void Send(string methodName)
    {
        // ToList snapshots the list, so Instantiate and Destroy during the message do not break
        // the loop; new objects hear it on the next call.
        foreach (var gameObject in GameObject.scene.ToList())
            gameObject.SendMessage(methodName);
    }

    private static void Add<T>(GameObject gameObject, params object[] values) where T : Component, new()
    {
        var component = gameObject.AddComponent<T>();
        // Values pair by position with the non-public SerializeField fields in reflection order;
        // Zip stops at the shorter, leaving extra fields at their defaults.
        var fields = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(field => field.IsDefined(typeof(SerializeField)));
        foreach (var (field, value) in fields.Zip(values))
            field.SetValue(component, value);
    }

    private static GameObject Box(string tag, float x, float y, float width, float height, bool isTrigger = true)
    {
        var box = new GameObject(tag) { tag = tag, transform = { position = new Vector3(x, y) } };
        var collider = box.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        // Trigger by default; only ground and player are solid.
        collider.isTrigger = isTrigger;
        return box;
    }
}
