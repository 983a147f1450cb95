/*
 * Checks the race scene through typed commands. It covers the countdown and clock, throttle and
 * gears, top speed from upgrades, crash damage and damage stages, losing on health or time,
 * winning, laps, best times, the pause menu, the ads shown after each race and the last career
 * race. Each race is started from the garage with a `Race` command. A `wait 6` then lets the scene
 * load and the countdown end before driving with `gas`, `crash`, `finish` and `tap`.
 */
using System;
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Past-first-run save with a full-health car.
    /// </summary>
    const string Saved = "FirstRun=1\nCurrentCarHealth=100\n";

    [Fact]
    public void TheRaceCountsDownAndStartsTheClock()
    {
        // The scene loads after two seconds with the clock at 2 : 0 for race 1's 120 seconds. The
        // countdown then shows 3, 2 and 1 on successive seconds.
        string[][] screen = Play.Run("", "Race1", "wait 2", "wait 1", "wait 1", "wait 1", "wait 1", "wait 1");

        Assert.Contains("load scene 1", screen[2]);
        Assert.Contains("DakikaTv \"2\"", screen[2]);
        Assert.Contains("SaniyeTv \"0\"", screen[2]);
        Assert.Contains("TotalLapTv \"1\"", screen[2]);
        Assert.Contains("CurrentLapTv \"1\"", screen[2]);
        Assert.Contains("StartTv \"3\"", screen[3]);
        Assert.Contains("StartTv \"2\"", screen[4]);
        Assert.Contains("StartTv \"1\"", screen[5]);
        // The clock does not print during the countdown; it starts ticking only from GO.
        Assert.DoesNotContain(screen[5], line => line.StartsWith("SaniyeTv"));
        Assert.Contains("StartTv \"GO\"", screen[6]);
        Assert.Contains("STARTOBJECT hidden", screen[6]);
        Assert.Contains("sound Beep2", screen[6]);
        Assert.Contains("DakikaTv \"1\"", screen[6]);
        // One second after GO the clock has moved into 1 : 59 or 1 : 58 on the seconds display.
        Assert.Contains(screen[6], line => line.StartsWith("SaniyeTv \"59.") || line.StartsWith("SaniyeTv \"58."));
        Assert.Contains("StartTv \"GO\" off", screen[7]);
    }

    [Fact]
    public void TheThrottleDrivesTheCarThroughItsGears()
    {
        // Full throttle for 3 s reaches 90 km/h in third gear. Releasing for 2 s drops back to
        // first, and full reverse for 3 s gives 20 km/h in R with the exhaust smoke on.
        string[][] screen = Play.Run("", "Race1", "wait 6", "gas 1", "wait 3", "gas 0", "wait 2", "gas -1", "wait 3");

        Assert.Contains("KmhText \"90\"", screen[4]);
        Assert.Contains("GearText \"3\"", screen[4]);
        Assert.Contains("Egzoz1 off size 1", screen[4]);
        Assert.Contains("GearText \"1\"", screen[6]);
        Assert.Contains("KmhText \"20\"", screen[8]);
        Assert.Contains("GearText \"R\"", screen[8]);
        Assert.Contains("Egzoz1 on size 1", screen[8]);
    }

    [Fact]
    public void TheCarReachesTheTopSpeedOfItsUpgrades()
    {
        // Engine and gearbox both at tier 3 let the car reach 420 km/h in fifth gear within five
        // seconds.
        string[][] screen = Play.Run(Saved + "EngineUpgrade=3\nFitesUpgrade=3\n", "Race1", "wait 6", "gas 1", "wait 5");

        Assert.Contains("KmhText \"420\"", screen[4]);
        Assert.Contains("GearText \"5\"", screen[4]);
    }

    [Fact]
    public void ACrashAtSpeedDamagesTheCar()
    {
        // Crashing after four seconds of throttle stops the car and shakes the camera. Two seconds
        // later the camera is back at the origin and the crash effect is off.
        string[][] screen = Play.Run("", "Race1", "wait 6", "gas 1", "wait 4", "crash", "wait 0.05", "wait 2");

        Assert.Contains("sound MediumDamageSound", screen[5]);
        Assert.Contains("KmhText \"0\"", screen[5]);
        Predicate<string> cameraMoved = line => line.StartsWith("Main Camera at ") && line != "Main Camera at 0,0,0";
        Assert.True(Array.Exists(screen[5], cameraMoved) || Array.Exists(screen[6], cameraMoved));
        // The health bar drops into the 0.9 range right after the hit.
        Assert.Contains(screen[6], line => line.StartsWith("CarHealthBar fill 0.9"));
        Assert.Contains("KazaEfekti fill 1 off", screen[7]);
        Assert.Contains("Main Camera at 0,0,0", screen[7]);
        // The health left must be one of three values, 88, 76 or 60, so a hit at this speed costs
        // 12, 24 or 40.
        Assert.Contains(PlayerPrefs.GetFloat("CurrentCarHealth"), new[] { 88f, 76f, 60f });
    }

    [Theory]
    [InlineData("0.6", new[] { 100f })]
    [InlineData("0.7", new[] { 97f, 94f, 90f })]
    [InlineData("2.1", new[] { 93f, 85f, 75f })]
    public void TheHitIsAsHardAsTheSpeed(string seconds, float[] health)
    {
        // Harder hits come from more seconds of throttle. At 0.6 s the car takes no damage, at 0.7
        // s it loses 3, 6 or 10, and at 2.1 s it loses 7, 15 or 25.
        Play.Run(Saved, "Race1", "wait 6", "gas 1", "wait " + seconds, "crash");

        Assert.Contains(PlayerPrefs.GetFloat("CurrentCarHealth"), health);
    }

    [Theory]
    [InlineData("KaportaUpgrade=0\nCurrentCarHealth=50", "MediumDamageTv", "162")]
    [InlineData("KaportaUpgrade=1\nCurrentCarHealth=100", "LightDamageTv", "180")]
    [InlineData("KaportaUpgrade=3\nCurrentCarHealth=50", "HeavyDamageTv", "113")]
    public void DamageStagesCutTheTopSpeedByBodyTier(string save, string label, string topSpeed)
    {
        // The three saves put health at half, two thirds and one sixth of the body tier's maximum
        // (100, 150 and 300). They show the medium, light and heavy labels with a warning sound,
        // and cap top speed at 162, 180 and 113 against the base 200.
        string[][] screen = Play.Run("FirstRun=1\n" + save + "\n", "Race1", "wait 2", "wait 4", "gas 1", "wait 10");

        Assert.Contains(label, screen[2]);
        Assert.Contains("sound Warning", screen[2]);
        Assert.Contains("KmhText \"" + topSpeed + "\"", screen[5]);
    }

    [Fact]
    public void RunningOutOfHealthLosesTheRace()
    {
        // Health 10 with fast upgrades means a crash after two seconds of throttle empties the
        // car's health.
        string[][] screen = Play.Run("FirstRun=1\nCurrentCarHealth=10\nTotalMoney=1000\nEngineUpgrade=3\nFitesUpgrade=3\n", "Race1", "wait 6", "gas 1", "wait 2",
            "crash", "wait 5");

        // Losing plays the loss sound, opens the lost panel and shows the largest smoke size.
        Assert.Contains("sound Loss", screen[5]);
        Assert.Contains("GameOverPanelLost anim LostPanel", screen[5]);
        Assert.Contains("Hasar1 on size 5", screen[5]);
        // A loss pays 50, so 1,000 becomes 1,050.
        Assert.Contains("LostTotalBonusTv \"50\"", screen[6]);
        Assert.Contains("CarHealthBar fill 0", screen[6]);
        Assert.Equal(1050, PlayerPrefs.GetInt("TotalMoney"));
    }

    [Fact]
    public void FinishingTheLastLapWinsTheRace()
    {
        // A single-lap race finished after four seconds wins at once and stops the car.
        string[][] screen = Play.Run("", "Race1", "wait 6", "gas 1", "wait 4", "finish", "wait 4", "tap", "wait 1.5");

        float bestTime = PlayerPrefs.GetFloat("1BestTime");
        int prize = PlayerPrefs.GetInt("TotalMoney");
        Assert.Contains("sound Win", screen[5]);
        Assert.Contains("GameOverPanelWon anim WonPanel", screen[5]);
        Assert.Contains("KmhText \"0\"", screen[5]);
        // The finish time prints in the same minutes-and-seconds form as the garage best times.
        Assert.Contains("SureTv \"00 : 0" + (int)bestTime + "\"", screen[5]);
        // No ribbon is shown because there was no earlier best time to beat.
        Assert.DoesNotContain("RecordRibbon", screen[5]);
        // The prize is the win prize plus the time prize per second left, give or take one. For
        // example, finishing in 5 s pays 100 + 2 × 115 = 330.
        Assert.InRange(prize, 100 + (int)(2 * (120 - bestTime)) - 1, 100 + (int)(2 * (120 - bestTime)) + 1);
        Assert.Contains("WonRaceBonusTv \"100\"", screen[6]);
        Assert.Contains("WonTotalBonusTv \"" + prize + "\"", screen[6]);
        // After four seconds the bonus lines and the info panel appear; the tap then returns to
        // the garage.
        Assert.Contains("info", screen[6]);
        Assert.Contains("load scene 0", screen[7]);
        Assert.Contains("Raceinfo2", screen[7]);
        // Back in the garage, race 2's info shows and race 1's best time matches the finish.
        Assert.Contains("Best1Tv \"00 : 0" + (int)bestTime + "\"", screen[7]);
        Assert.Contains("MoneyTv \"" + prize + "\"", screen[8]);
    }

    [Fact]
    public void EachFinishButTheLastStartsTheNextLap()
    {
        // Race 13, opened by a best time on race 12, loads scene 2 with two laps. The first finish
        // only moves the lap counter to 2, and the second wins.
        string[][] screen = Play.Run(Saved + "12BestTime=60\n", "Race13", "wait 6", "finish", "finish");

        Assert.Contains("load scene 2", screen[2]);
        Assert.Contains("TotalLapTv \"2\"", screen[2]);
        Assert.Contains("CurrentLapTv \"2\"", screen[3]);
        Assert.DoesNotContain("sound Win", screen[3]);
        Assert.Contains("sound Win", screen[4]);
    }

    [Theory]
    [InlineData("", true, false)]
    [InlineData("1BestTime=3", false, false)]
    [InlineData("1BestTime=500", true, true)]
    public void ABestTimeIsKeptUntilBeaten(string bestBefore, bool thisTimeSaved, bool ribbon)
    {
        // With no earlier time the new one is saved. An earlier 3 s stays because it is faster,
        // and an earlier 500 s is replaced with the record ribbon shown.
        string[][] screen = Play.Run(Saved + bestBefore + "\n", "Race1", "wait 6", "gas 1", "wait 4", "finish");

        Assert.Equal(thisTimeSaved, PlayerPrefs.GetFloat("1BestTime") != 3f);
        // The finish lands between 3 and 10 seconds, which keeps the first two rows on opposite
        // sides of the stored times.
        Assert.InRange(PlayerPrefs.GetFloat("1BestTime"), 3f, 10f);
        Assert.Equal(ribbon, Array.IndexOf(screen[5], "RecordRibbon") >= 0);
    }

    [Fact]
    public void RunningOutOfTimeLosesTheRaceForFifty()
    {
        // The hurry warning and a beep appear between 103 and 105 seconds into the race. Thirteen
        // seconds later the clock reads 01.7x. Two more seconds run it to 00.00 and lose the race,
        // paying 50.
        string[][] screen = Play.Run(Saved + "TotalMoney=1000\n", "Race1", "wait 6", "wait 103", "wait 2", "wait 13", "wait 2", "wait 5");

        Assert.DoesNotContain("HurryTv", screen[3]);
        Assert.Contains("HurryTv", screen[4]);
        Assert.Contains("sound Beep2", screen[4]);
        Assert.Contains(screen[5], line => line.StartsWith("SaniyeTv \"01.7"));
        Assert.DoesNotContain("sound Loss", screen[5]);
        Assert.Contains("HurryTv gone", screen[5]);
        Assert.Contains("sound Loss", screen[6]);
        Assert.Contains("SaniyeTv \"00.00\"", screen[6]);
        Assert.Contains("GameOverPanelLost anim LostPanel", screen[6]);
        Assert.Contains("LostTotalBonusTv \"50\"", screen[7]);
        Assert.Equal(1050, PlayerPrefs.GetInt("TotalMoney"));
    }

    [Fact]
    public void EscapePausesAndResumesTheRaceAndThePauseMenuLeavesIt()
    {
        string[][] screen = Play.Run("", "Race1", "wait 6", "esc", "wait 1", "wait 1", "esc", "wait 1",
            "esc", "wait 1", "RestartRace", "wait 1.1", "esc", "wait 1", "BackToTheGarage", "wait 1.5");

        // Escape opens the pause animation. The clock prints once more in the first second and
        // then stays silent while paused.
        Assert.Contains("GameMenuPanel anim Pause", screen[3]);
        Assert.Contains(screen[4], line => line.StartsWith("SaniyeTv"));
        Assert.DoesNotContain(screen[5], line => line.StartsWith("SaniyeTv"));
        // A second escape closes the pause menu, and the clock prints again within the next
        // second.
        Assert.Contains("GameMenuPanel anim", screen[6]);
        Assert.Contains(screen[7], line => line.StartsWith("SaniyeTv"));
        // Restart reloads scene 1 immediately and the countdown begins again from 3.
        Assert.Contains("load scene 1", screen[10]);
        Assert.Contains("StartTv \"3\"", screen[11]);
        // Back to the garage loads scene 0, and the garage shows its money line after the wait.
        Assert.Contains("load scene 0", screen[14]);
        Assert.Contains("MoneyTv \"0\"", screen[15]);
    }
}

/// <summary>
/// Checks what follows a won race: which ad service shows after the player taps past the result,
/// and the special winner's panel of the last career race.
/// </summary>
public class AdTests
{
    [Fact]
    public void AfterEachRaceATapShowsAnAdOfEachServiceInTurnThenTheGarage()
    {
        // The first tap, two seconds after the finish, does not leave the race; the tap two
        // seconds later does. Each race's leaving tap shows an ad from a different service,
        // alternating between the two.
        string[][] screen = Play.Run("", "Race1", "wait 6", "finish", "wait 2", "tap", "wait 2", "tap",
            "Race1", "wait 6", "finish", "wait 4", "tap");

        Assert.DoesNotContain("load scene 0", screen[5]);
        Assert.Contains("AdMob ad shown", screen[7]);
        Assert.Contains("load scene 0", screen[7]);
        Assert.DoesNotContain("AdMob ad shown", screen[12]);
        Assert.Contains("StartApp ad shown", screen[12]);
        Assert.Contains("load scene 0", screen[12]);
    }

    [Fact]
    public void TheLastCareerRaceShowsTheWinnersInfo()
    {
        // Race 24, opened by a best time on race 23, loads scene 5 and needs four finishes to win.
        string[][] screen = Play.Run("FirstRun=1\nCurrentCarHealth=100\n23BestTime=100\n", "Race24", "wait 6",
            "finish", "finish", "finish", "finish", "wait 4");

        Assert.Contains("load scene 5", screen[2]);
        Assert.Contains("sound Win", screen[6]);
        // The last career race shows the winner's info panel instead of the usual info panel.
        Assert.Contains("infoWon", screen[7]);
        Assert.DoesNotContain("info", screen[7]);
    }
}
