/*
 * Checks the rating prompt on the PinChange scene: which visits show it, that newPin's collider is
 * off while it is up, and that rating or having no internet keeps it away. Each Visit loads
 * PinChange and prints one show, so show index i matches visit i.
 */
using UnityEngine;
using Xunit;

public class RatingTests : Game
{
    const string Visit = "load PinChange;show;";

    [Fact]
    public void ThePromptShowsOnTheFirstFourthAndSeventhVisitAndLaterClosesIt()
    {
        var shows = Shows(Play(string.Concat(System.Linq.Enumerable.Repeat(Visit, 7)) + "click Later;show"));
        for (int visit = 0; visit < 7; visit++)
        {
            // Visits 0, 3 and 6 (the first, fourth and seventh) ask.
            bool asks = visit % 3 == 0;
            Assert.Equal(asks, Shown(shows[visit], "prompt"));
            Assert.Equal(asks, Line(shows[visit], "newPin").EndsWith("collider off"));
        }
        // Block 7 is the extra show after Later.
        Assert.False(Shown(shows[7], "prompt"));
        Assert.False(Line(shows[7], "newPin").EndsWith("collider off"));
    }

    [Fact]
    public void RatedOpensTheStoreAndTheGameNeverAsksAgainNorAsksOffline()
    {
        string output = Play(Visit + "click Rated;show;" + Visit + Visit + Visit);
        Assert.Contains("url: market://details?id=com.example.atmvending", output);
        var shows = Shows(output);
        Assert.False(Line(shows[1], "newPin").EndsWith("collider off"));
        for (int visit = 1; visit < shows.Count; visit++) Assert.False(Shown(shows[visit], "prompt"));

        // Clearing prefs removes the rated state, so only the lack of internet can keep the prompt
        // away here.
        PlayerPrefs.DeleteAll();
        Application.internetReachability = NetworkReachability.NotReachable;
        var offline = Shows(Play(Visit))[0];
        Assert.False(Shown(offline, "prompt"));
        Assert.False(Line(offline, "newPin").EndsWith("collider off"));
    }
}
