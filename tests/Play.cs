/*
 * Thin helpers over Host: commands run in order, screen lines are checked with Shows, which
 * returns a bool, or Sees, which fails the test, and shortcuts fetch the player's scripts and
 * position by object name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's own scenes with the host's own commands.
public static class Play
{
    public static string Do(params string[] lines)
    {
        // Do returns the result of the last command, or an empty string when no command is given.
        string last = "";
        foreach (string line in lines) last = Host.Do(line);
        return last;
    }

    public static void Start(string scene = "Menu") => Host.Start(scene);

    public static void NewGame()
    {
        Start();
        Do("click New Game", "wait 0.5");
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static bool Shows(string line) => Host.Screen().Contains(line);

    public static void Sees(string line) => Assert.Contains(line, Host.Screen());

    public static PlayerController Controller => Get<PlayerController>("Player");
    public static PlayerShooting Shooting => Get<PlayerShooting>("Player");
    public static float Health => Get<PlayerHealth>("Player").healthSlider.value;
    /// <summary>
    /// First throws when no gun clone is active.
    /// </summary>
    public static GunScript Gun => Shooting.gunClone.First(g => g.activeSelf).GetComponent<GunScript>();
    /// <summary>
    /// Position comes from Player1, while the controller, shooting and health scripts sit on
    /// Player.
    /// </summary>
    public static Vector3 Place => GameObject.Find("Player1").transform.position;

    public static void Repeat(int times, string line)
    {
        for (int i = 0; i < times; i++) Do(line);
    }
}
