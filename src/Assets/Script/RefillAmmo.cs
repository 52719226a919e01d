/*
 * Shows a refill prompt while an object tagged "Player" stays in the trigger and, on an E press,
 * calls MaxAmmoAll on that object's PlayerShooting. The press is latched in Update and consumed as
 * a one-step flag in FixedUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class RefillAmmo : MonoBehaviour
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
        stepE = pressE;
        pressE = false;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            text.gameObject.SetActive(true);
            text.text = "Press [E] to refill ammo";
            if (stepE)
            {
                other.GetComponent<PlayerShooting>().MaxAmmoAll();
                text.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);
    }
}
