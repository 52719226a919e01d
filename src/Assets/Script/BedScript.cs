/*
 * Shows a heal prompt while an object tagged "Player" stays in this trigger and, on an E press,
 * calls MaxHealth on that object's PlayerHealth. Update latches the press, FixedUpdate turns it
 * into a one-step flag, and the trigger callback reads that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class BedScript : MonoBehaviour
{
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
        // Copying then clearing keeps stepE true for just one physics step per press, and
        // OnTriggerStay runs after FixedUpdate, so it sees each press in that step.
        stepE = pressE;
        pressE = false;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            text.text = "Press [E] to heal";
            text.gameObject.SetActive(true);
            if (stepE)
            {
                other.GetComponent<PlayerHealth>().MaxHealth();
                text.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);
    }
}
