/*
 * Sells five repeatable upgrades that tune the resource spawner and the inventory cap, paying from
 * Inventory.PlayersCurrency and recording the spend in the Statistics totals. Each purchase checks
 * the price, applies its effect, deducts the money, raises that upgrade's price by 5 percent and
 * refreshes its price and value labels. Start must run first to find the shared components and
 * fill the labels.
 */
using UnityEngine;

public class Upgrades : MonoBehaviour
{
    WorldResourceSpawner WorldResourceSpawner;
    Inventory Inventory;
    ScannerMax ScannerMax;
    Statistics Stats;

    /// <summary>
    /// Entry i of Price and UpgradedValues belongs to upgrade i+1, so both arrays need at least
    /// five elements.
    /// </summary>
    public GameObject[] Price;
    public GameObject[] UpgradedValues;

    /// <summary>
    /// Each upgrade has its own price, so buying one never makes another dearer.
    /// </summary>
    int upgrade1Price = 50;
    int upgrade2Price = 50;
    int upgrade3Price = 50;
    int upgrade4Price = 50;
    int upgrade5Price = 50;


    void Start()
    {
        WorldResourceSpawner = FindObjectOfType<WorldResourceSpawner>();
        Inventory = FindObjectOfType<Inventory>();
        ScannerMax = FindObjectOfType<ScannerMax>();
        Stats = FindAnyObjectByType<Statistics>();

        Price[0].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(upgrade1Price);
        // The value labels show the live fields on the spawner and inventory, so they read
        // whatever those components hold when this runs.
        UpgradedValues[0].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(WorldResourceSpawner.spawnTime);
        Price[1].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(upgrade2Price);
        UpgradedValues[1].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(WorldResourceSpawner.range);
        Price[2].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(upgrade3Price);
        UpgradedValues[2].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(WorldResourceSpawner.worldResourceLimit);
        Price[3].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(upgrade4Price);
        UpgradedValues[3].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(WorldResourceSpawner.amountToSpawn);
        Price[4].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(upgrade5Price);
        UpgradedValues[4].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(Inventory.MaxResource);
    }

    public void upgrade1()
    {
        // If the player cannot afford it, nothing changes: no money moves and the labels stay as
        // they were.
        if(Inventory.PlayersCurrency >= upgrade1Price)
        {
            // Each purchase shortens the spawner's wait between batches by 0.2 seconds, e.g. 5.0
            // to 4.8; the spawner reads the new value at its next wait.
            WorldResourceSpawner.spawnTime -= 0.2f;
            Inventory.PlayersCurrency -= upgrade1Price;
            Stats.totalMoneySpent += upgrade1Price;
            // The growth uses integer division before FloorToInt: 50*5/100 is 250/100 = 2, so 50
            // becomes 52, then 54; any price below 20 would add 0 and stop rising.
            upgrade1Price += Mathf.FloorToInt(upgrade1Price * 5 / 100);


            Price[0].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(upgrade1Price);
            UpgradedValues[0].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(WorldResourceSpawner.spawnTime);
        }
    }

    public void upgrade2()
    {
        if (Inventory.PlayersCurrency >= upgrade2Price)
        {
            // Widens the square around the spawner in which resources appear by one unit on each
            // side.
            WorldResourceSpawner.range += 1;
            Inventory.PlayersCurrency -= upgrade2Price;
            Stats.totalMoneySpent += upgrade2Price;
            upgrade2Price += Mathf.FloorToInt(upgrade2Price * 5 / 100);


            Price[1].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(upgrade2Price);
            UpgradedValues[1].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(WorldResourceSpawner.range);
        }
    }

    public void upgrade3()
    {
        if (Inventory.PlayersCurrency >= upgrade3Price)
        {
            Inventory.PlayersCurrency -= upgrade3Price;
            Stats.totalMoneySpent += upgrade3Price;
            // Raises the total the spawner may have in the world by 25.
            WorldResourceSpawner.worldResourceLimit += 25;
            upgrade3Price += Mathf.FloorToInt(upgrade3Price * 5 / 100);


            Price[2].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(upgrade3Price);
            UpgradedValues[2].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(WorldResourceSpawner.worldResourceLimit);
        }
    }

    public void upgrade4()
    {
        if (Inventory.PlayersCurrency >= upgrade4Price)
        {
            // One more resource per spawn batch.
            WorldResourceSpawner.amountToSpawn += 1;
            Inventory.PlayersCurrency -= upgrade4Price;
            Stats.totalMoneySpent += upgrade4Price;
            upgrade4Price += Mathf.FloorToInt(upgrade4Price * 5 / 100);


            Price[3].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(upgrade4Price);
            UpgradedValues[3].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(WorldResourceSpawner.amountToSpawn);
        }
    }

    public void upgrade5()
    {
        if (Inventory.PlayersCurrency >= upgrade5Price)
        {
            Inventory.MaxResource += 10;
            Inventory.PlayersCurrency -= upgrade5Price;
            Stats.totalMoneySpent += upgrade5Price;
            upgrade5Price += Mathf.FloorToInt(upgrade5Price * 5 / 100);


            Price[4].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(upgrade5Price);
            UpgradedValues[4].GetComponent<TMPro.TextMeshProUGUI>().text = System.Convert.ToString(Inventory.MaxResource);
        }
    }
}
