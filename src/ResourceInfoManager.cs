using UnityEngine;

/// <summary>
/// Per-resource data that other components read: which fractal type it is, and whether it has been
/// scanned and at what sale price. Each type flag is a separate bool.
/// </summary>
public class ResourceInfoManager : MonoBehaviour
{
    [Header("Fractal Type")]
    public bool isFractalCube;
    public bool isFractalPyramid;
    public bool isFractalCube_Pyramid;

    [Header("Sellability")]
    public bool isScanned;
    public float SellPrice;
}
