/*
 * Checks AudioScript's numeric sound codes directly, and the limit on celebration sounds during an
 * ATM PIN entry.
 */
using UnityEngine;
using Xunit;

public class SoundTests : Game
{
    [Fact]
    public void EachCodePlaysOrStopsItsOwnClip()
    {
        // Loading a scene creates AudioScript.instance; the log is then redirected so only the
        // direct calls below are captured.
        Play("load Disassembling");
        var output = new System.IO.StringWriter();
        Engine.output = output;
        // A negative code such as -4 stops the clip of code 4.
        foreach (int code in new[] { 0, -111, 3, 4, -4, 9, 11 }) AudioScript.instance.playMusic(code);
        Assert.Equal("sound: buttonClick\nsound: digitalButton\nsound: atmInsert\nsound: transectionProcessing\nsound stopped: transectionProcessing\nsound: slip\nsound: bigCelebration\n", output.ToString());
    }

    [Fact]
    public void ACelebrationPlaysAtMostOnceInTwoSeconds()
    {
        string output = Play(Card + ";" + Keys("1111") + ";click Enter");
        Assert.Contains("particles: Hit", output.Substring(output.IndexOf("sound: atmInsert")));
        Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(output, @"sound: celebration\d?\n").Count);
        // Waiting two more seconds after the card goes in lets a second celebration sound play.
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(Play(Card + ";wait 2;" + Keys("1111") + ";click Enter"), @"sound: celebration\d?\n").Count);
    }
}
