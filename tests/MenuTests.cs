/*
 * Drives the main menu, the Selection screen and the vending menu through typed command scripts,
 * then checks the printed log for scene changes, ad and analytics calls, store links, sounds and
 * which objects each show lists. Each test starts from the clean state set up by the Game
 * constructor, runs a script with Play, and slices the output with Shows, Line, Count and
 * LastScene. Values written to PlayerPrefs or GameManager before a Play call are read by that run.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void PlaySetsUpAdsThenFillsTheLoadingBarAndOpensSelectionAfterAnInterstitial()
    {
        // The show at 3.8 seconds is taken while MainMenu still has the loading bar up; the extra
        // 0.3 seconds lets the run reach Selection.
        string output = Play("click Play;wait 3.8;show;wait 0.3");
        foreach (var call in new[] { "ad: Unity Ads initialize unity-game-id", "ad: Vungle init vungle-app-id", "ad: load interstitial AudienceNetwork Default", "ad: show banner AudienceNetwork Top SmartBanner", "analytics: init" })
            Assert.Contains(call, output);
        Assert.Equal("scene MainMenu", Shows(output)[0].Split('\n')[0]);
        Assert.True(Shown(Shows(output)[0], "loadingSilder"));
        // The interstitial must come after the first show block begins, so it follows the loading
        // bar rather than the Play click.
        Assert.True(output.IndexOf("ad: show interstitial") > output.IndexOf("scene MainMenu"));
        Assert.Equal("Selection", LastScene(output));
    }

    [Fact]
    public void EscapeOpensTheExitBoxOnceAndBlocksTheMenuUntilNoQuitThenYesQuitQuits()
    {
        // The second Escape, Play, Rate and policy_btn all come while the exit box is open and
        // must have no effect.
        string output = Play("key Escape;key Escape;click Play;click Rate;click policy_btn;wait 4.5;show;click NoQuit;show;key Escape;click YesQuit;show");
        var shows = Shows(output);
        // The script has three show commands but yields only two blocks, because the run ends at
        // the quit and the last show prints nothing.
        Assert.Equal(2, shows.Count);
        Assert.True(Shown(shows[0], "NoQuit"));
        Assert.False(Shown(shows[0], "policy"));
        Assert.False(Shown(shows[1], "exitDialogPanel"));
        Assert.DoesNotContain("url:", output);
        Assert.Equal("MainMenu", LastScene(output));
        Assert.Equal(4, Count(output, "sound: buttonClick"));
        Assert.EndsWith("quit\n", output);
    }

    [Fact]
    public void ThePolicyOpensAndClosesAndBlocksTheOtherButtonsWhileOpen()
    {
        // Play, Rate and Escape are clicked while the policy is open, so none of them may change
        // the scene, open a link or open the exit box.
        string output = Play("click policy_btn;click Play;click Rate;key Escape;wait 4.5;show;click policy_Ok;show;click Rate");
        var shows = Shows(output);
        Assert.True(Shown(shows[0], "policy_Ok"));
        Assert.False(Shown(shows[0], "exitDialogPanel"));
        Assert.False(Shown(shows[1], "policy"));
        Assert.Equal("MainMenu", LastScene(output));
        Assert.Equal(1, Count(output, "url: market://details?id=com.example.atmvending"));
        // The single link comes after the last show block, so it came from the final Rate and not
        // from the one clicked while the policy was open.
        Assert.True(output.IndexOf("url:") > output.LastIndexOf("prefs:"));
    }

    [Fact]
    public void RateOpensTheStorePageFromEachMenuUnlessTheExitDialogFlagIsOn()
    {
        string output = Play("click Rate;load Selection;click Rateus;load VendingMenu;click Rateus");
        Assert.Equal(3, Count(output, "url: market://details?id=com.example.atmvending\n"));
        // GameManager.Instance carries over from the first Play, because only the Game constructor
        // clears its static field, so this flag reaches the next run.
        GameManager.Instance.b_ExitDialogEnable = true;
        Assert.DoesNotContain("url:", Play("click Rate;load Selection;click Rateus"));
    }

    [Fact]
    public void SelectionOpensTheAtmAndKeepsDinnerWareLockedUntilTheBalanceIsSeen()
    {
        string atm = Play("load Selection;click DinnerWare;click Play;wait 4.5");
        Assert.Contains("DinnerWare is not interactable", atm);
        Assert.Equal("AtmLogin", LastScene(atm));

        // Seeing the balance and pressing nextScene unlocks DinnerWare, and the show lists the
        // unlocked Selection screen before the click.
        string vending = Play("load BalanceInquiry;wait 7.5;click nextScene;show;click DinnerWare;wait 4.5");
        Assert.False(Shown(Shows(vending)[0], "lockButton"));
        Assert.DoesNotContain("not interactable", Line(Shows(vending)[0], "DinnerWare"));
        Assert.Equal("VendingMenu", LastScene(vending));

        Assert.Equal("MainMenu", LastScene(Play("load Selection;click Homescene")));
    }

    [Fact]
    public void TheVendingMenuOpensTheFirstMachineAlwaysAndTheOthersAfterTheirLevels()
    {
        var locked = Shows(Play("load VendingMenu;show"))[0];
        Assert.DoesNotContain("not interactable", Line(locked, "Chocolate"));
        Assert.Contains("not interactable", Line(locked, "CupCake"));
        Assert.Contains("not interactable", Line(locked, "Food"));

        // Per the vending tests, lvl9 is saved when the Chocolate level ends and lvl10 when the
        // CupCake level ends; together they unlock CupCake and Food.
        PlayerPrefs.SetString("lvl9", "true");
        PlayerPrefs.SetString("lvl10", "true");
        string output = Play("load VendingMenu;show;click Food");
        Assert.DoesNotContain("not interactable", Shows(output)[0]);
        Assert.Equal("Food", LastScene(output));

        Assert.Equal("Selection", LastScene(Play("load VendingMenu;key Escape")));
        Assert.Equal("MainMenu", LastScene(Play("load VendingMenu;click Homescene;load VendingMenu;click Chocolate;click mainMenu")));
    }

    [Fact]
    public void MenuAndBackButtonsGoToMainMenuAndSelection()
    {
        // Play already starts at MainMenu, so clicking mainMenu logs that scene a second time.
        Assert.Equal(2, Count(Play("click mainMenu"), "scene: MainMenu"));
        Assert.Equal("Selection", LastScene(Play("click Restart")));
        Assert.Equal("Selection", LastScene(Play("load CupCake;click Restart")));
    }
}
