/*
 * When enableDevMode is set, copies the inspector values on this component into the Inventory,
 * Shop and WorldResourceSpawner found in the scene at start. This overrides currency, capacity,
 * the three resource counts, which buildings are bought, and the spawner's timing, range, batch
 * size and limit. When enableDevMode is clear, nothing is looked up or changed.
 */
using UnityEngine;

public class DevMode : MonoBehaviour
{
    private Inventory Inventory;
    private Shop Shop;
    private WorldResourceSpawner WorldResourceSpawner;

    public bool enableDevMode;

    public int PlayersCurrency;
    public int MaxResource;
    public int InventoryCubes;
    public int InventoryPyramids;
    public int InventoryCube_Pyramids;

    public bool buyAllBuildings;

    public int spawnTime;
    public int spawnRange;
    public int amountToSpawn;
    public int worldResourceLimit;

    // Start is called before the first frame update
    void Start()
    {
        if(enableDevMode == true )
        {
            Inventory = FindAnyObjectByType<Inventory>();
            Shop = FindAnyObjectByType<Shop>();
            WorldResourceSpawner = FindAnyObjectByType<WorldResourceSpawner>();

            Inventory.PlayersCurrency = PlayersCurrency;
            Inventory.MaxResource = MaxResource;
            // Resources needs at least three slots here, in the order cube, pyramid, cube-pyramid
            // that Inventory also uses.
            Inventory.Resources[0] = InventoryCubes;
            Inventory.Resources[1] = InventoryPyramids;
            Inventory.Resources[2] = InventoryCube_Pyramids;

            // A false buyAllBuildings also clears any purchase flags already set on the Shop.
            Shop.isBuilding1Bought = buyAllBuildings;
            Shop.isBuilding2Bought = buyAllBuildings;
            Shop.isBuilding3Bought = buyAllBuildings;
            Shop.isBuilding4Bought = buyAllBuildings;
            Shop.isBuilding5Bought = buyAllBuildings;

            WorldResourceSpawner.spawnTime = spawnTime;
            WorldResourceSpawner.range = spawnRange;
            WorldResourceSpawner.amountToSpawn = amountToSpawn;
            WorldResourceSpawner.worldResourceLimit = worldResourceLimit;
        }
    }
}
