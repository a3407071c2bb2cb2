// The start: does Unity's part and no more. It creates the scene object "PlayZone" with the PlayZone
// component, runs frames, feeds keys, clicks and typed text read from standard input (one command a
// line) and prints what each OnGUI pass draws when it changes, and the scene's hierarchy on request.
using System;
using System.Text;
using UnityEngine;

internal static class Program
{
    private static string s_LastDrawn = string.Empty;

    private static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Console.InputEncoding = Encoding.UTF8;
        Console.WriteLine("commands: key <KeyCode> | click <button text> | type <index> <text> | frame [n] | tree | quit");
        Run(() => new GameObject("PlayZone").AddComponent<PlayZone>());
        Frames(1);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "":
                    break;
                case "key":
                    KeyCode key;
                    if (Enum.TryParse(arg, true, out key))
                    {
                        StandIn.PressKey(key);
                    }
                    else
                    {
                        Console.WriteLine("unknown key: " + arg);
                    }
                    break;
                case "click":
                    StandIn.Click(arg);
                    break;
                case "type":
                    string[] field = arg.Split(new[] { ' ' }, 2);
                    int index;
                    if (int.TryParse(field[0], out index))
                    {
                        StandIn.Type(index, field.Length > 1 ? field[1] : string.Empty);
                    }
                    else
                    {
                        Console.WriteLine("usage: type <index> <text>");
                    }
                    break;
                case "frame":
                    int n;
                    Frames(int.TryParse(arg, out n) ? n : 1);
                    break;
                case "tree":
                    foreach (GameObject root in StandIn.SceneRoots())
                    {
                        Tree(root.transform, 0);
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        PlayerPrefs.Save();
    }

    private static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Run(StandIn.Frame);
            string drawn = string.Join(Environment.NewLine, StandIn.Drawn);
            if (drawn != s_LastDrawn)
            {
                s_LastDrawn = drawn;
                Console.WriteLine("--- frame " + Time.frameCount + " draws:");
                Console.WriteLine(drawn.Length == 0 ? "(nothing)" : drawn);
            }
            foreach (string missed in StandIn.Missed)
            {
                Console.WriteLine("frame " + Time.frameCount + ": no button \"" + missed + "\" to click");
            }
        }
    }

    // One line per object: name, its components, a label's text, "(inactive)" where switched off; children indented.
    private static void Tree(Transform t, int depth)
    {
        string[] names = Array.ConvertAll(t.gameObject.GetComponents<Component>(), c => c.GetType().Name);
        string components = string.Join(", ", names, 1, names.Length - 1);
        UILabel label = t.gameObject.GetComponent<UILabel>();
        Console.WriteLine(new string(' ', depth * 2) + t.name + (components.Length > 0 ? " [" + components + "]" : string.Empty) + (null != label ? " \"" + label.text + "\"" : string.Empty) + (t.gameObject.activeSelf ? string.Empty : " (inactive)"));
        for (int i = 0; i < t.childCount; i++)
        {
            Tree(t.GetChild(i), depth + 1);
        }
    }

    // Like Unity, an exception in a script is reported and the program goes on.
    private static void Run(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Console.WriteLine("! " + e.GetType().Name + ": " + e.Message);
        }
    }
}
