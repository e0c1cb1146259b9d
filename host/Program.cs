/*
 * Plays a player's session against the UI scene by reading standard input one line at a time. Each
 * line is routed through Command and then one scene Frame runs, after which the active panels are
 * printed. Command sends "key" lines into Input's per-frame sets, which the next Frame reads and
 * clears. It sends "toggle" lines to the settings methods or to SelectCar, and looks up any other
 * first word as a public UIManager method by reflection. An exception from a line is caught and
 * printed, so the session goes on with the next line. The loop ends at end of input or after
 * Application.Quit has set quitting.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host example: plays Unity's part for the "UI" scene and takes the player's clicks and keys
/// from standard input, one a line, printing the screen after each:
///   HandlerName [number]   the UIManager handler a button's OnClick calls
///   toggle NAME            the player clicks that Toggle (a car, Music or Sound)
///   key A|D|Escape down|up that key event in the next frame
/// </summary>
public static class Program
{
    public static void Main()
    {
        UIScene scene = new UIScene();
        scene.Load();
        Print(scene);
        string line;
        // quitting is checked before ReadLine, so once a handler calls Application.Quit no further
        // line is read.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                // A blank line gets no echo, no frame and no print.
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                Command(scene, words);
                // The frame runs after the command, so Update sees the key events Command just
                // added, and a LoadLevel asked for by the handler rebuilds the scene before the
                // screen is printed.
                scene.Frame();
            }
            catch (Exception e)
            {
                // Handlers run through MethodInfo.Invoke, which wraps what they throw; unwrapping
                // prints the handler's own exception. Parse and index errors from a malformed line
                // are printed as they are.
                e = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
            Print(scene);
        }
    }

    static void Command(UIScene scene, string[] words)
    {
        if (words[0] == "key")
        {
            // Enum.Parse throws for names other than A, D and Escape, and a missing word throws
            // IndexOutOfRangeException; Main prints both. Any third word other than "down" counts
            // as up.
            KeyCode key = Enum.Parse<KeyCode>(words[1]);
            (words[2] == "down" ? Input.keysDown : Input.keysUp).Add(key);
            return;
        }
        if (words[0] == "toggle")
        {
            Toggle toggle = UIScene.Find(scene.ui.transform, words[1]).GetComponent<Toggle>();
            // Music and Sound flip their current state, as a click does, before the matching
            // settings method runs; a car toggle is only switched on and then handed to SelectCar.
            if (words[1] == "Music" || words[1] == "Sound")
            {
                toggle.isOn = !toggle.isOn;
                // Builds the method name from the toggle name, for example "Music" calls
                // MusicSettings.
                typeof(UIManager).GetMethod(words[1] + "Settings").Invoke(scene.ui, null);
            }
            else
            {
                toggle.isOn = true;
                scene.ui.SelectCar(toggle);
            }
            return;
        }
        MethodInfo handler = typeof(UIManager).GetMethod(words[0]);
        if (handler == null)
        {
            Console.WriteLine("unknown command: " + words[0]);
            return;
        }
        // A handler takes either no argument or one int: "SelectMap 1" calls SelectMap(1). A
        // missing number throws IndexOutOfRangeException, which Main prints.
        object[] arguments = handler.GetParameters().Length == 0 ? null : new object[] { int.Parse(words[1]) };
        handler.Invoke(scene.ui, arguments);
    }

    static void Print(UIScene scene)
    {
        Console.WriteLine("== " + Global.CurrentUI);
        // Only the direct children of the UI root count as screens. Inactive screens are skipped,
        // so a popup such as BuyMap prints together with the screen beneath it.
        foreach (Transform panel in scene.ui.transform)
        {
            if (!panel.gameObject.activeSelf)
            {
                continue;
            }
            List<string> texts = new List<string>();
            List<string> buttons = new List<string>();
            Describe(panel, texts, buttons);
            Console.WriteLine("[" + panel.name + "] " + string.Join(" ", texts));
            Console.WriteLine("  buttons: " + string.Join(" ", buttons));
        }
        Console.WriteLine("coins: " + Global.myUserData.coin + "  timeScale: " + Time.timeScale + "  CarStatus: " + Global.CarStatus);
        if (scene.car != null)
        {
            Console.WriteLine("car: " + scene.car.transform.position);
        }
        // Relies on Load having put a camera with a coinSound child on a root object; Load does
        // this on every build.
        bool playing = Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().isPlaying;
        Console.WriteLine("coinSound: " + (playing ? "playing" : "stopped"));
    }

    /// <summary>
    /// Walks depth-first and skips an inactive object together with its whole subtree. An object
    /// with a Text is listed as a text and one with an Image as a button, marked [on] when its
    /// Toggle is on. The children of either kind are still visited.
    /// </summary>
    static void Describe(Transform t, List<string> texts, List<string> buttons)
    {
        foreach (Transform child in t)
        {
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            Text text = child.GetComponent<Text>();
            if (text != null)
            {
                texts.Add(child.name + "=\"" + text.text + "\"");
            }
            else if (child.GetComponent<Image>() != null)
            {
                Toggle toggle = child.GetComponent<Toggle>();
                buttons.Add(child.name + (toggle != null && toggle.isOn ? "[on]" : string.Empty));
            }
            Describe(child, texts, buttons);
        }
    }
}
