/*
 * Turns the point the player is looking at into a grid-snapped position each frame, and uses it
 * for building or for breaking. A radial-menu handler sets choice and selected. Update then spawns
 * a hologram from HologramBuildings[choice], which follows the snapped point and turns with Q and
 * E. A left click places Buildings[choice] with the hologram's rotation while canBuild holds, and
 * HologramDetection clears canBuild while the hologram overlaps a building or belt. V toggles
 * destroy mode, which spawns a selector whose SelectorDetection names the building a click
 * removes. Statistics counts every placement and removal.
 */
using UnityEngine;

public class BuildBreak : MonoBehaviour
{
    UIBehaviour UIBehaviour;
    SelectorDetection SelectorDetection;
    Shop Shop;
    AudioSource AudioSource;

    /// <summary>
    /// Indexes both Buildings and HologramBuildings, so the two arrays are paired by position and
    /// need entries for every index from 0 to 8 that the handlers set.
    /// </summary>
    int choice;
    public bool canBuild = true;
    bool selected = false;
    public GameObject[] Buildings;
    public GameObject[] HologramBuildings;
    GameObject Hologram;
    public GameObject Selector;
    GameObject Selection;
    bool hologramSpawned;
    bool selectorSpawned;
    public bool destroyMode = false;
    Vector3 snappedPos;

    public int CustomGridSize_X;
    public int CustomGridSize_Z;

    public AudioClip BuildSFX;
    public AudioClip BreakSFX;

    Statistics Stats;

    void Start()
    {
        UIBehaviour = FindAnyObjectByType<UIBehaviour>();
        Shop = FindObjectOfType<Shop>();
        AudioSource = gameObject.GetComponent<AudioSource>();
        Stats = FindAnyObjectByType<Statistics>();
    }

    void Update()
    {
        //Snaps the placement position to the grid
        RaycastHit hit;
        // The ray reaches 10 units from the screen centre; on a miss snappedPos keeps the previous
        // frame's value, so the hologram or selector stays where it was.
        if(Physics.Raycast(Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)),out hit, 10))
        {
            snappedPos = hit.point;

            // Rounds to the nearest multiple of the grid size, e.g. hit x 7.4 with a grid of 2
            // gives 7.4 / 2 = 3.7, which rounds to 4, so x becomes 8; y is only rounded to a whole
            // unit.
            snappedPos.x = Mathf.Round(snappedPos.x / CustomGridSize_X) * CustomGridSize_X;
            snappedPos.y = Mathf.Round(snappedPos.y);
            snappedPos.z = Mathf.Round(snappedPos.z / CustomGridSize_Z) * CustomGridSize_Z;
        }

        if(selected == true)
        {
            //if the hologram does not exist
            if(hologramSpawned == false)
            {
                //Instantiate the hologram and store the hologram so we can edit it
                Hologram = Instantiate(HologramBuildings[choice], snappedPos, Quaternion.identity);
                //Set to true so that more than one hologram doesn't spawn
                hologramSpawned = true;
            }
            
            if(Input.GetKeyDown(KeyCode.Q))
                Hologram.transform.Rotate(0.0f, -90.0f, 0.0f, Space.Self);

            if(Input.GetKeyDown(KeyCode.E))
                Hologram.transform.Rotate(0.0f, 90.0f, 0.0f, Space.Self);
            //make the hologram follow the cursor
            Hologram.transform.position = snappedPos;

            // Only a click in the frame it is pressed counts, so holding the button places one
            // building.
            if(Input.GetMouseButtonDown(0) && canBuild == true)
            {
                //Instantaite the main prefab when clicked
                Instantiate(Buildings[choice], snappedPos, Hologram.transform.rotation);
                PlayBuildSFX();
                Stats.totalPlacedBuildings++;
            }

            //When you're done building, or want to cancel, close the hologram
            if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.B))
            {
                Destroy(Hologram);
                hologramSpawned = false;
                selected = false;
            }
        }

        // The toggle works whether or not a hologram is showing, so build and destroy mode are
        // tracked separately.
        if(Input.GetKeyDown(KeyCode.V))
            destroyMode = !destroyMode;

        if(destroyMode == true)
        {
            if(selectorSpawned == false)
            {
                Selection = Instantiate(Selector, snappedPos, Quaternion.identity);
                SelectorDetection = Selection.GetComponent<SelectorDetection>();
                selectorSpawned = true;
            }
            if(selectorSpawned == true)
            {
                Selection.transform.position = snappedPos;

                //Make sure the appearance of the selector is over top of buildings
                if(Selection.transform.position.y < 2)
                    Selection.transform.position = new Vector3(snappedPos.x, 2, snappedPos.z);

                if(Input.GetMouseButtonDown(0))
                {
                    try
                    {
                        //try destroy the gameobject
                        if(SelectorDetection.selectedGameObject != null)
                        {
                            // This is the parent object that SelectorDetection stored, so the
                            // whole building is removed rather than just the collider's child.
                            Destroy(SelectorDetection.selectedGameObject);
                            PlayBreakSFX();
                            Stats.totalDestroyedBuildings++;
                        }
                    }
                    catch
                    {
                        //Did not destroy the gameobject
                        Debug.Log("Error whilst destroying");
                    }
                }
            }
        }

        // While destroy mode is off this runs every frame, and it clears selectorSpawned so the
        // next time the mode is on a new selector is spawned.
        if(destroyMode == false)
        {
            Destroy(Selection);
            selectorSpawned = false;
        }
    }
    public void PlayBuildSFX()
    {
        // Pitch is set back to 1 before each clip, so the sound plays at normal pitch whatever
        // this source was set to before.
        AudioSource.pitch = 1f;
        AudioSource.PlayOneShot(BuildSFX);
    }

    public void PlayBreakSFX()
    {
        AudioSource.pitch = 1f;
        AudioSource.PlayOneShot(BreakSFX);
    }

    //Get the choice from the radial menu then execute
    public void selectedBelt()
    {
        choice = 0;
        selected = true;
        UIBehaviour.EscapeUI();
    }
    /// <summary>
    /// Building choices gated by a Shop flag do nothing until that flag is set, so the menu stays
    /// open and the previous choice remains.
    /// </summary>
    public void selectedBeltL()
    {
        if(Shop.isBuilding1Bought == true)
        {
            choice = 1;
            selected = true;
            UIBehaviour.EscapeUI();
        }
    }
    public void selectedBeltR()
    {
        if(Shop.isBuilding2Bought == true)
        {
            choice = 2;
            selected = true;
            UIBehaviour.EscapeUI();
        }
    }
    public void selectedBeltLR()
    {
        choice = 3;
        selected = true;
        UIBehaviour.EscapeUI();
    }
    public void selectedScanner()
    {
        choice = 4;
        selected = true;
        UIBehaviour.EscapeUI();
    }
    public void selectedTransmutator()
    {
        if(Shop.isBuilding3Bought == true)
        {
            choice = 5;
            selected = true;
            UIBehaviour.EscapeUI();
        }
    }
    public void selectedPiston()
    {
        if(Shop.isBuilding4Bought == true)
        {
            choice = 6;
            selected = true;
            UIBehaviour.EscapeUI();
        }
    }
    public void selectedMergePiston()
    {
        if(Shop.isBuilding5Bought == true)
        {
            choice = 7;
            selected = true;
            UIBehaviour.EscapeUI();
        }
    }
    public void selectedSeller()
    {
        choice = 8;
        selected = true;
        UIBehaviour.EscapeUI();
    }
}
