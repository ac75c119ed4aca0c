// The example plays the engine's part: it builds each level's objects in code (as a loaded scene
// would), runs frames and takes typed input, one command a line, until "quit" or the input ends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static readonly Dictionary<int, Action> Game = new Dictionary<int, Action>
    {
        { 0, Menu.Build }, { 1, Classic.Build }, { 2, Motorway.Build }, { 3, Menu.BuildGarage }, { 4, HillClimb.Build },
    };
    public static readonly Dictionary<int, Action> FootballBuild = new Dictionary<int, Action>
    {
        { 0, Football.BuildLobby }, { 2, Football.BuildPitch },
    };

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "0");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Do(line);
        Engine.Reset();
    }

    /// <summary>Starts the game build at a level, or the football build's lobby, and runs its first frame.</summary>
    public static void Start(string start)
    {
        Engine.Reset();
        bool football = start == "football";
        Engine.Builders = football ? FootballBuild : Game;
        // The last screen of a level, as the player sees it while the next one loads.
        Engine.Loading = PrintScreen;
        Engine.Load(football ? 0 : int.Parse(start));
        Engine.Frame();
        PrintScreen();
    }

    /// <summary>Carries out one command, then prints the screen.</summary>
    public static void Do(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "click":
                // The frame with the click, then the one that draws what it did.
                if (!Engine.Click(rest))
                    Engine.Out.WriteLine("no button: " + rest);
                else
                {
                    Engine.Frame();
                    Engine.Frame();
                }
                break;
            case "wait":
                Engine.Run(Number(words[1]));
                break;
            case "touch":
                Engine.Touch(Number(words[1]), Number(words[2]));
                break;
            case "release":
                // The frame in which the lifted finger is seen, as a device shows it at least once.
                Engine.Release();
                Engine.Frame();
                break;
            case "key":
                Engine.Hold((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "tilt":
                Input.acceleration = new Vector3(Number(words[1]), 0, 0);
                break;
            case "move":
                var moved = Find(string.Join(" ", words.Skip(1).Take(words.Length - 4)));
                if (moved)
                    moved.transform.position = new Vector3(Number(words[^3]), Number(words[^2]), Number(words[^1]));
                break;
            case "show":
                var shown = Find(rest);
                if (shown)
                    Show(shown);
                break;
            default:
                Engine.Out.WriteLine("unknown command: " + words[0]);
                break;
        }
        PrintScreen();
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static GameObject Find(string name)
    {
        var found = Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? Engine.Objects.FirstOrDefault(g => g.name == name);
        if (found == null)
            Engine.Out.WriteLine("no object: " + name);
        return found;
    }

    static void Show(GameObject g)
    {
        var t = g.transform;
        string line = "show: " + g.name + " position " + t.position + " rotation " + t.rotation.eulerAngles + " active " + g.activeInHierarchy;
        if (g.renderer)
            line += " material " + (g.renderer.material ? g.renderer.material.name : "none")
                + " texture " + (g.renderer.material && g.renderer.material.mainTexture ? g.renderer.material.mainTexture.name : "none");
        var wheel = g.GetComponent<WheelCollider>();
        if (wheel)
            line += " motorTorque " + wheel.motorTorque + " brakeTorque " + wheel.brakeTorque;
        Engine.Out.WriteLine(line);
    }

    static void PrintScreen()
    {
        Engine.Out.WriteLine("at level " + Engine.Level);
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy && g.guiText && g.guiText.text != ""))
            Engine.Out.WriteLine("text: " + g.name + ": " + g.guiText.text);
        Engine.Out.WriteLine("buttons: " + string.Join(" | ", Engine.Buttons.Select(b => b.Value)));
    }
}
