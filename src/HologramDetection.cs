using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Blocks building while the hologram overlaps a building or belt.
/// </summary>
public class HologramDetection : MonoBehaviour
{
    BuildBreak BuildBreak;
    // The buildings and belts the hologram overlaps now.
    List<Collider> overlapping;

    void Start()
    {
        BuildBreak = FindAnyObjectByType<BuildBreak>();

        overlapping = new List<Collider>();
        BuildBreak.canBuild = true;
    }

    void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.tag == "Buildings" || collision.gameObject.tag == "OperatesAsBelt")
        {
            overlapping.Add(collision);
            BuildBreak.canBuild = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        // A destroyed building sends no exit, so it is dropped here.
        overlapping.Remove(other);
        overlapping.RemoveAll(c => c == null);
        BuildBreak.canBuild = overlapping.Count == 0;
    }
}
