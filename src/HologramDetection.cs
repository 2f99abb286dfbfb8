using UnityEngine;

/// <summary>
/// Blocks building while the hologram overlaps a building or belt.
/// </summary>
public class HologramDetection : MonoBehaviour
{
    BuildBreak BuildBreak;

    void Start()
    {
        BuildBreak = FindAnyObjectByType<BuildBreak>();

        BuildBreak.canBuild = true;
    }

    void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.tag == "Buildings" || collision.gameObject.tag == "OperatesAsBelt")
        {
            BuildBreak.canBuild = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Any exit re-enables building, even while the hologram still touches another building.
        BuildBreak.canBuild = true;
    }
}
