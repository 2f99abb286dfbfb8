using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns spawnObject at this object's position at once and then every 5 seconds for as long as the
/// object lives, with each run starting the next.
/// </summary>
public class MenuSpawn : MonoBehaviour
{
    public GameObject spawnObject;
    
    private void Start() {
        StartCoroutine(nameof(SpawnResource));
    }

    IEnumerator SpawnResource()
    {
        Instantiate(spawnObject, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(5);
        StartCoroutine(SpawnResource());
    }
}
