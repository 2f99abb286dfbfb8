using UnityEngine;

/// <summary>
/// Tracks which building the destroy selector is touching, so BuildBreak knows what a click should
/// remove.
/// </summary>
public class SelectorDetection : MonoBehaviour
{
    public GameObject selectedGameObject;

    void OnTriggerEnter(Collider collision)
    {
        try
        {
            // Building colliders sit on a child, so the parent is stored as the object to destroy;
            // touching anything else clears the selection.
            if(collision.tag == "Buildings" || collision.tag == "OperatesAsBelt")
                selectedGameObject = collision.transform.parent.gameObject;
            else
                selectedGameObject = null;
        }
        catch
        {
            // A tagged collider on a root object has no parent, and the exception from that lands
            // here.
            Debug.Log("FAILED");
        }
    }

    /// <summary>
    /// Clears the building once the selector leaves it.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        // The match on the current selection means leaving some other collider keeps the building
        // that is still selected.
        if(other.transform.parent != null && other.transform.parent.gameObject == selectedGameObject)
            selectedGameObject = null;
    }
}
