/*
 * Drives the menu through Host.Do command strings and checks the text report each returns for
 * lines such as screens, sounds, camera, mixer and sliders. Each Play.Start gives a new host with
 * its own prefs file, unless a path is passed in.
 */
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The main menu scene.</summary>
public class MenuTests
{
    [Fact]
    public void Menu_buttons_click_and_lead_to_settings_credits_the_game_and_out()
    {
        var host = Play.Start();
        Assert.Contains("screens: SettingsMenu\n", host.Do("click Settings"));
        var report = host.Do("click Back");
        Assert.Contains("screens: Menu\n", report);
        Assert.Contains("sounds: Click\n", report);
        host.Do("click Credits");
        // Credits empties the screens list, and two seconds later the camera stands at x 20.
        Assert.Contains("screens: \n", report = host.Do("wait 2"));
        Assert.Contains("camera: (20.00, 5.00, -10.00)", report);
        host.Do("click CreditsBoard");
        // Clicking the board brings the camera back to x 0 and the menu returns.
        Assert.Contains("camera: (0.00, 5.00, -10.00)", report = host.Do("wait 2"));
        Assert.Contains("screens: Menu\n", report);
        Assert.Contains("sounds: Click", host.Do("click Quit"));
        Assert.True(Application.quit);
        // Quit has already set Application.quit, so a new host is started to test Play.
        host = Play.Start();
        Assert.Contains("scene: Game", host.Do("click Play"));
        // Plain Play leaves no 256Manager behind, unlike Play256.
        Assert.Null(GameObject.Find("256Manager"));
    }

    [Fact]
    public void Play256_keeps_the_256Manager_and_plays_level_256_with_ghosts_at_30()
    {
        var host = Play.Start();
        host.Do("click Play256");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.True(Play.Component<LevelManager>("256Manager").PlayOn256);
        Assert.Contains("LevelText \"Level: 256\"", host.Do("wait 5"));
        Assert.Equal(30, Scenes.Ghosts[0].GetComponent<NavMeshAgent>().speed);
        // Twenty more seconds of play must log no engine errors.
        host.Do("wait 20");
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void Settings_sliders_set_the_mixer_and_come_back_saved_after_a_restart()
    {
        var prefs = Path.GetTempFileName();
        var host = Play.Start(prefs: prefs);
        host.Do("click Settings");
        host.Do("slider Ambience -20");
        Assert.Contains("mixer: Ambience -20, SFX -5", host.Do("slider SFX -5"));
        // Starting again with the same prefs path stands in for a restart that keeps the saved
        // values.
        host = Play.Start(prefs: prefs);
        host.Do("click Settings");
        Assert.Contains("sliders: Ambience -20, SFX -5", host.Do("wait 0.02"));
    }

    [Theory]
    [InlineData(false, "screens: \n")]
    [InlineData(true, "screens: Joystick\n")]
    public void Holding_S_M_and_K_plays_in_the_menu_until_Escape(bool mobile, string screens)
    {
        var host = Play.Start(mobile);
        // S and M alone, held for 0.2 seconds, leave the menu up; adding K starts play.
        Assert.Contains("screens: Menu\n", host.Do("hold S+M 0.2"));
        var report = host.Do("hold S+M+K 0.1");
        // On mobile the Joystick screen appears as well.
        Assert.Contains(screens, report);
        Assert.Contains("cursor: Locked", report);
        Assert.True(Scenes.Player.activeSelf && GameObject.Find("SaveRam") != null && !Scenes.MenuCamera.activeSelf);
        Assert.Contains("screens: Menu\n", host.Do("hold Escape 0.1"));
        Assert.False(Scenes.Player.activeSelf);
    }
}
