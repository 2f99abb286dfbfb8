/*
 * Plays the player's controls, inventory, resource spawner and statistics through the command
 * reader. Mouse axes turn the view, the movement axes and keys walk, sprint and jump, E and F pick
 * up and drop resources, and the scroll wheel picks the inventory slot. Timings come from waiting
 * in game time. Counts are checked against the spawner's batches of two every 5 s in a normal
 * game, and several tests first aim at the spawn spot with FaceSpawnedResources.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void MouseLooksAndKeysMove()
    {
        // Thirty 5° steps down would make 150°, so the look is held at straight down; 18 steps
        // right turn the body 90° to face +x.
        Run(StartGame, "wait 0.5", "axis Mouse_Y -1 30", "axis Mouse_X 1 18");
        var player = Find<MovementController>();
        Assert.True(Camera.main.transform.forward.y < -0.99f);
        Assert.True(player.transform.forward.x > 0.99f);
        Run("axis Vertical 1 25");
        Assert.True(player.transform.position.x > 0.5f);
        // Walking uses drag 1; holding LeftShift switches to sprint speed with drag 4.
        Assert.Equal(1, player.GetComponent<Rigidbody>().drag);
        Run("key LeftShift 25");
        Assert.Equal(player.sprintSpeed, player.trueSpeed);
        Assert.Equal(4, player.GetComponent<Rigidbody>().drag);
        // The jump is applied at the physics step after the press.
        Run("key Space", "wait 0.02");
        Assert.True(player.GetComponent<Rigidbody>().velocity.y > 0);
        // Escape pauses, so the sideways move and the turn are ignored: facing +x, a sideways move
        // would change z, and the facing would leave +x.
        Run("wait 2", "key Escape", "axis Horizontal 1 25", "axis Mouse_X 1 5");
        Assert.InRange(player.transform.position.z, -0.01f, 0.01f);
        Assert.True(player.transform.forward.x > 0.99f);
    }

    [Fact]
    public void InventoryPicksUpDropsAndScrolls()
    {
        Run(StartGame, "wait 0.5");
        Run(FaceSpawnedResources);
        var output = Run("key E");
        var inventory = Find<Inventory>();
        Assert.Equal(1, inventory.Resources[0]);
        Assert.Equal("1", TextOf("CubeCounter"));
        // Picking up raises the spawner's limit from 100 to 101, and dropping lowers it back to
        // 100.
        Assert.Equal(101, Find<WorldResourceSpawner>().worldResourceLimit);
        Assert.Contains("[sound] PickUp", output);
        Assert.Equal(1, Find<Statistics>().totalResourcePickedUp);
        Assert.Single(Named("FractalCube"));

        Run("key F");
        Assert.Equal(0, inventory.Resources[0]);
        Assert.Equal("0", TextOf("CubeCounter"));
        Assert.Equal(100, Find<WorldResourceSpawner>().worldResourceLimit);
        Assert.Equal(1, Find<Statistics>().totalResourceDropped);
        // The dropped cube appears above 2.2, higher than the 1.7 eye.
        Assert.Contains(Named("FractalCube"), cube => cube.transform.position.y > 2.2f);

        Run("axis Mouse_ScrollWheel -0.1");
        Assert.Equal(1, inventory.InventorySelected);
        Assert.True(Shown("PyramidPointer") && !Shown("CubePointer"));
        Assert.Equal(inventory.PlayersCurrency.ToString(), TextOf("Money"));
    }

    [Fact]
    public void PickingUpStopsAtMaxResource()
    {
        Run(StartDevMode, "wait 0.5");
        // 30 equals the dev-mode stock of 10 of each of the three kinds, so the inventory is
        // already full and E takes nothing.
        Find<Inventory>().MaxResource = 30;
        Run(FaceSpawnedResources);
        Run("key E");
        Assert.Equal(new[] { 10, 10, 10 }, Find<Inventory>().Resources);
    }

    [Fact]
    public void DroppingWithNoneOfTheKindDoesNothing()
    {
        // Twelve steps down aim at the ground ahead, and the inventory starts empty.
        Run(StartGame, "wait 0.5", "axis Mouse_Y -1 12", "key F");
        Assert.Equal(0, Find<Statistics>().totalResourceDropped);
        Assert.Equal(2, Named("FractalCube").Length);
    }

    [Fact]
    public void ScrollWheelWrapsBothWays()
    {
        Run(StartGame, "wait 0.1", "axis Mouse_ScrollWheel 0.1");
        // There are three slots, 0 to 2: scrolling up from 0 wraps to 2, and scrolling down from 2
        // wraps back to 0.
        Assert.Equal(2, Find<Inventory>().InventorySelected);
        Run("axis Mouse_ScrollWheel -0.1");
        Assert.Equal(0, Find<Inventory>().InventorySelected);
    }

    [Fact]
    public void PickingUpTakesOnlyTheAimedResource()
    {
        Run(StartGame, "wait 0.5");
        Run(FaceSpawnedResources);
        Run("key E");
        Find<Inventory>().MaxResource = 1;
        // Full at 1, the second E takes nothing; after the drop, seven more steps down aim past
        // every cube, so the last E also takes nothing.
        Run("key E", "key F", "axis Mouse_Y -1 7", "key E");
        Assert.Equal(0, Find<Inventory>().Resources[0]);
    }

    [Fact]
    public void SpawnerSpawnsBatchesWithinRange()
    {
        Run(StartGame, "wait 0.1");
        var spawner = Find<WorldResourceSpawner>();
        Assert.Equal(2, Named("FractalCube").Length);
        Run("wait 5");
        // Two cubes per batch: one batch at the start and one more by 5 s.
        Assert.Equal(4, Named("FractalCube").Length);
        Assert.Equal(4, spawner.worldResource);
        Assert.Equal(4, Find<Statistics>().totalResourceSpawned);
        Assert.All(Named("FractalCube"), cube => Assert.InRange(cube.transform.position.x, -3 - spawner.range, -3 + spawner.range));
    }

    [Fact]
    public void SpawnerHoldsAtItsLimitAndWhilePaused()
    {
        Run(StartGame, "wait 0.1");
        Find<WorldResourceSpawner>().worldResourceLimit = 3;
        Run("wait 10");
        Assert.Equal(3, Named("FractalCube").Length);
        Find<WorldResourceSpawner>().worldResourceLimit = 100;
        // Escape pauses the game, and a paused spawner adds nothing even with the limit raised
        // back to 100.
        Run("key Escape", "wait 10");
        Assert.Equal(3, Named("FractalCube").Length);
    }

    [Fact]
    public void StatisticsShowPlayTimeAndCounters()
    {
        Run(StartGame, "wait 65.5");
        Assert.Equal("Time: 01:05", TextOf("Timer"));
        var stats = Find<Statistics>();
        stats.totalMoneyEarned = 7;
        Run("key Escape");
        Assert.Equal("Time: 01:05", TextOf("ElapsedTime"));
        var counters = new[] { ("ResourceSpawned", stats.totalResourceSpawned), ("ResourceSold", 0), ("ResourcePickedUp", 0), ("ResourceDropped", 0), ("MoneyEarned", 7), ("MoneySpent", 0), ("PlacedBuildings", 0), ("DestroyedBuildings", 0) };
        // One batch at the start and one for each 5 s up to 65 s give 2 + 13 × 2 = 28.
        Assert.Equal(28, stats.totalResourceSpawned);
        Assert.All(counters, counter => Assert.Equal(counter.Item2.ToString(), TextOf(counter.Item1)));
    }

    [Fact]
    public void TimerStandsStillWhilePaused()
    {
        Run(StartGame, "wait 2.5", "key Escape", "wait 5");
        // Only the 2.5 s before the pause count, shown as whole seconds.
        Assert.Equal("Time: 00:02", TextOf("ElapsedTime"));
    }

    [Fact]
    public void DevModeSetsTheStart()
    {
        Run(StartDevMode, "wait 0.1");
        var inventory = Find<Inventory>();
        var shop = Find<Shop>();
        var spawner = Find<WorldResourceSpawner>();
        Assert.Equal((10000, 100), (inventory.PlayersCurrency, inventory.MaxResource));
        Assert.Equal(new[] { 10, 10, 10 }, inventory.Resources);
        Assert.True(shop.isBuilding1Bought && shop.isBuilding2Bought && shop.isBuilding3Bought && shop.isBuilding4Bought && shop.isBuilding5Bought);
        Assert.Equal((2f, 0f, 5, 200), (spawner.spawnTime, spawner.range, spawner.amountToSpawn, spawner.worldResourceLimit));
        // Five cubes are one dev-mode batch of amountToSpawn 5.
        Assert.Equal(5, Named("FractalCube").Length);
    }
}
