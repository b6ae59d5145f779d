/*
 * Plays the endless mode of the snake game in a built scene and checks scoring, track generation,
 * movement, collisions and resume. Endless lays out what the scripts look up by name and tag: the
 * object pool, the first five track pieces holding the generation scripts, and the snake, whose
 * controller it returns. Statics clears the shared static flags for the tests that call it. F
 * steps 0.02 s frames, one fixed step each, and Hit and Ball place colliders on the snake so the
 * next step enters them. The scenery generator, theme resume, followers, floor chain and path
 * destroyer are tested on their own.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class EndlessTests : SceneTest
{
    /// <summary>
    /// Makes a prefab through the host; the tag defaults to Untagged.
    /// </summary>
    internal static GameObject Prefab(string name, string tag = "Untagged")
    {
        var g = EngineHost.MakePrefab(new GameObject(name));
        g.tag = tag;
        return g;
    }
    /// <summary>
    /// The child is parented without keeping its world position, so at is its local position.
    /// Renderers get a material named after the child, so asserts can read names back.
    /// </summary>
    internal static GameObject Child(GameObject p, string name, Vector3 at, params System.Type[] types)
    {
        var g = new GameObject(name, types);
        g.transform.SetParent(p.transform, false);
        g.transform.localPosition = at;
        if (g.GetComponent<Renderer>() != null) g.GetComponent<Renderer>().material = new Material { name = name };
        return g;
    }
    // A pooled track piece: child 0 a cube (the main block's is the floor), rr/ll a child 1 for scenery, "pos" at the end.
    static GameObject Piece(string name, bool main = false, bool holder = false)
    {
        var p = Prefab(name);
        var cube = Child(p, "Cube", new Vector3(0, -0.5f, 0.5f), typeof(MeshRenderer));
        if (main) { cube.transform.localScale = new Vector3(3, 1, 1); cube.AddComponent<BoxCollider>(); }
        if (holder) Child(p, "holder", Vector3.zero, typeof(MeshRenderer));
        Child(p, "pos", Vector3.forward);
        return p;
    }
    /// <summary>
    /// Twelve colours per palette: red i / 12 marks the index and green marks the palette (0.1
    /// middle, 0.2 right and left, 0.3 rr and ll, 0.4 trees). A colour read back therefore tells
    /// where it came from.
    /// </summary>
    static Color[] Colors(float g) => Enumerable.Range(0, 12).Select(i => new Color(i / 12f, g, 0)).ToArray();
    /// <summary>
    /// Each 0.02 s frame is one whole fixed step.
    /// </summary>
    internal static void F(int frames = 1) => EngineHost.Frames(frames, 0.02f);
    internal static GameObject G(string name) => GameObject.Find(name);
    internal static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    /// <summary>
    /// The trigger names set on the named object's Animator, in order.
    /// </summary>
    internal static System.Collections.Generic.List<string> Anim(string name) => G(name).GetComponent<Animator>().triggers;

    // The endless scene: objects found by name, the pool, the first five pieces holding the generation
    // scripts, the snake "Sphere" (tag Player) and its tap button.
    internal static snake_controller Endless(int tail = 3)
    {
        foreach (var n in new[] { "score", "snake_count", "score_count_1", "best_score_count" }) Add<Text>(n).text = "0";
        Obj("GameOver_Canvas", null, typeof(Canvas), typeof(Animator)).GetComponent<Canvas>().enabled = false;
        Obj("Resume_Game_Canvas", null, typeof(Canvas));
        Add<Animator>("hint_score"); Add<Animator>("slither_length_score");
        Add<AudioSource>("bg_sound"); Add<AudioSource>("game_over_bg_sound").enabled = false;
        Add<AudioManager>("AudioManager"); Add<FBAds>("FBAds").Interstitialid = "int";
        var cam = Add<follow_player>("MultipurposeCameraRig");
        var cp = Add<color_picker>("color");
        cp.middle_colors = Colors(0.1f); cp.right_left_colors = Colors(0.2f); cp.rr_ll_colors = Colors(0.3f);
        Obj("object_collector");
        var bulk = Add<bulk_generation_blocks>("bulk");
        bulk.main_block = Piece("main_block", true);
        bulk.white_main_block_l = Piece("white_l");
        bulk.white_main_block_r = Piece("white_r");
        bulk.white_main_block_rr = Piece("white_rr", holder: true);
        bulk.white_main_block_ll = Piece("white_ll", holder: true);
        // 25 of each of the five piece kinds give a pool of 125.
        bulk.instantiate_count = 25;
        Add<object_generator>("object_generator").myobj = Enumerable.Range(0, 6).Select(i => i < 3 ? Prefab("building", "building") : Prefab("tree", "tree")).ToArray();
        Add<comman_script>("comman_script");
        // A ball row: a balls holder with an Animator and two boxes, 3 wide and 0.5 deep, at local
        // z 1.5 and 3, tagged ref_collider and loadable as collider_ref.
        var row = Prefab("collider_ref");
        var balls = Child(row, "balls", Vector3.zero, typeof(Animator));
        foreach (float z in new[] { 1.5f, 3f })
        {
            var ball = Child(balls, "ball", new Vector3(0, 0, z), typeof(BoxCollider));
            ball.tag = "ref_collider"; ball.GetComponent<BoxCollider>().size = new Vector3(3, 1, 0.5f);
        }
        EngineHost.Register("collider_ref", row);
        EngineHost.Register("perfect_touch_ps", Prefab("perfect_touch_ps").AddComponent<ParticleSystem>().gameObject);
        EngineHost.Register("collide_particles", Prefab("collide_particles"));
        // One live copy of each piece carries its generation script.
        Object.Instantiate(bulk.main_block).AddComponent<block_ref>();
        Object.Instantiate(bulk.white_main_block_l).AddComponent<white_block_ref>();
        Object.Instantiate(bulk.white_main_block_r).AddComponent<white_block_ref1>();
        Object.Instantiate(bulk.white_main_block_rr).AddComponent<white_block_rr>();
        Object.Instantiate(bulk.white_main_block_ll).AddComponent<white_block_ll>();
        var part = Prefab("tail");
        part.AddComponent<MeshRenderer>(); part.AddComponent<Animator>();
        var snake = Obj("Sphere", null, typeof(BoxCollider), typeof(Rigidbody));
        snake.tag = "Player";
        // The snake is built inactive and woken last, so its scripts start with the tail part,
        // tail size, trigger box and kinematic body already in place.
        snake.SetActive(false);
        snake.transform.position = Vector3.forward;
        snake.GetComponent<BoxCollider>().isTrigger = snake.GetComponent<Rigidbody>().isKinematic = true;
        snake.GetComponent<BoxCollider>().size = Vector3.one * 0.8f;
        var slither = snake.AddComponent<Slither>();
        slither.slither_part = part; slither.tail_size = tail;
        var sc = snake.AddComponent<snake_controller>();
        snake.AddComponent<block_collision_monitor>();
        cam.target = snake.transform;
        snake.SetActive(true);
        Add<Buttons_Event>("Buttons_Event");
        Obj("tut_mover").tag = "tut_mover";
        var mover = Obj("mover", null, typeof(Image), typeof(Button));
        mover.tag = "mover_endless";
        // The tap button toggles the snake's direction through onClick, which is what Tap invokes.
        mover.GetComponent<Button>().onClick.AddListener(sc.ToggleMovingDirection);
        return sc;
    }

    /// <summary>
    /// Static flags shared by the scripts outlive a test, so the tests that depend on them reset
    /// them first.
    /// </summary>
    internal static void Statics()
    {
        comman_script.isresumed = comman_script.user_used_reward = false;
        snake_controller.pause_status = snake_controller.collide_with_wall = snake_controller.toggle_clicked = false;
        SoundManager.music_allowed = SoundManager.fx_allowed = true;
        AppPaused.isPaused = false;
    }
    static void Tap() => G("mover").GetComponent<Button>().onClick.Invoke();
    internal static string T(string name) => G(name).GetComponent<Text>().text;
    /// <summary>
    /// The snake head's position, found by its Player tag.
    /// </summary>
    static Vector3 At => GameObject.FindGameObjectWithTag("Player").transform.position;
    // Puts a tagged box where the snake is, so the next fixed step enters it.
    internal static GameObject Hit(string tag)
    {
        var g = Obj(tag, null, typeof(BoxCollider), typeof(MeshRenderer));
        g.tag = tag;
        g.GetComponent<Renderer>().material = new Material { name = tag };
        g.transform.position = At;
        F();
        return g;
    }
    static GameObject Ball()
    {
        // The row goes 1.5 behind the head along world z, so its balls at local z 1.5 and 3 sit at
        // the head and 1.5 ahead of it; one frame lets the first ball be entered.
        var row = Object.Instantiate(Resources.Load<GameObject>("collider_ref"));
        row.transform.position = At - Vector3.forward * 1.5f;
        F();
        return row;
    }

    [Fact]
    public void Track_comes_from_the_pool_and_the_snake_runs_it_on_taps()
    {
        Statics();
        Random.InitState(3);
        // A first-play flag of 1 keeps the tutorial from starting at the first ball; the last ball
        // test sets it to 0 to start the tutorial.
        PlayerPrefs.SetInt("first_play_endless", 1);
        var snake = Endless().transform;
        F();
        var pool = G("object_collector").transform;
        // Five kinds times 25 fill the pool with 125 pieces, the last being ll number 24.
        Assert.Equal((125, "white_main_block_ll_24"), (pool.childCount, pool.GetChild(124).name));
        Assert.False(pool.Find("main_block_ref_1").gameObject.activeSelf);
        Assert.Equal(new Vector3(3, 0, 7), pool.Find("main_block_ref_0").position);
        Assert.True(snake_controller.locked);
        int block = 0;
        for (int f = 0; f < 200; f++)
        {   // tap at each corner: 3 short of the far end of the block the snake runs on
            // Block 0 is the scene's own main piece; after it the snake runs pooled pieces in
            // turn, so block b maps to main_block_ref_((b - 1) % 25).
            var main = block == 0 ? G("main_block(Clone)") : pool.Find("main_block_ref_" + (block - 1) % 25).gameObject;
            // A tap comes when 3 or less remain to the block's far end along the head's forward,
            // and only while the controller is unlocked.
            if (!snake_controller.locked && Vector3.Dot(main.transform.Find("pos").position - snake.position, snake.forward) <= 3) { Tap(); block++; }
            F();
        }
        int score = int.Parse(T("score"));
        Assert.True(score > 20 && block > 10);
        // With tail 3, the count text is the score plus 4, and the best score equals this run's
        // score.
        Assert.Equal((score, 4 + score), (PlayerPrefs.GetInt("bst_scr"), int.Parse(T("snake_count"))));
        Assert.Equal((6f, 10), (block_ref.gen_speed, comman_script.mylist.Count));
        Assert.True(snake_controller.snake_speed > 1.3f);
        // Piece 0's cube takes the middle palette's index 1 colour.
        Assert.Equal(new Color(1 / 12f, 0.1f, 0), pool.Find("main_block_ref_0/Cube").GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void Awake_takes_the_resume_state_and_pieces_pick_lengths_wrap_and_carry_scenery()
    {
        Statics();
        // The resume flags, stored speed and score are set before Endless, so its scripts read
        // them on waking: speed 1.6, score 12, and the resume canvas removed.
        comman_script.isresumed = comman_script.user_used_reward = true;
        PlayerPrefs.SetFloat("record_snake_speed", 1.6f);
        PlayerPrefs.SetInt("resume_score", 12);
        Endless();
        Assert.Equal((1.6f, "12"), (snake_controller.snake_speed, T("score")));
        Assert.Null(G("Resume_Game_Canvas"));
        F(2);
        snake_controller.pause_status = true;
        // One short of rand_dest and on the last of 25 refs: call() is expected to wrap both
        // counters to 0 and set max to 3 and count to 3.
        comman_script.count_for_short_path = comman_script.rand_dest - 1;
        comman_script.main_block_ref_count = 24;
        Find<block_ref>().call();
        Assert.Equal((3, 3f, 0, 0), (block_ref.max, block_ref.count, comman_script.count_for_short_path, comman_script.main_block_ref_count));
        Assert.InRange(comman_script.short_path_counter, 1, 2);
        F();
        Assert.Equal(new Vector3(1, 1, 3), G("main_block_ref_24").transform.localScale);
        Assert.Equal(3, Find<white_block_rr>().transform.localScale.z);
        // A near-zero timer: one frame later max rises to 5, and after 180 more frames (3.6 s) it
        // is 15, with the timer back between 8 and 17.
        block_ref.time = 0.01f;
        F();
        Assert.Equal(5, block_ref.max);
        F(180);
        Assert.Equal(15, block_ref.max);
        Assert.InRange(block_ref.time, 8f, 17f);
        white_block_rr.starting_count = 3;   // from the fourth on, rr pieces get scenery, dropped within 15 of another
        block_ref.count = 9;
        var first = Find<white_block_rr>();
        first.regenerate();
        F();
        Assert.Equal(1, first.transform.GetChild(1).childCount);
        var next = Find<white_block_rr>();
        next.regenerate();
        F();
        Assert.Equal(0, next.transform.GetChild(1).childCount);
    }

    [Fact]
    public void Snake_moves_after_fixed_steps_and_walls_and_blocks_cost_tail()
    {
        Statics();
        // Tail 6, and 55 frames (1.1 s) so the run is under way.
        var sc = Endless(6);
        var snake = sc.transform;
        F(55);
        float z = snake.position.z;
        // A 0.01 s frame is half a fixed step, so the head has not moved yet.
        EngineHost.Frame(0.01f);
        Assert.Equal(z, snake.position.z);
        EngineHost.Frame(0.01f);
        Assert.Equal(z + 3.12f * 0.02f * 10 * snake_controller.snake_speed, snake.position.z, 4);  // the whole fixed step, both frames
        float speed = snake_controller.snake_speed;
        // The rr wall slows the snake to 0.6, stops the camera follow and spawns the collision
        // particles; the tail count drops one frame later.
        var wall = Hit("rr");
        Assert.Equal((0.6f, "6", false), (snake_controller.snake_speed, T("snake_count"), Find<follow_player>().allow));
        Assert.NotNull(G("collide_particles(Clone)"));
        F();
        Assert.Equal("5", T("snake_count"));
        // A tap restores the speed and the camera follow and turns the head to 90 on y.
        Tap();
        Assert.Equal((speed, true), (snake_controller.snake_speed, Find<follow_player>().allow));
        Assert.Equal(90, snake.eulerAngles.y, 3);
        wall.transform.position = Vector3.up * 50;
        snake_controller.pause_status = true;
        var slither = sc.GetComponent<Slither>();
        // While paused, each side-block hit takes one part off the tail, from 4 parts down to 0,
        // and the part at the end gets the small trigger.
        for (int i = 0; i < 4; i++)
        {
            var last = slither.tail_parts.Last();
            Hit(i % 2 == 0 ? "left_block" : "right_block");
            Assert.Equal((3 - i, "small"), (slither.tail_parts.Count, last.GetComponent<Animator>().triggers[0]));
        }
        Assert.Equal(3, Anim("slither_length_score").Count);
        // A bare head grows back part by part on two rows of two balls, and the parts follow it round a turn.
        PlayerPrefs.SetInt("first_play_endless", 1);
        // Two rows hold four balls: the snake runs 10 frames unpaused, turns on a tap, then runs
        // 10 more.
        Ball(); Ball();
        snake_controller.pause_status = false;
        F(10); Tap(); F(10);
        snake_controller.pause_status = true;
        Assert.Equal(("5", 4), (T("snake_count"), slither.tail_parts.Count));
        // Part i sits 0.2 (i + 1) behind the head along world z, within 0.01.
        Assert.All(slither.tail_parts.Select((t, i) => (t.transform.position - snake.position + Vector3.forward * 0.2f * (i + 1)).magnitude), d => Assert.True(d < 0.01f));
        Assert.Equal(1, PlayerPrefs.GetInt("slither_length1"));
        // A middle block turns red on contact, and a detector is then entered with the camera
        // follow switched off.
        var mid = Hit("middle_block");
        Assert.Equal("red_emmisive", mid.GetComponent<Renderer>().sharedMaterial.name);
        var det = Hit("detector");
        Find<follow_player>().allow = false;
        mid.transform.position = det.transform.position = Vector3.up * 50;
        F();
        // Once both are moved away, the block shows its own instanced material again, the detector
        // has lost its collider and the camera follows again.
        Assert.Equal("middle_block (Instance)", mid.GetComponent<Renderer>().sharedMaterial.name);
        Assert.True(det.GetComponent<BoxCollider>() == null && Find<follow_player>().allow);
        // Six below the floor ends the run: the game-over canvas shows and time stops.
        snake.position = Vector3.down * 6;
        F();
        Assert.True(G("GameOver_Canvas").GetComponent<Canvas>().enabled);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Balls_score_keep_the_best_grow_the_tail_and_start_hints_then_the_tutorial()
    {
        Statics();
        // The best score starts at 2, so four balls raise it to 4.
        PlayerPrefs.SetInt("first_play_endless", 1);
        PlayerPrefs.SetInt("bst_scr", 2);
        var sc = Endless();
        F(25);
        GameObject row = null;
        for (int i = 0; i < 4; i++) row = Ball();
        // Four balls give score 4, best 4 and count 8, three hint triggers, and a first-play
        // counter of 1.
        Assert.Equal(("4", 4, "8"), (T("score"), PlayerPrefs.GetInt("bst_scr"), T("snake_count")));
        Assert.Equal(3, Anim("hint_score").Count);
        Assert.Equal(1, PlayerPrefs.GetInt("first_play_sc_counter"));
        // For the first ball of the last row, its holder plays, its box is off, and 50 frames (1
        // s) later it is gone.
        var ball = row.transform.GetChild(0).GetChild(0);
        Assert.Equal("play", ball.parent.GetComponent<Animator>().triggers[0]);
        Assert.False(ball.GetComponent<BoxCollider>().enabled);
        F(50);
        Assert.True(ball == null);
        // With the first-play flag at 0, the next ball starts the tutorial: the tap button's image
        // and the controller are off, the controller is locked and the tutorial mover is scaled to
        // 1.
        PlayerPrefs.SetInt("first_play_endless", 0);
        Ball();
        Assert.False(G("mover").GetComponent<Image>().enabled || sc.enabled);
        Assert.True(Find<Buttons_Event>().is_tutorial && snake_controller.locked);
        Assert.Equal(Vector3.one, G("tut_mover").transform.localScale);
        Assert.Equal(1, Find<comman_script>().first_play_counter);
    }

    [Fact]
    public void Object_generator_places_scenery_on_every_fourth_call_by_kind_and_angle()
    {
        var gen = Add<object_generator>("object_generator");
        Add<color_picker>("color").tree_color = Colors(0.4f);
        // Sets the record to (10, 0, 20) with the given yaw, makes three calls expecting no copy,
        // and returns the copy made by the fourth call, or null.
        GameObject Fourth(GameObject kind, float angle)
        {
            gen.myobj = new[] { kind };
            object_generator.block_pos_record = new Vector3(10, 0, 20);
            object_generator.block_euler_angles = new Vector3(0, angle, 0);
            for (int i = 0; i < 3; i++) gen.generate_random_obj();
            Assert.Null(G(kind.name + "(Clone)"));
            gen.generate_random_obj();
            F();
            return G(kind.name + "(Clone)");
        }
        var tree = Prefab("tree");
        tree.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
        // The count is zeroed so that each group of four calls lines up with the fourth.
        object_generator.count = 0;
        var t = Fourth(tree, 0);
        // At yaw 0, the tree lands 80 along x from the record and 36.5 below it, and its second
        // material takes the tree palette's green of 0.4.
        Assert.Equal(new Vector3(90, -36.5f, 20), t.transform.position);
        Assert.Equal(0.4f, t.GetComponent<Renderer>().materials[1].color.g);
        // A house lands 20 to 49 along x from the record, while a shop at yaw 90 gives no copy.
        Assert.InRange(Fourth(Prefab("house"), 0).transform.position.x, 30, 59);
        Assert.Null(Fourth(Prefab("shop"), 90));
    }

    [Fact]
    public void Resume_replays_the_theme_and_head_and_hides_the_intro()
    {
        Statics();
        (color_picker, Transform, GameObject, Animator) Make(int color, int head_no)
        {
            // Stores the colour and head choices, then builds a head with 12 hidden options, a
            // status checker with an intro and an animated object, and a colour picker, and steps
            // one frame.
            PlayerPrefs.SetInt("color", color);
            PlayerPrefs.SetInt("slither_head", head_no);
            var head = Obj("head");
            for (int i = 0; i < 12; i++) Obj("h" + i, head.transform).SetActive(false);
            head.AddComponent<slither_head_selector>();
            var check = Add<check_game_status>("check");
            check.objs_to_chck = new[] { Obj("intro") };
            check.animated_objs = new[] { Obj("anim", null, typeof(Animator)) };
            var cp = Add<color_picker>("color");
            F();
            return (cp, head.transform, check.objs_to_chck[0], check.animated_objs[0].GetComponent<Animator>());
        }
        // Not resumed: the colour and head prefs go back to 0 and the picker index is 0, yet head
        // option 11 shows, and the intro and animator stay on.
        var (c, h, s, a) = Make(11, 11);
        Assert.Equal((0, 0, 0), (c.i, PlayerPrefs.GetInt("color"), PlayerPrefs.GetInt("slither_head")));
        Assert.True(h.GetChild(11).gameObject.activeSelf && s.activeSelf && a.enabled);
        comman_script.isresumed = true;
        (c, h, s, a) = Make(3, 4);
        // Resumed with 3 and 4: the prefs are kept, the picker index is 2, head option 3 shows and
        // the head moves to z 6.45, while the intro is hidden and the animator is off.
        Assert.Equal((2, 3, 4), (c.i, PlayerPrefs.GetInt("color"), PlayerPrefs.GetInt("slither_head")));
        Assert.True(h.GetChild(3).gameObject.activeSelf);
        Assert.Equal(6.45f, h.position.z);
        Assert.False(s.activeSelf || a.enabled);
    }

    [Fact]
    public void Followers_track_the_player_the_floor_chains_and_the_path_destroyer_spares_the_player()
    {
        // A kinematic player at (5, 0, 20): a distance object 5 behind it leaves hold off, and 25
        // behind turns it on.
        var player = Obj("Sphere", null, typeof(BoxCollider), typeof(Rigidbody));
        player.tag = "Player";
        player.GetComponent<Rigidbody>().isKinematic = true;
        player.transform.position = new Vector3(5, 0, 20);
        Add<distance_calculator>("distance").transform.position = new Vector3(5, 0, 15);
        Add<pos_follower>("pos_follower").pos = player;
        Add<follow_snake>("follow_snake");
        F();
        Assert.False(comman_script.hold);
        Assert.Equal((new Vector3(5, 8.46f, 8.46f), new Vector3(5, 0, 19)), (G("pos_follower").transform.position, G("follow_snake").transform.position));
        player.transform.position = new Vector3(5, 0, 40);
        F();
        Assert.True(comman_script.hold);

        var floor = Prefab("floor_ref");
        Child(floor, "pos", Vector3.forward);
        EngineHost.Register("floor_ref", floor);
        var first = Object.Instantiate(floor).AddComponent<floor_ref>();
        // The static toggle and delta time are set by hand; one update and a regenerate then chain
        // a new floor piece at (1.5, 0, 0) turned 90, and 55 frames later the first piece is gone.
        block_ref.toggle = false;
        block_ref.deltatime = 0.5f;
        first.Update2();
        first.regenerate();
        var next = Object.FindObjectsOfType<floor_ref>().Single(f => f != first);
        Assert.Equal(new Vector3(1.5f, 0, 0), next.transform.position);
        Assert.Equal(90, next.transform.eulerAngles.y, 3);
        F(55);
        Assert.True(first == null && next != null);

        // A kinematic trigger destroyer at the origin touches a piece whose child Cube has a box,
        // a lone ball and the player: the whole piece and the ball go, and the player stays.
        var destroyer = Obj("destroyer", null, typeof(BoxCollider), typeof(Rigidbody), typeof(path_destroyer));
        destroyer.GetComponent<BoxCollider>().isTrigger = destroyer.GetComponent<Rigidbody>().isKinematic = true;
        var piece = Obj("piece");
        Obj("Cube", piece.transform, typeof(BoxCollider));
        Obj("ball", null, typeof(BoxCollider));
        player.transform.position = Vector3.zero;
        F();
        Assert.True(piece == null && G("ball") == null && player != null);
    }
}
