/*
 * Plays the game through the command player and checks the text it prints. Start silences standard
 * error, boots the player at a screen size and runs a first batch of commands. Run sends
 * newline-separated commands one at a time and captures standard output, so later Run calls in the
 * same case continue that session but return only their own output. Android is the line prefix of
 * a plug-in request, and the number after it is the request type from eInteractionType. Number
 * pulls a single captured value out of the output, so cases can compare a score or an angle across
 * screens.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/**** The game's screens and play, and the rules they rest on, played through the player's commands; one at a time, each from a fresh load ****/
public class GameTests
{
    /// <summary>
    /// Request numbers follow eInteractionType: 0 submits a score, 1 shows scores, 2 is a
    /// full-screen ad, 3 the top banner, 5 hides the banner, 6 the rate popup, 7 more games and 8
    /// quit; the two trailing fields stay blank except on a score submission.
    /// </summary>
    const string Android = "android: com.welnetra.unityandroid.Interactor.Send(currentActivity, ";
    /// <summary>
    /// Reaches play from a fresh boot: 6 s to get past the splash to the menu, then Play, then 2.8
    /// s, more than the 1.1 s after which the menu case already sees the HUD.
    /// </summary>
    const string Game = "wait 6\nclick Play\nwait 2.8";
    /// <summary>
    /// Starts and ends on the menu, because Restart on the game-over screen leads back to it, as
    /// the game-over case checks; copies can therefore be joined one after another into several
    /// rounds.
    /// </summary>
    const string GameOverFromMenu = "click Play\nwait 2.8\nhit\nclick Restart\n";

    static string Start(string commands, string size = "1280x720")
    {
        // Standard error is dropped for the whole run, so nothing written there reaches the
        // captured output.
        Console.SetError(TextWriter.Null);
        Player.Boot(size);
        return Run(commands);
    }

    static string Run(string commands)
    {
        // A new writer on each call keeps the returned text limited to this call's commands.
        var output = new StringWriter();
        Console.SetOut(output);
        // Splitting an empty string still gives one empty line, so Start("") passes one empty
        // command to the player.
        foreach (var line in commands.Split('\n'))
        {
            Player.Command(line);
        }
        return output.ToString();
    }

    static void AssertMenuWithoutGame(string commands)
    {
        // A bare show prints the current screen; show with a name prints that object or "no" and
        // the name, so the second check confirms the play objects are gone.
        var menu = Run(commands + "\nshow\nshow Player(Clone)");
        Assert.Contains("screen MenuScreen(Clone)", menu);
        Assert.Contains("no Player(Clone)", menu);
    }

    /**** Back is seen once on whichever frame it comes, with or without a fixed step in that frame ****/
    static void AssertBackOnEveryFrame(string commands, string expected)
    {
        // Six offsets of one 1/60 s frame each span 0.1 s, which holds five fixed steps of 0.02 s,
        // so among these frames there are ones with a FixedUpdate and ones without, and back is
        // tried on both kinds.
        for (int frame = 0; frame < 6; frame++)
        {
            // Invariant formatting writes the wait with a dot as the decimal point, so the command
            // reads the same on any machine culture.
            Start(commands + FormattableString.Invariant($"\nwait {frame / 60f}"));
            Assert.Contains(expected, Run("back\nshow"));
        }
    }

    /// <summary>
    /// Multiline lets ^ match at every line start, so "^score (\d+)" finds the first line that
    /// begins with score. With no match, group 1 is empty and float.Parse throws, which fails the
    /// case.
    /// </summary>
    static float Number(string output, string pattern) => float.Parse(Regex.Match(output, pattern, RegexOptions.Multiline).Groups[1].Value);

    [Fact]
    public void SplashFadesTheLogoInAndOutThenLoadsTheMenuKeepingTheBridge()
    {
        // The logo is sampled at 2 s and at 4.5 s, then at 5.5 s after it is gone; UnityInteractor
        // must still be active once the menu scene has loaded.
        var output = Start("wait 2\nshow Logo\nwait 2.5\nshow Logo\nwait 1\nshow Logo\nshow UnityInteractor\nshow");
        Assert.Contains("color RGBA(1.000, 1.000, 1.000, 0.471)", output);
        Assert.Contains("color RGBA(1.000, 1.000, 1.000, 0.941)", output);
        Assert.Contains("no Logo", output);
        Assert.Contains("UnityInteractor active True", output);
        Assert.Contains("screen MenuScreen(Clone)", output);
    }

    [Fact]
    public void MenuSetsDefaultsSwapsSoundSendsRequestsBlastsTheTruckStartsAndQuits()
    {
        var output = Start("wait 6\nshow");
        // A fresh session shows the defaults the menu writes into the prefs.
        Assert.Contains("prefs FirstTime=1 HighScore=0 Sound=1", output);
        Assert.Contains("audio: play BGM", output);
        // The order of the lines is checked: the click sound comes first, then the music pauses,
        // then SoundOn is hidden.
        Assert.StartsWith("audio: one-shot Click\naudio: pause BGM\nSoundOn active False", Run("click SoundOn\nshow SoundOn"));
        Assert.StartsWith("audio: play BGM", Run("click SoundOff"));
        Assert.Contains(Android + "1, , )", Run("click LeaderBoard"));
        Assert.Contains(Android + "7, , )", Run("click More"));
        // Play must give the blast sound, hide its own button and spin the body; the explosion
        // clone is shown half a second later.
        var play = Run("click Play\nshow Play\nshow Body\nwait 0.5\nshow Explosion(Clone)");
        Assert.Contains("audio: one-shot Blast", play);
        Assert.Contains("Play active False", play);
        Assert.Contains("angularVelocity 1000", play);
        Assert.Contains("Explosion(Clone) active True", play);
        Assert.Contains("screen HUD_Screen(Clone)", Run("wait 0.6\nshow"));
        // Two backs from the HUD must produce the quit request, 8.
        Assert.Contains(Android + "8, , ", Run("back\nback"));
        // The output has to end with the quit line once a further back and one second have passed.
        Assert.EndsWith("quit\n", Run("back\nwait 1"));
        AssertBackOnEveryFrame("wait 6", Android + "8, , ");
    }

    [Fact]
    public void PlayTapSlamsTheBallTheRoadBouncesItAndACarCrashesIt()
    {
        // Tap must send the ball down at 40; bounce must send it back up at 12 and play the step
        // sound.
        var output = Start(Game + "\nshow\ntap\nshow Player(Clone)\nbounce\nshow Player(Clone)");
        Assert.Contains("score 0", output);
        Assert.Contains("velocity (0.0, -40.0)", output);
        Assert.Contains("audio: one-shot Step", output);
        Assert.Contains("velocity (0.0, 12.0)", output);
        var hit = Run("hit\nshow");
        Assert.Contains("audio: one-shot Crash", hit);
        Assert.Contains("velocity (5.0, 10.0) angularVelocity 300", hit);
        // Either result of the crash is accepted: the tyre squashed to half height, or its
        // PingPongTyre script disabled.
        Assert.True(hit.Contains("localScale (1.0, 0.5, 1.0)") || hit.Contains("PingPongTyre enabled False"));
        Assert.Contains("screen GameOver(Clone)", hit);
    }

    [Fact]
    public void HudShowsTheScoreAsksForTheBannerPausesAndGoesBackToTheMenu()
    {
        var output = Start(Game + "\nwait 2\nshow");
        Assert.Contains(Android + "3, , )", output);
        // The HUD's TScore line must carry the same number as the score line from the same output.
        Assert.Contains($"  TScore: {Number(output, @"^score (\d+)")}\n", output);
        var paused = Run("click Pause\nshow");
        Assert.Contains("screen PauseScreen(Clone)", paused);
        Assert.Contains("paused True", paused);
        AssertMenuWithoutGame("back\nback");
        AssertBackOnEveryFrame(Game, "screen MenuScreen(Clone)");
    }

    [Fact]
    public void PauseStopsEverythingThenContinuesRestartsOrGoesToTheMenu()
    {
        Start(Game + "\nclick Pause");
        const string State = "show Truck(Clone)\nshow Tyre(Clone)\nshow Player(Clone)\nshow Road(Clone)";
        var before = Run(State);
        Assert.Contains("isKinematic True", before);
        // While paused, a second of time and a tap must leave all four objects printing exactly as
        // before.
        Assert.Equal(before, Run("wait 1\ntap\n" + State));
        Assert.Contains("paused False", Run("click Continue\nshow"));
        // Back on the pause screen resumes play just as Continue does.
        Assert.Contains("paused False", Run("click Pause\nback\nshow"));
        // Three seconds of resumed play must have moved the score off zero.
        Assert.DoesNotContain("score 0", Run("wait 3\nshow"));
        var restart = Run("click Pause\nclick Restart\nshow");
        Assert.Contains("score 0", restart);
        Assert.Contains("screen HUD_Screen(Clone)", restart);
        AssertMenuWithoutGame("click Pause\nclick Menu");
        // Back on the pause screen must return to the HUD, whichever frame it comes on.
        AssertBackOnEveryFrame(Game + "\nclick Pause", "screen HUD_Screen(Clone)");
    }

    [Fact]
    public void GameOverShowsAndSubmitsTheScoreAsksForAnAdAndReturnsToTheMenu()
    {
        Start(Game + "\nwait 3");
        var over = Run("hit\nshow");
        // After 3 s of play the score must be above zero; since the high score starts at 0 in a
        // fresh session, it also becomes the new high score.
        var score = Number(over, @"^  Score: (\d+)");
        Assert.True(score > 0);
        Assert.Contains($"  HighScore: {score}\n", over);
        // The score submission carries the score as its third field.
        Assert.Contains(Android + $"0, 1, {score})", over);
        // Game over must also hide the banner (5) and ask for a full-screen ad (2).
        Assert.Contains(Android + "5, , )", over);
        Assert.Contains(Android + "2, , )", over);
        var buttons = Run("click SoundOn\nclick SoundOff\nclick LeaderBoard\nclick More\nclick Restart\nshow");
        Assert.Contains("audio: pause BGM", buttons);
        Assert.Contains("audio: play BGM", buttons);
        Assert.Contains(Android + "1, , )", buttons);
        Assert.Contains(Android + "7, , )", buttons);
        Assert.Contains("screen MenuScreen(Clone)", buttons);
        // Back on the game-over screen also leads to the menu.
        Assert.Contains("screen MenuScreen(Clone)", Run("click Play\nwait 2.8\nhit\nback\nshow"));
        AssertBackOnEveryFrame(Game + "\nhit", "screen MenuScreen(Clone)");
    }

    [Fact]
    public void SoundsPlayOnlyWhileTheSoundSettingIsOn()
    {
        var on = Start("wait 6\n" + GameOverFromMenu + "bounce");
        foreach (var sound in new[] { "play BGM", "one-shot Click", "one-shot Blast", "one-shot Step", "one-shot Crash" })
        {
            Assert.Contains("audio: " + sound, on);
        }
        Assert.EndsWith("audio: pause BGM\n", Run("click SoundOn"));
        var off = Run(GameOverFromMenu + "bounce");
        // After sound is switched off, a whole round must print no play line and no one-shot line.
        Assert.DoesNotContain("audio: play", off);
        Assert.DoesNotContain("audio: one-shot", off);
    }

    [Fact]
    public void PluginGetsAtMostOneFullScreenAdPerTimeGap()
    {
        // Both quick rounds submit a score of 0, but only one full-screen ad request may appear
        // between them.
        var output = Start("wait 6\n" + GameOverFromMenu + GameOverFromMenu);
        Assert.Contains(Android + "0, 1, 0)", output);
        Assert.Single(Regex.Matches(output, Regex.Escape(Android + "2, , )")));
        // After 30 s more of waiting, the next game over asks for the ad again.
        Assert.Contains(Android + "2, , )", Run("wait 30\n" + GameOverFromMenu));
    }

    [Fact]
    public void PluginGetsNoAdWhileRemoveAdsIsSet()
    {
        Start("");
        // The flag is set in the live prefs after boot, before any round starts.
        PlayerPrefs.SetInt("RemoveAds", 1);
        var output = Run(Game + "\nhit");
        Assert.Contains(Android + "0, 1, 0)", output);
        // Neither the full-screen ad (2) nor the top banner (3) may be requested.
        Assert.DoesNotContain(Android + "2,", output);
        Assert.DoesNotContain(Android + "3,", output);
    }

    [Fact]
    public void ScreenFitScalesAndMovesByTheAspectRatio()
    {
        // At 1280x720 the road is widened to 1.3 in x; the portrait run at 720x1280 narrows it to
        // 0.8 and also checks Bg and Moon, with the height and position unchanged.
        Assert.Contains("Road(Clone) active True position (0.0, -2.0, 0.0) localScale (1.3, 1.0, 1.0)", Start(Game + "\nshow Road(Clone)"));
        var tall = Start(Game + "\nwait 20\nshow Road(Clone)\nshow Bg\nshow Moon", "720x1280");
        Assert.Contains("Road(Clone) active True position (0.0, -2.0, 0.0) localScale (0.8, 1.0, 1.0)", tall);
        Assert.Contains("position (0.0, 0.0, 0.0) localScale (0.8, 0.8, 1.0)", tall);
        Assert.Contains("position (3.0, 3.0, 0.0) localScale (1.0, 1.0, 1.0)", tall);
    }

    [Fact]
    public void SceneryMovesAndFlashesFadeAndGo()
    {
        Start("wait 6");
        // Tyre1 on the menu must have moved within half a second.
        Assert.NotEqual(Run("show Tyre1"), Run("wait 0.5\nshow Tyre1"));
        Assert.Contains("color RGBA(1.000, 1.000, 1.000, 0.", Run("click Play\nwait 1.3\nshow Flash(Clone)"));
        Assert.Contains("no Flash(Clone)", Run("wait 1\nshow Flash(Clone)"));
        Assert.Contains("color RGBA(1.000, 1.000, 1.000, 0.", Run("wait 1.2\nshow Instruction(Clone)"));
        Assert.Contains("no Instruction(Clone)", Run("wait 1\nshow Instruction(Clone)"));
        Assert.NotEqual(Run("show Road(Clone)"), Run("wait 0.2\nshow Road(Clone)"));
        // The camera's z angle is sampled 100 times at 0.1 s intervals; it must reach between 8
        // and 9.1 degrees in each direction.
        var angles = Enumerable.Range(0, 100).Select(_ => Number(Run("wait 0.1\nshow Main Camera"), @"eulerAngles \(0\.0, 0\.0, (-?[\d.]+)\)")).ToList();
        Assert.InRange(angles.Max(), 8, 9.1f);
        Assert.InRange(angles.Min(), -9.1f, -8);
        // Object 12 prints "12 active" only while it exists; over 20 s its y position must take
        // more than two distinct values.
        var tyreHeights = Enumerable.Range(0, 200).Select(_ => Run("wait 0.1\nshow 12")).Where(shown => shown.StartsWith("12 active"))
            .Select(shown => Number(shown, @"^12 active \w+ position \([^,]+, (-?[\d.]+)")).Distinct();
        Assert.True(tyreHeights.Count() > 2);
    }

    [Fact]
    public void HighScoreIsKeptOnlyWhenBeaten()
    {
        var high = Number(Start(Game + "\nwait 3\nhit\nshow"), @"^  HighScore: (\d+)");
        Assert.True(high > 0);
        // A round with no waiting scores 0 and must leave the earlier high score unchanged.
        var lower = Run("click Restart\nclick Play\nwait 2.8\nhit\nshow");
        Assert.Contains("  Score: 0\n", lower);
        Assert.Contains($"  HighScore: {high}\n", lower);
    }

    [Fact]
    public void RatePopupComesOnEveryEighthGameOver()
    {
        Start("wait 6");
        const string Popup = Android + "6, , )";
        // Seven rounds bring no popup and the eighth does; the count then starts again, so the
        // next seven show none and the sixteenth shows it.
        var seven = string.Concat(Enumerable.Repeat(GameOverFromMenu, 7));
        Assert.DoesNotContain(Popup, Run(seven));
        Assert.Contains(Popup, Run(GameOverFromMenu));
        Assert.DoesNotContain(Popup, Run(seven));
        Assert.Contains(Popup, Run(GameOverFromMenu));
    }

    [Fact]
    public void EachPassingObstacleScoresAPointAndEveryTenSwitchesTheTheme()
    {
        // At 3.5 s into play the score is still 0, and 0.8 s later the first obstacle has passed.
        Start("wait 6\nclick Play\nwait 3.5");
        Assert.Contains("score 0", Run("show"));
        Assert.Contains("score 1", Run("wait 0.8\nshow"));
        // The loop polls every 0.1 s until the score reaches 11 and checks the cloud texture each
        // time: below 10 it stays Clouds, and from 10 it is Star.
        for (float score = 1; score < 11;)
        {
            var shown = Run("wait 0.1\nshow\nshow Clouds");
            score = Number(shown, @"^score (\d+)");
            Assert.Contains(score < 10 ? "texture Clouds" : "texture Star", shown);
        }
    }
}
