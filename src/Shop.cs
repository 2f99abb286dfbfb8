using UnityEngine;

/// <summary>
/// Handles the purchase of five buildings. Each buy method charges a fixed price only when that
/// building isn't bought yet and the Inventory holds enough currency. It then sets the bought flag,
/// hides the item in the shop, deducts the price and records the spending in Statistics. BuildBreak
/// reads the flags to unlock the matching build choices.
/// </summary>
public class Shop : MonoBehaviour
{
    Inventory Inventory;
    Statistics Stats;

    public bool isBuilding1Bought;
    public bool isBuilding2Bought;
    public bool isBuilding3Bought;
    public bool isBuilding4Bought;
    public bool isBuilding5Bought;

    public GameObject ShopItem1;
    public GameObject ShopItem2;
    public GameObject ShopItem3;
    public GameObject ShopItem4;
    public GameObject ShopItem5;

    // Start is called before the first frame update
    void Start()
    {
        Inventory = FindAnyObjectByType<Inventory>();
        Stats = FindAnyObjectByType<Statistics>();
    }

    public void buyBuilding1()
    {
        // For example, 150 currency buys this building and leaves 50; a second call does nothing
        // because the flag is now set.
        if(isBuilding1Bought == false && Inventory.PlayersCurrency >= 100)
        {
            isBuilding1Bought = true;
            ShopItem1.SetActive(false);
            Inventory.PlayersCurrency -= 100;
            Stats.totalMoneySpent += 100;
        }
    }
    public void buyBuilding2()
    {
        if(isBuilding2Bought == false && Inventory.PlayersCurrency >= 100)
        {
            isBuilding2Bought = true;
            ShopItem2.SetActive(false);
            Inventory.PlayersCurrency -= 100;
            Stats.totalMoneySpent += 100;
        }
    }
    public void buyBuilding3()
    {
        // Costs 200, so 150 currency leaves everything unchanged.
        if(isBuilding3Bought == false && Inventory.PlayersCurrency >= 200)
        {
            isBuilding3Bought = true;
            ShopItem3.SetActive(false);
            Inventory.PlayersCurrency -= 200;
            Stats.totalMoneySpent += 200;
        }
    }
    public void buyBuilding4()
    {
        if(isBuilding4Bought == false && Inventory.PlayersCurrency >= 200)
        {
            isBuilding4Bought = true;
            ShopItem4.SetActive(false);
            Inventory.PlayersCurrency -= 200;
            Stats.totalMoneySpent += 200;
        }
    }
    public void buyBuilding5()
    {
        // The dearest item at 500.
        if(isBuilding5Bought == false && Inventory.PlayersCurrency >= 500)
        {
            isBuilding5Bought = true;
            ShopItem5.SetActive(false);
            Inventory.PlayersCurrency -= 500;
            Stats.totalMoneySpent += 500;
        }
    }
}
