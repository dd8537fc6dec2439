// The engine's part, not a feature of the game: builds a scene in code, sends the scripts their
// messages each frame, takes typed input for one frame a line and prints what OnGUI drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
    // Build order of the menu scenes.
    static readonly Type[] menus = { typeof(MainMenuScript), typeof(OnlineRacingScript), typeof(OfflineRacingScript),
        typeof(SettingsScript), typeof(OnePlayerScript), typeof(TwoPlayerScript), typeof(SelectaCarScript) };

    public static string scene;

    public static void Main(string[] args)
    {
        Load(args.Length > 0 ? args[0] : "0");
        Print();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Run(line);
    }

    // Opens a build index 0 to 6, or "race".
    public static void Load(string name)
    {
        GameObject.all.Clear();
        Application.quitRequested = false;
        scene = name;
        Console.WriteLine("Scene " + name);
        if (name == "race")
            BuildRace();
        else
        {
            Type menu = menus[int.Parse(name)];
            new GameObject(menu.Name).AddComponent(menu);
        }
        if (name == "6")
            new GameObject("CarCenter");
        Send("Awake");
        Send("Start");
        Frame();
    }

    // A teardrop: a 270 degree arc of radius 30 between two straight legs that meet at waypoint 0
    // in the one sharp corner (90 degrees). Every other turn is 15 degrees or less.
    static void BuildRace()
    {
        GameObject waypoints = new GameObject("Waypoints");
        for (int i = 0; i < 24; i++)
        {
            double h = Math.PI / 12 * (i - 3);
            Transform waypoint = new GameObject("Waypoint " + i).transform;
            waypoint.parent = waypoints.transform;
            waypoint.position = i < 3 ? new Vector3(0, 0, 10 * i) : i > 21 ? new Vector3(10 * (24 - i), 0, 0)
                : new Vector3((float)(30 - 30 * Math.Cos(h)), 0, (float)(30 + 30 * Math.Sin(h)));
        }
        // Added after the children, with Reset as the editor calls it.
        waypoints.AddComponent<WaypointScript>().Reset();

        GameObject car = new GameObject("Player");
        car.AddComponent<Rigidbody>();
        car.AddComponent<Player>();
        car.transform.position = new Vector3(3, 0, 0);
        car.transform.eulerAngles = new Vector3(0, 270, 0);

        GameObject rival = new GameObject("Player2");
        rival.AddComponent<Rigidbody>();
        Player2 driver = rival.AddComponent<Player2>();
        driver.startSpeed = 10;
        driver.carPosition = 1;
        rival.transform.position = new Vector3(3, 0, -0.75f);
        rival.transform.eulerAngles = new Vector3(0, 270, 0);

        new GameObject("Orbit Camera").AddComponent<MouseOrbit>().target = car.transform;
        SmoothLookAt smooth = new GameObject("Smooth Camera").AddComponent<SmoothLookAt>();
        smooth.target = rival.transform;
        smooth.transform.position = new Vector3(0, 10, -20);
        CameraLookAtScript look = new GameObject("Look Camera").AddComponent<CameraLookAtScript>();
        look.target = car.transform;
        look.transform.position = new Vector3(-20, 10, -20);
    }

    // One command a line sets the input for one frame, then runs it.
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click": GUI.click = new Vector3(Number(words[1]), Number(words[2]), 0); break;
            case "scroll": Input.axes["Mouse ScrollWheel"] = Number(words[1]); break;
            case "mouse": Input.axes["Mouse X"] = Number(words[1]); Input.axes["Mouse Y"] = Number(words[2]); break;
            case "key": Input.held.Add(words[1]); break;
            case "fire": Input.held.Add("Fire1"); break;
            case "wait": frames = int.Parse(words[1]); break;
            case "show":
                foreach (GameObject go in GameObject.all)
                    Console.WriteLine(go.name + " " + go.transform.position + " " + go.transform.eulerAngles);
                return;
            default:
                Console.WriteLine("Commands: click X Y, scroll D, mouse DX DY, key NAME, fire, wait N, show");
                return;
        }
        for (int i = 0; i < frames && !Application.quitRequested; i++)
            Frame();
        Print();
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static void Print()
    {
        foreach (string call in GUI.drawn)
            Console.WriteLine(call);
    }

    static void Frame()
    {
        Send("FixedUpdate");
        foreach (GameObject go in GameObject.all)
        {
            Rigidbody body = go.transform.rigidbody;
            if (body && !body.isKinematic)
                go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
        }
        Send("Update");
        Send("LateUpdate");
        GUI.drawn.Clear();
        Send("OnGUI");
        Input.heldBefore = Input.held;
        Input.held = new HashSet<string>();
        Input.axes.Clear();
        GUI.click = null;
        if (Application.levelToLoad >= 0)
        {
            int level = Application.levelToLoad;
            Application.levelToLoad = -1;
            Load(level.ToString());
        }
    }

    // To each script of an active object that has the method, as the engine does.
    static void Send(string message)
    {
        foreach (GameObject go in GameObject.all.ToArray())
            foreach (Component component in go.components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(message, Type.EmptyTypes);
                if (go.active && method != null)
                    method.Invoke(component, null);
            }
    }
}
