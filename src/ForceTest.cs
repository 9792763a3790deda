using UnityEngine;

/// <summary>
/// Pushes the rigidbody along its local right axis each frame while turning around Y at RotateValue
/// degrees per second.
/// </summary>
public class ForceTest : MonoBehaviour
{
    private Rigidbody rb;
    public float RotateValue;
    // Start is called before the first frame update
    void Start()
    {
        rb = transform.GetComponent<Rigidbody>();


        // Calls ChangeRotation every 5 seconds, first after 5 seconds.
        InvokeRepeating("ChangeRotation", 5, 5);
    }

    void ChangeRotation()
    {
    }

    // Update is called once per frame
    void Update()
    {
        rb.AddForce(transform.right * 100);
        transform.Rotate(new Vector3(0, RotateValue * Time.deltaTime, 0));
    }
}
