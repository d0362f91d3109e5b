/*
 * Starts Play.dll as a separate dotnet process for each test, writes all commands to its standard
 * input at once, closes it and reads everything it printed. The output is split at "scene: ", so
 * index 0 is the state after start and index n is the state after the n-th command. Each test then
 * checks lines in Show's format. A process per test keeps the engine's static state from being
 * shared between tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Each job played through play's scenes from typed commands, in a process of its own.
public class PlayTests
{
    // What play shows at its start and after each command.
    static string[] Play(params string[] commands)
    {
        // Play.dll is expected in the same folder as the test assembly.
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Play.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process play = Process.Start(start);
        play.StandardInput.Write(string.Join("\n", commands) + "\n");
        // Closing input makes Play's ReadLine give null, so its loop ends and ReadToEnd can
        // return.
        play.StandardInput.Close();
        string output = play.StandardOutput.ReadToEnd();
        play.WaitForExit();
        // Skip(1) drops the empty text before the first "scene: " header.
        return output.Split("scene: ").Skip(1).ToArray();
    }

    [Fact]
    public void StartButtonLoadsCharacterSelectAndMusicStays()
    {
        string shown = Play("click StartButton")[1];
        Assert.StartsWith("CharacterSelect\n", shown);
        Assert.Contains("\nMusic\n", shown);
    }

    [Fact]
    public void ChoosingACharacterLoadsMainSceneWithItsSpriteAndStopsTheMusic()
    {
        string shown = Play("click StartButton", "click Character3")[2];
        Assert.StartsWith("MainScene\n", shown);
        Assert.Contains("Character sprite=character3", shown);
        Assert.DoesNotContain("Music", shown);
    }

    [Fact]
    public void PlayLoadsMainSceneWithTheCurrentChoice()
    {
        // Character2 is chosen, Awaken goes back to Title, then Play is clicked with no new
        // choice; index 5 is the state after Play.
        string shown = Play("click StartButton", "click Character2", "click Awaken", "click StartButton", "click Play")[5];
        Assert.StartsWith("MainScene\n", shown);
        Assert.Contains("Character sprite=character2", shown);
    }

    [Fact]
    public void ACharacterChosenOnALaterVisitIsShown()
    {
        string shown = Play("click StartButton", "click Character2", "click Awaken", "click StartButton", "click Character4")[5];
        Assert.Contains("Character sprite=character4", shown);
    }

    [Fact]
    public void ScoreCountsGameTimeAsACountAndAUnit()
    {
        string[] shown = Play("click StartButton", "click Character1", "wait 1", "wait 60");
        // One second shows as 1 SECONDS; after 61 seconds in all, as 1 MINUTES.
        Assert.Contains("Score text=\"1\"\nScoreXP fill=0\nScoreUnit text=\"SECONDS\"", shown[3]);
        Assert.Contains("Score text=\"1\"\nScoreXP fill=0\nScoreUnit text=\"MINUTES\"", shown[4]);
    }

    [Fact]
    public void CurrencyGrowsByMultiplierTimesRate()
    {
        string shown = Play("click StartButton", "click Character1", "wait 1")[3];
        Assert.Contains("Currency text=\"10\\nX0\"", shown);
        Assert.Contains("Multiplier text=\"X1\"", shown);
    }

    [Fact]
    public void MenuButtonSlidesTheShopInAndOut()
    {
        string[] shown = Play("click StartButton", "click Character1", "click MenuButton", "wait 1", "click MenuButton", "wait 1");
        Assert.Contains("Shop position=(296, 0, 0)", shown[4]);
        Assert.Contains("Shop position=(800, 0, 0)", shown[6]);
    }

    [Fact]
    public void ShopListsTheNextAffordableUpgradeOfEachPathEveryFiveSeconds()
    {
        string[] shown = Play("click StartButton", "click Character1", "wait 4.5", "wait 1");
        Assert.DoesNotContain("UpgradeButton", shown[3]);
        Assert.Contains("Title text=\"Lamp\" position=(790, 8, 0)\nDescription text=\"15 XP\" position=(790, 8, 0)\nCost text=\"20 winks\"", shown[4]);
        Assert.Contains("Title text=\"Clock\"", shown[4]);
        Assert.DoesNotContain("Rug", shown[4]);
    }

    [Fact]
    public void BuyingAnUpgradeGivesItsXPAndSpriteAndClosesTheMenu()
    {
        string[] shown = Play("click StartButton", "click Character1", "wait 5", "click MenuButton", "wait 1", "click Lamp", "wait 5");
        // The Lamp's 15 XP passes the 10-XP level and leaves 5 of the 30 needed next, so fill =
        // 5/30 = 0.17, for both bars.
        Assert.Contains("Score text=\"7\"\nScoreXP fill=0.17\n", shown[6]);
        Assert.Contains("Currency text=\"40\\nX5\"\nCurrencyXP fill=0.17\nMultiplier text=\"X2\"", shown[6]);
        Assert.Contains("Room sprite=room1", shown[6]);
        Assert.DoesNotContain("Lamp", shown[6]);
        Assert.Contains("Shop position=(800, 0, 0)", shown[7]);
        Assert.Contains("ScoreUnit text=\"MINUTES\"", shown[7]);
        Assert.Contains("Title text=\"Rug\"", shown[7]);
    }

    [Fact]
    public void TimedSpriteChangeSwapsAsTheScorePassesEachTime()
    {
        // Play time reaches 9.5, 10.5 and 60.5 seconds, on either side of the timeline's changes
        // at 10 and 60.
        string[] shown = Play("click StartButton", "click Character1", "wait 9.5", "wait 1", "wait 50");
        Assert.Contains("Sky sprite=night", shown[3]);
        Assert.Contains("Sky sprite=dawn", shown[4]);
        Assert.Contains("Sky sprite=day", shown[5]);
    }

    [Fact]
    public void RotatorTurnsByItsSpeedTimesTheTimePassed()
    {
        string[] shown = Play("click StartButton", "click Character1", "wait 1");
        // One frame has run after MainScene loads, giving 3.6 degrees. Wait 1 adds 50 frames of
        // 3.6, that is 180, for 183.6.
        Assert.Contains("Sun rotation=(0, 0, 3.6)", shown[2]);
        Assert.Contains("Sun rotation=(0, 0, 183.6)", shown[3]);
    }

    [Fact]
    public void AwakenLoadsTitle()
    {
        string shown = Play("click StartButton", "click Character1", "click Awaken")[3];
        Assert.StartsWith("Title\n", shown);
        Assert.Contains("\nStartButton\n", shown);
    }
}
