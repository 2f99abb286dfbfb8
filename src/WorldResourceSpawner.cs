/*
 * Spawns copies of spawnObject in batches on a repeating coroutine: each cycle places up to
 * amountToSpawn objects at random points in a square of half-width range around this object, then
 * waits spawnTime seconds and starts again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldResourceSpawner : MonoBehaviour
{
    UIBehaviour UIBehaviour;

    public int worldResourceLimit = 100;
    public int worldResource;

    public float spawnTime = 5.0f;
    public float range;

    public GameObject spawnObject;

    public int amountToSpawn;
    public int amountSpawned = 0;

    Statistics Stats;


    void Start()
    {
        UIBehaviour = FindObjectOfType<UIBehaviour>();
        Stats = FindAnyObjectByType<Statistics>();

        StartCoroutine("SpawnResource");
    }



    IEnumerator SpawnResource()
    {
        // The batch stops early at the world limit or while paused; the wait and restart still
        // happen, so spawning resumes next cycle.
        while (amountSpawned < amountToSpawn && worldResource < worldResourceLimit && !UIBehaviour.Paused)
        {
            float randomX = Random.Range(-range, range);
            float randomZ = Random.Range(-range, range);

            Vector3 spawnPosition = new Vector3(transform.position.x + randomX, transform.position.y, transform.position.z + randomZ);

            Instantiate(spawnObject, spawnPosition, Quaternion.identity);

            amountSpawned++;
            worldResource++;
            Stats.totalResourceSpawned++;
        }

        yield return new WaitForSeconds(spawnTime);

        amountSpawned = 0;

        StartCoroutine(SpawnResource());
    }
}
