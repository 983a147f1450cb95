/*
 * Drives the garage screen through `Play.Run` and checks what it prints and saves. It covers the
 * start-up splash and notifications, the stats that saved upgrades produce, the damage smoke and
 * repair button, repair prices, panel switching, which career races are open with their race
 * settings, the quick race draw and the rating prompt on leaving. Screen 0 holds the start-up
 * lines and screen k the lines printed after the k-th command. A null save reuses what the
 * previous run left, so some tests chain runs.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
    /// <summary>
    /// Save of a player past the first run with a full-health car, which tests extend with more
    /// keys.
    /// </summary>
    const string Saved = "FirstRun=1\nCurrentCarHealth=100\n";

    [Fact]
    public void OpeningTheGarageOnAnEmptySave()
    {
        // With these three waits, the splash is still up at 0.7 s and gone by 0.8 s, and the
        // notifications appear only during the final two seconds.
        string[][] screen = Play.Run("", "wait 0.7", "wait 0.1", "wait 2");

        // An empty save ends with car health 100, the value that the full-health checks below rely
        // on.
        Assert.Equal(100f, PlayerPrefs.GetFloat("CurrentCarHealth"));
        Assert.Contains("Hasar1 off size 1", screen[0]);
        // At full health the repair button is drawn at a quarter alpha.
        Assert.Contains("RepairButton fill 1 colour 1,1,1,0.25", screen[0]);
        // With no race won, races 2 and 24 keep their info hidden, while the tile text of race 24
        // is still printed.
        Assert.Contains("Raceinfo2 hidden", screen[0]);
        Assert.Contains("Raceinfo24 hidden", screen[0]);
        Assert.Contains("ButtonText24", screen[0]);
        Assert.DoesNotContain("splash hidden", screen[1]);
        Assert.Contains("splash hidden", screen[2]);
        Assert.DoesNotContain("notification 172711 \"Race Time\" in 24 h", screen[2]);
        Assert.Contains("notification 172711 \"Race Time\" in 24 h", screen[3]);
        Assert.Contains("notification 17298 \"Time to improve your car\" in 96 h", screen[3]);
        Assert.Contains("notification 172978 \"Time to improve your car\" in 333 h", screen[3]);
        // The money line appears after the first wait, not at start-up.
        Assert.Contains("MoneyTv \"0\"", screen[1]);
        // These are the stats of a car with no upgrades, which the upgraded values elsewhere are
        // compared against.
        Assert.Contains("HpTv \"300 HP\"", screen[3]);
        Assert.Contains("SpdTv \"200 Km/h\"", screen[3]);
        Assert.Contains("HndTv \"%30\"", screen[3]);
        Assert.Contains("DrbTv \"100\"", screen[3]);
    }

    [Fact]
    public void TheGarageShowsTheSavedCarMoneyAndCareer()
    {
        // Saves tiers in four categories and best times for races 1 and 2.
        string[][] screen = Play.Run("FirstRun=1\nCurrentCarHealth=180\nTotalMoney=1250\nEngineUpgrade=3\nFitesUpgrade=2\n" +
            "TiresUpgrade=1\nKaportaUpgrade=2\n1BestTime=75.4\n2BestTime=130\n", "wait 2");

        // Best times print as minutes and whole seconds: 75.4 s shows as 01 : 15 and 130 s as 02 :
        // 10.
        Assert.Contains("Best1Tv \"01 : 15\"", screen[0]);
        Assert.Contains("Best2Tv \"02 : 10\"", screen[0]);
        // With races 1 and 2 timed, races 2 and 3 lose their tile text, and race 4 stays hidden
        // while race 3's info shows.
        Assert.Contains("ButtonText2 hidden", screen[0]);
        Assert.Contains("ButtonText3 hidden", screen[0]);
        Assert.Contains("Raceinfo4 hidden", screen[0]);
        Assert.DoesNotContain("Raceinfo3 hidden", screen[0]);
        Assert.Contains("MoneyTv \"1,250\"", screen[1]);
        // Engine tier 3 lifts power from 300 to 1,000 HP, and thousands print with a comma
        // separator.
        Assert.Contains("HpTv \"1,000 HP\"", screen[1]);
        Assert.Contains("SpdTv \"340 Km/h\"", screen[1]);
        Assert.Contains("HndTv \"%55\"", screen[1]);
        // Body tier 2 gives durability 200.
        Assert.Contains("DrbTv \"200\"", screen[1]);
        // Health 180 out of body tier 2's maximum of 200 fills the bar to 0.9.
        Assert.Contains("CarHealthBar fill 0.9", screen[1]);
    }

    [Theory]
    [InlineData(100, "Hasar1 off size 1", "RepairButton fill 1 colour 1,1,1,0.25")]
    [InlineData(70, "Hasar1 on size 1", "RepairButton fill 1")]
    [InlineData(50, "Hasar1 on size 2", "RepairButton fill 1")]
    [InlineData(35, "Hasar1 on size 3", "RepairButton fill 1")]
    public void SmokeAndRepairButtonFollowTheDamage(int health, string smoke, string repairButton)
    {
        // Smoke grows as health falls: off at 100, size 1 at 70, size 2 at 50 and size 3 at 35.
        string[][] screen = Play.Run("FirstRun=1\nCurrentCarHealth=" + health + "\n");

        Assert.Contains(smoke, screen[0]);
        Assert.Contains(repairButton, screen[0]);
    }

    [Fact]
    public void RepairTakesItsPriceAndMendsTheCarForGood()
    {
        // Repairing 45 health at engine tier 2 costs 350, leaving 19,650. The smoke goes out at
        // once, but the money and health bar show the change only after the following wait.
        string[][] screen = Play.Run("FirstRun=1\nTotalMoney=20000\nCurrentCarHealth=45\nEngineUpgrade=2\n", "wait 1.5", "Tamir", "wait 3");

        Assert.Contains("sound Purchased", screen[2]);
        Assert.Contains("Hasar1 off size 2", screen[2]);
        Assert.Contains("DolarPatlamasi(Clone)", screen[2]);
        Assert.Contains("MoneyTv \"19,650\"", screen[3]);
        Assert.Contains("CarHealthBar fill 1", screen[3]);
        Assert.Equal(19650, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(100f, PlayerPrefs.GetFloat("CurrentCarHealth"));

        // A second run on the save the repair left: the car is already whole, so the repair button
        // does nothing and charges nothing.
        screen = Play.Run(null, "wait 1.5", "Tamir");

        Assert.Contains("MoneyTv \"19,650\"", screen[1]);
        Assert.Contains("Hasar1 off size 1", screen[0]);
        Assert.DoesNotContain("sound Purchased", screen[2]);

        // At engine tier 3 and health 20 the repair costs 1,000, one more than the 999 held, so it
        // is refused and nothing changes.
        screen = Play.Run("FirstRun=1\nTotalMoney=999\nCurrentCarHealth=20\nEngineUpgrade=3\n", "Tamir");

        Assert.Contains("sound Negative", screen[1]);
        Assert.Equal(999, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(20f, PlayerPrefs.GetFloat("CurrentCarHealth"));
    }

    [Theory]
    [InlineData("EngineUpgrade=3", 20, 1000)]
    [InlineData("FitesUpgrade=2", 45, 350)]
    [InlineData("EngineUpgrade=1", 65, 125)]
    [InlineData("FitesUpgrade=0", 90, 30)]
    public void RepairPriceFollowsTheTopTierAndTheDamage(string tier, int health, int price)
    {
        // Each row pairs the highest saved tier and the health with the expected repair price; for
        // example tier 1 at 65 health costs 125.
        Play.Run("FirstRun=1\nTotalMoney=5000\n" + tier + "\nCurrentCarHealth=" + health + "\n", "Tamir");

        Assert.Equal(5000 - price, PlayerPrefs.GetInt("TotalMoney"));
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        // Each panel button replaces the menu canvas animation, and escape or the back buttons
        // return it to the empty state. The 3,000 in the save exactly buys engine tier 1 in the
        // shop.
        string[][] screen = Play.Run(Saved + "TotalMoney=3000\n", "EngineButton", "wait 0.1", "GearButton", "TiresButton", "ProtectiveButton",
            "CareerButton", "esc", "CareerButton", "CareerBack", "ShopButton", "BuyEngine1", "esc", "wait 2", "ShopButton", "ShopBack");

        Assert.Contains("sound SofClick", screen[1]);
        Assert.Contains("MyMenuCanvas anim Engine", screen[1]);
        Assert.Contains("MyMenuCanvas anim", screen[2]);
        Assert.Contains("MyMenuCanvas anim Gear", screen[3]);
        Assert.Contains("MyMenuCanvas anim Tires", screen[4]);
        Assert.Contains("MyMenuCanvas anim Protective", screen[5]);
        Assert.Contains("MyMenuCanvas anim Career", screen[6]);
        Assert.Contains("MyMenuCanvas anim", screen[7]);
        Assert.Contains("MyMenuCanvas anim Career", screen[8]);
        Assert.Contains("MyMenuCanvas anim", screen[9]);
        Assert.Contains("MyMenuCanvas anim ShopButton", screen[10]);
        // The shop's power bar is printed with a fill below 0.1.
        Assert.Contains(screen[10], line => line.StartsWith("hpImageForeground fill 0.0"));
        Assert.Contains("MyMenuCanvas anim", screen[12]);
        // Two seconds after buying engine tier 1, power shows 450 HP, up from the base 300.
        Assert.Contains("HpTv \"450 HP\"", screen[13]);
        Assert.Contains("MyMenuCanvas anim ShopButton", screen[14]);
        Assert.Contains("MyMenuCanvas anim", screen[15]);
    }

    [Fact]
    public void ACareerRaceStartsOnlyOnceOpen()
    {
        // Race 2 is locked on an empty save, so it only plays the refusal sound. Race 1 starts and
        // shows the lock panel.
        string[][] screen = Play.Run("", "Race2", "Race1", "wait 1.6", "wait 0.2");

        Assert.Contains("sound Negative", screen[1]);
        Assert.DoesNotContain("LockPanel", screen[1]);
        Assert.Contains("sound EngineStart", screen[2]);
        Assert.Contains("LockPanel", screen[2]);
        // The race scene loads between 1.6 and 1.8 seconds after the start.
        Assert.DoesNotContain("load scene 1", screen[3]);
        Assert.Contains("load scene 1", screen[4]);
        // Race 1 is saved as level 1 with 120 seconds, one lap, a win prize of 100 and a time
        // prize of 2.
        Assert.Equal(1, PlayerPrefs.GetInt("WhichLevelisThis"));
        Assert.Equal(120f, PlayerPrefs.GetFloat("Time"));
        Assert.Equal(1, PlayerPrefs.GetInt("LapCount"));
        Assert.Equal(100, PlayerPrefs.GetInt("WinPrize"));
        Assert.Equal(2, PlayerPrefs.GetInt("TimePrize"));
    }

    [Fact]
    public void ARaceOpensWhenTheOneBeforeHasABestTime()
    {
        // A best time on race 5 opens race 6 but not race 7. Race 6 gives 70 s, a prize of 250 and
        // a time prize of 10.
        string[][] screen = Play.Run(Saved + "5BestTime=60\n", "Race7", "Race6", "wait 2");

        Assert.Contains("sound Negative", screen[1]);
        Assert.Contains("load scene 1", screen[3]);
        Assert.Equal(6, PlayerPrefs.GetInt("WhichLevelisThis"));
        Assert.Equal(70f, PlayerPrefs.GetFloat("Time"));
        Assert.Equal(250, PlayerPrefs.GetInt("WinPrize"));
        Assert.Equal(10, PlayerPrefs.GetInt("TimePrize"));
    }

    [Fact]
    public void QuickRaceDrawsAPrizeAndATrack()
    {
        string[][] screen = Play.Run("", "QuickRace", "wait 2");

        int level = PlayerPrefs.GetInt("WhichLevelisThis");
        Assert.InRange(level, 100, 102);
        // The drawn level indexes the expected tables; for example level 101 means 140 seconds on
        // scene 2.
        Assert.Equal(new[] { 120f, 140f, 90f }[level - 100], PlayerPrefs.GetFloat("Time"));
        Assert.Contains("load scene " + new[] { 1, 2, 5 }[level - 100], screen[2]);
        string prize = PlayerPrefs.GetInt("WinPrize") + "/" + PlayerPrefs.GetInt("TimePrize");
        // The win and time prizes are drawn together as one of six fixed pairs.
        Assert.Contains(prize, new[] { "100/2", "200/4", "250/6", "300/8", "350/10", "500/50" });

        // The quick race button loads the scene right after the click, with no wait in between.
        screen = Play.Run("", "QuickRaceButton");

        Assert.Contains("sound SofClick", screen[1]);
        Assert.Contains("load scene 1", screen[1]);
    }

    [Fact]
    public void LeavingAsksForARatingUntilRated()
    {
        // Escape opens the rating panel. Rate Me opens the store page and quits 0.2 s later.
        string[][] screen = Play.Run("", "esc", "RateMe", "wait 0.2", "esc");

        Assert.Contains("MyMenuCanvas anim RateMe", screen[1]);
        Assert.Contains("open market://details?id=com.example.garageracer", screen[2]);
        Assert.Contains("quit", screen[3]);
        // The run ends at the quit, so the last escape is never read and only four screens exist.
        Assert.Equal(4, screen.Length);
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));

        // Once rated, escape quits without showing the rating panel again.
        screen = Play.Run(null, "esc");

        Assert.Contains("quit", screen[1]);
        Assert.DoesNotContain("MyMenuCanvas anim RateMe", screen[1]);
    }

    [Fact]
    public void LaterQuitsAndAsksAgain()
    {
        // Later quits without saving a rating, so the next escape will ask again.
        string[][] screen = Play.Run("", "esc", "Later");

        Assert.Contains("quit", screen[2]);
        Assert.Equal(0, PlayerPrefs.GetInt("Rate"));
    }

    [Fact]
    public void DontAskAgainQuitsForGood()
    {
        // Don't Ask Again quits without opening the store and saves the same rating flag as rating
        // does.
        string[][] screen = Play.Run("", "esc", "DontAskAgain", "wait 0.1");

        Assert.DoesNotContain("open market://details?id=com.example.garageracer", screen[2]);
        Assert.Contains("quit", screen[3]);
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
    }
}
