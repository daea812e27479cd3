using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The Game scene, played from the menu.</summary>
public class GameTests
{
    static Vector3 PlayerAt => Scenes.Player.transform.position;

    /// <summary>Puts the player onto a ghost, as if he walked into it.</summary>
    static string Touch(Host host, int ghost)
    {
        Scenes.Player.transform.position = Scenes.Ghosts[ghost].transform.position;
        return host.Do("wait 0.02");
    }

    [Fact]
    public void Countdown_ticks_3_2_1_GO_holding_the_game_then_shows_level_1_and_no_points()
    {
        var host = Play.Start();
        var report = host.Do("click Play");
        Assert.Contains("Timer \"3\"", report);
        Assert.Contains("sounds: Click, Tick\n", report);
        Assert.Contains("Timer \"2\"", report = host.Do("hold W 1"));
        Assert.Contains("sounds: Tick\n", report);
        Assert.Contains("player: (0.07, 1.83, 23.42)", report);
        Assert.DoesNotContain("PauseScreen", host.Do("press Escape"));
        Assert.Contains("Timer \"1\"", host.Do("wait 1"));
        Assert.False(Play.Component<GameSetup>("GameManager").enabled);
        Assert.Contains("Timer \"GO\"", report = host.Do("wait 1"));
        Assert.Contains("sounds: Ambience, StartTick\n", report);
        report = host.Do("wait 1");
        Assert.Contains("scene: Game\ntexts: LevelText \"Level: 1\" | PointsText \"Points: 0\"\n", report);
    }

    [Fact]
    public void WASD_move_the_player_along_his_facing_and_two_keys_no_faster_than_one()
    {
        var host = Play.Game();
        host.Do("mouse 45 0");
        var from = PlayerAt;
        host.Do("hold W 1");
        Assert.InRange(PlayerAt.x - from.x, 4.7f, 5.1f);
        Assert.Equal(from.z, PlayerAt.z, 2);
        from = PlayerAt;
        host.Do("hold A+W 1");
        Assert.InRange((PlayerAt - from).magnitude, 4.7f, 5.2f);
    }

    [Fact]
    public void Mouse_turns_the_player_and_tilts_the_camera_within_90_degrees()
    {
        var host = Play.Game();
        var report = host.Do("mouse 10 0");
        Assert.Contains("facing 20, looking 0", report);
        Assert.Contains("cursor: Locked", report);
        Assert.Contains("looking -90", host.Do("mouse 0 100"));
        Assert.Contains("looking -40", host.Do("mouse 0 -25"));
    }

    [Fact]
    public void Ghosts_leave_the_house_at_1_5_then_2_6_and_11_seconds_apart()
    {
        var host = Play.Start();
        host.Do("click Play");
        host.Do("wait 3");
        var spawn = GameObject.Find("SpawnLocation").transform.position;
        var waits = new[] { "1.4", "1.8", "5.8", "10.8" };
        for (int i = 0; i < 4; i++)
        {
            host.Do("wait " + waits[i]);
            Assert.False(Scenes.Ghosts[i].activeSelf);
            Assert.NotNull(GameObject.Find("Fake" + Scenes.Ghosts[i].name));
            host.Do("wait 0.2");
            Assert.True(Scenes.Ghosts[i].activeSelf);
            Assert.InRange(Vector3.Distance(spawn, Scenes.Ghosts[i].transform.position), 0, 0.8f);
            Assert.Null(GameObject.Find("Fake" + Scenes.Ghosts[i].name));
        }
    }

    [Fact]
    public void Ghosts_patrol_apart_chase_a_player_ahead_flee_under_a_super_pellet_and_keep_to_30()
    {
        var host = Play.Game();
        host.Do("wait 21");
        var agents = Scenes.Ghosts.Select(g => g.GetComponent<NavMeshAgent>()).ToArray();
        int shared = 0;
        host.Run(1500, () =>
        {
            shared = agents.Select(a => a.destination).Distinct().Count() < 4 ? shared + 1 : 0;
            Assert.InRange(shared, 0, 1);
        });
        Assert.Empty(Engine.errors);
        var blinky = Scenes.Ghosts[0].transform;
        Scenes.Player.transform.position = blinky.position + blinky.forward * 6;
        host.Do("wait 0.1");
        Assert.Equal(PlayerAt, agents[0].destination);
        Play.Component<SuperPelletManager>("GameManager").CanKillGhosts = true;
        host.Do("wait 0.1");
        Assert.Equal(-PlayerAt, agents[0].destination);
        agents[0].speed = 40;
        host.Do("wait 0.02");
        Assert.Equal(30, agents[0].speed);
    }

    [Fact]
    public void Walking_into_a_pellet_eats_it_for_10_points()
    {
        var report = Play.Game().Do("hold W 0.6");
        Assert.Contains("Points: 10\"", report);
        Assert.Contains("sounds: Waka", report);
        Assert.Contains("pellets: 2,", report);
    }

    [Fact]
    public void A_super_pellet_gives_50_and_the_siren_and_scares_the_ghosts_white_at_7_until_10_seconds()
    {
        var host = Play.Game();
        var report = host.Do("hold S 0.7");
        Assert.Contains("Points: 50\"", report);
        Assert.Contains("PowerPelletSiren", report);
        Assert.Contains("super pellets: 3,", report);
        Assert.Matches("Blinky \\(.*\\) scared \\|", host.Do("wait 2"));
        Assert.Matches("Blinky \\(.*\\) white \\|", host.Do("wait 5.2"));
        Scenes.Player.transform.position = GameObject.Find("SuperPellet (1)").transform.position;
        var again = host.Do("wait 0.1");
        Assert.Matches("Blinky \\(.*\\) scared \\|", again);
        Assert.DoesNotContain("white", again);
        Assert.Matches("Blinky \\([^)]*\\) \\|", host.Do("wait 10"));
    }

    [Fact]
    public void Eaten_scared_ghosts_give_200_and_come_back_from_GhostSpawn_5_seconds_apart_first_eaten_first()
    {
        var host = Play.Game();
        host.Do("hold S 0.7");
        host.Do("wait 4");
        var report = Touch(host, 0);
        Assert.Contains("Points: 250\"", report);
        Assert.Contains("sounds: GhostEat", report);
        Assert.Contains("Blinky away", report);
        Assert.Contains("Pinky away", Touch(host, 1));
        Assert.Equal(new Vector3(0, 1.83f, 0), Scenes.Ghosts[1].transform.position);
        Assert.Contains("Blinky away", host.Do("wait 4.8"));
        report = host.Do("wait 0.3");
        Assert.DoesNotContain("Blinky away", report);
        Assert.Contains("Pinky away", report);
        Assert.Contains("Pinky (", host.Do("wait 5"));
    }

    [Fact]
    public void Touching_a_ghost_costs_a_life_and_starts_the_round_again()
    {
        var host = Play.Game();
        host.Do("wait 2");
        var report = Touch(host, 0);
        Assert.Contains("sounds: Death, Tick\n", report);
        Assert.Contains("Timer \"3\"", report);
        Assert.Contains("player: (0.07, 1.83, 23.42)", report);
        Assert.Contains("lives icons: 2, pellets: 3, super pellets: 4, fake ghosts: 4,", report);
        Assert.Contains("Blinky away", report);
        Assert.Equal(new Vector3(0, -10, 0), Scenes.Ghosts[0].transform.position);
        Assert.NotNull(GameObject.Find("FakeGhosts(Clone)"));
        host.Do("wait 4.4");
        Assert.False(Scenes.Ghosts[0].activeSelf);
        host.Do("wait 0.2");
        Assert.True(Scenes.Ghosts[0].activeSelf);
    }

    [Fact]
    public void A_life_comes_once_on_each_15000_points_and_lives_stop_at_6()
    {
        var host = Play.Game();
        var lives = Play.Component<PlayerLives>("GameManager");
        Play.Component<ScoreManager>("GameManager").Points = 14990;
        Assert.Contains("lives icons: 4,", host.Do("hold W 0.6"));
        host.Do("wait 0.5");
        Assert.Equal(5, lives.Lives);
        lives.Lives = 8;
        Assert.Contains("lives icons: 5,", host.Do("wait 0.02"));
        Assert.Equal(6, lives.Lives);
    }

    static string GameOver(Host host)
    {
        host.Do("wait 5.2");
        Play.Component<PlayerLives>("GameManager").Lives = 1;
        Touch(host, 0);
        return host.Do("wait 0.02");
    }

    [Fact]
    public void The_last_life_lost_stops_the_game_with_the_score_and_its_buttons_work()
    {
        var host = Play.Start();
        host.Do("click Play256");
        var kept = GameObject.Find("256Manager");
        Play.Component<ScoreManager>("GameManager").Points = 70;
        var report = GameOver(host);
        Assert.Contains("texts: LevelText \"Level: 256\" | PointsText \"Points: 70\" | FinalScore \"Score: 70\"\nscreens: GameOverScreen\n", report);
        Assert.Contains("time scale: 0, cursor: None, sound paused: SoundManager, Ambience\n", report);
        Assert.Contains("Timer \"3\"", report = host.Do("click Restart"));
        Assert.Contains("Points: 0\"", report);
        Assert.Contains("time scale: 1,", report);
        GameOver(host);
        Assert.Contains("scene: MainMenu", host.Do("click Main Menu"));
        Assert.True(kept == null);
        host.Do("click Play");
        GameOver(host);
        host.Do("click Quit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void Eating_the_last_pellet_brings_the_next_level()
    {
        var host = Play.Game();
        host.Do("hold S 0.7");
        var report = host.Do("hold W 2.5");
        Assert.Contains("Level: 2\"", report);
        Assert.Matches("layout: Level[123]\\(Clone\\)", report);
        Assert.NotNull(GameObject.Find("Pellets(Clone)"));
        Assert.NotNull(GameObject.Find("SuperPellets(Clone)"));
        Assert.Equal(3.8f, Scenes.Ghosts[3].GetComponent<NavMeshAgent>().speed, 3);
        Scenes.Wire(Play.Component<GameManager>("GameManager"), "Level", 255);
        report = host.Do("hold S 1.6");
        Assert.Contains("Level: 256\"", report);
        Assert.Contains("layout: Level256(Clone)", report);
        Assert.Single(Engine.Objects, g => g.name == "SuperPellets(Clone)");
    }

    [Fact]
    public void Points_show_and_a_new_best_is_saved_with_one_sound_and_shown_in_the_menu_after_a_restart()
    {
        var prefs = System.IO.Path.GetTempFileName();
        var host = Play.Start(prefs: prefs);
        host.Do("click Play");
        host.Do("wait 3.1");
        var report = host.Do("hold W 1");
        Assert.Contains("PointsText \"Points: 20\"", report);
        Assert.Single(Regex.Matches(report, "HighScore"));
        Assert.Equal(20, PlayerPrefs.GetInt("highScore"));
        Assert.Contains("BestScore \"20\"", Play.Start(prefs: prefs).Report());
    }

    [Fact]
    public void Escape_pauses_and_resumes_and_the_pause_screen_buttons_work()
    {
        var host = Play.Game();
        var report = host.Do("press Escape");
        Assert.Contains("screens: PauseScreen\n", report);
        Assert.Contains("time scale: 0, cursor: None, sound paused: SoundManager, Ambience", report);
        report = host.Do("press Escape");
        Assert.Contains("screens: \n", report);
        Assert.Contains("time scale: 1, cursor: Locked\n", report);
        host.Do("press Escape");
        report = host.Do("click Resume");
        Assert.Contains("sounds: Click\n", report);
        Assert.Contains("screens: \n", report);
        Assert.Contains("time scale: 1, cursor: Locked\n", report);
        host.Do("press Escape");
        host.Do("press Escape");
        Assert.Contains("Timer \"3\"", host.Do("click Restart"));
        host.Do("wait 3.1");
        host.Do("press Escape");
        Assert.Contains("scene: MainMenu", host.Do("click Main Menu"));
        Play.Game().Do("press Escape");
        host.Do("click Quit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void A_side_tunnel_puts_the_player_at_its_teleport_point()
    {
        Play.Game().Do("hold A 1.6");
        Assert.InRange(PlayerAt.x, 5, 6);
    }

    [Fact]
    public void Every_sound_name_plays_its_clip_from_Resources()
    {
        Play.Start();
        foreach (var name in new[] { "MBC", "Eat", "PPS", "Dead", "GE", "HS", "Tic", "StartTic" }) SoundManager.PlaySound(name);
        Assert.Equal(new[] { "Click", "Waka", "PowerPelletSiren", "Death", "GhostEat", "HighScore", "Tick", "StartTick" }, AudioSource.heard);
    }

    [Fact]
    public void On_the_phone_the_joystick_moves_the_player_a_finger_right_of_the_first_fifth_turns_him_and_the_cursor_stays_free()
    {
        var host = Play.Game(mobile: true);
        var from = PlayerAt;
        host.Do("hold W 1");
        Assert.Equal(from, PlayerAt);
        host.Do("drag 200 200 200 300 1");
        Assert.InRange(PlayerAt.z - from.z, 4.7f, 5.3f);
        Assert.Contains("facing 0,", host.Do("touch 300 500 5 0 0.5"));
        Assert.Contains("facing 25,", host.Do("touch 1000 500 5 0 0.5"));
        host.Do("press Escape");
        Assert.Contains("time scale: 1, cursor: None\n", host.Do("press Escape"));
        host.Do("press Escape");
        host.Do("press Escape");
        Assert.Contains("time scale: 1, cursor: None\n", host.Do("click Resume"));
    }

    [Fact]
    public void JoystickPlayerExample_pushes_its_body_by_the_stick_each_physics_step()
    {
        Engine.Reset();
        var stick = Scenes.MakeJoystick<VariableJoystick>("Stick");
        var example = new GameObject("Ball").AddComponent<JoystickPlayerExample>();
        example.speed = 10;
        example.variableJoystick = stick;
        example.rb = example.gameObject.AddComponent<Rigidbody>();
        Engine.Frame();
        stick.OnPointerDown(new PointerEventData { position = new Vector2(300, 200) });
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(0.4f, example.rb.velocity.x, 3);
    }
}
