using UnityEngine;

/// <summary>
/// Holds the exclusive upper bound that scanners use for a sell price.
/// </summary>
public class ScannerMax : MonoBehaviour
{
    public int scanMax = 10;
}
