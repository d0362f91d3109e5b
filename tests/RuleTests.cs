/*
 * Builds components directly with Program.Make and calls their methods with no frame stepped, so
 * no Awake, Start or Update runs. The tests share the static engine, and the objects they make
 * stay in Engine.Objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the jobs rest on, run on the stand-in for the engine. In one class, so that they never
// run beside each other on the engine's shared state.
public class RuleTests
{
    [Fact]
    public void AddXPPassesLevelsCarriesTheRestAndFillsTheBar()
    {
        Currency currency = Program.Make<Currency>("Currency");
        currency.xpbar = Program.Make<Image>("CurrencyXP");
        currency.multiplierLevels = new List<CurrencyMultiplierLevel> { new() { xpNeeded = 100, multiplier = 2 }, new() { xpNeeded = 100, multiplier = 5 }, new() { xpNeeded = 200, multiplier = 9 } };
        // 250 XP passes the 100 level (x2) and the next 100 level (x5), leaving 50 of the 200
        // needed: fill 0.25.
        currency.AddXP(250);
        Assert.Equal((50, 5.0, 0.25f), (currency.xp, currency.currencyMultiplier, currency.xpbar.fillAmount));
        // 50 + 160 = 210 passes the last level of 200 and leaves 10. With no level after it, the
        // multiplier stays 9 and the bar shows full.
        currency.AddXP(160);
        Assert.Equal((10, 9.0, 1f), (currency.xp, currency.currencyMultiplier, currency.xpbar.fillAmount));

        Score score = Program.Make<Score>("Score");
        score.xpbar = Program.Make<Image>("ScoreXP");
        score.multiplierLevels = new List<ScoreMultiplierLevel> { new() { xpNeeded = 100, multiplier = 2 }, new() { xpNeeded = 100, multiplier = 5 }, new() { xpNeeded = 200, multiplier = 9 } };
        score.AddXP(250);
        Assert.Equal((50, 5.0, 0.25f), (score.xp, score.score_per_second, score.xpbar.fillAmount));
        score.AddXP(160);
        Assert.Equal((10, 9.0, 1f), (score.xp, score.score_per_second, score.xpbar.fillAmount));
    }

    [Fact]
    public void GetScoreCountsInTheUnitThatGetUnitNames()
    {
        Score score = Program.Make<Score>("Score");
        // Each pair is seconds of score and the expected count and unit; 7300 seconds shows as 2
        // HOURS and 0.5 as 0 SECONDS.
        foreach ((double seconds, string shown) in new[] { (0.5, "0 SECONDS"), (1, "1 SECONDS"), (60, "60 SECONDS"), (7300, "2 HOURS"), (700000, "1 WEEKS"), (4e15, "1 EPOCHS") })
        {
            score.score = seconds;
            Assert.Equal(shown, score.GetScore() + " " + score.GetUnit());
        }
    }

    [Fact]
    public void RefreshUpgradeListShowsTheNextAffordableUpgradeOfEachPath()
    {
        Shop shop = Program.Make<Shop>("Shop");
        shop.upgradeList = new GameObject("UpgradeList");
        shop.upgradeFancyButtonPrefab = Program.UpgradeButtonPrefab();
        shop.currencyComponent = Program.Make<Currency>("Currency");
        shop.currencyComponent.currency = 50;
        var bought = new Upgrade { name = "bought", price = 10 };
        shop.upgradePaths = new List<UpgradePath>
        {
            new() { upgrades = new List<Upgrade> { bought, new() { name = "next", price = 50, currencyXp = 7 }, new() { name = "after", price = 1 } } },
            new() { upgrades = new List<Upgrade> { new() { name = "dear", price = 51 }, new() { name = "cheap", price = 1 } } },
        };
        // With "bought" already bought, the first path offers "next", whose price 50 is within the
        // currency of 50. The second path's first upgrade "dear" costs 51, so that path shows
        // nothing, though "cheap" costs 1.
        shop.purchasedUpgrades.Add(bought);

        // Refreshing twice checks that the list is rebuilt rather than added to: one child stays.
        shop.RefreshUpgradeList();
        shop.RefreshUpgradeList();

        Transform list = shop.upgradeList.transform;
        Assert.Equal(1, list.childCount);
        // The three children come in the order UpgradeButtonPrefab made them: Title, Description,
        // Cost.
        Assert.Equal(new[] { "next", "7 XP", "50 winks" },
            Enumerable.Range(0, 3).Select(i => list.GetChild(0).GetChild(i).GetComponent<Text>().text));
    }
}
