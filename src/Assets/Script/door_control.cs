/*
 * Turns a door open once a "Player1" holding the key presses E inside the trigger, using up the
 * key. Entering without the key plays the locked clip and shows "Key required". While the player
 * stays with the key, the prompt asks for E, and the press sets open_the_door, plays the open clip
 * and clears the inventory key. Update then turns the door at 100 degrees per second about the
 * negative y axis until its y angle is no longer above 180.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class door_control : MonoBehaviour
{
    [SerializeField]
    private GameObject Door;
    /// <summary>
    /// Nothing here clears this flag, so the door opens once, and the enter and stay branches stop
    /// responding afterwards.
    /// </summary>
    private bool open_the_door;
    private AudioSource audioSource;
    public Text text;
    public AudioClip open;
    public AudioClip locked;
    private bool pressE;
    private bool stepE;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        text.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        //a key pressed in a frame with no physics step is kept for the next step
        pressE = Time.timeScale > 0 && (pressE || Input.GetKeyDown(KeyCode.E));

        if (open_the_door)
        {
            // eulerAngles.y is in 0..360. A door at 270 turns down to about 180 in roughly 0.9
            // seconds, possibly passing it by one frame's step.
            if (Door.transform.rotation.eulerAngles.y > 180)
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
        if (!open_the_door && (other.tag == "Player1" || other.tag == "Player"))//Using trigger controller when the player1 or player trigger the door
        {
            text.gameObject.SetActive(true);
            // A "Player" object only makes the text visible; only "Player1" is checked for the
            // key.
            if (other.gameObject.tag == "Player1" && !other.GetComponent<Player_Inventory>().GetKey_Get())
            {
                audioSource.clip = locked;
                audioSource.Play();
                text.text = "Key required";
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (!open_the_door && (other.tag == "Player1" || other.tag == "Player"))
        {
            text.gameObject.SetActive(true);
            if (other.gameObject.tag == "Player1" && other.GetComponent<Player_Inventory>().GetKey_Get())
            {
                text.text = "Press [E] to open";
                if (stepE)
                {
                    open_the_door = true;
                    audioSource.clip = open;
                    audioSource.Play();
                    text.text = "Door opened";
                    // Clearing the key means one key opens one door.
                    other.GetComponent<Player_Inventory>().SetKey_Get(false);
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);
    }
}
