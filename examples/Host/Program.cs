// The example host: starts the NTP stand-in, builds the app root and loads the scene named on the command
// line, then runs the game from commands read on standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Game time per frame: each Engine.Frame call here advances by 1/30 s, and wait turns seconds
    /// into a frame count with it.
    /// </summary>
    private const float frameTime = 1f / 30;

    public static int Main(string[] args)
    {
        // Both arguments are optional; Enum.Parse matches the publisher name exactly and throws on
        // an unknown one.
        string scene = args.Length > 0 ? args[0] : SceneName.main;
        var publisher = args.Length > 1 ? Enum.Parse<AppDelegate.kPublisher>(args[1]) : AppDelegate.kPublisher.androidGooglePlay;
        using var ntp = new Ntp.NtpServer(IPAddress.Loopback);
        ntp.Start();
        // Scenes are set up before LoadScene because setup registers the scene builders; the
        // address matches the loopback address given to the NTP server above.
        Scenes.setup(publisher, "127.0.0.1");
        SceneManager.LoadScene(scene);
        Engine.Frame(frameTime);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped; the rest are echoed with "> " so output follows its
            // command, then split on spaces with empty entries dropped.
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        return 0;
    }

    public static void wait(float seconds)
    {
        // Rounds to whole frames: wait 2 gives 60 frames, while wait 0.01 gives RoundToInt(0.3) =
        // 0 and runs none.
        for (int i = Mathf.RoundToInt(seconds / frameTime); i > 0; i--) Engine.Frame(frameTime);
    }

    private static float number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void run(string[] cmd)
    {
        // A command missing its arguments, such as wait alone, throws IndexOutOfRangeException.
        switch (cmd[0])
        {
            case "wait": wait(number(cmd[1])); return;
            case "show": show(); return;
            case "look":
                UnityEngine.Object.FindObjectsOfType<FirstPersonCamera>()[0].transform.LookAt(new Vector3(number(cmd[1]), number(cmd[2]), number(cmd[3])));
                return;
            case "pause":
            case "resume":
                foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>()) t.SendMessage("OnApplicationPause", cmd[0] == "pause");
                return;
        }
        // Only the second word is the name, so a name with spaces is not found, while the message
        // quotes every word after the command.
        GameObject target = cmd.Length > 1 ? GameObject.Find(cmd[1]) : null;
        if (target == null)
        {
            Console.WriteLine("no such object: " + string.Join(" ", cmd.Skip(1)));
            return;
        }
        switch (cmd[0])
        {
            case "click": target.SendMessage("OnClick"); break;
            case "press": target.SendMessage("OnPress", true); break;
            case "release": target.SendMessage("OnPress", false); break;
            case "center": target.GetComponentInParent<UICenterOnChild>().CenterOn(target.transform); break;
            default: Console.WriteLine("unknown command: " + cmd[0]); break;
        }
    }

    /// <summary>Prints what the screen shows: the labels, the coins, the gun in use and the enemies.</summary>
    public static void show()
    {
        foreach (var label in UnityEngine.Object.FindObjectsOfType<UILabel>())
        {
            Transform p = label.transform.parent;
            // Labels under an object whose name ends in Item print as, for example,
            // damageUpItem/priceLabel, so the same-named labels of the upgrade rows stay apart.
            string name = p != null && p.name.EndsWith("Item") ? p.name + "/" + label.name : label.name;
            Console.WriteLine($"  {name}: {label.text}");
        }
        UserData user = UserData.current;
        // If gunInUse matches no gun in the list, gun is null and the name prints empty.
        GunInfo gun = user.gunList.Find(g => g.gunId == user.gunInUse);
        Console.WriteLine($"  coins: {user.coin}, gun in use: {gun?.gunName} ({user.gunInUse}), kills: {user.totalKill}");
        foreach (var e in UnityEngine.Object.FindObjectsOfType<Enemy>())
        {
            // The first true test wins: dying, hurt, coma, then standing when the agent is
            // stopped, else walking.
            string state = e.isDying ? "dying" : e.isHurting ? "hurt" : e.isComa() ? "coma" : e.agent.isStopped ? "standing" : "walking";
            Console.WriteLine($"  enemy type {e.enemyType}: hp {e.hp}/{e.hpMax} at {e.transform.position} {state}");
        }
    }
}
