/*
 * Plays the shop panel opened with Tab. Buildings are bought once each, and the gated ones can't
 * be picked in the build menu before they are bought. Upgrades change the spawner and inventory
 * values and their shown prices. Money is set directly before buying, so each price shows up as a
 * drop in PlayersCurrency.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
    [Fact]
    public void ShopSellsEachBuildingOnce()
    {
        Run(StartGame, "wait 0.1");
        var shop = Find<Shop>();
        // 1100 is exactly the cost of all five buildings, so the purse ends at 0.
        Find<Inventory>().PlayersCurrency = 1100;
        Run("key Tab");
        for (int building = 1; building <= 5; building++)
            Run("button Shop.buyBuilding" + building);
        Assert.True(shop.isBuilding1Bought && shop.isBuilding2Bought && shop.isBuilding3Bought && shop.isBuilding4Bought && shop.isBuilding5Bought);
        Assert.Equal(0, Find<Inventory>().PlayersCurrency);
        Assert.Equal(1100, Find<Statistics>().totalMoneySpent);
        for (int item = 1; item <= 5; item++)
            Assert.False(Shown("ShopItem" + item));
    }

    [Fact]
    public void ShopRefusesABoughtBuildingAndAShortPurse()
    {
        Run(StartGame, "wait 0.1");
        Find<Inventory>().PlayersCurrency = 150;
        // Building 1 costs 100 (150 down to 50). The second try is refused because it is already
        // bought, and building 3 costs more than the 50 left.
        Run("key Tab", "button Shop.buyBuilding1", "button Shop.buyBuilding1", "button Shop.buyBuilding3");
        Assert.Equal(50, Find<Inventory>().PlayersCurrency);
        Assert.False(Find<Shop>().isBuilding3Bought);
        Assert.True(Shown("ShopItem3"));
    }

    [Fact]
    public void GatedBuildingsWaitForTheirPurchase()
    {
        Run(StartGame, "wait 0.1", "key B", "button BuildBreak.selectedBeltL", "button BuildBreak.selectedBeltR",
            "button BuildBreak.selectedTransmutator", "button BuildBreak.selectedPiston", "button BuildBreak.selectedMergePiston");
        Assert.True(Shown("BuildUI"));
        // No hologram appears, and the build menu stays open after each refused pick.
        Assert.DoesNotContain(Engine.objects, o => o.activeInHierarchy && o.name.StartsWith("Hologram"));
    }

    [Fact]
    public void UpgradesRaiseTheirValueAndPrice()
    {
        Run(StartDevMode, "wait 0.1", "key Tab");
        for (int upgrade = 1; upgrade <= 5; upgrade++)
            Run("button Upgrades.upgrade" + upgrade);
        var spawner = Find<WorldResourceSpawner>();
        // Each upgrade moves one value: spawnTime 2 to 1.8, range 0 to 1, limit 200 to 225, batch
        // 5 to 6, and MaxResource 100 to 110.
        Assert.Equal((1.8f, 1f, 225, 6), (spawner.spawnTime, spawner.range, spawner.worldResourceLimit, spawner.amountToSpawn));
        Assert.Equal(110, Find<Inventory>().MaxResource);
        // Five upgrades at 50 each cost 250, and each price then shows 52.
        Assert.Equal(10000 - 250, Find<Inventory>().PlayersCurrency);
        for (int label = 1; label <= 5; label++)
            Assert.Equal("52", TextOf("Price" + label));
        Assert.Equal(new[] { "1.8", "1", "225", "6", "110" }, new[] { 1, 2, 3, 4, 5 }.Select(i => TextOf("UpgradedValue" + i)));
    }

    [Fact]
    public void UpgradesNeedTheMoney()
    {
        Run(StartGame, "wait 0.1");
        // 49 is one short of the 50 upgrade price, so neither the range nor the price changes.
        Find<Inventory>().PlayersCurrency = 49;
        Run("key Tab", "button Upgrades.upgrade2");
        Assert.Equal(0f, Find<WorldResourceSpawner>().range);
        Assert.Equal("50", TextOf("Price2"));
        Assert.Equal(49, Find<Inventory>().PlayersCurrency);
    }
}
