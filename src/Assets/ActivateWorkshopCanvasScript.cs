using UnityEngine;
using UnityEngine.UI;

public class ActivateWorkshopCanvasScript : MonoBehaviour
{
    public PauseScript pause;
    public Text text;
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

    /// <summary>
    /// Trigger callbacks run in the physics step, so the press latched in Update is handed over
    /// here and cleared. Each press is then seen by exactly one step.
    /// </summary>
    void FixedUpdate()
    {
        stepE = pressE;
        pressE = false;
    }

    //go to workshop and upgrade weapons
    void OnTriggerStay(Collider other){
        if(other.tag == "Player1"){
            text.gameObject.SetActive(true);
            text.text = "Press [E] to upgrade weapon";
            // Opening the workshop stops time, so no further physics steps run until it closes.
            if(stepE){
                pause.Workshop();
                text.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerExit(Collider other){
        text.gameObject.SetActive(false);
    }
}
