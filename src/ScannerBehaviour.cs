using UnityEngine;

/// <summary>
/// Gives each unscanned resource entering the trigger a random sell price and marks it as scanned,
/// so passing a scanner again keeps the first price.
/// </summary>
public class ScannerBehaviour : MonoBehaviour
{
    public ResourceInfoManager localResource;
    private ScannerMax ScannerMax;

    private void Start() {
        ScannerMax = FindAnyObjectByType<ScannerMax>();
    }

    void OnTriggerEnter(Collider collision)
    {
        try
        {
            localResource = collision.GetComponent<ResourceInfoManager>();
            // A collider without a ResourceInfoManager throws here, and the catch below ignores
            // it.
            if (!localResource.isScanned)
            {
                localResource.isScanned = true;
                // Both arguments are ints, so the maximum is exclusive: a scanMax of 10 gives a
                // price from 0 to 9.
                localResource.SellPrice = Random.Range(0, ScannerMax.scanMax);
            }
        }
        catch { }//do nothing
    }
}
