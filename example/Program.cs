using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: a console host that does the part Unity's player would do. It builds the scene (Scene),
/// loads scene 1 and runs a frame, then reads one command a line from standard input and runs a 0.02 s
/// frame after each:
///   click NAME             presses that button
///   stick X Y / stick      holds the touch stick at that axis / releases it
///   enter|stay|exit A B    OnTriggerEnter/Stay/Exit to A with B's collider and to B with A's
///   bump A B               OnCollisionEnter to A with B
///   put NAME X Y Z         moves an object (the stand-in for root motion)
///   wait S                 runs S seconds of frames
///   show NAME              prints the object's state; NAME is the rest of the line
/// NAME is a name or an A/B path. Lines starting with # are skipped.
/// </summary>
public static class Program
{
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Runs one command, then one frame; a wrong name or command prints one line.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        try
        {
            Command(words);
        }
        catch (Exception e)
        {
            Console.WriteLine("cannot run \"" + line + "\": " + e.Message);
        }
        Host.Frame(FrameTime);
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "click":
                if (!Host.Click(Find(words[1])))
                    Console.WriteLine(words[1] + " cannot be pressed");
                break;
            case "stick":
                ETCJoystick joystick = (ETCJoystick)Resources.FindObjectsOfTypeAll(typeof(ETCJoystick))[0];
                if (words.Length > 1)
                    joystick.Hold(new Vector2(Number(words[1]), Number(words[2])));
                else
                    joystick.Release();
                break;
            case "enter":
            case "stay":
            case "exit":
                Touch("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), Find(words[1]), Find(words[2]));
                break;
            case "bump":
                Find(words[1]).SendMessage("OnCollisionEnter", new Collision(Find(words[2])));
                break;
            case "put":
                Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "wait":
                for (int i = 1; i < Math.Round(Number(words[1]) / FrameTime); i++)
                    Host.Frame(FrameTime);
                break;
            case "show":
                Console.WriteLine(Show(Find(string.Join(" ", words.Skip(1)))));
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>Two objects touch only while both are active and their colliders enabled.</summary>
    static void Touch(string message, GameObject a, GameObject b)
    {
        Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
        if (colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled || !a.activeInHierarchy || !b.activeInHierarchy)
        {
            Console.WriteLine(a.name + " and " + b.name + " do not touch");
            return;
        }
        a.SendMessage(message, colliderB);
        b.SendMessage(message, colliderA);
    }

    static string Show(GameObject go)
    {
        List<string> parts = new List<string> { go.name + ":", go.activeInHierarchy ? "active" : "inactive",
            "position " + go.transform.position, "angles " + go.transform.eulerAngles };
        if (go.GetComponent<Text>() is Text text)
            parts.Add("text \"" + text.text + "\"");
        if (go.GetComponent<Image>() is Image image)
            parts.Add("color " + image.color);
        if (go.GetComponent<Slider>() is Slider slider)
            parts.Add("slider " + slider.value.ToString("0.###", CultureInfo.InvariantCulture));
        if (go.GetComponent<Button>() is Button button)
            parts.Add("interactable " + button.interactable);
        if (go.GetComponent<Animator>() is Animator animator)
            parts.Add("animator " + animator);
        if (go.GetComponent<AudioSource>() is AudioSource audio)
            parts.Add("clip " + audio.clip?.name + " mute " + audio.mute);
        if (go.GetComponent<MeshRenderer>() is MeshRenderer renderer)
            parts.Add("material " + renderer.materials[0]);
        if (go.GetComponent<Skybox>() is Skybox skybox)
            parts.Add("skybox " + skybox.material);
        return string.Join(" ", parts);
    }

    /// <summary>The object with that name or A/B path, an active one first.</summary>
    public static GameObject Find(string path)
    {
        GameObject[] found = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>()
            .Where(o => Path(o).EndsWith("/" + path)).ToArray();
        return found.FirstOrDefault(o => o.activeInHierarchy) ?? found.FirstOrDefault() ?? throw new ArgumentException("no object named " + path);
    }

    static string Path(GameObject go) => (go.transform.parent ? Path(go.transform.parent.gameObject) : "") + "/" + go.name;

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
