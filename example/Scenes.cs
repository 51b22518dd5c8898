/*
 * Builds every scene in code. Register hands SceneManager one builder per build index, and each
 * builder creates that scene's objects and sets their fields the way the inspector would. All six
 * level indices share the one Level builder, so every level has the same player, HUD, camera,
 * creatures, patrol, bird, wolf and animation helpers. Program calls Register before its first
 * load. Fire and Bullet put bullets into the running scene, and Play advances game time in fixed
 * frames through Engine.Frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's scenes as its build settings hold them, with the values Unity's inspector would
/// set: 0 the menu, 1 the b window, 2 to 7 the six levels (one layout).
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One frame lasts 0.02 s, so Play runs 50 frames per game second; the tests also use this
    /// value to step a single frame.
    /// </summary>
    public const float FrameLength = 0.02f;

    public static void Register()
    {
        SceneManager.Register(0, "menu", () =>
        {
            var menu = new GameObject("main_menu");
            menu.AddComponent<AudioSource>();
            menu.AddComponent<main_menu>();
        });
        SceneManager.Register(1, "window", () =>
        {
            var window = new GameObject("b").AddComponent<b>();
            window.play = Texture("play");
            window.home = Texture("home");
            window.gameover = Texture("gameover");
        });
        // Indices 2 to 7 become Level1 to Level6 (the build index minus one), all built by the
        // same Level method.
        for (int level = 2; level <= 7; level++) SceneManager.Register(level, "Level" + (level - 1), Level);
    }

    static Texture2D Texture(string name) => new Texture2D { name = name };

    static GameObject Thing(string name, float x, float y, float z)
    {
        var thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, z);
        return thing;
    }

    static void Level()
    {
        // Fire looks up this tag to find where bullets start.
        var player = Thing("Player", 0, 0, 0);
        player.tag = "Player";
        player.AddComponent<movement>();
        player.AddComponent<AudioSource>();
        player.AddComponent<backbutton>();

        var hud = new GameObject("HUD").AddComponent<gui_script>();
        // Fills gui_script's public fields h01 to h12 by reflection, each with a texture of the
        // same name; i.ToString("00") turns 1 into 01. If a field is missing, GetField returns
        // null and SetValue throws, which stops the level build.
        for (int i = 1; i <= 12; i++) typeof(gui_script).GetField("h" + i.ToString("00")).SetValue(hud, Texture("h" + i.ToString("00")));

        // The camera starts 10 above and 20 behind the player's start at the origin, with the
        // player as its target.
        var camera = Thing("Main Camera", 0, 10, -20).AddComponent<Cemra_rotation>();
        camera.target = player.transform;
        camera.rotation_angle = 1;

        // Creatures stand along z, the direction the player runs, from 80 out to 660 and 80 to 100
        // units apart.
        Creature<Loinscript>("Lion", 0, 80, player);
        Creature<Stagscript>("Stag", 0, 160, player);
        Creature<carnotaurus>("Carnotaurus", 0, 260, player);
        // The pterosaur is raised to height 20 after Creature has placed it on the ground.
        Creature<dianasor_script>("Pterosaur", 0, 360, player).transform.position = new Vector3(0, 20, 360);
        var spinosaurus = Creature<spinosaurus>("Spinosaurus", 0, 460, player);
        Creature<stegosaurus>("Stegosaurus", 0, 560, player);
        Creature<triceratops>("Triceratops", 0, 660, player);

        // The head is made a child of the spinosaurus, 8 up and 5 ahead of its spot at z 460; the
        // tests expect the first hit to hide it.
        var head = Thing("head", 0, 8, 465);
        head.transform.parent = spinosaurus.transform;
        spinosaurus.head = head;
        // The patrol runs between x -40 and 40 on the spinosaurus's own row at z 460.
        var patrol = spinosaurus.gameObject.AddComponent<movment>();
        patrol.pointa = Thing("pointa", -40, 0, 460);
        patrol.pointb = Thing("pointb", 40, 0, 460);

        // Nothing here links these three points to the bird; they are only created under these
        // names.
        Thing("flyingpointA", -50, 30, 100);
        Thing("flyingpointB", 50, 30, 150);
        Thing("flyingpointC", 0, 30, 200);
        Thing("Bird", 0, 30, 50).AddComponent<flyingscript>();

        var wolf = Thing("Wolf", 30, 0, 50);
        // The wolf gets a single 3 s howl clip.
        wolf.AddComponent<Animation>().AddClip(new AnimationClip { name = "howl", length = 3 }, "howl");
        wolf.AddComponent<AudioSource>();
        wolf.AddComponent<animation_script>();

        var idle = new AnimationClip { name = "idle", length = 1.25f };
        var roar = new AnimationClip { name = "roar", length = 0.75f };
        // Sequence and Random get the same two clips, both in their Animation (each under its own
        // name) and in their anims arrays.
        Animated("Sequence", idle, roar).AddComponent<Dra_AnimSequencePlayer>().anims = new[] { idle, roar };
        Animated("Random", idle, roar).AddComponent<Dra_RandomAnimPlayer>().anims = new[] { idle, roar };
        var effect = Animated("Effect", roar);
        // The spark template starts inactive. Its copies go under here, which is created at (-20,
        // 5, 30), 5 above the Effect object, and then made its child.
        var spark = new GameObject("spark");
        spark.SetActive(false);
        var onAnim = effect.AddComponent<Dra_EffectOnAnim>();
        onAnim.onThisAnim = roar;
        onAnim.thisEffect = spark;
        onAnim.here = Thing("here", -20, 5, 30);
        onAnim.here.transform.parent = effect.transform;
        // Unity plays an animation's default clip when the scene starts.
        effect.GetComponent<Animation>().Play("roar");
        Thing("Spinner", 20, 5, 30).AddComponent<Dra_rotateThis>();
    }

    /// <summary>A creature with its animation, collider and target.</summary>
    static T Creature<T>(string name, float x, float z, GameObject player) where T : MonoBehaviour
    {
        // Every creature stands on the ground (y 0) with an Animation and a collider of radius 3.
        var thing = Thing(name, x, 0, z);
        thing.AddComponent<Animation>();
        thing.AddComponent<SphereCollider>().radius = 3;
        // dynamic lets one method set Target and tex on seven unrelated script types. A type
        // without public members of those names fails only at run time, with a binder exception.
        dynamic creature = thing.AddComponent<T>();
        creature.Target = player.transform;
        creature.tex = Texture(name + " attack");
        return (T)creature;
    }

    static GameObject Animated(string name, params AnimationClip[] clips)
    {
        // All Animated objects share the spot (-20, 0, 30).
        var thing = Thing(name, -20, 0, 30);
        var animation = thing.AddComponent<Animation>();
        // Each clip is added under its own name, so a later Play("roar") refers to the roar clip.
        foreach (var clip in clips) animation.AddClip(clip, clip.name);
        return thing;
    }

    /// <summary>A bullet leaves the player toward the named object at 100 units a second.</summary>
    public static void Fire(string target)
    {
        // The bullet starts at the player's current position, and the target is looked up again by
        // name.
        var from = GameObject.FindGameObjectWithTag("Player").transform.position;
        var bullet = Bullet(from);
        // The unit direction times 100 gives 100 units a second. A target at the player's own spot
        // normalizes to zero, so the bullet then stays where it is.
        bullet.GetComponent<Rigidbody>().velocity = (GameObject.Find(target).transform.position - from).normalized * 100;
        // The bullet is destroyed 3 s later whether or not it has hit anything.
        Object.Destroy(bullet, 3);
    }

    /// <summary>A bullet standing at the given place: tag Bullet, a small collider, a rigidbody.</summary>
    public static GameObject Bullet(Vector3 at)
    {
        var bullet = Thing("Bullet", at.x, at.y, at.z);
        bullet.tag = "Bullet";
        bullet.AddComponent<SphereCollider>();
        bullet.AddComponent<Rigidbody>();
        return bullet;
    }

    /// <summary>Plays the given game seconds at 50 frames a second, until a quit.</summary>
    public static void Play(float seconds)
    {
        // The bound is seconds / 0.02 rounded, recomputed on each pass; for example, 1.3 s gives
        // 65 frames. A quit stops the loop after the frame that requested it.
        for (int i = 0; i < System.Math.Round(seconds / FrameLength) && !Application.quitRequested; i++) Engine.Frame(FrameLength);
    }
}
