// The example host: it does the part of the Unity editor and player that the stand-in doesn't.
// It registers the scenes, loads Splash and runs the commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load("Splash");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>
    /// wait S | OBJECT METHOD [ARG] | touch A B | hit A B | show OBJECT
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (words[0] == "wait")
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        else if (words[0] == "show")
            Show(Engine.Named(words[1]));
        else if (words[0] == "touch" || words[0] == "hit")
            Contact(words[0] == "touch", Active(words[1]), Active(words[2]));
        else if (Active(words[0]) is GameObject target)
            target.SendMessage(words[1], words.Length < 3 ? null : int.TryParse(words[2], out int number) ? number : words[2]);
    }

    static GameObject Active(string name)
    {
        GameObject g = GameObject.Find(name);
        if (g == null)
            Console.WriteLine("No active object named " + name);
        return g;
    }

    static void Contact(bool trigger, GameObject a, GameObject b)
    {
        if (a == null || b == null)
            return;
        if (trigger)
        {
            Engine.Message(a, "OnTriggerEnter", b.GetComponent<Collider>());
            Engine.Message(b, "OnTriggerEnter", a.GetComponent<Collider>());
        }
        else
        {
            Engine.Message(a, "OnCollisionEnter", new Collision(b));
            Engine.Message(b, "OnCollisionEnter", new Collision(a));
        }
    }

    static void Show(GameObject g)
    {
        if (g == null)
        {
            Console.WriteLine("No object of that name");
            return;
        }
        Vector3 p = g.transform.position;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} at ({1}, {2}, {3}) {4}{5}", g.name, p.x, p.y, p.z,
            g.activeSelf ? "active" : "inactive", g.GetComponent<Text>() is Text t ? " text \"" + t.text + "\"" : ""));
    }
}
