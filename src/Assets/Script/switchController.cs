using UnityEngine;
using UnityEngine.UI;

public class switchController : MonoBehaviour
{
    public Text text;
    public GameObject wall;
    public GameObject spawner;
    private bool used;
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
    }

    void FixedUpdate()
    {
        stepE = pressE;
        pressE = false;
    }

    void OnTriggerStay(Collider other)
    {
        // used is never cleared, so the switch works once.
        if(used == false)
        {
            if (other.tag == "Player1" || other.tag == "Player")
            {
                text.text = "Press [E] to operate";
                text.gameObject.SetActive(true);
                if (stepE)
                {
                    // Moves the handle 1 down and 1 forward in local space and tilts it 60 degrees
                    // on x, so it shows as thrown.
                    transform.Translate(0f, -1f, 1f);
                    transform.Rotate(60f, 0f, 0f);
                    GetComponent<AudioSource>().Play();
                    text.gameObject.SetActive(false);
                    wall.SetActive(false);
                    spawner.SetActive(true);
                    used = true;
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);
        // After use, leaving the trigger disables the component, which also stops key buffering.
        if(used == true)
        {
            GetComponent<switchController>().enabled = false;
        }
        
    }
}
