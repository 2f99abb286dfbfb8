/*
 * Pushes this rigidbody while it touches a collider tagged "OperatesAsBelt", adding force each
 * physics step along that belt's negative up axis, scaled by BeltSpeed.
 */
using UnityEngine;

public class ResourceBehaviour : MonoBehaviour
{
    public Rigidbody rb;
    public bool onBelt;
    public Transform col;

    void OnCollisionStay (Collision collision)
    {
        if(collision.transform.tag == "OperatesAsBelt")
        {
            onBelt = true;
            col = collision.transform;
        }
    }

    void OnCollisionExit(Collision collision)
    {
        // Leaving any collider clears the flag, even a non-belt one, until the next stay contact
        // with a belt sets it again.
        onBelt = false;
    }

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate ()
    {
        if (onBelt)
        {
            rb.AddForce(-col.up * BeltSpeed);
        }
    } 

    public float BeltSpeed = 100;
}
