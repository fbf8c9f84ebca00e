/*
 * Starts the game and drives it from commands read on standard input, printing what the player
 * would see. Main registers the scene builders, loads Title and takes a snapshot of every visible
 * text. It then handles one command per line. After a click, key or wait it takes a new snapshot
 * and prints only the texts that are new or changed. The shared `shown` snapshot is the baseline
 * for each comparison.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game in the Title scene and runs it from commands on standard input:
/// click NAME, key Escape, wait SECONDS, screen, quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        // A fixed seed makes Random draws repeat from run to run when the same commands are given.
        UnityEngine.Random.InitState(1);
        // Registration must come before LoadScene so that the name "Title" has a builder.
        Scenes.Register();
        Host.LoadScene("Title");
        Dictionary<object, string> shown = Screen();
        PrintScreen(shown);

        string line;
        // The loop ends when the game asks to quit, when input runs out, or on the quit command.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Splits into at most two parts, the command word and the rest, so "click Some Name"
            // keeps "Some Name" whole; blank lines give no words and are skipped.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            Console.WriteLine("> " + line.Trim());

            switch (words[0])
            {
                case "click":
                    // A null result means the click was accepted; otherwise the text says why not.
                    // A frame runs either way.
                    string refused = Host.Click(argument);
                    if (refused != null) Console.WriteLine("refused: " + refused);
                    Host.RunFrame();
                    break;
                case "key":
                    // The key name must match a KeyCode member exactly, for example "Escape".
                    if (Enum.TryParse(argument, out KeyCode key)) Host.PressKey(key);
                    else Console.WriteLine("unknown key: " + argument);
                    break;
                case "wait":
                    // Invariant culture means "1.5" always parses with a dot, whatever the
                    // machine's locale.
                    if (double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) Host.Wait(seconds);
                    else Console.WriteLine("wait takes seconds, e.g. wait 3");
                    break;
                case "screen":
                    PrintScreen(Screen());
                    // This continue skips the comparison below, so `shown` keeps the older
                    // snapshot and the next diff is measured from it.
                    continue;
                case "quit":
                    return;
                default:
                    Console.WriteLine("commands: click NAME, key Escape, wait SECONDS, screen, quit");
                    continue;
            }

            // Texts that disappeared since the last snapshot are not reported; only new or changed
            // ones are.
            Dictionary<object, string> now = Screen();
            foreach (KeyValuePair<object, string> text in now)
            {
                if (!shown.TryGetValue(text.Key, out string before) || before != text.Value)
                    Console.WriteLine(Label(text.Key) + ": " + text.Value);
            }
            shown = now;
        }
    }

    /// <summary>
    /// Every text on an active object, by its component.
    /// </summary>
    private static Dictionary<object, string> Screen()
    {
        // Entries are keyed by component, so two objects with the same name stay separate, and an
        // object with both kinds of text gives two entries.
        Dictionary<object, string> texts = new Dictionary<object, string>();
        foreach (GameObject gameObject in Host.Objects)
        {
            // activeInHierarchy is false when the object or any parent is inactive, so the texts
            // of hidden dialogs are left out.
            if (!gameObject.activeInHierarchy) continue;
            Text text = gameObject.GetComponent<Text>();
            if (text != null) texts[text] = text.text;
            TextMeshPro mesh = gameObject.GetComponent<TextMeshPro>();
            if (mesh != null) texts[mesh] = mesh.text;
        }
        return texts;
    }

    private static void PrintScreen(Dictionary<object, string> texts)
    {
        Console.WriteLine("== " + Host.SceneName + " ==");
        foreach (KeyValuePair<object, string> text in texts) Console.WriteLine(Label(text.Key) + ": " + text.Value);
        List<string> clickable = new List<string>();
        foreach (GameObject gameObject in Host.Objects)
        {
            Selectable selectable = gameObject.GetComponent<Selectable>();
            // Any interactable Selectable counts, so toggles are listed along with buttons.
            if (selectable != null && selectable.interactable && gameObject.activeInHierarchy) clickable.Add(gameObject.name);
        }
        Console.WriteLine("[clickable] " + string.Join(" ", clickable));
    }

    private static string Label(object component)
    {
        // Keys come from Screen, so they are always Text or TextMeshPro components. The label is
        // "parent/name", for example "StatusBar/_UIDay", or just the name for a root object.
        Transform transform = ((Component)component).transform;
        return (transform.parent is null ? "" : transform.parent.name + "/") + transform.name;
    }
}
