/*
 * Tracks the player's currency and three resource counts, and handles picking up and dropping
 * resources. Each frame it refreshes the money text and casts a 5-unit ray from the screen centre.
 * E picks up the resource that was hit, and F drops one of the selected kind 2 units above the hit
 * point. The scroll wheel moves a selection that wraps around and shows one pointer. Pickups and
 * drops keep the counter text, the WorldResourceSpawner limit and Statistics in step.
 */
using System;
using TMPro;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public int PlayersCurrency;

    GameObject hitObject;
    Vector3 DropPosition;
    public float WheelPosition;
    public int InventorySelected;
    
    public int MaxInventorySlots;

    public int MaxResource = 50;
    public int[] Resources;
    public GameObject[] ResourcePrefab;
    public GameObject[] Pointers;
    public GameObject[] ResourceCounterUI;
    public GameObject ResourceLimiter;

    public GameObject moneyText;
    Statistics Stats;

    AudioSource AudioSource;
    public AudioClip PickUpSFX;

    void Start()
    {
        AudioSource = gameObject.GetComponent<AudioSource>();
        Stats = FindAnyObjectByType<Statistics>();
    }

    void Update()
    {
        moneyText.GetComponent<TextMeshProUGUI>().text = System.Convert.ToString(PlayersCurrency);

        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 5))
        {
            Debug.DrawLine(ray.origin, hit.point);
        
            if(Input.GetKeyDown(KeyCode.E))
            {
                hitObject = null;
                try
                {
                    // For an object without a ResourceInfoManager, the access throws; the catch
                    // leaves hitObject null, so PickUpResource does nothing.
                    hitObject = hit.transform.GetComponent<ResourceInfoManager>().gameObject;
                }
                catch { }//do nothing

                Debug.Log("Fractal found!");
                PickUpResource();
            }

            if(Input.GetKeyDown(KeyCode.F))
            {
                DropPosition = hit.point + new Vector3(0,2,0);
                Debug.Log("New position set!");
                DropResource();
            }
        }

        // WheelPosition is clamped by wrapping: below 0 it jumps to MaxInventorySlots, and above
        // that it returns to 0.
        WheelPosition += Input.GetAxis("Mouse ScrollWheel") * -10;

        //Loop from beginning of inventory
        if(WheelPosition < 0)
            WheelPosition = MaxInventorySlots;

        //Loop to start of inventory
        if(WheelPosition > MaxInventorySlots)
            WheelPosition = 0;

        //Get the position and show the inventory slot
        InventorySelected = System.Convert.ToInt32(WheelPosition);
        // Every pointer is hidden first, so only the selected slot's pointer is shown.
        ClearPointers();
        try
        {
            Pointers[InventorySelected].SetActive(true);
        }
        
        //resets the inventory to a usable inventory
        catch
        {
            // If InventorySelected is past the end of Pointers, the exception lands here: the
            // first slot is shown and the wheel is reset to it.
            Pointers[0].SetActive(true);
            WheelPosition = 0;
        }
        
    }

    private void PickUpResource()
    {
        // Capacity counts all three kinds together, e.g. with MaxResource 50, counts 20 + 20 + 9 =
        // 49 allow one more pickup, and 50 refuses it.
        if(hitObject != null && ((Resources[0] + Resources[1] + Resources[2]) < MaxResource))
        {
            ResourceInfoManager resourceInfoManager = hitObject.GetComponent<ResourceInfoManager>();

            // The type flags are checked independently, so a resource with several flags set adds
            // to each matching count.
            if(resourceInfoManager.isFractalCube)
            {
                Resources[0] += 1;
                ResourceCounterUI[0].GetComponent<TextMeshProUGUI>().text = System.Convert.ToString(Resources[0]);
            }
            if(resourceInfoManager.isFractalPyramid)
            {
                Resources[1] += 1;
                ResourceCounterUI[1].GetComponent<TextMeshProUGUI>().text = System.Convert.ToString(Resources[1]);
            }
            if(resourceInfoManager.isFractalCube_Pyramid)
            {
                Resources[2] += 1;
                ResourceCounterUI[2].GetComponent<TextMeshProUGUI>().text = System.Convert.ToString(Resources[2]);
            }

            // Each pickup raises the spawner's worldResourceLimit by one, and DropResource lowers
            // it by one.
            ResourceLimiter.GetComponent<WorldResourceSpawner>().worldResourceLimit += 1;
                                
            Destroy(hitObject);
            
            // A random pitch between 0.9 and 1.2 varies repeated pickup sounds.
            AudioSource.pitch = UnityEngine.Random.Range(0.9f, 1.2f);
            AudioSource.PlayOneShot(PickUpSFX);
            Stats.totalResourcePickedUp++;
        }
    }
    private void DropResource()
    {
        // InventorySelected indexes Resources, ResourcePrefab and ResourceCounterUI alike, so the
        // three arrays are paired by slot.
        if(Resources[InventorySelected] != 0)
        {
            Instantiate(ResourcePrefab[InventorySelected], DropPosition, Quaternion.identity);
            Resources[InventorySelected] -= 1;
            ResourceCounterUI[InventorySelected].GetComponent<TextMeshProUGUI>().text = System.Convert.ToString(Resources[InventorySelected]);
            ResourceLimiter.GetComponent<WorldResourceSpawner>().worldResourceLimit -= 1;

            Stats.totalResourceDropped++;
        }
    }

    private void ClearPointers()
    {
        foreach(GameObject pointer in Pointers)
        {
            pointer.SetActive(false);
        }
    }
}
