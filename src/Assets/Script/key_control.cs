/*
 * Lets a "Player1" without the key pick it up with E inside the trigger: the inventory key is set,
 * the Key object is hidden and the pickup sound plays. When a player holding the key leaves, this
 * component destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class key_control : MonoBehaviour
{
    public GameObject Key;
    public Text text;
    private bool pressE;
    private bool stepE;

    void Start()
    {
        text.gameObject.SetActive(false);
    }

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
        if (other.gameObject.tag == "Player1")
        {
            text.gameObject.SetActive(true);
            // A player already carrying a key sees the text object with no new prompt, and E does
            // nothing.
            if (!other.GetComponent<Player_Inventory>().GetKey_Get())
            {
                text.text = "Press [E] to grab the key";
                if (stepE)
                {
                    other.gameObject.GetComponent<Player_Inventory>().SetKey_Get(true);
                    Key.SetActive(false);
                    GetComponent<AudioSource>().Play();
                    text.text = "You got the Key";
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);

        if (other.gameObject.tag == "Player1" && other.gameObject.GetComponent<Player_Inventory>().GetKey_Get())
        {
            // Destroy(this) removes only this component, not its GameObject, so the hidden Key
            // object is left as it is.
            Destroy(this);
        }
    }
}
