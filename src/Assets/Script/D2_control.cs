/*
 * When a collider tagged "Player" enters the trigger, the door turns about its vertical axis at
 * 100 degrees per second.
 */
using UnityEngine;

public class D2_control : MonoBehaviour
{
    [SerializeField]
    private GameObject Door;
    private bool closeDoor;

    void Update()
    {
        if (closeDoor)
        {
            // Turning raises the yaw until it wraps past 360 to near 0, which stops the turn; for
            // example, from 270 it stops after about 90 degrees.
            if (Door.transform.rotation.eulerAngles.y > 180)
            {
                Door.transform.Rotate(Vector3.up * Time.deltaTime * 100);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            closeDoor = true;
        }
    }


}
