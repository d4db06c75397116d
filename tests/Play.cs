using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as host/ does and drives it with host/'s own commands.</summary>
static class Play
{
    public const string Fire = "touch 1180 150", RLButton = "touch 90 600", GunButton = "touch 90 520",
        PauseButton = "touch 1230 670", Resume = "touch 640 393", PausedRestart = "touch 473 249", PausedMenu = "touch 793 249",
        OverRestart = "touch 448 306", OverMenu = "touch 793 306";

    /// <summary>A fresh start of the program at that scene, with the game's static flags as at launch.</summary>
    public static void Start(int scene, string soundOn = null)
    {
        aa.isFire = true;
        HeliInstantiate.isRotateTowardsPlayer = false;
        OrbController.isFire = false;
        Program.Start(scene);
        if (soundOn != null) PlayerPrefs.SetString("SoundOn", soundOn);
    }

    public static string Run(params string[] commands) => string.Concat(commands.Select(Program.Command));

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    public static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

    public static string Shown => string.Join("\n", Engine.gui);

    public static int Count(string name) => Engine.objects.Count(o => o.name == name);

    /// <summary>Stops the tank, so that its bullets leave the player's health alone.</summary>
    public static void StopTank() { Find("MiniTank").SetActive(false); }
}
