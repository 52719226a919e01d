using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The public button methods only set flags. Update applies them on the next frame, and the blocks
/// run in order, so later blocks can override earlier ones.
/// </summary>
public class PauseScript : MonoBehaviour
{

    public Canvas HUD;
    public Canvas pauseScreen;
    public Canvas inventory;
    public Canvas abilities;
    public Canvas workshopScreen;
    public Canvas controlScheme;
    public GameObject player;

    /// <summary>
    /// Static so other scripts can read it. Start resets it because a static value outlives a scene
    /// reload.
    /// </summary>
    public static bool isPaused = false;

    private bool invent = false;
    private bool abilityTree = false;
    private bool back = false;
    private bool workshop = false;
    private bool newBack = false;
    private bool controls = false;
    private Text exp;
    private Text materials;
    private bool pressE = false;
    private bool stepE = false;

    // Start is called before the first frame update
    void Start()
    {
        // The latch in Update is cleared while time is stopped, because FixedUpdate does not run
        // at timeScale 0. Otherwise a press made while paused would fire after unpausing.
        isPaused = false;
    }

    // Update is called once per frame
    void Update()
    {
        //a key pressed in a frame with no physics step is kept for the next step
        pressE = Time.timeScale > 0 && (pressE || Input.GetKeyDown(KeyCode.E));

        //maintains the return from workshop canvas
        if(newBack){
            // Clears every flag and isPaused so the final block restores gameplay in the same
            // frame.
            abilities.enabled = false;
            abilityTree = false;
            invent = false;
            inventory.enabled = false;
            HUD.enabled = false;
            back = false;
            workshop = false;
            workshopScreen.enabled = false;
            isPaused = false;
            controlScheme.enabled = false;
			controls = false;
			Time.timeScale = 1f;
            newBack = false;
        }

        //maintains the return from specific screen like inventory and ability tree back to pause screen
        if(back){
            controlScheme.enabled = false;
			controls = false;
            abilities.enabled = false;
			abilityTree = false;
			invent = false;
			inventory.enabled = false;
			HUD.enabled = false;
			pauseScreen.enabled = true;
			back = false;
        }

        //when workshop button is pressed, activate workshop canvas
        if(workshop){
            controlScheme.enabled = false;
			controls = false;
			HUD.enabled = false;
			pauseScreen.enabled = false;
            inventory.enabled = false;
            abilities.enabled = false;
            workshopScreen.enabled = true;
            isPaused = true;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Time.timeScale = 0f;
        }

        //when ability tree/workshop are not active, able to press [P] to open pause screen
        if(!abilityTree && !workshop){
            // Enables the pause screen whatever the toggle result. The final block then hides it
            // again if isPaused became false.
            if(Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape)){
                isPaused = !isPaused;
                abilities.enabled = false;
                abilityTree = false;
                invent = false;
                inventory.enabled = false;
                HUD.enabled = false;
                pauseScreen.enabled = true;
                back = false;
                controlScheme.enabled = false;
				controls = false;
                player.GetComponent<PlayerHealth>().enabled = true;
                player.GetComponent<PlayerShooting>().enabled = true;
            }

            //when inventory is not active, able to press [I] to open inventory
            if(Input.GetKeyDown(KeyCode.I)){
                // Cursor, time, canvases and player components are all flipped rather than set.
                // They must be in the matching gameplay or inventory state, so a second press
                // reverses the first exactly.
                isPaused = !isPaused;
                invent = !invent;

                //cursor config
                if(Cursor.lockState == CursorLockMode.None){
                    Cursor.lockState = CursorLockMode.Locked;
                }else{
                    Cursor.lockState = CursorLockMode.None;
                }
                Cursor.visible = !Cursor.visible;

                //cursor time
                if(invent){
                    Time.timeScale = 0f;
                }else{
                    Time.timeScale = 1f;
                }

                //inventory HUD
                HUD.enabled = !HUD.enabled;
                pauseScreen.enabled = !pauseScreen.enabled;
                inventory.enabled = !inventory.enabled;
                abilities.enabled = false;
                controlScheme.enabled = false;
				controls = false;  

                //disabling movement
                player.GetComponent<PlayerHealth>().enabled = !player.GetComponent<PlayerHealth>().enabled;
                player.GetComponent<PlayerShooting>().enabled = !player.GetComponent<PlayerShooting>().enabled;
            }

        }

        //time stop of physics
        if(!isPaused && !invent){
            // Runs every frame during play, so any canvas or cursor left on by another path is
            // forced back to gameplay.
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            Time.timeScale = 1f;
            HUD.enabled = true;
            pauseScreen.enabled = false;
            inventory.enabled = false;
            abilities.enabled = false;
            abilityTree = false;
            controlScheme.enabled = false;
			controls = false;
        }else{
            if(invent){
                //active inventory and disable others
                controlScheme.enabled = false;
                HUD.enabled = false;
                pauseScreen.enabled = false;
                inventory.enabled = true;
                abilities.enabled = false;
            }else if(abilityTree){
                //activate ability tree and disable others
                controlScheme.enabled = false;
                HUD.enabled = false;
                pauseScreen.enabled = false;
                inventory.enabled = false;
                abilities.enabled = true;
            }else if(controls){
                //activate controlscheme and disable others
                controlScheme.enabled = true;
                HUD.enabled = false;
                pauseScreen.enabled = false;
                inventory.enabled = false;
                abilities.enabled = false;
            }else if(!workshop){
                //default pause screen and disable others
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
                Time.timeScale = 0f;
                HUD.enabled = false;
                pauseScreen.enabled = true;
                // Cancels an inventory flag here so the plain pause screen wins.
                invent = false;
            }
        }
    }

    void FixedUpdate(){
        stepE = pressE;
        pressE = false;
    }

    //workshop
    void OnTriggerStay(Collider other){
        // Needs a trigger collider on this object's physics setup to fire at all.
        if(other.tag == "Workshop table"){
            if(stepE){
                Workshop();
            }
        }
    }

    //inventory
    public void Inventory(){
        invent = true;
    }

    //ability tree
    public void AbilityTree(){
        abilityTree = true;
    }

    //workshop
    public void Workshop(){
        workshop = true;
    }

    //back to pause screen
    public void Back(){
        back = true;
    }

    //go back from workshop
    public void WorkshopBack(){
        newBack = true;
    }

    //check control scheme
    public void Controls(){
        controls = true;
    }
}
