/*
 * Plays the building tools through the command reader. Each test opens a scene, aims the view at
 * ground cells straight ahead of the player, and places buildings from the build menu. It then
 * drops resources from the inventory to see how belts, scanners, transmutators, pistons and
 * sellers move, price, change or sell them. The cells lie at z 1, 2 and 3. Resources the player
 * drops are told apart from the world spawner's by their coordinates, since the spawner drops its
 * own at one spot 3 units to the left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildingTests : Play
{
    [Fact]
    public void BuildingPlacesTheTurnedHologram()
    {
        // Twelve 5° steps tilt the view 60° down, so from an eye 1.7 high the aim meets the ground
        // about 1.7 / tan 60° ≈ 0.98 ahead, which is the cell at z 1.
        Run(StartGame, "wait 0.1", LookAtFirstCell, "key B", "button BuildBreak.selectedBelt");
        Assert.Equal("(0.00, 0.00, 1.00)", Named("HologramBelt").Single().transform.position.ToString());
        var output = Run("key Q", "click");
        var belt = Named("Belt").Single();
        Assert.Equal("(0.00, 0.00, 1.00)", belt.transform.position.ToString());
        // After Q the belt faces -x; without it, a belt carries along +z, as
        // BeltCarriesAlongItsDirection shows.
        Assert.True(belt.transform.forward.x < -0.99f);
        Assert.Contains("[sound] Build", output);
        Assert.Equal(1, Find<Statistics>().totalPlacedBuildings);
        // Escape leaves placing, and the hologram goes with it.
        Run("key Escape");
        Assert.Empty(Named("HologramBelt"));
    }

    [Fact]
    public void PlacingIsRefusedOverABuilding()
    {
        Run(StartDevMode, "wait 0.1", LookAtFirstCell);
        Build("Belt");
        // The hologram stays after a placement, so this click aims at the same, now occupied cell.
        Run("click");
        Assert.Single(Named("Belt"));
        // A resource that falls through the hologram and is carried out of it leaves the belt still under it.
        Run("key F", "wait 2", "click");
        Assert.Single(Named("Belt"));
        // Aiming straight from one building onto the next keeps placing refused.
        Run(RaiseToSecondCell, "click", "axis Mouse_Y -1 4", RaiseToSecondCell, "click");
        Assert.Equal(2, Named("Belt").Length);
    }

    [Fact]
    public void DestroyModeRemovesTheSelectedBuilding()
    {
        Run(StartGame, "wait 0.1", LookAtFirstCell);
        Build("Belt");
        // B twice opens and closes the build menu before V enters destroy mode.
        Run("key B", "key B", "key V");
        Assert.Equal("(0.00, 2.00, 1.00)", Named("Selector").Single().transform.position.ToString());
        // A click once the selector has left the building destroys nothing.
        Run(RaiseToSecondCell, "click", "axis Mouse_Y -1 4");
        Assert.Single(Named("Belt"));
        // The aim is back on the belt's cell here, so this click removes it.
        var output = Run("click");
        Assert.Empty(Named("Belt"));
        Assert.Contains("[sound] Break", output);
        Assert.Equal(1, Find<Statistics>().totalDestroyedBuildings);
        Run("key V");
        Assert.Empty(Named("Selector"));
    }

    [Fact]
    public void BeltCarriesAlongItsDirection()
    {
        Run(StartDevMode, "wait 0.1", LookAtFirstCell);
        Build("Belt");
        Run("key F", "wait 2");
        // The filter x > -1 leaves out the cubes the spawner drops near x -3 (range 0 in dev
        // mode), keeping only the dropped one.
        var cube = Named("FractalCube").Single(c => c.transform.position.x > -1);
        Assert.True(cube.transform.position.z > 1.5f);
        Assert.InRange(cube.transform.position.x, -0.01f, 0.01f);
    }

    [Fact]
    public void ScannerPricesAResourceOnce()
    {
        Run(StartDevMode, "wait 0.1", LookAtFirstCell);
        Build("Scanner");
        Run(RaiseToSecondCell);
        Build("Scanner");
        // Four steps down bring the aim back from the second scanner to the first, where the cube
        // lands; 0.8 s leaves it scanned but still on that scanner.
        Run("axis Mouse_Y -1 4", "key F", "wait 0.8");
        var info = Named("FractalCube").Single(c => c.transform.position.x > -1).GetComponent<ResourceInfoManager>();
        Assert.True(info.isScanned);
        Assert.InRange(info.SellPrice, 0, 9);
        Assert.True(info.transform.position.z < 1.2f);
        float price = info.SellPrice;
        // With scanMax raised, a new scan at the second scanner could give a price far above 9, so
        // the unchanged price after z 1.5 shows the cube was priced only once.
        Find<ScannerMax>().scanMax = 1000000;
        Run("wait 2");
        Assert.True(info.transform.position.z > 1.5f);
        Assert.Equal(price, info.SellPrice);
    }

    [Fact]
    public void TransmutatorTurnsCubesIntoPyramids()
    {
        Run(StartDevMode, "wait 0.1", LookAtFirstCell);
        Build("Transmutator");
        Run("key F", "wait 1");
        Assert.DoesNotContain(Named("FractalCube"), c => c.transform.position.x > -1);
        // The cube is turned into a pyramid on the transmutator's cell at z 1.
        Assert.InRange(Named("FractalPyramid").Single().transform.position.z, 0.8f, 1f);
        Run("axis Mouse_ScrollWheel -0.2", "key F", "wait 1.5");
        Assert.Single(Named("FractalCube_Pyramid"));
    }

    [Fact]
    public void PistonPushesAResourceAway()
    {
        Run(StartDevMode, "wait 0.1", LookAtFirstCell);
        Build("Piston");
        Run("key F", "wait 2");
        // The filter z > 0.5 skips the spawner's cubes, which lie at the player's side at z near
        // 0.
        Assert.True(Named("FractalCube").Single(c => c.transform.position.z > 0.5f).transform.position.x < -0.5f);
    }

    [Fact]
    public void MergePistonsFuseACubeAndAPyramid()
    {
        Run(StartDevMode, "wait 0.1", LookAtFirstCell);
        Build("MergePiston");
        // The two raises put the second piston two cells on, at z 3, leaving the cell at z 2
        // between them.
        Run(RaiseToSecondCell, RaiseToThirdCell);
        Build("MergePiston");
        Run("wait 0.1");
        Assert.All(Named("MergePiston"), piston => Assert.True(piston.GetComponent<Animator>().enabled));
        // Two steps down move the aim from the third cell (30° down) to the second (40°), between
        // the pistons; a cube and then a pyramid are dropped there.
        Run("axis Mouse_Y -1 2", "key F", "axis Mouse_ScrollWheel -0.1", "key F", "wait 1");
        var merged = Named("FractalCube_Pyramid").Single();
        Assert.InRange(merged.transform.position.z, 1.9f, 2.1f);
        Assert.Empty(Named("FractalPyramid"));
        Assert.DoesNotContain(Named("FractalCube"), c => c.transform.position.x > -1);
    }

    [Fact]
    public void SellerSellsScannedResources()
    {
        Run(StartGame, "wait 0.5");
        Run(FaceSpawnedResources);
        // From facing the spawn spot, 18 steps right turn back to +z and 7 steps down take the
        // tilt from 25° to 60°, onto the first cell; the picked-up cube is held for later.
        Run("key E", "axis Mouse_X 1 18", "axis Mouse_Y -1 7");
        Build("Belt");
        Run(RaiseToSecondCell);
        Build("Scanner");
        Run(RaiseToThirdCell);
        Build("Seller");
        // Six steps down return from the third cell (30°) to the first (60°), so the cube starts
        // on the belt, passes the scanner and reaches the seller.
        Run("axis Mouse_Y -1 6", "key F", "wait 3");
        var inventory = Find<Inventory>();
        var stats = Find<Statistics>();
        Assert.Equal(1, stats.totalResourceSold);
        Assert.Equal(stats.totalMoneyEarned, inventory.PlayersCurrency);
        Assert.Equal(inventory.PlayersCurrency.ToString(), TextOf("Money"));
        Assert.DoesNotContain(Named("FractalCube"), c => c.transform.position.x > -1);
        // A sold cube is taken off the spawner's count, so the count still equals the cubes left
        // in the world.
        Assert.Equal(Named("FractalCube").Length, Find<WorldResourceSpawner>().worldResource);
    }

    [Fact]
    public void SellerLetsUnscannedResourcesPass()
    {
        Run(StartDevMode, "wait 0.1", LookAtFirstCell);
        Build("Seller");
        Run("key F", "wait 1");
        // 10000 is the dev-mode starting money, so an unchanged purse means nothing was sold.
        Assert.Equal(10000, Find<Inventory>().PlayersCurrency);
        Assert.Contains(Named("FractalCube"), c => c.transform.position.x > -1);
    }

    [Fact]
    public void SellerAddsPyramidAndCubePyramidBonuses()
    {
        Run(StartDevMode, "wait 0.1", LookAtFirstCell);
        Build("Scanner");
        Run(RaiseToSecondCell);
        Build("Seller");
        // One scroll step down selects the pyramid slot before dropping.
        Run("axis Mouse_Y -1 4", "axis Mouse_ScrollWheel -0.1", "key F", "wait 0.8");
        // The 0.8 s wait lets the scanner set its price first, so the 200 set here is what the
        // seller pays.
        Named("FractalPyramid").Single().GetComponent<ResourceInfoManager>().SellPrice = 200;
        Run("wait 2");
        // 10000 + 200 + 5 = 10205, so a pyramid sells for its price plus 5.
        Assert.Equal(10205, Find<Inventory>().PlayersCurrency);
        Run("axis Mouse_ScrollWheel -0.1", "key F", "wait 0.8");
        Named("FractalCube_Pyramid").Single().GetComponent<ResourceInfoManager>().SellPrice = 200;
        Run("wait 2");
        // 10205 + 200 + 10 = 10415, so a cube-pyramid sells for its price plus 10.
        Assert.Equal(10415, Find<Inventory>().PlayersCurrency);
    }
}
