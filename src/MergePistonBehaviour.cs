using UnityEngine;

/// <summary>
/// Moves resources along and merges a cube with a pyramid once two merge pistons meet. While
/// touching, each Resource-tagged body is pushed back and down along this object's axes. The
/// trigger remembers the latest cube and pyramid inside it and forgets them when they leave.
/// Contact with another MergePistonBehaviour turns the animator and canMerge on, and leaving turns
/// them off. When both resources are held and canMerge is set, both are destroyed and ObjectToSpawn
/// appears at their midpoint.
/// </summary>
public class MergePistonBehaviour : MonoBehaviour
{
    public bool canMerge = false;

    Animator animator;

    GameObject FractalCube;
    GameObject FractalPyramid;

    public GameObject ObjectToSpawn;

    Rigidbody rb;

    public float force;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponentInParent<Animator>();
    }

    private void OnCollisionStay(Collision collision)
    {
        if(collision.gameObject.tag == "Resource")
        {
            rb =  collision.gameObject.GetComponent<Rigidbody>();
            // The direction has length √2, so each step applies an impulse of force × √2, e.g.
            // 2.83 for a force of 2.
            rb.AddForce(force * (-transform.right + -transform.up), ForceMode.Impulse);
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        
        if(collision.gameObject.GetComponent<ResourceInfoManager>() != null)
        {
            ResourceInfoManager resourceInfoManager = collision.gameObject.GetComponent<ResourceInfoManager>();
            if(resourceInfoManager.isFractalCube)
                FractalCube = collision.gameObject;

            if(resourceInfoManager.isFractalPyramid)
                FractalPyramid = collision.gameObject;
        }

        // This check runs before canMerge is set below, so when the partner piston arrives after
        // both resources, the merge waits for the next trigger entry.
        if(FractalCube != null && FractalPyramid != null && canMerge == true)
        {
            // Midpoint of the two resources, e.g. a cube at (0,0,0) and a pyramid at (2,0,4) give
            // (1,0,2).
            Vector3 SpawnPosition = (FractalCube.transform.position + FractalPyramid.transform.position) / 2;

            Destroy(FractalCube);
            Destroy(FractalPyramid);

            // The references are cleared at once because Destroy takes effect only at the end of
            // the frame.
            FractalCube = null;
            FractalPyramid = null;

            Instantiate(ObjectToSpawn, SpawnPosition, Quaternion.identity);
        }

        if(collision.gameObject.GetComponent<MergePistonBehaviour>() != null)
        {
            animator.enabled = true;
            canMerge = true;
        }
    }

    void OnTriggerExit(Collider collision)
    {
        if(collision.gameObject.GetComponent<ResourceInfoManager>() != null)
        {
            ResourceInfoManager resourceInfoManager = collision.gameObject.GetComponent<ResourceInfoManager>();
            if(resourceInfoManager.isFractalCube)
                FractalCube = null;

            if(resourceInfoManager.isFractalPyramid)
                FractalPyramid = null;
        }

        if(collision.gameObject.GetComponent<MergePistonBehaviour>() != null)
        {
            animator.enabled = false;
            canMerge = false;
        }
    }
}
