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
        if(other.gameObject.tag == "Buildings" || other.gameObject.tag == "OperatesAsBelt")
        {
            BuildBreak.canBuild = true;
        }
    }
}
