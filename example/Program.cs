using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: it adds the two scenes to the build, starts at MainMenu, runs 50 frames a game
/// second and plays each typed command as the player's input, then says what the player sees and hears.
/// </summary>
public class Host
{
    public const int FramesPerSecond = 50;

    public Host(bool mobile)
    {
        Engine.Reset();
        Scenes.Mobile = mobile;
        SceneManager.AddScene("MainMenu", Scenes.MainMenu);
        SceneManager.AddScene("Game", Scenes.Game);
        SceneManager.LoadScene(0);
        Run(1);
    }

    public void Run(int frames, Action eachFrame = null)
    {
        for (int i = 0; i < frames && !Application.quit; i++)
        {
            eachFrame?.Invoke();
            Engine.Frame();
        }
    }

    static int Frames(string seconds) => (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) * FramesPerSecond);
    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Plays one command line and returns what the player sees and hears afterwards.</summary>
    public string Do(string line)
    {
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return Report();
        string rest = line.Trim().Substring(w[0].Length).Trim();
        switch (w[0])
        {
            case "wait":
                Run(Frames(w[1]));
                break;
            case "hold":
                Input.held.UnionWith(w[1].Split('+').Select(Enum.Parse<KeyCode>));
                Run(Frames(w[2]));
                Input.held.Clear();
                break;
            case "press":
                Input.held.Add(Enum.Parse<KeyCode>(w[1]));
                Run(1);
                Input.held.Clear();
                Run(1);
                break;
            case "mouse":
                Input.mouse = new Vector2(F(w[1]), F(w[2]));
                Run(1);
                Input.mouse = Vector2.zero;
                break;
            case "click":
                var target = GameObject.Find(rest);
                if (target == null) return $"There is no {rest} to click.\n" + Report();
                if (target.GetComponent<Button>() != null) target.GetComponent<Button>().onClick.Invoke();
                else target.SendMessage("OnMouseDown");
                Run(1);
                break;
            case "slider":
                var slider = GameObject.Find(w[1])?.GetComponent<Slider>();
                if (slider == null) return $"There is no slider {w[1]}.\n" + Report();
                slider.value = F(w[2]);
                Run(1);
                break;
            case "drag":
                var to = new Vector2(F(w[3]), F(w[4]));
                Finger(new Vector2(F(w[1]), F(w[2])), new[] { to }.Concat(Enumerable.Repeat(to, Frames(w[5]))));
                break;
            case "touch":
                var start = new Vector2(F(w[1]), F(w[2]));
                var step = new Vector2(F(w[3]), F(w[4]));
                Finger(start, Enumerable.Range(1, Frames(w[5])).Select(i => start + step * i));
                break;
            default:
                return $"Unknown command {w[0]}: wait, hold, press, mouse, click, slider, drag, touch.\n" + Report();
        }
        return Report();
    }

    /// <summary>A finger lands, goes along the path a frame a point and lifts. Landing on an active
    /// joystick's area, it works that joystick too.</summary>
    void Finger(Vector2 start, IEnumerable<Vector2> path)
    {
        bool Inside(RectTransform area) => start.x >= area.anchoredPosition.x && start.x < area.anchoredPosition.x + area.sizeDelta.x
            && start.y >= area.anchoredPosition.y && start.y < area.anchoredPosition.y + area.sizeDelta.y;
        var stick = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Joystick>())
            .FirstOrDefault(j => j != null && Inside((RectTransform)j.transform));
        var data = new PointerEventData { position = start };
        void Touch(Vector2 at, Vector2 delta, TouchPhase phase) =>
            Input.touches = new List<Touch> { new Touch { fingerId = 1, position = at, deltaPosition = delta, phase = phase } };
        Touch(start, Vector2.zero, TouchPhase.Began);
        stick?.OnPointerDown(data);
        Run(1);
        var last = start;
        foreach (var p in path)
        {
            bool moved = (p - last).magnitude > 0;
            Touch(p, p - last, moved ? TouchPhase.Moved : TouchPhase.Stationary);
            data.position = p;
            if (moved) stick?.OnDrag(data);
            Run(1);
            last = p;
        }
        Touch(last, Vector2.zero, TouchPhase.Ended);
        stick?.OnPointerUp(data);
        Run(1);
        Input.touches.Clear();
    }

    static int Angle(double radians) => (int)Math.Round(radians * 180 / Math.PI);

    /// <summary>The scene, the texts on screen, the open screens, the sounds since the last report, the
    /// time scale, the cursor, and where the player and the ghosts are.</summary>
    public string Report()
    {
        var live = Engine.Objects.Where(g => g.activeInHierarchy).ToList();
        var lines = new List<string> { "scene: " + SceneManager.GetActiveScene().name };
        lines.Add("texts: " + string.Join(" | ", live.Select(g => g.GetComponent<TMP_Text>()).Where(t => t != null).Select(t => $"{t.gameObject.name} \"{t.text}\"")));
        lines.Add("screens: " + string.Join(", ", Scenes.Screens.Where(s => s.activeInHierarchy).Select(s => s.name)));
        var sliders = live.Select(g => g.GetComponent<Slider>()).Where(s => s != null).Select(s => $"{s.gameObject.name} {s.value}");
        if (sliders.Any()) lines.Add("sliders: " + string.Join(", ", sliders) + "; mixer: " + string.Join(", ", Scenes.Mixer.values.Select(p => $"{p.Key} {p.Value}")));
        lines.Add("sounds: " + string.Join(", ", AudioSource.heard));
        AudioSource.heard.Clear();
        var paused = live.Select(g => g.GetComponent<AudioSource>()).Where(a => a != null && a.paused).Select(a => a.gameObject.name);
        lines.Add($"time scale: {Time.timeScale}, cursor: {Cursor.lockState}" + (paused.Any() ? ", sound paused: " + string.Join(", ", paused) : ""));
        if (SceneManager.GetActiveScene().buildIndex == 0) lines.Add("camera: " + Scenes.MenuCamera.transform.position);
        if (Scenes.Player.activeInHierarchy)
        {
            var player = Scenes.Player.transform;
            var look = Scenes.PlayerCamera.localRotation * Vector3.forward;
            lines.Add($"player: {player.position} facing {Angle(Math.Atan2(player.forward.x, player.forward.z))}, looking {Angle(-Math.Asin(look.y))}");
        }
        if (Scenes.Ghosts.Length > 0)
        {
            string Look(GameObject ghost) => string.Concat(live.Where(o => o.tag == "ScaredGhost" && o.transform.parent.parent == ghost.transform)
                .Select(o => o.name.StartsWith("White") ? " white" : " scared"));
            lines.Add("ghosts: " + string.Join(" | ", Scenes.Ghosts.Select(g => g.name + " " + (g.activeSelf ? g.transform.position + Look(g) : "away"))));
            lines.Add($"lives icons: {live.Count(g => g.name.StartsWith("Life"))}, pellets: {live.Count(g => g.tag == "Pellet")}, super pellets: "
                + live.Count(g => g.name.StartsWith("SuperPellet ") || g.name == "SuperPellet")
                + ", fake ghosts: " + live.Count(g => g.name.StartsWith("Fake") && g.transform.parent != null)
                + ", layout: " + (live.FirstOrDefault(g => g.tag == "Level" || g.name.StartsWith("Level256"))?.name ?? "none"));
        }
        return string.Join("\n", lines) + "\n";
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        int prefs = Array.IndexOf(args, "--prefs");
        if (prefs >= 0) PlayerPrefs.path = args[prefs + 1];
        var host = new Host(args.Contains("--mobile"));
        Console.Write(host.Report());
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Console.Write("> " + line + "\n" + host.Do(line));
        }
        if (Application.quit) Console.WriteLine("The game quit.");
    }
}
