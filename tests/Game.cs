using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The tests share the game's statics, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays typed commands through the example host; every test starts from a clean state.</summary>
public abstract class Game
{
    protected const string Card = "load AtmLogin;drag atm_card 1.8 -2;wait 2";

    protected Game()
    {
        Engine.Reset();
        StaticVariables.ResetAll();
        StaticVariables.billNumber = 0;
        StaticVariables.txt2 = false;
        StaticVariables.noteSort = 3;
        TsAdsManager.FirstTimeFlag = false;
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>Starts the game at MainMenu and plays the commands, separated by ';'.</summary>
    protected static string Play(string commands)
    {
        var output = new StringWriter();
        Host.Run(new StringReader(commands.Replace(";", "\n")), output);
        return output.ToString();
    }

    protected static string Keys(string keys) => string.Join(";", keys.Select(k => "click " + k));

    /// <summary>What each show printed.</summary>
    protected static List<string> Shows(string output) =>
        Regex.Matches(output, @"^scene \w+\n.*?^prefs:[^\n]*", RegexOptions.Multiline | RegexOptions.Singleline).Select(m => m.Value).ToList();

    protected static string Line(string show, string name) => Regex.Match(show, $@"^  {Regex.Escape(name)} \(.*$", RegexOptions.Multiline).Value;

    protected static bool Shown(string show, string name) => Line(show, name) != "";

    protected static string TextOf(string show, string name) => Regex.Match(Line(show, name), "\"(.*)\"").Groups[1].Value;

    protected static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

    protected static string LastScene(string output) => Regex.Matches(output, @"^scene: (\w+)$", RegexOptions.Multiline).Last().Groups[1].Value;
}
