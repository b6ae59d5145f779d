/*
 * Plays the level mode's scripts in scenes built in code and stepped at a fixed 60 frames per
 * second. Level assembles the objects the scripts look up by name or tag, resets their static
 * flags and returns the snake, whose position, tail, texts, animator triggers and PlayerPrefs the
 * tests then watch. Sensor, Ball and Piece make the trigger volumes, edible balls and path blocks
 * the snake meets, and RunUntil advances frames until a condition holds or a time limit passes.
 * The tests cover speed, taps, eating, wall hits, completion, tail following, path reveal, block
 * placement and the first-play tutorial.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelPlayTests : SceneTest
{
    /// <summary>
    /// Each frame lasts 1/60 s, so a speed term times dt gives one frame's displacement.
    /// </summary>
    const float dt = 1f / 60f;

    // What a level scene holds for the scripts: camera rig, texts, canvases, sounds, the tail prefab and the snake.
    static GameObject Level(int tail = 4, float speed = 0, params string[] steps)
    {
        // Sound, pause and the two private static flags on snake_controller_level persist between
        // tests, so every scene resets them; the private fields are reached through reflection.
        SoundManager.fx_allowed = SoundManager.music_allowed = true;
        AppPaused.isPaused = false;
        foreach (var f in new[] { "collide_with_wall", "toggle_clicked" })
            typeof(snake_controller_level).GetField(f, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        var rig = Add<follow_player>("MultipurposeCameraRig");
        Add<level_steps_string_collection>("Main_Cam").steps = steps;
        foreach (var n in new[] { "score", "snake_count", "clear_percentage", "slither_length_count", "best_slither_length_count", "score_count" })
            Add<Text>(n).text = "0";
        Add<Text>("level_info").text = "level1";
        Obj("Level_Complete_Canvas", null, typeof(Canvas), typeof(Animator));
        Add<AudioSource>("bg_sound");
        Add<AudioManager>("AudioManager");
        Add<FBAds>("FBAds");
        // comman_script_level is added to an inactive object so varied_snake_speed is set before
        // its Awake and OnEnable run at SetActive(true).
        var comman = new GameObject("comman_script");
        comman.SetActive(false);
        comman.AddComponent<comman_script_level>().varied_snake_speed = speed;
        comman.SetActive(true);
        // The tail prefab is tagged Player and has a kinematic rigidbody; the completion test
        // expects that flag cleared on every Player.
        var part = EngineHost.MakePrefab(new GameObject("slither_part"));
        part.tag = "Player";
        part.AddComponent<MeshRenderer>(); part.AddComponent<Animator>(); part.AddComponent<Rigidbody>().isKinematic = true;
        // Registered under the names the scripts load them by.
        EngineHost.Register("collide_particles", new GameObject("collide_particles"));
        EngineHost.Register("perfect_touch_ps", EngineHost.MakePrefab(new GameObject("ps")).AddComponent<ParticleSystem>());

        // The snake stays inactive until Slither has its tail size and part prefab and the
        // controller is attached, so their start-up sees a configured snake; the camera rig
        // follows it.
        var snake = new GameObject("Sphere") { tag = "Player" };
        snake.SetActive(false);
        snake.AddComponent<BoxCollider>().isTrigger = true;
        snake.AddComponent<Rigidbody>().isKinematic = true;
        var slither = snake.AddComponent<Slither>();
        slither.tail_size = tail;
        slither.slither_part = part;
        snake.AddComponent<snake_controller_level>();
        rig.target = snake.transform;
        snake.SetActive(true);
        return snake;
    }

    /// <summary>
    /// A trigger box at a world position with the given tag, optionally parented.
    /// </summary>
    static GameObject Sensor(string name, Vector3 at, string tag = "Untagged", Transform parent = null)
    {
        var g = Obj(name, parent, typeof(BoxCollider));
        g.tag = tag;
        g.GetComponent<BoxCollider>().isTrigger = true;
        g.transform.position = at;
        return g;
    }
    /// <summary>
    /// An edible ball: a trigger tagged ref_collider under a collider_ref holder, whose Animator
    /// gets the eaten trigger that the first level test reads from the parent.
    /// </summary>
    static GameObject Ball(Vector3 at)
    {
        var holder = Obj("collider_ref", null, typeof(Animator));
        holder.transform.position = at;
        return Sensor("ball", at, "ref_collider", holder.transform);
    }
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static System.Collections.Generic.List<string> Anim(string name) => GameObject.Find(name).GetComponent<Animator>().triggers;
    static void Tap(GameObject snake) => snake.GetComponent<snake_controller_level>().ToggleMovingDirection();
    /// <summary>
    /// The condition is checked before each frame, so one that is already true runs no frame; after
    /// max seconds the loop just stops without failing, and the asserts that follow catch a
    /// timeout.
    /// </summary>
    static void RunUntil(System.Func<bool> done, float max = 5) { for (float t = 0; t < max && !done(); t += dt) EngineHost.Frame(dt); }

    [Fact]
    public void A_level_is_played_by_taps_eats_balls_loses_tail_on_a_wall_until_a_tap_and_completes()
    {
        // Both first-play keys are 1 here; the tutorial test leaves first_play unset and gets the
        // tutorial pause instead.
        PlayerPrefs.SetInt("first_play", 1);
        PlayerPrefs.SetInt("first_p", 1);
        LevelManager.CurruntLevel = 1;
        var snake = Level(4);
        var slither = snake.GetComponent<Slither>();
        var mover = Obj("mover", null, typeof(Image), typeof(Button));
        mover.tag = "mover";
        mover.GetComponent<Button>().onClick.AddListener(snake.GetComponent<snake_controller_level>().ToggleMovingDirection);
        var ball = Ball(new Vector3(0, 0, 6));

        // For the first second the snake stays at the origin, and snake_count shows the tail of 4
        // plus the head.
        EngineHost.RunFor(1, dt);
        Assert.Equal(Vector3.zero, snake.transform.position);
        Assert.Equal("5", TextOf("snake_count"));

        // Eating the ball at z 6 grows the tail to 5, shows 6, plays the holder's animation and
        // adds 1 to level1amount.
        RunUntil(() => TextOf("score") == "1");
        Assert.Equal(5, slither.tail_parts.Count);
        Assert.Equal("6", TextOf("snake_count"));
        Assert.Equal(new[] { "play" }, ball.transform.parent.GetComponent<Animator>().triggers);
        Assert.Equal(1, PlayerPrefs.GetInt("level1amount"));

        mover.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(90, snake.transform.eulerAngles.y, 3);
        // After the turn to +x, a wall tagged rr stands 1.2 ahead; the loop records the first tail
        // part's position each frame until a part is lost.
        Sensor("wall", snake.transform.position + new Vector3(1.2f, 0, 0), "rr");
        Vector3 first = default;
        RunUntil(() => { if (slither.tail_parts.Count < 5) return true; first = slither.tail_parts[0].transform.position; return false; });
        // At speed 0.6, one frame's step is 3.12 × 10 × 0.6 / 60 = 0.312, so the head is expected
        // that far past the first part's last recorded x.
        Assert.Equal(first.x + 3.12f * 10 * 0.6f * dt, snake.transform.position.x, 4);
        Assert.Equal("5", TextOf("snake_count"));
        Assert.False(GameObject.Find("MultipurposeCameraRig").GetComponent<follow_player>().allow);
        Assert.NotNull(GameObject.Find("collide_particles(Clone)"));
        // Against the wall the tail keeps shrinking; snake_speed stays 0.6 until a tap, which sets
        // it to 1.25 and turns the snake back to 0 degrees.
        RunUntil(() => slither.tail_parts.Count < 4);
        Assert.Equal(0.6f, snake_controller_level.snake_speed);
        mover.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1.25f, snake_controller_level.snake_speed);
        Assert.Equal(0, snake.transform.eulerAngles.y, 3);
        var end = Sensor("end", snake.transform.position + new Vector3(0, 0, 1), "gameover");
        // A gameover-tagged sensor one unit ahead completes the level, which stops time.
        RunUntil(() => Time.timeScale == 0);

        // On completion the canvas plays; the score and 100% are shown; level1mode is 100; the
        // level1 length, over 3, is shown as both current and best; Level 1 is saved; Win plays
        // and the controller is disabled. The end sensor is gone one frame later.
        Assert.Equal(new[] { "play" }, Anim("Level_Complete_Canvas"));
        Assert.Equal("1", TextOf("score_count"));
        Assert.Equal("100%", TextOf("clear_percentage"));
        Assert.Equal(100, PlayerPrefs.GetInt("level1mode"));
        Assert.True(PlayerPrefs.GetInt("level1") > 3);
        Assert.Equal(PlayerPrefs.GetInt("level1").ToString(), TextOf("slither_length_count"));
        Assert.Equal(TextOf("slither_length_count"), TextOf("best_slither_length_count"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Contains("Win", GameObject.Find("AudioManager").GetComponent<AudioSource>().played);
        Assert.False(snake.GetComponent<snake_controller_level>().enabled);
        EngineHost.Frame(dt);
        Assert.True(end == null);
    }

    [Fact]
    public void Snake_waits_a_second_then_runs_at_the_speed_formula_and_taps_turn_it()
    {
        var snake = Level(2, 2f);
        var music = Add<ParticleSystem>("music_ps");
        EngineHost.RunFor(1, dt);
        Assert.Equal(Vector3.zero, snake.transform.position);
        float z = snake.transform.position.z;
        EngineHost.Frame(dt);
        // Once moving at varied speed 2, one frame is 3.12 × 10 × 2 / 60 = 1.04 along z.
        Assert.Equal(3.12f * 10 * 2 * dt, snake.transform.position.z - z, 4);
        EngineHost.RunFor(1, dt);
        // pause_status holds the snake still for a frame.
        snake_controller_level.pause_status = true;
        z = snake.transform.position.z;
        EngineHost.Frame(dt);
        Assert.Equal(z, snake.transform.position.z);
        snake_controller_level.pause_status = false;
        EngineHost.Frame(dt);
        // After another second and the pause, the expected step uses 6 in place of 10: 3.12 × 6 ×
        // 2 / 60 = 0.624.
        Assert.Equal(3.12f * 6 * 2 * dt, snake.transform.position.z - z, 4);

        var points = snake.GetComponent<Slither>().points;
        int n = points.Count;
        // A tap while time is stopped restarts time, appends the head position to Slither.points
        // as a corner, starts music_ps and turns the snake to 90 degrees; a second tap turns it
        // back to 0.
        Time.timeScale = 0;
        Tap(snake);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(n + 1, points.Count);
        Assert.Equal(snake.transform.position, points[n]);
        Assert.True(music.isPlaying);
        Assert.Equal(90, snake.transform.eulerAngles.y, 3);
        Tap(snake);
        Assert.Equal(0, snake.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void Sensors_record_the_percentage_swap_materials_drop_the_tail_and_run_the_game_complete_sequence()
    {
        var snake = Level(3);
        // model1 starts at zero scale so its return to one after two frames shows, and each listed
        // canvas starts disabled so the completion sequence's enabling can be seen.
        comman_script_level.obj_counter = 3;
        var model = Obj("model1");
        model.transform.localScale = Vector3.zero;
        foreach (var n in new[] { "20per", "60per", "Game_Complete_Canvas", "title1", "left1", "right1", "thanks_txt", "more_levels_on_way_txt", "Home1" })
            Obj(n, null, typeof(Animator), typeof(Canvas)).GetComponent<Canvas>().enabled = false;
        // The sensors lie on the straight path at z 3, 6, 9, 12, 20 and 24, so the snake crosses
        // them in that order.
        Sensor("percentage_sensor_40", new Vector3(0, 0, 3));
        Sensor("percentage_sensor_20", new Vector3(0, 0, 6));
        Sensor("60_per_sensor", new Vector3(0, 0, 9));
        var middle = Sensor("middle", new Vector3(0, 0, 12), "middle_block");
        middle.AddComponent<MeshRenderer>().material = new Material { name = "path" };
        Sensor("gravity_enabler", new Vector3(0, 0, 20));
        Sensor("complete", new Vector3(0, 0, 24), "gamecomplete");

        EngineHost.Frames(2, dt);
        Assert.Equal(Vector3.one, model.transform.localScale);
        Assert.Equal("cube_zoom", Anim("20per")[0]);
        // Past z 12, the 40 sensor has stored level1mode 40, the 20 sensor has shown 20%, 60per
        // has got cube_zoom, and the middle block turns red while the snake is on it.
        RunUntil(() => snake.transform.position.z > 12);
        Assert.Equal(40, PlayerPrefs.GetInt("level1mode"));
        Assert.Equal("20%", TextOf("clear_percentage"));
        Assert.Equal(new[] { "cube_zoom" }, Anim("60per"));
        // StartsWith is used because an instanced material's name carries a suffix.
        Assert.StartsWith("red_emmisive", middle.GetComponent<Renderer>().material.name);
        RunUntil(() => snake.transform.position.z > 14);
        Assert.StartsWith("path", middle.GetComponent<Renderer>().material.name);

        // At gamecomplete every Player body drops as non-kinematic, the controller stops and
        // game_complete plays; after 5.1 s each end text and Home1 has one play trigger.
        RunUntil(() => GameObject.Find("Game_Complete_Canvas").GetComponent<Canvas>().enabled);
        Assert.All(GameObject.FindGameObjectsWithTag("Player"), p => Assert.False(p.GetComponent<Rigidbody>().isKinematic));
        Assert.False(snake.GetComponent<snake_controller_level>().enabled);
        Assert.Contains("game_complete", GameObject.Find("AudioManager").GetComponent<AudioSource>().played);
        EngineHost.RunFor(5.1f, dt);
        foreach (var n in new[] { "title1", "left1", "right1", "thanks_txt", "more_levels_on_way_txt", "Home1" })
            Assert.Equal(new[] { "play" }, Anim(n));
    }

    [Fact]
    public void Tail_follows_the_turns_of_the_head_and_grows_behind_its_last_part()
    {
        var snake = Level(10);
        var slither = snake.GetComponent<Slither>();
        // After 1.2 s the snake is moving; one tap turns it, and the head position at that moment
        // is the corner.
        EngineHost.RunFor(1.2f, dt);
        Tap(snake);
        Vector3 corner = snake.transform.position;
        EngineHost.Frames(3, dt);
        Transform leader = snake.transform;
        // Each tail part must lie on one of the two legs through the corner, keep vertex_distance
        // from its leader when both share an axis, and follow the head or the previous part in
        // order.
        foreach (var part in slither.tail_parts)
        {
            Vector3 p = part.transform.position;
            Assert.True(System.Math.Abs(p.x - corner.x) < 1e-3 || System.Math.Abs(p.z - corner.z) < 1e-3);
            if (part.leader.position.z == p.z || part.leader.position.x == p.x)
                Assert.Equal(slither.vertex_distance, Vector3.Distance(p, part.leader.position), 3);
            Assert.Same(leader, part.leader);
            leader = part.transform;
        }
        Vector3 last = slither.tail_parts[9].transform.position;
        // Adding 2 parts to 10 gives count text 13 (12 parts plus the head) and moves isLast to
        // index 11; the first new part sits vertex_distance behind the old last part along −z.
        slither.AddTail(2);
        Assert.Equal("13", TextOf("snake_count"));
        Assert.True(slither.tail_parts[11].isLast && !slither.tail_parts[9].isLast);
        Assert.Equal(last - new Vector3(0, 0, slither.vertex_distance), slither.tail_parts[10].transform.position);
    }

    [Fact]
    public void Detector_exits_reveal_path_pieces_from_index_two_with_piano_pairs_and_clock_triggers()
    {
        var snake = Level(2);
        var path = Obj("path1");
        var pairs = Obj("piano_pairs");
        // 31 hidden path pieces and 31 hidden piano pairs, so indices up to 30 exist.
        for (int k = 0; k < 31; k++) { Obj("piece", path.transform).SetActive(false); Obj("pair", pairs.transform).SetActive(false); }
        foreach (var n in new[] { "b2", "digital_timer", "20%_black_support" }) Obj(n, null, typeof(Animator));
        var gen = Add<path_generator>("path_generator");
        gen.piamo_level = true;
        var detector = Sensor("detector", new Vector3(0, 0, 3), "detector");
        // Leaving the detector reveals path piece 2 only, with no pair, and removes the detector's
        // BoxCollider.
        RunUntil(() => snake.transform.position.z > 5);
        Assert.True(path.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(path.transform.GetChild(3).gameObject.activeSelf || pairs.transform.GetChild(2).gameObject.activeSelf);
        Assert.Null(detector.GetComponent<BoxCollider>());

        // The first generate_path call shows piece 3 and pair 2 and zooms b2; after two more calls
        // pair 3 is on but pair 4 is not, so pairs do not advance one per call.
        gen.generate_path();
        Assert.True(path.transform.GetChild(3).gameObject.activeSelf && pairs.transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal(new[] { "zoom" }, Anim("b2"));
        gen.generate_path();
        gen.generate_path();
        Assert.True(pairs.transform.GetChild(3).gameObject.activeSelf);
        Assert.False(pairs.transform.GetChild(4).gameObject.activeSelf);

        // On a clock level starting at i 30, two calls leave piece 30 shown and zoom digital_timer
        // once.
        gen.piamo_level = false;
        gen.clock_level = true;
        gen.i = 30;
        gen.generate_path();
        gen.generate_path();
        Assert.True(path.transform.GetChild(30).gameObject.activeSelf);
        Assert.Equal(new[] { "zoom" }, Anim("digital_timer"));
    }

    /// <summary>
    /// A block stub: the given number of MeshRenderer children first, from index 0, then a pos
    /// child one unit ahead along local z as the last child.
    /// </summary>
    static GameObject Piece(string name, int meshes)
    {
        var g = new GameObject(name);
        for (int k = 0; k < meshes; k++) Obj("mesh", g.transform, typeof(MeshRenderer));
        Obj("pos", g.transform).transform.localPosition = new Vector3(0, 0, 1);
        return g;
    }

    [Fact]
    public void Call_lays_the_next_piece_at_the_next_step_turned_by_toggle_and_themed()
    {
        // Seed 1 fixes the random choices, and the steps "4" then "6" give the lengths of the next
        // two blocks.
        Random.InitState(1);
        Level(1, 0, "4", "6");
        var comman = Object.FindObjectOfType<comman_script_level>();
        comman.the_evil_level = true;
        // Prefabs the blocks spawn, registered under the names they load: the ball holder, the
        // main block and four corner blocks.
        var ball = new GameObject("collider_ref");
        Obj("ball", ball.transform);
        EngineHost.Register("collider_ref", ball);
        EngineHost.Register("main_block_ref", Piece("main_block_ref", 1));
        foreach (var n in new[] { "l", "r", "rr", "ll" }) EngineHost.Register("white_main_block_" + n, Piece(n, 2));
        var block = Piece("main_block", 1).AddComponent<block_ref_level>();
        Piece("l", 1).AddComponent<white_block_ref_level>();
        Piece("r", 1).AddComponent<white_block_ref1_level>();
        Piece("rr", 2).AddComponent<white_block_rr_level>();
        Piece("ll", 2).AddComponent<white_block_ll_level>();
        EngineHost.Frame(dt);
        Assert.Equal(10, block.transform.localScale.z);

        // The first call is expected to lay a main block at (3, 0, 7), turned 90 degrees, length 4
        // and red for the evil level; a ball at (0, 0, 5.5); and an l corner at (1.5, 0, 8.5); and
        // to set toggle.
        block.call();
        EngineHost.Frame(dt);
        var next = GameObject.Find("main_block_ref(Clone)");
        Assert.Equal(new Vector3(3, 0, 7), next.transform.position);
        Assert.Equal(90, next.transform.eulerAngles.y, 3);
        Assert.Equal(4, next.transform.localScale.z);
        Assert.StartsWith("red_emmisive", next.transform.GetChild(0).GetComponent<Renderer>().material.name);
        Assert.Equal(new Vector3(0, 0, 5.5f), GameObject.Find("collider_ref(Clone)").transform.position);
        var left = GameObject.Find("l(Clone)");
        Assert.Equal(new Vector3(1.5f, 0, 8.5f), left.transform.position);
        Assert.StartsWith("path_left_right", left.transform.GetChild(0).GetComponent<Renderer>().material.name);
        Assert.Equal(1, white_block_rr_level.starting_count);
        Assert.True(block_ref_level.toggle);

        // The second call, from the new block, goes back to 0 degrees at (4, 0, 10) with length 6
        // and step_count 2.
        next.GetComponent<block_ref_level>().call();
        EngineHost.Frame(dt);
        var third = GameObject.FindObjectsOfType<block_ref_level>()[0].gameObject;
        Assert.True(new Vector3(4, 0, 10) == third.transform.position);
        Assert.Equal(0, third.transform.eulerAngles.y, 3);
        Assert.Equal(6, third.transform.localScale.z);
        Assert.Equal(2, comman_script_level.step_count);
        // Toggle_true, sent as a message, keeps toggle true.
        third.SendMessage("Toggle_true");
        Assert.True(block_ref_level.toggle);
        // With both steps used, a third call only sets obj_counter to 3, and the newest main block
        // is still the first one found.
        third.GetComponent<block_ref_level>().call();
        EngineHost.Frame(dt);
        Assert.Equal(3, comman_script_level.obj_counter);
        Assert.Same(third, GameObject.FindObjectsOfType<block_ref_level>()[0].gameObject);

        comman.the_evil_level = false;                    // beach, then disco: the corner's second mesh goes
        var corners = new[] { Piece("rr", 2), Piece("ll", 2) };
        // Each corner's second mesh gets a MeshFilter so its removal shows; the rr corner is made
        // under the beach theme and the ll corner under disco.
        foreach (var c in corners) c.transform.GetChild(1).gameObject.AddComponent<MeshFilter>();
        comman.the_beach_level = true;
        corners[0].AddComponent<white_block_rr_level>();
        EngineHost.Frame(dt);
        comman.the_beach_level = false; comman.the_disco_level = true;
        corners[1].AddComponent<white_block_ll_level>();
        EngineHost.Frame(dt);
        // Under both themes, the second mesh loses its filter and its renderer is disabled, and
        // the corner joins mylist.
        foreach (var c in corners)
        {
            var mesh = c.transform.GetChild(1);
            Assert.True(mesh.GetComponent<MeshFilter>() == null && !mesh.GetComponent<MeshRenderer>().enabled);
            Assert.Contains(c, comman_script_level.mylist);
        }
    }

    [Fact]
    public void First_play_pauses_for_the_tutorial_on_its_first_balls_and_the_tutorial_canvas_freezes_time()
    {
        var snake = Level(2);
        var mover = Obj("mover", null, typeof(Image), typeof(Button));
        mover.tag = "mover";
        var events = Add<Buttons_Event>("Buttons_Event");
        var tut_mover = Obj("tut_mover", null, typeof(Button));
        tut_mover.tag = "tut_mover";
        // tut_mover starts hidden at zero scale, and its click ends the tutorial through
        // On_tutorial_done.
        tut_mover.transform.localScale = Vector3.zero;
        tut_mover.GetComponent<Button>().onClick.AddListener(events.On_tutorial_done);
        Add<wait_script>("count", Obj("wait_Canvas", null, typeof(Canvas), typeof(Animator)).transform);
        var hint = Obj("hint_score", null, typeof(Animator)).GetComponent<Animator>();
        var canvas = Obj("Tutorial_Canvas", null, typeof(Canvas));
        var tutor = canvas.AddComponent<tutorial>();
        // The ball lies on +x, reached only after the snake turns.
        Ball(new Vector3(6, 0, 0));

        // After 2 s with first_play unset, time is stopped and the snake sits at the origin;
        // closing the tutor hides its canvas, restarts time and turns the snake to 90 degrees.
        EngineHost.RunFor(2, dt);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Vector3.zero, snake.transform.position);
        tutor.close_tutor();
        Assert.False(canvas.GetComponent<Canvas>().enabled);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(90, snake.transform.eulerAngles.y, 3);

        // The first ball starts the tutorial pause: mover image hidden, is_tutorial set, paused
        // and locked, controller disabled and tut_mover shown, and ten frames leave the head where
        // it stopped.
        RunUntil(() => TextOf("score") == "1");
        Assert.False(mover.GetComponent<Image>().enabled);
        Assert.True(events.is_tutorial);
        Assert.True(snake_controller_level.pause_status && snake_controller_level.locked);
        Assert.False(snake.GetComponent<snake_controller_level>().enabled);
        Assert.Equal(Vector3.one, tut_mover.transform.localScale);
        Vector3 stopped = snake.transform.position;
        EngineHost.Frames(10, dt);
        Assert.Equal(stopped, snake.transform.position);

        // The tut_mover click hides it again, resumes and unlocks, turns the snake back to 0,
        // keeps the mover hidden and sets first_play to 0.
        tut_mover.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(Vector3.zero, tut_mover.transform.localScale);
        Assert.True(snake.GetComponent<snake_controller_level>().enabled);
        Assert.False(snake_controller_level.pause_status || snake_controller_level.locked);
        Assert.Equal(0, snake.transform.eulerAngles.y, 3);
        Assert.False(mover.GetComponent<Image>().enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("first_play"));

        // A second ball 4 ahead sets first_play to 1; this time the tut_mover click re-enables the
        // mover image, and hint_score has played twice.
        Ball(snake.transform.position + new Vector3(0, 0, 4));
        RunUntil(() => TextOf("score") == "2");
        Assert.Equal(1, PlayerPrefs.GetInt("first_play"));
        tut_mover.GetComponent<Button>().onClick.Invoke();
        Assert.True(mover.GetComponent<Image>().enabled);
        Assert.Equal(new[] { "play", "play" }, hint.triggers);
    }
}
