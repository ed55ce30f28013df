using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: key=N presets are saved before scene 0 loads, then each press is played, followed by
/// a second of frames and what the screen shows. Exit ends the run.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        foreach (var preset in args.Where(a => a.Contains('=')).Select(a => a.Split('=')))
            PlayerPrefs.SetInt(preset[0], int.Parse(preset[1]));
        Scenes.Start();
        Engine.Wait(1);
        Console.WriteLine(Scenes.Screen());
        foreach (var press in args.Where(a => !a.Contains('=')))
        {
            Console.WriteLine("> " + press);
            Press(press.Split(':'));
            if (quit) return;
            Engine.Wait(1);
            Console.WriteLine(Scenes.Screen());
        }
    }

    static void Press(string[] press)
    {
        var settings = UnityEngine.Object.FindObjectOfType<SettingsOptions>();
        switch (press[0])
        {
            case "quality":
                // The dropdown's entry changes, then its event applies it.
                settings.graphicsOptionsDropDown.value = int.Parse(press[1]);
                settings.Settings();
                break;
            case "audio":
                settings._on.isOn = !settings._on.isOn;
                settings.AudioListnerOn();
                break;
            case "coin":
                var coin = GameObject.Find("Coin");
                if (coin != null) Engine.Collide(GameObject.FindGameObjectWithTag("Player"), coin);
                break;
            case "tap":
                // Without the mask, or once it has removed itself, every tap on the button counts.
                var point = press[1].Split(',').Select(float.Parse).ToArray();
                var mask = UnityEngine.Object.FindObjectOfType<RaycastMask>();
                bool hit = mask == null || mask.IsRaycastLocationValid(new Vector2(point[0], point[1]), null);
                Console.WriteLine(hit ? "tap counts" : "tap refused");
                break;
            case "wait":
                Engine.Wait(double.Parse(press[1]));
                break;
            default:
                // A button: the first shown component whose script has that public method.
                foreach (var c in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
                {
                    var method = c.GetType().GetMethod(press[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    if (method == null) continue;
                    method.Invoke(c, press.Skip(1).Select(n => (object)int.Parse(n)).ToArray());
                    return;
                }
                Console.WriteLine("no button " + press[0]);
                break;
        }
    }
}
