/*
 * Opens an entrance in two stages once an object tagged "Player" presses E in the trigger. First
 * the drag object starts shaking and sinking with its own sound. After a 2.5 second countdown in
 * Update, this object starts shaking and rising, and its sound is delayed by the same 2.5 seconds
 * so the two start together.
 */
using UnityEngine;
using UnityEngine.UI;

public class EntrenceDoor : MonoBehaviour
{
    public Text text;
    private bool open;
    private bool shake;
    private bool operating;
    public GameObject drag;
    /// <summary>
    /// Frequency of the sideways shake. sin(Time.time*50)/20 shifts the object by at most 0.05
    /// units per frame.
    /// </summary>
    float speed = 50;
    /// <summary>
    /// Matches the PlayDelayed(2.5f) below, so the door's sound starts as it begins to rise.
    /// </summary>
    private float timer = 2.5f;
    private bool pressE;
    private bool stepE;

    // Start is called before the first frame update
    void Start()
    {
        text.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        //a key pressed in a frame with no physics step is kept for the next step
        pressE = Time.timeScale > 0 && (pressE || Input.GetKeyDown(KeyCode.E));

        // Nothing here clears operating, so the countdown runs once and open stays true.
        if (operating == true)
        {
            text.gameObject.SetActive(false);
            timer -= Time.deltaTime;

            if (timer < 0f)
            {
                open = true;
            }
        }

        if (open)
        {
            // Offsets are applied per frame with no deltaTime, so at 60 frames per second the door
            // rises 4.5 units a second.
            transform.position += new Vector3(Mathf.Sin(Time.time * speed) / 20f, 0, 0);
            transform.position += new Vector3(0, 0.075f, 0);
        }

        if (shake)
        {
            drag.transform.position += new Vector3(Mathf.Sin(Time.time * speed) / 20f, 0, 0);
            drag.transform.position += new Vector3(0, -0.074f, 0);
        }
    }


    void FixedUpdate()
    {
        stepE = pressE;
        pressE = false;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            text.text = "Press [E] to open";
            text.gameObject.SetActive(true);
            // The operating check makes later E presses do nothing once the sequence has started.
            if (operating == false)
            {
                if (stepE)
                {
                    text.gameObject.SetActive(false);
                    operating = true;
                    shake = true;
                    drag.GetComponent<AudioSource>().Play();
                    GetComponent<AudioSource>().PlayDelayed(2.5f);
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);
    }
}
