/*
 * Plays each scene through Host with scripted button presses and checks the printed lines, each
 * prefixed with the seconds since its scene loaded. CutSceneTests covers the timed driveway
 * sequence and the saved settings it applies. PromTests covers the conversation buttons and the
 * EndChoice values they set. AftermathTests covers the endings that follow from EndChoice. Any
 * EndChoice value a test sets is set before Play, so the scene's Awake and Start already find it.
 */
using System.Linq;
using Xunit;

public class CutSceneTests : GameTest
{
    [Fact]
    public void DrivewayPlaysItsSoundsAndFadesThenLoadsThePromWithTheSavedSettings()
    {
        // Only the sound settings are saved: the sound source is muted and at 0.5, while the music
        // source later plays with mute False and volume 1.
        SaveSystem.SavePlayer(new LoadedData { soundEnabled = false, soundVolume = 0.5f });

        // The clock label drops back after the load of scene 2 because Host's Load calls
        // Time.LoadLevel, which sets levelStart to the current time. The music line therefore
        // reads [0.00] although 10.5 seconds of game time have passed.
        AssertInOrder(Play(1),
            "[0.00] soundAudSource mute True",
            "[0.00] soundAudSource volume 0.5",
            "[0.50] soundAudSource plays carIntoDriveway (mute True, volume 0.5)",
            "[7.00] promhouseAnimation plays promHouseFadeIn",
            "[7.00] soundAudSource plays doorOpening (mute True, volume 0.5)",
            "[9.00] promhouseAnimation plays promHouseFadeOut",
            "[9.25] soundAudSource plays doorClosing (mute True, volume 0.5)",
            "[10.50] load scene 2",
            "[0.00] musicAudSource plays backgroundMusic (mute False, volume 1)");
    }

    [Fact]
    public void NoSaveFileLeavesTheScenesOwnValues()
    {
        // Nothing is saved first, and the save folder is new and empty, so the load finds no file.
        string[] printed = Play(1);

        Assert.Contains(printed, line => line.StartsWith("[0.00] Save file not found in "));
        Assert.DoesNotContain(printed, line => line.Contains("soundAudSource mute") || line.Contains("soundAudSource volume"));
        Assert.Contains("[0.50] soundAudSource plays carIntoDriveway (mute False, volume 1)", printed);
    }
}

public class PromTests : GameTest
{
    [Fact]
    public void PromStartsWithMusicSavedSettingsAndRob()
    {
        SaveSystem.SavePlayer(new LoadedData { soundEnabled = false, musicEnabled = true, soundVolume = 0.25f, musicVolume = 0.75f });

        // The button is pressed only after Run has drained every waiting coroutine, so buttonClick
        // is printed after rob1, still at [0.50], the time the last coroutine left the clock.
        AssertInOrder(Play(2, "ButtonClickSound"),
            "[0.00] musicAudSource plays backgroundMusic (mute False, volume 1)",
            "[0.00] musicAudSource volume 0.75",
            "[0.00] soundAudSource volume 0.25",
            "[0.00] soundAudSource mute True",
            "[0.00] musicAudSource mute False",
            "[0.50] robCanvas on",
            "[0.50] robAnimator plays fromDrivewayToRob",
            "[0.50] soundAudSource plays rob1 (mute True, volume 0.25)",
            "[0.50] soundAudSource plays buttonClick (mute True, volume 0.25)");
    }

    [Fact]
    public void ButtonsLeadRoundTheConversationAndBackToRob()
    {
        // Each press runs only after the coroutines of the one before have finished, so the clock
        // moves in steps: each change of speaker lands 1.5 seconds after the last (0.5, 2.0, 3.5,
        // 5.0, 6.5, 8.0, 9.5).
        string[] printed = Play(2, "FromRobToKyleTransition", "Kyle1", "Kyle11", "KyleTapToContinue", "Will2", "Will21",
            "Interruption", "Brian1", "Brian2c1", "Will3", "Ann1", "Ann3");

        AssertInOrder(printed,
            "[0.50] robAnimator plays fromRobToKyle",
            "[2.00] robCanvas off",
            "[2.00] kyleCanvas on",
            "[2.00] soundAudSource plays kyle1 (mute False, volume 1)",
            "[2.00] kyle1 on",
            "[2.00] soundAudSource plays kyle2 (mute False, volume 1)",
            "[2.00] kyle11 on",
            "[2.00] soundAudSource plays kyle3 (mute False, volume 1)",
            "[3.50] willCanvas on",
            "[3.50] soundAudSource plays will1 (mute False, volume 1)",
            "[3.50] willCola on",
            "[3.50] soundAudSource plays will3v2 (mute False, volume 1)",
            "[3.50] will21 on",
            "[3.50] soundAudSource plays will4 (mute False, volume 1)",
            "[5.00] willCanvas off",
            "[5.00] brianCanvas on",
            "[5.00] soundAudSource plays brian1 (mute False, volume 1)",
            "[5.00] brian2 on",
            "[5.00] soundAudSource plays brian2 (mute False, volume 1)",
            "[6.50] brianCanvas off",
            "[6.50] will3 on",
            "[6.50] soundAudSource plays will6 (mute False, volume 1)",
            "[8.00] annCanvas on",
            "[8.00] soundAudSource plays ann1 (mute False, volume 1)",
            "[8.00] ann1 on",
            "[8.00] soundAudSource plays ann2 (mute False, volume 1)",
            "[9.50] annCanvas off",
            "[9.50] robCanvas on",
            "[9.50] rob1 on",
            "[9.50] soundAudSource plays rob2 (mute False, volume 1)");
        // GameTest starts brianChoice at 0, so the value 1 comes from this run's presses.
        Assert.Equal(1, EndChoice.brianChoice);
    }

    [Fact]
    public void WillAnswersWithoutColaOnWill2()
    {
        // Here Will2 follows Kyle1 directly, with no Kyle11, and the lines show will2 and will3v1
        // instead of willCola and will3v2.
        AssertInOrder(Play(2, "Kyle1", "Will2"), "[0.50] will2 on", "[0.50] soundAudSource plays will3v1 (mute False, volume 1)");
    }

    [Theory]
    [InlineData("Brian2c2")]
    [InlineData("Brian2c3")]
    public void TurningBrianDownShowsRob2(string button)
    {
        string[] printed = Play(2, button, "Ann3");

        Assert.Contains("[3.50] rob2 on", printed);
        Assert.DoesNotContain("[3.50] rob1 on", printed);
        Assert.Equal(2, EndChoice.brianChoice);
    }

    [Theory]
    [InlineData("Rob1", 1)]
    [InlineData("Rob2", 2)]
    [InlineData("Rob4", 5)]
    public void RobsAnswerSetsTheEndingAndLoadsTheAftermath(string button, int ending)
    {
        // Cleared so that the assertion passes only if the press wrote endChoice; GameTest's
        // starting value, 5, is the one Rob4 expects.
        EndChoice.endChoice = 0;

        // The aftermath loads 1.5 seconds after the animation starts, at [2.00].
        AssertInOrder(Play(2, button), "[0.50] robAnimator plays fromRobToAftermath", "[2.00] load scene 3");
        Assert.Equal(ending, EndChoice.endChoice);
    }

    [Theory]
    [InlineData(6)]
    [InlineData(3, "Kyle2")]
    [InlineData(3, "Kyle12")]
    [InlineData(4, "Ann2")]
    public void Rob3GoesByTheDrinksTaken(int ending, params string[] drinks)
    {
        // drinks is a params array, so the first case presses Rob3 alone and gives 6; one Kyle
        // drink gives 3, and Ann2 gives 4.
        Play(2, drinks.Append("Rob3").ToArray());

        Assert.Equal(ending, EndChoice.endChoice);
    }
}

public class AftermathTests : GameTest
{
    [Fact]
    public void Ending5FollowsTheCarAndCrashesThenGoesOnToTheClosingMessageOnce()
    {
        // End5Button is pressed only after Run has played the whole sequence out, closing message
        // included.
        string[] printed = Play(3, "End5Button");

        AssertInOrder(printed,
            "[0.00] aftermathCanvas on",
            "[0.00] carAnimation plays carAppearing",
            "[0.00] soundAudSource plays carDriving (mute False, volume 1)",
            "[6.50] carAnimation plays carDisappearing",
            "[7.50] carImage off",
            "[7.50] soundAudSource plays carCrash (mute False, volume 1)",
            "[7.50] end5 on",
            "[7.50] soundAudSource plays end5S (mute False, volume 1)",
            "[31.50] carAnimation plays endsDisappearing",
            "[32.50] aftermathCanvas off",
            "[32.50] driveDontFlyCanvas on",
            "[32.50] driveDontFlyAnimation plays driveDontFly",
            "[32.50] soundAudSource plays driveDontFlyShout (mute False, volume 1)");
        // The press adds no second driveDontFlyShout line.
        Assert.Single(printed, line => line.Contains("driveDontFlyShout"));
    }

    [Fact]
    public void BrianThenTheClosingMessageThenExit()
    {
        EndChoice.endChoice = 1;
        EndChoice.brianChoice = 1;

        // The final "quit" line comes from Application.Quit, whose quitting event sets Host.quit
        // through the handler in Host's static constructor, so Play takes no more buttons.
        string[] printed = Play(3, "GoToBrian", "ButtonClickSound", "ExitButton");

        AssertInOrder(printed,
            "[7.50] end1 on",
            "[8.50] brian1 on",
            "[8.50] soundAudSource plays brian1S (mute False, volume 1)",
            "[18.50] driveDontFlyCanvas on",
            "[18.50] soundAudSource plays driveDontFlyShout (mute False, volume 1)",
            "[18.50] soundAudSource stops",
            "[18.50] soundAudSource plays buttonClick (mute False, volume 1)",
            "[18.50] quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void BrianChoiceLeftAt0TakesTheSecondBranch()
    {
        // brianChoice stays at GameTest's 0, which gives the brian2 branch and a closing message
        // at 27.50 instead of 18.50.
        EndChoice.endChoice = 1;

        AssertInOrder(Play(3, "GoToBrian"),
            "[8.50] brian2 on",
            "[8.50] soundAudSource plays brian2S (mute False, volume 1)",
            "[27.50] driveDontFlyCanvas on");
    }
}
