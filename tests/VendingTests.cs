/*
 * Plays orders on the vending machines and checks the end of a level, the unlocking of the next
 * machine, the level-end ad, and picks made without credit or during a drop.
 */
using UnityEngine;
using Xunit;

public class VendingTests : Game
{
    /// <summary>
    /// One order inserts a coin, waits for it to register, keys a letter and a number, confirms,
    /// waits for the drop, then taps the dropped product.
    /// </summary>
    static string Order(string letter, string number) => $"click Coin;wait 2.6;click {letter};click {number};click Ok;wait 2.2;tap {letter}{number}(Clone);wait 5;";

    [Fact]
    public void ThreeOrdersShowNextWhichSavesTheLevelAndOpensTheNextMachine()
    {
        string output = Play("load Chocolate;" + Order("A", "1") + Order("B", "2") + "show;" + Order("C", "3") + "show;click nextScene;show");
        var shows = Shows(output);
        // Two orders are not enough to finish a level; the third one shows nextScene.
        Assert.False(Shown(shows[0], "nextScene"));
        Assert.False(Shown(shows[0], "B2(Clone)"));
        Assert.Equal(3, Count(output, "sound: bigCelebration"));
        Assert.True(Shown(shows[1], "nextScene"));
        Assert.Equal("true", PlayerPrefs.GetString("lvl9"));
        Assert.DoesNotContain("not interactable", Line(shows[2], "CupCake"));

        // Finishing the Food machine plays a Vungle ad on nextScene.
        Assert.Contains("ad: Vungle play vungle-placement", Play("load Food;" + Order("A", "1") + Order("A", "1") + Order("A", "1") + "click nextScene"));
        Play("load CupCake;" + Order("C", "1") + Order("C", "1") + Order("C", "1") + "click nextScene");
        Assert.Equal("true", PlayerPrefs.GetString("lvl10"));
    }

    [Fact]
    public void WithoutCreditOrDuringADropNothingIsPickedAndAnUnknownCodeDropsNothingAndKeepsTheCoin()
    {
        // The first pick has no coin, the second has a letter without a number, and B3 is keyed
        // while A2 is still dropping.
        string output = Play("load Chocolate;click A;click 1;click Ok;wait 2.2;show;click Coin;wait 2.6;click B;click Ok;wait 2.2;show;click A;click 2;click Ok;click B;click 3;click Ok;wait 2.2;show");
        var shows = Shows(output);
        Assert.Contains("A is covered by hider", output);
        Assert.False(Shown(shows[0], "A1(Clone)"));
        Assert.DoesNotContain("not interactable", shows[0]);
        // The coin stays credited after the incomplete B code.
        Assert.Equal("1", TextOf(shows[1], "moneyTxt"));
        Assert.False(Shown(shows[1], "B(Clone)"));
        Assert.True(Shown(shows[2], "A2(Clone)"));
        Assert.False(Shown(shows[2], "B3(Clone)"));
        // A2 used up the coin and B3, keyed during its drop, dropped nothing.
        Assert.Equal("0", TextOf(shows[2], "moneyTxt"));
    }
}
