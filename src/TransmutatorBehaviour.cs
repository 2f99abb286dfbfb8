/*
 * Replaces any cube resource entering the trigger with upgradeFromCube at the same position and
 * rotation. The new object takes its own values from that prefab, so the cube's scan state and
 * price do not carry over. Colliders without a ResourceInfoManager throw and are ignored by the
 * catch.
 */
using System.Runtime;
using UnityEngine;

public class TransmutatorBehaviour : MonoBehaviour
{
    public ResourceInfoManager localResource;

    public GameObject upgradeFromCube;

    Vector3 spawnPos;
    Quaternion spawnRot;

    void OnTriggerEnter(Collider collision)
    {
        try
        {
            localResource = collision.GetComponent<ResourceInfoManager>();
            if(localResource.isFractalCube == true)
            {
                Instantiate(upgradeFromCube, collision.transform.position, collision.transform.rotation);
                Destroy(localResource.gameObject);
            }
        }
        catch { }//do nothing
    }
}
