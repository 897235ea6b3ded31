// The start's typed commands, one a line: wait S, click OBJECT METHOD [ARG], key CODE, show.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>Carries out one command line.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "wait":
                for (int i = (int)Math.Round(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) / PlayerLoop.FrameTime); i > 0 && !Application.QuitRequested; i--)
                    PlayerLoop.Step();
                break;
            case "click":
                Click(words[1], words[2], words.Length > 3 ? words[3] : null);
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "show":
                foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
                    Console.WriteLine(PlayerLoop.PathOf(t.gameObject) + ": " + t.text);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>What a button or toggle wired to that method of the active object does.</summary>
    static void Click(string objectName, string method, string arg)
    {
        GameObject target = GameObject.Find(objectName);
        var found = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.gameObject == target)
            .Select(b => (owner: b, method: b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public)))
            .FirstOrDefault(p => p.method != null);
        if (found.method == null)
        {
            Console.WriteLine("nothing to click: " + objectName + " " + method);
            return;
        }
        object[] args = found.method.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        try
        {
            found.method.Invoke(found.owner, args);
        }
        catch (TargetInvocationException e)
        {
            PlayerLoop.Report(e.InnerException);
        }
        PlayerLoop.FlushDestroyed();
    }
}
