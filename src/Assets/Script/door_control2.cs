/*
 * Works like the key-and-E door above, but stops at a y angle of 30. A "Player1" without the key
 * sees "Key required" on entry; with the key it sees the E prompt, and pressing E marks the door
 * open and spends the key. Once the door has turned to 30 degrees or less and the player leaves,
 * the component disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class door_control2 : MonoBehaviour
{
    [SerializeField]
    private GameObject Door;
    private bool open_the_door;
    public Text text;
    public AudioClip open;
    public AudioClip locked;
    private bool pressE;
    private bool stepE;

    void Start()
    {
        text.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        //a key pressed in a frame with no physics step is kept for the next step
        pressE = Time.timeScale > 0 && (pressE || Input.GetKeyDown(KeyCode.E));

        if (open_the_door)
        {
            // Turns at 100 degrees per second until the y angle is 30 or below; from 120 that
            // takes about 0.9 seconds.
            if (Door.transform.rotation.eulerAngles.y > 30)
            {
                Door.transform.Rotate(Vector3.down * Time.deltaTime * 100);
            }
        }     
    }

    void FixedUpdate()
    {
        stepE = pressE;
        pressE = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (!open_the_door && other.tag == "Player1"  && !other.GetComponent<Player_Inventory>().GetKey_Get())
        {
            text.text = "Key required";
            text.gameObject.SetActive(true);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (!open_the_door && other.tag == "Player1" && other.GetComponent<Player_Inventory>().GetKey_Get())
        {
            text.gameObject.SetActive(true);
            text.text = "Press [E] to open";
            if (stepE)
            {
                open_the_door = true;
                text.text = "Door opened";
                other.GetComponent<Player_Inventory>().SetKey_Get(false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);
        // Disabling stops Update and so ends the rotation. The angle check holds that back until
        // the door has finished turning.
        if (other.tag == "Player1" && open_the_door && Door.transform.rotation.eulerAngles.y <= 30)
        {
            GetComponent<door_control2>().enabled = false;
        }
    }        
}
