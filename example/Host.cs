// The example host: it plays Unity's part and no more. It builds the objects that the Unity scene would hold,
// sends Awake and Start, feeds mouse and keyboard input, runs frames in Unity's order and prints what the scene shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Host
{
    /// <summary>
    /// Holds the roots of the last Host built, so that the next Host can destroy them. GameObject
    /// keeps its own static list of roots, and Find, RaycastAll and Camera.main search that list.
    /// </summary>
    static GameObject[] scene = new GameObject[0];
    readonly GameObject camera, updater, menu;
    public readonly InteractionMenuScript Menu;

    /// <summary>A fresh scene: the one before is destroyed.</summary>
    public Host()
    {
        // Destroy takes each old root out of the root list and marks its whole subtree destroyed.
        // Otherwise a second Host would find two "Containers" roots and could hit objects from the
        // old scene.
        foreach (GameObject root in scene)
        {
            GameObject.Destroy(root);
        }
        Screen.width = 800;
        Screen.height = 600;
        // Resets the held state. Input works out "down" from the previous call, so a button left
        // held by an earlier Host would hide the first press of this one.
        Input.SetMouse(new Vector3(0, 0), false);

        camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 5;
        camera.AddComponent<CameraMover>();

        GameObject objects = new GameObject("Objects");
        GameObject point = Child("Point", objects);
        // The camera at z -10 with orthographicSize 5 on an 800×600 screen sees x from -6.67 to
        // 6.67 and y from -5 to 5. A click therefore never reaches this template at y -100.
        point.transform.position = new Vector3(0, -100, 0);
        point.AddComponent<WhatIsThat>();
        point.AddComponent<SelectPoint>();
        point.AddComponent<SphereCollider>().radius = 0.1f;
        Child("Select", point).AddComponent<SpriteRenderer>().enabled = false;
        GameObject line = Child("LineRenderer", objects);
        line.AddComponent<LineRenderer>().widthMultiplier = 0.1f;
        line.AddComponent<WhatIsThat>();
        // This collider has no mesh yet, so it never reports a hit until something assigns
        // sharedMesh.
        line.AddComponent<MeshCollider>();

        GameObject containers = new GameObject("Containers");
        Child("Point", containers);
        Child("LineRenderer", containers);
        updater = new GameObject("MyUpdater");
        updater.AddComponent<UpdateScript>();
        menu = new GameObject("InteractionMenu");
        Menu = menu.AddComponent<InteractionMenuScript>();

        // Only these five roots receive messages. SendMessage reaches components of the object
        // itself, so children such as Objects/Point get no Awake, Start or Update.
        scene = new[] { camera, objects, containers, updater, menu };
        // Every root gets Awake before any root gets Start.
        foreach (string message in new[] { "Awake", "Start" })
        {
            foreach (GameObject root in scene)
            {
                Send(root, message);
            }
        }
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>Unity logs what a script throws and goes on with the frame.</summary>
    static void Send(GameObject gameObject, string message)
    {
        try
        {
            gameObject.SendMessage(message);
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    void Frame()
    {
        // The menu's Update runs before UpdateScript's in every frame, and the camera's LateUpdate
        // runs after both.
        Send(menu, "Update");
        Send(updater, "Update");
        Send(camera, "LateUpdate");
    }

    /// <summary>
    /// Each mouse state is exactly one frame.
    /// </summary>
    void Mouse(float x, float y, bool held)
    {
        Input.SetMouse(new Vector3(x, y), held);
        Frame();
    }

    /// <summary>Runs one command of the example's input; returns what it prints.</summary>
    public string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith('#'))
        {
            return "";
        }
        // A word that is not a number becomes NaN, which makes numbers false. For example, "click
        // 400 abc" gives n = [400, NaN], matches no case and is reported as not a command.
        float[] n = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : float.NaN).ToArray();
        bool numbers = n.All(float.IsFinite);
        switch (words[0])
        {
            case "mode" when words.Length == 2:
                Menu.SetMode(words[1]);
                return "";
            // Two frames: in the first the button goes down at (x, y), and in the second it is
            // released at the same place.
            case "click" when numbers && n.Length == 2:
                Mouse(n[0], n[1], true);
                Mouse(n[0], n[1], false);
                return "";
            // Three frames: a press at the start point, a held frame at the end point where
            // GetMouseButtonDown is already false, then a release there.
            case "drag" when numbers && n.Length == 4:
                Mouse(n[0], n[1], true);
                Mouse(n[2], n[3], true);
                Mouse(n[2], n[3], false);
                return "";
            // Enum.TryParse also accepts plain numbers, and IsDefined rejects those that name no
            // key. A frame count of zero or less runs no frame, so the key is set and cleared with
            // nothing seeing it.
            case "key" when words.Length == 3 && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key) && int.TryParse(words[2], out int frames):
                Input.SetKey(key, true);
                for (int i = 0; i < frames; i++)
                {
                    Frame();
                }
                Input.SetKey(key, false);
                return "";
            case "show" when words.Length == 1:
                return Show();
        }
        // Any known word with the wrong arguments also ends here.
        return $"not a command: {command}\n";
    }

    /// <summary>Every object under Containers/Point and Containers/LineRenderer.</summary>
    public List<GameObject> Objects()
    {
        List<GameObject> objects = new List<GameObject>();
        foreach (string container in new[] { "Containers/Point", "Containers/LineRenderer" })
        {
            Transform transform = GameObject.Find(container).transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                objects.Add(transform.GetChild(i).gameObject);
            }
        }
        return objects;
    }

    public string Show()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject gameObject in Objects())
        {
            WhatIsThat what = gameObject.GetComponent<WhatIsThat>();
            // A null standardPoints prints nothing after "at".
            text.Append($"{what.what} {(gameObject.activeSelf ? "shown" : "hidden")} at {string.Join(" ", what.standardPoints ?? new Vector3[0])}");
            LineRenderer line = gameObject.GetComponent<LineRenderer>();
            if (line != null)
            {
                text.Append($", {line.positionCount} positions");
                if (line.positionCount > 0)
                {
                    text.Append($" from {line.GetPosition(0)} to {line.GetPosition(line.positionCount - 1)}");
                }
            }
            text.AppendLine();
        }
        return text.ToString();
    }

    static void Main()
    {
        Host host = new Host();
        string command;
        // Reads commands until input ends, then prints the final scene once more.
        while ((command = Console.ReadLine()) != null)
        {
            Console.Write(host.Run(command));
        }
        Console.Write(host.Show());
    }
}
