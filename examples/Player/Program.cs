// The host's part for one level: sets the scene list, builds the scene level1 in code as a scene file would, wires
// the full-screen mover button, runs frames at 60 a second, taps at the given times (seconds) and prints what the
// scripts compute. Usage: dotnet run --project examples/Player -- 2.5
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Player
{
    /// <summary>
    /// Seconds of simulated play before Main gives up; the loop advances 1/60 s per frame, so this
    /// is about 1200 frames.
    /// </summary>
    const float time_limit = 20;

    /// <summary>
    /// Exit codes: 2 for an argument that is not a non-negative number, 0 once level complete or
    /// game over is seen, and 1 when the time limit passes with neither.
    /// </summary>
    static int Main(string[] args)
    {
        var taps = new List<float>();
        foreach (string a in args)
        {
            // Parsing with the invariant culture reads 2.5 the same under any machine locale; a
            // negative time is refused just like text.
            if (!float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float t) || t < 0)
            {
                Console.Error.WriteLine($"'{a}' is not a time in seconds");
                return 2;
            }
            taps.Add(t);
        }
        // Sorting lets one index, next_tap, walk the taps in time order. Two equal times still
        // give two taps, on consecutive frames, since at most one tap fires per frame.
        taps.Sort();

        EngineHost.Reset();
        EngineHost.SetScenes("Home", "levels", "level1", "level2");
        // Only level1 gets objects from this builder; any other scene name leaves it doing
        // nothing.
        EngineHost.SceneBuilder = name => { if (name == "level1") BuildLevel1(); };
        // A returning player: the tutorial and the score hint were seen on an earlier play.
        PlayerPrefs.SetInt("first_play", 1);
        PlayerPrefs.SetInt("first_p", 1);
        Application.LoadLevel("level1");
        EngineHost.Frame(0);
        Console.WriteLine($"loaded {Application.loadedLevelName} (scene {Application.loadedLevel})");

        // These names and the mover tag must match what BuildLevel1 creates; each is looked up
        // once, after the zero-length frame above.
        Button mover = GameObject.FindGameObjectWithTag("mover").GetComponent<Button>();
        Animator complete = GameObject.Find("Level_Complete_Canvas").GetComponent<Animator>();
        Animator over = GameObject.Find("GameOver_Canvas").GetComponent<Animator>();
        float clock = 0;
        int next_tap = 0, last_score = -1;
        while (clock < time_limit)
        {
            // A tap fires on the first frame whose clock has reached its time. For 2.5 that is
            // after 150 steps of 1/60, or one step later if float rounding leaves the sum just
            // under 2.5.
            if (next_tap < taps.Count && clock >= taps[next_tap])
            {
                Console.WriteLine($"{clock,6:F2}s tap    at {Head()}");
                // The click is sent before the frame runs, so the frame that follows already sees
                // the toggle.
                mover.onClick.Invoke();
                next_tap++;
            }
            EngineHost.Frame(1f / 60f);
            clock += 1f / 60f;
            // The score text must stay a plain integer, because int.Parse throws on anything else;
            // this is why BuildLevel1 starts it at 0.
            int score = int.Parse(Text("score"));
            // last_score starts at -1 so the first frame always prints; after that, a line appears
            // only when the score changes.
            if (score != last_score)
            {
                Console.WriteLine($"{clock,6:F2}s score {score}, tail {Text("snake_count")}, cleared {Text("clear_percentage")}");
                last_score = score;
            }
            // An outcome is read from the canvas animators: the stub Animator records every
            // trigger, and a recorded play means that panel was started. Level complete is checked
            // first, so it wins if both appear on the same frame.
            if (complete.triggers.Contains("play"))
            {
                Console.WriteLine($"{clock,6:F2}s level complete: score {Text("score_count")}, length {Text("slither_length_count")}, " +
                    $"cleared {Text("clear_percentage")}, best length {PlayerPrefs.GetInt("level1")}, " +
                    $"level {LevelManager.reachableLevel()} now unlocked");
                return 0;
            }
            if (over.triggers.Contains("play"))
            {
                Console.WriteLine($"{clock,6:F2}s game over: score {Text("score_count_1")}, cleared {Text("clear_percentage")}");
                return 0;
            }
        }
        Console.WriteLine($"stopped at the time limit of {time_limit} s with no outcome");
        return 1;
    }

    /// <summary>
    /// GameObject.Find gives null for a name that does not exist, so asking for a text object
    /// BuildLevel1 did not make throws.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Prints - once the head object can no longer be found.
    /// </summary>
    static string Head() { var s = GameObject.Find("Sphere"); return s == null ? "-" : s.transform.position.ToString(); }

    /// <summary>
    /// Each track piece is a box collider with the given centre and size. By default it is a
    /// trigger, so the snake passes through it; walls pass false.
    /// </summary>
    static GameObject Obj(string name, Vector3 position, Vector3 size, string tag = "Untagged", bool trigger = true)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = position;
        var box = g.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return g;
    }

    static void BuildLevel1()
    {
        // Each counter starts at 0 and the percentage at 0%, so the first reads in Main parse.
        foreach (string name in new[] { "score", "snake_count", "slither_length_count", "best_slither_length_count",
                                        "score_count", "score_count_1", "best_score_count" })
            new GameObject(name).AddComponent<Text>().text = "0";
        new GameObject("level_info").AddComponent<Text>().text = "level1";
        new GameObject("clear_percentage").AddComponent<Text>().text = "0%";
        foreach (string name in new[] { "Level_Complete_Canvas", "GameOver_Canvas", "Game_Complete_Canvas" })
            new GameObject(name, typeof(Canvas), typeof(Animator)).GetComponent<Canvas>().enabled = false;
        var bg = new GameObject("bg_sound").AddComponent<AudioSource>();
        bg.clip = Resources.Load<AudioClip>("Audio/level_music");
        new GameObject("game_over_bg_sound").AddComponent<AudioSource>().enabled = false;

        var ads = new GameObject("FBAds");
        // The object stays inactive while the id is set. As in Unity, Awake on a component of an
        // inactive object waits until activation, so FBAds starts with Interstitialid already in
        // place.
        ads.SetActive(false);
        ads.AddComponent<FBAds>().Interstitialid = "level_interstitial";
        ads.SetActive(true);
        new GameObject("AudioManager").AddComponent<AudioManager>();
        var rig = new GameObject("MultipurposeCameraRig").AddComponent<follow_player>();
        new GameObject("comman_script").AddComponent<comman_script_level>();

        var tail = EngineHost.MakePrefab(new GameObject("slither_part") { tag = "Player" });
        tail.AddComponent<MeshRenderer>();
        tail.AddComponent<Animator>();
        foreach (string effect in new[] { "collide_particles", "perfect_touch_ps" })
        {
            var particles = new GameObject(effect);
            EngineHost.Register(effect, particles);
            particles.AddComponent<ParticleSystem>();
            particles.AddComponent<destroyer>();
        }

        // The snake: head with a trigger collider and a kinematic body, the tail grown by Slither.
        var head = new GameObject("Sphere") { tag = "Player" };
        // The head stays inactive until Slither's tail size and part, the controller and the
        // camera target are all set, so their start-up sees the finished values.
        head.SetActive(false);
        head.AddComponent<BoxCollider>().isTrigger = true;
        head.AddComponent<Rigidbody>().isKinematic = true;
        var slither = head.AddComponent<Slither>();
        slither.tail_size = 5;
        slither.slither_part = tail;
        var controller = head.AddComponent<snake_controller_level>();
        rig.target = head.transform;
        head.SetActive(true);

        var mover = new GameObject("mover", typeof(Image), typeof(Button)) { tag = "mover" };
        // Each tap on the full-screen button calls ToggleMovingDirection once.
        mover.GetComponent<Button>().onClick.AddListener(controller.ToggleMovingDirection);

        // The track: north along z to a turn at z 46..56, then east along x to the end at x 60.
        Obj("left_wall", new Vector3(-2.5f, 0, 20), new Vector3(0.5f, 2, 51), "ll", false);
        // The straight runs from z -5.5 to 45.5 (centre 20, length 51) between solid walls at x
        // -2.5 and 2.5; ll and rr tag the left and right sides.
        Obj("right_wall", new Vector3(2.5f, 0, 20), new Vector3(0.5f, 2, 51), "rr", false);
        Obj("end_wall", new Vector3(0, 0, 58.5f), new Vector3(6, 2, 1), "rr", false);
        // The turn corridor lies between z 45.5 and 56.5 and spans x 3 to 63 (centre 33, width
        // 60); the end wall at z 58.5 closes the far end of the straight.
        Obj("turn_left_wall", new Vector3(33, 0, 56.5f), new Vector3(60, 2, 0.5f), "ll", false);
        Obj("turn_right_wall", new Vector3(33, 0, 45.5f), new Vector3(60, 2, 0.5f), "rr", false);
        foreach (float z in new[] { 8f, 16f, 24f, 32f, 40f })
            Ball(new Vector3(0, 0, z));
        foreach (float x in new[] { 15f, 25f, 35f, 45f })
            Ball(new Vector3(x, 0, 51));
        // Sensors 20 and 40 span the width of the straight at z 12 and 28; sensors 60 and 80 span
        // the turn corridor at x 20 and 40.
        Obj("percentage_sensor_20", new Vector3(0, 0, 12), new Vector3(4, 2, 1));
        Obj("percentage_sensor_40", new Vector3(0, 0, 28), new Vector3(4, 2, 1));
        Obj("percentage_sensor_60", new Vector3(20, 0, 51), new Vector3(1, 2, 10));
        Obj("percentage_sensor_80", new Vector3(40, 0, 51), new Vector3(1, 2, 10));
        // The finish is a trigger tagged gameover, placed across the corridor at x 60.
        Obj("level_end", new Vector3(60, 0, 51), new Vector3(1, 2, 10), "gameover");
    }

    /// <summary>
    /// Each ball is a small trigger tagged ref_collider, placed at the same spot as a parent holder
    /// that carries an Animator.
    /// </summary>
    static void Ball(Vector3 at)
    {
        var holder = new GameObject("ball_holder");
        holder.AddComponent<Animator>();
        holder.transform.position = at;
        var ball = Obj("ball", at, new Vector3(0.6f, 0.6f, 0.6f), "ref_collider");
        ball.transform.parent = holder.transform;
    }
}
