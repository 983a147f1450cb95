/*
 * Checks the upgrade shop: how saved tiers decide which price tiles are sold out, on sale or
 * locked, and how they are tinted. It also checks that only the next tier of a category can be
 * bought, and only for its price. Buying a body tier raises the car's health to the new maximum. A
 * repair is priced from the tiers owned at the time it is made.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Tint of tiles in locked tiers.
    /// </summary>
    const string Red = " colour 0.67,0.17,0.17,1";
    /// <summary>
    /// Tint of tiles that are sold out or next on sale.
    /// </summary>
    const string Grey = " colour 0.46,0.46,0.46,1";

    [Fact]
    public void ShelvesFollowTheSavedTiers()
    {
        // Only the start-up screen is needed, since the shelves are printed before any command.
        string[] screen = Play.Run("FirstRun=1\nEngineUpgrade=1\nFitesUpgrade=3\nTiresUpgrade=2\n")[0];

        // Engine tier 1 owned means tier 1 is sold out, tier 2 is on sale and tier 3 is locked,
        // tinted red.
        Assert.Contains("EnginePrice1 \"\" off fill 1 sprite SoldOut", screen);
        Assert.Contains("EnginePrice2 \"\" fill 1 sprite Price", screen);
        Assert.Contains("EnginePrice3 \"\" off fill 1 sprite Lock", screen);
        Assert.Contains("Engine2 fill 1" + Grey, screen);
        Assert.Contains("Engine3 fill 1" + Red, screen);
        Assert.Contains("GearPrice3 \"\" off fill 1 sprite SoldOut", screen);
        Assert.Contains("Gear3 fill 1" + Grey, screen);
        Assert.Contains("TiresPrice2 \"\" off fill 1 sprite SoldOut", screen);
        Assert.Contains("TiresPrice3 \"\" fill 1 sprite Price", screen);
        // With no body tier saved, body tier 1 is on sale and tier 2 is locked.
        Assert.Contains("ProtectivePrice1 \"\" fill 1 sprite Price", screen);
        Assert.Contains("ProtectivePrice2 \"\" off fill 1 sprite Lock", screen);
        Assert.Contains("Protective2 fill 1" + Red, screen);
    }

    [Fact]
    public void BuyingTheNextTierTakesTheMoneyAndSavesIt()
    {
        // Tires tier 1 costs 1,500 (20,000 → 18,500). Tier 3 is refused because tier 2 comes
        // first. Body tier 1 then costs 2,500, leaving 16,000.
        string[][] screen = Play.Run("FirstRun=1\nCurrentCarHealth=100\nTotalMoney=20000\n", "wait 1.5", "BuyTires1", "wait 1",
            "BuyTires3", "BuyProtective1");

        Assert.Contains("sound Purchased", screen[2]);
        Assert.Contains("DolarPatlamasi(Clone)", screen[2]);
        Assert.Contains("TiresPrice1 \"\" off fill 1 sprite SoldOut", screen[2]);
        Assert.Contains("TiresPrice2 \"\" fill 1 sprite Price", screen[2]);
        Assert.Contains("Tires2 fill 1" + Grey, screen[2]);
        Assert.Contains("MoneyTv \"18,500\"", screen[3]);
        Assert.Contains("sound Negative", screen[4]);
        Assert.Contains("sound Purchased", screen[5]);
        Assert.Equal(1, PlayerPrefs.GetInt("TiresUpgrade"));
        Assert.Equal(1, PlayerPrefs.GetInt("KaportaUpgrade"));
        // Body tier 1 raises health from 100 to its new maximum of 150.
        Assert.Equal(150f, PlayerPrefs.GetFloat("CurrentCarHealth"));
        Assert.Equal(16000, PlayerPrefs.GetInt("TotalMoney"));

        // A second run on the resulting save shows the bought tiers and money were kept.
        screen = Play.Run(null, "wait 2");

        Assert.Contains("TiresPrice2 \"\" fill 1 sprite Price", screen[0]);
        Assert.Contains("ProtectivePrice2 \"\" fill 1 sprite Price", screen[0]);
        Assert.Contains("MoneyTv \"16,000\"", screen[1]);
        Assert.Contains("DrbTv \"150\"", screen[1]);
    }

    [Theory]
    [InlineData("TotalMoney=2999", "BuyEngine1", "sound Negative", 2999)]
    [InlineData("TotalMoney=3000", "BuyEngine1", "sound Purchased", 0)]
    [InlineData("TotalMoney=20000", "BuyEngine2", "sound Negative", 20000)]
    [InlineData("TotalMoney=20000\nEngineUpgrade=1", "BuyEngine2", "sound Purchased", 11000)]
    public void OnlyTheNextTierSellsAndOnlyForItsPrice(string save, string buy, string sound, int moneyLeft)
    {
        string[][] screen = Play.Run("FirstRun=1\n" + save + "\n", buy);

        Assert.Contains(sound, screen[1]);
        Assert.Equal(moneyLeft, PlayerPrefs.GetInt("TotalMoney"));
    }

    [Theory]
    [InlineData("KaportaUpgrade=1", "BuyProtective2", 200)]
    [InlineData("KaportaUpgrade=2", "BuyProtective3", 300)]
    public void BodyTiersRaiseTheCarHealth(string tier, string buy, float health)
    {
        // Health starts at 40 and each body purchase sets it to that tier's maximum, 200 for tier
        // 2 and 300 for tier 3.
        Play.Run("FirstRun=1\nCurrentCarHealth=40\nTotalMoney=20000\n" + tier + "\n", buy);

        Assert.Equal(health, PlayerPrefs.GetFloat("CurrentCarHealth"));
    }

    [Theory]
    [InlineData(1925, "wait 3", "Tamir", "wait 1.5", "ShopButton", "BuyEngine1", "wait 1.5")]
    [InlineData(1875, "wait 3", "ShopButton", "BuyEngine1", "wait 1.5", "ShopBack", "Tamir", "wait 1.5")]
    public void ARepairAndAPurchaseInOneVisitBothTakeTheirPrice(int moneyLeft, params string[] commands)
    {
        string[][] screen = Play.Run("FirstRun=1\nTotalMoney=5000\nCurrentCarHealth=50\n", commands);

        // The last screen is the one after the final command, and the expected money is formatted
        // with a thousands separator to match the display.
        Assert.Contains("MoneyTv \"" + moneyLeft.ToString("#,0") + "\"", screen[commands.Length]);
        Assert.Equal(moneyLeft, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("EngineUpgrade"));
        Assert.Equal(100f, PlayerPrefs.GetFloat("CurrentCarHealth"));
    }
}
