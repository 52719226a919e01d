/*
 * Drives a lift and its door as two linked state machines, stepped in FixedUpdate only while
 * OPERATE is set. Each moving state adds 0.01 per physics step to a progress value and lerps
 * between stored end points, so a trip takes about 100 steps. When progress reaches 1 it resets to
 * 0 and switches to the matching resting state. The lift moves only while the door rests down, and
 * the door moves only while the lift rests. When a door descent ends with the lift at the bottom,
 * the lift starts upward, and the E prompt in the trigger starts that descent.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class ElevatorController : MonoBehaviour
{
    /// <summary>
    /// Lift states: the going states interpolate each step, and the stay states wait for input.
    /// </summary>
    enum States
    {
        goingUP,
        stayUP,
        goingDOWN,
        stayDOWN
    }

    /// <summary>
    /// The door has its own copy of the four states, so the lift and the door can each be gated on
    /// the other's state.
    /// </summary>
    enum DStates
    {
        goingUP,
        stayUP,
        goingDOWN,
        stayDOWN
    }

    [SerializeField] private GameObject Door;
    /// <summary>
    /// Vertical distance between the lift's two stops. Start derives the stop the lift is not at by
    /// adding or subtracting this from the current position.
    /// </summary>
    [SerializeField] private float building_height;

    public bool AT_TOP;
    public bool DOOR_AT_TOP;

    private AudioSource audioSource;
    public bool OPERATE;
    public Text text;
    public GameObject block;

    private Vector3 UPposition;
    private Vector3 DOWNposition;
    private Vector3 doorUPposition;
    private Vector3 doorDOWNposition;
    /// <summary>
    /// Fraction 0..1 of the current lift trip. For example, after 50 steps the lift is halfway
    /// between its two end points.
    /// </summary>
    private float liftProgress;
    private float doorProgress;
    States current;
    DStates Dcurrent;
    private bool pressL;
    private bool pressM;
    private bool pressE;
    private bool stepL;
    private bool stepM;
    private bool stepE;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        text.gameObject.SetActive(false);

        // The lift starts at the stop AT_TOP names. For example, starting at y=10 with
        // building_height 20 and AT_TOP set gives DOWNposition.y of -10.
        if (AT_TOP)
        {
            current = States.stayUP;
            UPposition = transform.position;
            DOWNposition = transform.position;
            DOWNposition.y -= building_height;
        }
        else
        {
            current = States.stayDOWN;
            UPposition = transform.position;
            DOWNposition = transform.position;
            UPposition.y += building_height;

        }

        // Door travel is fixed at 7.5 units. With DOOR_AT_TOP the door is moved up to its raised
        // spot; otherwise its placed position is the lowered spot.
        if (DOOR_AT_TOP)
        {
            Dcurrent = DStates.stayUP;
            doorUPposition = Door.transform.position;
            doorDOWNposition = Door.transform.position;
            doorUPposition.y = doorUPposition.y + 7.5f;
            Door.transform.position = doorUPposition;

        }
        else
        {
            Dcurrent = DStates.stayDOWN;
            doorUPposition = Door.transform.position;
            doorDOWNposition = Door.transform.position;
            doorUPposition.y = doorUPposition.y + 7.5f;
        }
    }

    void Update()
    {
        //a key pressed in a frame with no physics step is kept for the next step
        pressL = Time.timeScale > 0 && (pressL || Input.GetKeyDown(KeyCode.L));
        pressM = Time.timeScale > 0 && (pressM || Input.GetKeyDown(KeyCode.M));
        pressE = Time.timeScale > 0 && (pressE || Input.GetKeyDown(KeyCode.E));
    }

    void FixedUpdate()
    {
        // The three latched presses are copied and cleared together, so each press is seen by one
        // physics step only.
        stepL = pressL;
        stepM = pressM;
        stepE = pressE;
        pressL = pressM = pressE = false;
        if (OPERATE)
        {
            switch (current)
            {
                case States.goingUP:
                    liftProgress += .01f;
                    transform.position = Vector3.Lerp(DOWNposition, UPposition, liftProgress);
                    // Float steps of 0.01 may sum just under or over 1 near step 100. The >= test
                    // catches both cases, and Lerp clamps its factor to 0..1.
                    if (liftProgress >= 1)
                    {
                        liftProgress = 0;
                        current = States.stayUP;
                    }
                    break;


                case States.stayUP:
                    // L moves the lift only while the door is resting down.
                    if (stepL && Dcurrent == DStates.stayDOWN)
                    {
                        current = States.goingDOWN;
                    }
                    break;


                case States.goingDOWN:
                    liftProgress += .01f;
                    transform.position = Vector3.Lerp(UPposition, DOWNposition, liftProgress);
                    if (liftProgress >= 1)
                    {
                        liftProgress = 0;
                        current = States.stayDOWN;
                    }
                    break;


                case States.stayDOWN:
                    if (stepL && Dcurrent == DStates.stayDOWN)
                    {
                        current = States.goingUP;
                    }
                    break;
            }

            switch (Dcurrent)
            {
                case DStates.goingUP:
                    doorProgress += .01f;
                    Door.transform.position = Vector3.Lerp(doorDOWNposition, doorUPposition, doorProgress);
                    if (doorProgress >= 1)
                    {
                        doorProgress = 0;
                        Dcurrent = DStates.stayUP;
                    }
                    break;


                case DStates.stayUP:
                    if (stepM)
                    {
                        // M starts the door only while the lift rests at either stop.
                        if (current == States.stayUP || current == States.stayDOWN)
                        {
                            Dcurrent = DStates.goingDOWN;
                        }
                    }
                    // Re-derives the door's end points from where it rests, so the next trip
                    // starts from its actual position.
                    DoorLocation();
                    break;


                case DStates.goingDOWN:
                    doorProgress += .01f;
                    Door.transform.position = Vector3.Lerp(doorUPposition, doorDOWNposition, doorProgress);
                    if (doorProgress >= 1)
                    {
                        doorProgress = 0;
                        Dcurrent = DStates.stayDOWN;
                        // A door descent that ends with the lift at the bottom sends the lift
                        // straight up.
                        if (current == States.stayDOWN)
                        {
                            current = States.goingUP;
                        }
                    }
                    break;


                case DStates.stayDOWN:
                    if (stepM)
                    {
                        if (current == States.stayUP || current == States.stayDOWN)
                        {
                            Dcurrent = DStates.goingUP;
                        }
                    }
                    DoorLocation();
                    break;
            }
        }
    }

    /// <summary>
    /// Rebuilds both door end points 7.5 units apart around the door's resting spot. Resting down
    /// makes that spot the lower point, and resting up makes it the upper point: for example, a
    /// door up at y=12 gives doorDOWNposition.y 4.5.
    /// </summary>
    void DoorLocation()
    {
        if (Dcurrent == DStates.stayDOWN)
        {
            doorUPposition = Door.transform.position;
            doorDOWNposition = Door.transform.position;
            doorUPposition.y = doorUPposition.y + 7.5f;
        }

        if (Dcurrent == DStates.stayUP)
        {
            doorUPposition = Door.transform.position;
            doorDOWNposition = Door.transform.position;
            doorDOWNposition.y = doorDOWNposition.y - 7.5f;
        }

    }

    void OnTriggerStay(Collider other)
    {
        //When the door is up and the lift is down the door can be open
        if (Dcurrent != DStates.goingDOWN && current != States.goingUP && current != States.stayUP)
        {
            if (other.tag == "Player1" || other.tag == "Player")
            {
                text.text = "Press [E] to operate";
                text.gameObject.SetActive(true);
                // E only starts the door descent. The lift follows when that descent finishes with
                // the lift at the bottom.
                if (stepE)
                {
                    audioSource.Play();
                    Dcurrent = DStates.goingDOWN;
                    text.gameObject.SetActive(false);
                    block.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Hides the prompt when any collider leaves, whatever its tag.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);
    }
}
