// The start: does Unity's part, loads the first scene and drives frames from commands on standard input.
using System;
using UnityEngine;

static class Program
{
    const string Help = "commands: click OBJECT | rclick OBJECT | call OBJECT METHOD [ARG] | key KEY | wait SECONDS | show | quit";

    static void Main()
    {
        string seed = Environment.GetEnvironmentVariable("RSK_SEED");   // a fixed seed for repeatable floors, as the tests use
        if (seed != null) UnityEngine.Random.InitState(int.Parse(seed));
        EngineLoop.LoadFirstScene();
        EngineLoop.Step();
        string line;
        while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            int sp = line.IndexOf(' ');
            string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            try { Run(cmd, rest); }
            catch (Exception e) { Console.WriteLine("host: " + e.Message); }
        }
        if (!EngineLoop.QuitRequested) EngineLoop.Quit();
    }

    // OBJECT: a name or "a/b" path, an active object first, else an inactive one. click takes the rest of the
    // line as OBJECT; call quotes an OBJECT with spaces: call "UI Root/panel" OnStartBtnClick
    static void Run(string cmd, string rest)
    {
        string[] a = Split(rest);
        switch (cmd)
        {
            case "click": EngineLoop.Click(rest.Trim('"'), 0); EngineLoop.RunFor(0.3f); break;
            case "rclick": EngineLoop.Click(rest.Trim('"'), 1); EngineLoop.RunFor(0.3f); break;
            case "call": EngineLoop.CallMethod(a[0], a[1], a.Length > 2 ? a[2] : null); break;
            case "key": EngineLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[0], true)); break;
            case "wait": EngineLoop.RunFor(float.Parse(a[0], System.Globalization.CultureInfo.InvariantCulture)); break;
            case "show": Console.Write("scene " + EngineLoop.CurrentScene + "\n" + EngineLoop.Show()); break;
            case "quit": EngineLoop.Quit(); break;
            default: Console.WriteLine(Help); break;
        }
    }

    static string[] Split(string s)
    {
        System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
        int i = 0;
        while (i < s.Length)
        {
            if (s[i] == ' ') { i++; continue; }
            int end = s[i] == '"' ? s.IndexOf('"', i + 1) : s.IndexOf(' ', i);
            if (end < 0) end = s.Length;
            parts.Add(s[i] == '"' ? s.Substring(i + 1, end - i - 1) : s.Substring(i, end - i));
            i = end + 1;
        }
        return parts.ToArray();
    }
}
