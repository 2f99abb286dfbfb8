using UnityEngine;

/// <summary>
/// Destroys any object that enters this trigger and carries a ResourceInfoManager.
/// </summary>
public class MenuDestroy : MonoBehaviour
{
    void OnTriggerEnter(Collider other) {
        if(other.gameObject.GetComponent<ResourceInfoManager>() != null)
            Destroy(other.gameObject);
    }
}
