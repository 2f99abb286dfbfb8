using UnityEngine;

/// <summary>
/// Sells scanned resources that enter the trigger. It adds a percentage bonus for the richer types,
/// credits the Inventory currency, lowers the spawner's live resource count, records the sale in
/// Statistics and destroys the resource. Unscanned resources pass through untouched, and colliders
/// without a ResourceInfoManager throw and are ignored by the catch.
/// </summary>
public class SellerBehaviour : MonoBehaviour
{
    WorldResourceSpawner WorldResourceSpawner;
    ResourceInfoManager localResource;
    Inventory Inventory;
    Statistics Stats;
    public Transform col;

    // Start is called before the first frame update
    void Start()
    {
        Inventory = FindAnyObjectByType<Inventory>();
        WorldResourceSpawner = FindAnyObjectByType<WorldResourceSpawner>();
        Stats = FindAnyObjectByType<Statistics>();
    }


    void OnTriggerEnter(Collider collision)
    {
        try
        {
            localResource = collision.GetComponent<ResourceInfoManager>();
            if(localResource.isScanned == true)
            {
                //SELLS THE FRACTAL ITEMS IF THEY HAVE BEEN SCANNED
                if(localResource.isFractalPyramid == true)
                    localResource.SellPrice = localResource.SellPrice + (Mathf.Round(((localResource.SellPrice * 2.5f) / 100)));

                // Adds 5% rounded; with both flags set the bonuses stack, e.g. 40 → 41 → 41 +
                // round(2.05) = 43.
                if(localResource.isFractalCube_Pyramid == true)
                    localResource.SellPrice = localResource.SellPrice + (Mathf.Round(((localResource.SellPrice * 5) / 100)));

                Inventory.PlayersCurrency += System.Convert.ToInt32(localResource.SellPrice);
                WorldResourceSpawner.worldResource--;
                Stats.totalResourceSold++;
                Stats.totalMoneyEarned += System.Convert.ToInt32(localResource.SellPrice);
                Destroy(collision.gameObject);
            }
        }
        catch { }//do nothing
    }
}
