using UnityEngine;

/// <summary>
/// Every physics step while contact lasts, gives each Resource-tagged body an impulse of force
/// along −right −up; that vector's length is √2, so the push is √2 × force.
/// </summary>
public class PistonBehaviour : MonoBehaviour
{
    Rigidbody rb;

    public float force;

    private void OnCollisionStay(Collision collision)
    {
        if(collision.gameObject.tag == "Resource")
        {
            rb =  collision.gameObject.GetComponent<Rigidbody>();
            rb.AddForce(force * (-transform.right + -transform.up), ForceMode.Impulse);
        }
    }
}
