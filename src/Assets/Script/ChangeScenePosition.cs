/*
 * While an object tagged "Player1" stays in the trigger, a timer fills the progress slider. Once
 * the timer passes one second, every "Body"-tagged object is destroyed, level objects and light
 * colour are switched by the two flags, and the player is moved to NewPosition's position and
 * rotation. Leaving the trigger resets the timer and hides the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeScenePosition : MonoBehaviour
{
    public GameObject NewPosition;
    public GameObject LV_Enable;
    public GameObject LV_Disable;
    public GameObject lights;
    public bool traphouse;
    public bool traproomexit;
    public Slider progressSlider;
    /// <summary>
    /// Seconds spent inside. Both stay and exit use it, so leaving early restarts the countdown
    /// from zero.
    /// </summary>
    private float timer;

    GameObject[] bodies;

    void Start()
    {
        progressSlider.gameObject.SetActive(false);
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player1")
        {
            progressSlider.gameObject.SetActive(true);
            timer += Time.deltaTime;
            progressSlider.value = timer;

            if (timer > 1)
            {
                bodies = GameObject.FindGameObjectsWithTag("Body");
                for (int i = 0; i < bodies.Length; i++)
                {
                    Destroy(bodies[i]);
                }

                // traphouse skips the level swap and turns the lights red, while traproomexit
                // turns them green. If both are set, the red assignment runs last and wins.
                if (!traphouse)
                {
                    LV_Enable.SetActive(true);
                    LV_Disable.SetActive(false);
                }

                if (traproomexit)
                {
                    lights.GetComponent<Light>().color = Color.green;//Manipulate the color of the lights in the room
                }

                if(traphouse)
                {
                    lights.GetComponent<Light>().color = Color.red;//Manipulate the color of the lights in the room
                }

                other.transform.position = NewPosition.transform.position;
                other.transform.rotation = NewPosition.transform.rotation;

                // Reset after the move so a later visit counts from zero again.
                timer = 0;
                progressSlider.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player1")
        {
            timer = 0;
            progressSlider.value = timer;
            progressSlider.gameObject.SetActive(false);
        }
    }
}
