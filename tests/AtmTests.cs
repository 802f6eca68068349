/*
 * Plays scripted sessions of the ATM game and checks what they print. Each test hands Play a
 * semicolon-separated command string (load, click, tap, drag, turn, wait, key, show) and reads
 * back lines such as sounds, URLs and scene changes. Shows gives one entry per show command, in
 * order, so assertions can inspect an object's text, visibility, position or count at that moment.
 * PlayerPrefs is read after the run to check the levels and unlocks the game has stored.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AtmTests : Game
{
    /// <summary>
    /// Drags the screwdriver to each of the four screws, at x ±0.8 and y -1.3 or -2.3, and gives it
    /// a full positive turn, waiting 3.5 seconds after each. Tie visits the same four in another
    /// order with a negative turn.
    /// </summary>
    const string Untie = "wait 3.5;drag screwDriver 0.8 -1.3;turn screwDriverTop 360;wait 3.5;drag screwDriver 0.8 -2.3;turn screwDriverTop 360;wait 3.5;"
        + "drag screwDriver -0.8 -1.3;turn screwDriverTop 360;wait 3.5;drag screwDriver -0.8 -2.3;turn screwDriverTop 360;wait 3.5";
    const string Tie = "drag screwDriver -0.8 -1.3;turn screwDriverTop -360;wait 3.5;drag screwDriver 0.8 -1.3;turn screwDriverTop -360;wait 3.5;"
        + "drag screwDriver -0.8 -2.3;turn screwDriverTop -360;wait 3.5;drag screwDriver 0.8 -2.3;turn screwDriverTop -360;wait 3";

    [Fact]
    public void TheCardOpensTheKeypadAndTheStoredPinOpensAtmOptions()
    {
        // The hint in the snapshot gives the expected PIN, 1111, which is the PIN typed before
        // Enter.
        string output = Play(Card + ";show;" + Keys("1111") + ";click Enter");
        var show = Shows(output)[0];
        Assert.Contains("sound: atmInsert", output);
        Assert.Equal("Your PIN is 1111", TextOf(show, "hint"));
        Assert.True(Shown(show, "padButton"));
        Assert.False(Shown(show, "error"));
        Assert.Equal("AtmOptions", LastScene(output));
    }

    [Fact]
    public void TheLoginKeypadMasksLocksAtFourClearsOneRefusesAShortPinAndCancelSendsTheCardBack()
    {
        // 111 then Enter is refused as too short. 1 and 2 then make 1111, and the 2 is refused.
        // One clear gives 111, and four more leave the field empty without error. After 5, Cancel
        // sends the card out to (1.88, -3.27), so dragging it back shows an empty field again.
        string output = Play(Card + ";" + Keys("111") + ";click Enter;show;" + Keys("12") + ";show;click clear;show;click clear;click clear;click clear;click clear;show;"
            + "click 5;click Cancel;wait 2;show;drag atm_card 1.8 -2;wait 2;show;key Escape");
        var shows = Shows(output);
        Assert.True(Shown(shows[0], "error"));
        Assert.Equal("***", TextOf(shows[0], "pinSterics"));
        Assert.Contains("2 is not interactable", output);
        Assert.Equal("1111", TextOf(shows[1], "pinTxt"));
        Assert.Equal("****", TextOf(shows[1], "pinSterics"));
        Assert.Contains("not interactable", Line(shows[1], "5"));
        Assert.Equal("111", TextOf(shows[2], "pinTxt"));
        Assert.DoesNotContain("not interactable", Line(shows[2], "5"));
        Assert.Equal("", TextOf(shows[3], "pinTxt"));
        Assert.False(Shown(shows[4], "padButton"));
        Assert.Contains("(1.88, -3.27)", Line(shows[4], "atm_card"));
        Assert.Equal("", TextOf(shows[5], "pinTxt"));
        Assert.True(Shown(shows[5], "padButton"));
        Assert.Equal("Selection", LastScene(output));
    }

    [Fact]
    public void WithdrawalRefillsTheCashThenTheReceiptRollThenGivesHundredsAndAFifty()
    {
        // The first Enter asks for cash: four screws are undone, cash is dragged in and the screws
        // are tied again. The next 100 asks for the receipt roll instead. Then 350 is paid as 3 ×
        // 100 + 50, hence three hundreds and one fifty.
        string output = Play("load Withdrawal;" + Keys("100") + ";click Enter;" + Untie + ";show;drag cash 0 -1.6;wait 4;" + Tie + ";show;"
            + Keys("100") + ";click Enter;wait 2.5;show;wait 2.5;drag roll 1.8 -1.2;wait 5;" + Keys("350") + ";click Enter;wait 11;show;click nextScene");
        var shows = Shows(output);
        Assert.True(Shown(shows[0], "cashpopup"));
        Assert.Contains("(0, -0.61)", Line(shows[0], "door"));
        Assert.Contains("(2.37, -1.81)", Line(shows[0], "cash"));
        Assert.Contains("(0, -1.8)", Line(shows[1], "door"));
        Assert.True(Shown(shows[1], "padButton"));
        Assert.True(Shown(shows[2], "recepitPopup"));
        Assert.False(Shown(shows[2], "cashpopup"));
        Assert.Equal(3, Count(shows[3], "oneHundred(Clone)"));
        Assert.Equal(1, Count(shows[3], "fifty(Clone)"));
        Assert.True(Shown(shows[3], "slip") && Shown(shows[3], "nextScene"));
        Assert.Equal("true", PlayerPrefs.GetString("lvl2"));
        Assert.Equal("AtmLogin", LastScene(output));
    }

    [Fact]
    public void WithdrawalClearsAmountsOver50000AndHintsAtZeroAndAmountsThatAreNotMultiplesOf50()
    {
        // 60000 is over the 50000 limit and is cleared without a hint, and 0 shows the hint. 120,
        // not a multiple of 50, stays in the field with the out-of-cash panel hidden.
        string output = Play("load Withdrawal;" + Keys("60000") + ";click Enter;show;" + Keys("0") + ";click Enter;show;click clear;" + Keys("120") + ";click Enter;show;click Cancel");
        var shows = Shows(output);
        Assert.Equal("", TextOf(shows[0], "pinTxt"));
        Assert.False(Shown(shows[0], "hint"));
        Assert.True(Shown(shows[1], "hint"));
        Assert.Equal("120", TextOf(shows[2], "pinTxt"));
        Assert.False(Shown(shows[2], "outofCash"));
        Assert.Equal("AtmOptions", LastScene(output));
    }

    [Fact]
    public void WithdrawalOfAWholeNumberOfHundredsGivesNoFifty()
    {
        // With both flags set, Enter goes straight to paying without the refill steps of the test
        // above. 400 = 4 × 100, so no fifty.
        GameManager.Instance.IsCash = GameManager.Instance.IsRecsipt = true;
        var show = Shows(Play("load Withdrawal;" + Keys("400") + ";click Enter;wait 10;show"))[0];
        Assert.Equal(4, Count(show, "oneHundred(Clone)"));
        Assert.Equal(0, Count(show, "fifty(Clone)"));
        Assert.True(Shown(show, "slip"));
    }

    [Theory]
    [InlineData(0, "1243", "100")]
    [InlineData(1, "2000", "150")]
    [InlineData(2, "2500", "200")]
    [InlineData(3, "3000", "300")]
    public void EachBillTakesOnlyItsOwnAccountAndAmount(int bill, string account, string amount)
    {
        // Each bill first gets the wrong account 9999, shown as invalid, then four clears and its
        // own account. The amount field then gets 999, shown as invalid with the arrow near y 0,
        // then three clears and its own amount.
        string output = Play($"load BillsMenu;click MenueButton{bill};show;tap newPin;" + Keys("9999") + ";click Enter;show;click clear;click clear;click clear;click clear;"
            + Keys(account) + ";click Enter;show;tap RePin;" + Keys("999") + ";click Enter;show;click clear;click clear;click clear;" + Keys(amount) + ";click Enter;wait 4.5;show;click nextScene");
        var shows = Shows(output);
        Assert.True(Shown(shows[0], "bill" + bill));
        Assert.True(Shown(shows[1], "invalidAccountNumber"));
        Assert.False(Shown(shows[2], "invalidAccountNumber"));
        Assert.True(Shown(shows[2], "hidden1"));
        // Takes the second number of Arrow's "(x, y)" position text, parsed with the invariant
        // culture so the dot reads as a decimal point.
        float arrow = float.Parse(Regex.Match(Line(shows[3], "Arrow"), @", (-?[\d.]+)\)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        Assert.InRange(arrow, -0.07f, 0.14f);
        Assert.True(Shown(shows[3], "invalidAmount"));
        Assert.True(Shown(shows[4], "slip") && Shown(shows[4], "nextScene"));
        Assert.False(Shown(shows[4], "invalidAmount"));
        Assert.Contains("sound: transectionProcessing", output);
        Assert.Equal("true", PlayerPrefs.GetString("lvl3"));
        Assert.Equal("AtmLogin", LastScene(output));
    }

    [Fact]
    public void TwoFieldKeypadsLockAtTheirLengthAndClearOnAnEmptyFieldLeavesItEmpty()
    {
        // The first field stops at four digits, so 124 then 3 gives 1243 and the 5 is lost. Enter
        // becomes interactable only once that field is full. The second field stops at three, so
        // 1000 gives 100. A clear on either empty field must raise no exception.
        string output = Play("load BillsMenu;click MenueButton0;tap newPin;click clear;" + Keys("124") + ";show;click 3;click 5;show;click Enter;tap RePin;click clear;" + Keys("1000") + ";show");
        var shows = Shows(output);
        Assert.Contains("not interactable", Line(shows[0], "Enter"));
        Assert.Equal("1243", TextOf(shows[1], "pinTxt"));
        Assert.DoesNotContain("not interactable", Line(shows[1], "Enter"));
        Assert.Equal("100", TextOf(shows[2], "pinTxt2"));
        Assert.DoesNotContain("exception", output);

        // FundsTransfer keeps the same lengths: 12345 becomes 1234 and 5000 becomes 500.
        var funds = Shows(Play("load FundsTransfer;click MenueButton;tap newPin;click clear;" + Keys("12345") + ";click Enter;tap RePin;" + Keys("5000") + ";show"))[0];
        Assert.Equal("1234", TextOf(funds, "pinTxt"));
        Assert.Equal("500", TextOf(funds, "pinTxt2"));
    }

    [Fact]
    public void FastCashGivesOneNoteForATapAndWaitsMeanwhile()
    {
        // The tap of 20 starts paying, and the 50, clear and Cancel that follow are ignored, so
        // only a twenty comes out. A later 100 gives one hundred.
        string output = Play("load FastCash;click 20;click 50;click clear;click Cancel;wait 7;show;click 100;wait 7;show;click nextScene");
        var shows = Shows(output);
        Assert.Equal(1, Count(shows[0], "twenty(Clone)"));
        Assert.Equal(0, Count(shows[0], "fifty(Clone)"));
        Assert.True(Shown(shows[0], "slip") && Shown(shows[0], "nextScene"));
        Assert.Equal(1, Count(shows[1], "oneHundred(Clone)"));
        Assert.Equal("true", PlayerPrefs.GetString("lvl4"));
        Assert.Equal("AtmLogin", LastScene(output));
        // With nothing started, Cancel goes back to AtmOptions.
        Assert.Equal("AtmOptions", LastScene(Play("load FastCash;click Cancel")));
    }

    [Fact]
    public void ThePromoSlidesInAndPausesTheGameAndItsButtonsCloseItOrOpenItsLink()
    {
        // These fields set up the promo before Play, and 1.5 seconds is allowed for it to slide in
        // to x 0.
        GameManager.Instance.boolyesno = "true";
        GameManager.Instance.link = "https://example.com/another-game";
        GameManager.Instance.texture = new Texture2D(4, 4);
        // The 10 clicked while the promo is shown gives no note. After crossbutton the promo
        // slides off to x -11112.95 and the note appears.
        var shows = Shows(Play("load FastCash;wait 1.5;click 10;wait 3;show;click crossbutton;wait 7;show"));
        Assert.Contains("(0, -1.66)", Line(shows[0], "imageToDisplay"));
        Assert.False(Shown(shows[0], "ten(Clone)"));
        Assert.Contains("(-11112.95, -1.66)", Line(shows[1], "imageToDisplay"));
        Assert.True(Shown(shows[1], "ten(Clone)"));
        string install = Play("load FastCash;wait 1.5;click adLinkbutton");
        Assert.Contains("analytics: The People Who see Ad", install);
        Assert.Contains("url: https://example.com/another-game", install);
        Assert.DoesNotContain("Unity Ads show", install);

        // A link to this app's own store page gives the video ad instead.
        GameManager.Instance.link = "https://play.google.com/store/apps/details?id=" + Application.identifier;
        Assert.Contains("ad: Unity Ads show video", Play("load FastCash;wait 1.5"));
    }

    [Fact]
    public void StatementsPrintTheSlipAfterProcessingAndTheBalanceUnlocksDinnerWare()
    {
        // At 4.9 seconds the processing info is shown without the slip, and by 7.1 the slip and
        // the next button are up.
        string mini = Play("load MiniStatement;wait 4.9;show;wait 2.2;show;click nextScene");
        var shows = Shows(mini);
        Assert.True(Shown(shows[0], "info") && !Shown(shows[0], "slip"));
        Assert.True(Shown(shows[1], "slip") && Shown(shows[1], "nextScene"));
        Assert.Equal("", TextOf(shows[1], "balanceTxt"));
        Assert.Equal("true", PlayerPrefs.GetString("lvl5"));
        Assert.Equal("AtmOptions", LastScene(mini));

        string balance = Play("load BalanceInquiry;wait 7.5;show;click nextScene");
        var text = TextOf(Shows(balance)[0], "balanceTxt");
        Assert.Matches(@"^Your Balance is :\d{4}$", text);
        // The prefix "Your Balance is :" is 17 characters long, so Substring(17) leaves the four
        // digits.
        Assert.InRange(int.Parse(text.Substring(17)), 5000, 6999);
        Assert.Equal("true", PlayerPrefs.GetString("lvl7"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlock"));
        Assert.Equal("Selection", LastScene(balance));
    }

    [Fact]
    public void FundsTransferTakesBothFieldsThenShowsTheSlip()
    {
        string output = Play("load FundsTransfer;click MenueButton;tap newPin;" + Keys("1234") + ";click Enter;tap RePin;" + Keys("500") + ";click Enter;wait 2.5;show;click nextScene");
        var show = Shows(output)[0];
        Assert.True(Shown(show, "slip") && Shown(show, "nextScene"));
        Assert.Contains("sound: transectionProcessing", output);
        Assert.Equal("true", PlayerPrefs.GetString("lvl6"));
        Assert.Equal("AtmLogin", LastScene(output));
    }

    /// <summary>
    /// Each {0} gets the same keys, so both fields match and nextScene completes the change.
    /// </summary>
    const string Change = "load PinChange;click Later;tap newPin;{0};click Enter;tap RePin;{0};click Enter;click nextScene;";

    [Fact]
    public void TwoPinChangesInOneRunLeaveOnlyTheSecondPinWorking()
    {
        // After changing to 4321 and then 5555, entering 4321 at the ATM shows the error. The card
        // is then cancelled and dragged back, and 5555 reaches AtmOptions.
        string output = Play(string.Format(Change, Keys("4321")) + string.Format(Change, Keys("5555")) + "show;"
            + Card + ";" + Keys("4321") + ";click Enter;show;click Cancel;wait 2;drag atm_card 1.8 -2;wait 2;" + Keys("5555") + ";click Enter");
        var shows = Shows(output);
        Assert.Equal("Your PIN is 5555", TextOf(shows[0], "pinCodeTxtHint"));
        Assert.True(Shown(shows[1], "error"));
        Assert.Equal("AtmOptions", LastScene(output));
    }

    [Fact]
    public void AMismatchedPinShowsTheHintAndCancelStartsOver()
    {
        // 1234 and 4321 differ, so the PIN is not saved and PlayerPrefs.GetString returns its
        // empty default.
        string output = Play("load PinChange;click Later;tap newPin;" + Keys("1234") + ";click Enter;tap RePin;" + Keys("4321") + ";click Enter;show;click Cancel;show");
        var shows = Shows(output);
        Assert.True(Shown(shows[0], "hint"));
        Assert.False(Shown(shows[0], "nextScene"));
        Assert.Equal("", PlayerPrefs.GetString("pinNumber"));
        Assert.Equal("", TextOf(shows[1], "pinTxt") + TextOf(shows[1], "pinTxt2"));
        Assert.False(Shown(shows[1], "hint"));
        // Cancel must leave newPin with its collider on, so a new attempt can start from it.
        Assert.False(Line(shows[1], "newPin").EndsWith("collider off"));
    }
}
