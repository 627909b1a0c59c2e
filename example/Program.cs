// The host's part: a console in place of the phone's screen. It reads a player's commands, one a
// line (see README), and on `look` prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each command that acts on the game goes through Host and runs frames there, so no game time
/// passes while the console waits for the next line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // The flag may stand anywhere among the arguments; it is set before Host.Start, so every
        // later pointer command also reports finger 0 as a touch.
        if (args.Contains("--android"))
            Application.platform = RuntimePlatform.Android;
        // Kept beside the built program, as a phone keeps them on the device.
        PlayerPrefs.file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        bool quit = false;
        // Application.Quit raises quitting, and the flag is checked before the next line is read,
        // so a Quit ends the loop once the command that caused it returns.
        Application.quitting += () => quit = true;
        Host.Start("Home");
        string line;
        // Only a line that is exactly quit after trimming stops here; quit with arguments reaches
        // Command and is reported as unknown.
        while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
                Command(words[0], words.Skip(1).ToArray());
        }
    }

    static void Command(string command, string[] args)
    {
        // Arguments parse with the invariant culture, so 1.5 reads the same under any locale, and
        // unparsable ones are dropped; numeric is true only when none were, so press 10 abc gives
        // one number for two arguments and is unknown.
        float[] numbers = args.Select(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN)
            .Where(n => !float.IsNaN(n)).ToArray();
        bool numeric = numbers.Length == args.Length;
        if (command == "click" && args.Length == 1)
        {
            if (!Host.Click(args[0]))
                Console.WriteLine(args[0] + " is not on screen");
        }
        else if (command == "press" && numeric && args.Length == 2)
            Host.Press(numbers[0], numbers[1]);
        else if (command == "move" && numeric && args.Length == 2)
            Host.Move(numbers[0], numbers[1]);
        else if (command == "release" && args.Length == 0)
            Host.Release();
        else if (command == "key" && args.Length == 1)
            Host.Key(args[0]);
        else if (command == "wait" && numeric && args.Length == 1)
            Host.Wait(numbers[0]);
        else if (command == "look" && args.Length == 0)
            Look();
        else
            Console.WriteLine("unknown command: " + string.Join(" ", args.Prepend(command)));
    }

    static void Look()
    {
        Console.WriteLine("scene " + Scenes.current);
        // Newlines are flattened so each label prints on one line.
        foreach (GameObject obj in Scenes.objects.Where(o => o && o.activeInHierarchy && o.GetComponent<Text>() != null))
            Console.WriteLine("text " + obj.name + ": " + obj.GetComponent<Text>().text.Replace("\n", " "));
        Console.WriteLine("buttons: " + string.Join(" ", Scenes.buttons.Where(b => b.Value.obj.activeInHierarchy).Select(b => b.Key)));
        // A level is listed as locked while its button's first child, the Lock object from Scenes,
        // is itself active.
        if (Scenes.current == "Levels")
            Console.WriteLine("locked: " + string.Join(" ", Scenes.buttons.Where(b => b.Key.StartsWith("Level") && b.Value.obj.transform.GetChild(0).gameObject.activeSelf).Select(b => b.Key)));
        GameObject knob = Scenes.Find("JoyStick");
        if (knob && knob.activeInHierarchy)
        {
            // Converted through the joystick's own camera into screen coordinates, the kind that
            // press and move take.
            Vector3 screen = Scenes.Find("JoystickCamera").GetComponent<Camera>().WorldToScreenPoint(knob.transform.position);
            Console.WriteLine(FormattableString.Invariant($"joystick knob at ({screen.x:0}, {screen.y:0})"));
        }
        GameObject player = Scenes.Find("Player");
        if (player)
            Console.WriteLine(Describe(player, Scenes.Find("PlayerModel")) + FormattableString.Invariant($", time scale {Time.timeScale:0.00}"));
        GameObject ground = Scenes.Find("Ground");
        if (ground)
        {
            // RenderSettings.skybox is cleared on each scene load, so none shows until a script
            // sets one.
            Console.WriteLine("sky " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none") + ", ground " + ground.GetComponent<Renderer>().material.name);
            foreach (string name in new[] { "Map", "MapPointers" })
            {
                Vector3 map = Scenes.Find(name).transform.position;
                Console.Write(FormattableString.Invariant($"{name} at ({map.x:0.0}, {map.z:0.0}), "));
            }
            Console.WriteLine("pointers: " + string.Join(" ", Scenes.Find("MapPointers").GetComponent<MapEnemies>().Enemies.Where(p => p.activeInHierarchy).Select(p => p.name)));
        }
        foreach (GameObject animal in Scenes.animals.Where(a => a && a.activeInHierarchy))
            Console.WriteLine(Describe(animal, animal));
    }

    static string Describe(GameObject obj, GameObject model)
    {
        Vector3 forward = obj.transform.forward;
        // Atan2(x, z) measures from +z toward +x, and adding 360 before the remainder keeps the
        // result in 0 to 359: forward (-1, 0, 0) gives -90, then 270.
        double heading = (Math.Round(Math.Atan2(forward.x, forward.z) * 180.0 / Math.PI) + 360.0) % 360.0;
        return FormattableString.Invariant($"{obj.name} at {obj.transform.position} heading {heading:0}, clip {model.GetComponent<Animation>().playing ?? "none"}");
    }
}
