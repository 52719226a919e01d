/*
 * Drives a first-person player: mouse look, movement through the CharacterController on
 * playerBase, a sprint that drains and refills stamina, a small hop with sound on each step, and a
 * timed overdrive speed boost with a cooldown. It also holds the experience and material counts
 * shown in UI texts, and it spends experience on one-time speed, stamina and overdrive upgrades.
 * PlayerHealth reads exp and calls setExp on this same component. Update works in a fixed order:
 * look, stamina, gravity and step, move, then overdrive timers and key input.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
   public Slider StaminaSlider;

   /// <summary>
   /// Stamina changes in steps of 0.5 per frame in Update and by whole numbers in TakeStamina.
   /// </summary>
   float stamina;
   public float startingSpeed = 12.0f;
   public float startingStamina = 150.0f;
   float movementSpeed;
    public float mouseSensitivity = 5.0f;
   /// <summary>
   /// This sprint gate has a lockout: it turns off once stamina runs out and turns on again only
   /// when stamina is back at exactly startingStamina.
   /// </summary>
   bool canRun;

   float verticalRotation = 0;
   float stepTimer;
   float upDownRange = 45.0f;
   float verticalVelocity = 0.0f;
   float jumpSpeed =1.2f;
   bool walk = true;

   AudioSource playerAudio;
   public AudioClip walkAudio;

   CharacterController characterController;
   public GameObject playerBase;
   public Text currExp;
   public Text Exp_Inv;
   public Text Material_WB;
   public Text Material_Inv;
   public int exp;
   public int materials;
   public int speedLevel;
   public int staminaLevel;
   bool overdrive;
   float overdriveCooldown;
   float overdriveState;
   public Image overdriveFrame;
   public Image overdriveImage;
   public Image stamina1;
   public Image speed1;
   public Image speed2;
   public Image staminaConnector;
   public Image speedConnector;
   public Image overdriveEffect;
   float overdriveWidth;
   float overdriveHeight;
   Color overdriveAlpha;


   public Text overdriveText;
   // Start is called before the first frame update
   void Start()
   {
       // Volume and mouse sensitivity are read from PlayerPrefs; if no sensitivity is saved, the
       // inspector value is kept, and if no volume is saved, the volume becomes 0.
       AudioListener.volume = PlayerPrefs.GetFloat("Volume");
       mouseSensitivity = PlayerPrefs.GetFloat("MSen", mouseSensitivity);
       stamina = startingStamina;
        StaminaSlider.maxValue = startingStamina;
        StaminaSlider.value = stamina;
       movementSpeed = startingSpeed;
       Cursor.lockState = CursorLockMode.Locked;
       Cursor.visible = false;
       characterController = playerBase.GetComponent<CharacterController>();
       playerAudio = GetComponent<AudioSource>();
       staminaLevel = 0;
       speedLevel = 0;
       // The effect's size is saved here so the overdrive image can be restored after it has
       // grown.
       overdriveWidth = overdriveEffect.rectTransform.sizeDelta.x;
       overdriveHeight = overdriveEffect.rectTransform.sizeDelta.y;
   }

   // Update is called once per frame
   void Update()
   {
       ///////////////////////////// Test //////////////////////////////
       if (Input.GetKey(KeyCode.O)){
           // While O is held, 3 exp and 150 materials are added on every frame.
           AddExp();
           AddMaterials();
       }
       StaminaSlider.value = stamina;

        // Look is frozen while PauseScript reports a pause; yaw turns playerBase and pitch turns
        // this transform.
        if (!PauseScript.isPaused) {
            float rotLeftRight = Input.GetAxis("Mouse X") * mouseSensitivity;
            playerBase.transform.Rotate(0, rotLeftRight,0);

            verticalRotation -= Input.GetAxis("Mouse Y") * mouseSensitivity;
            // Pitch is limited to -45 to 25 degrees, because the upper bound is upDownRange minus
            // 20.
            verticalRotation = Mathf.Clamp(verticalRotation, -upDownRange, upDownRange - 20);
            transform.localRotation = Quaternion.Euler(verticalRotation, 0, 0);
        }
       /////////////////////////////////////////////// STAMINA ///////////////////////////////////////

       if(Input.GetAxis("Fire3") > 0 && Input.GetAxis("Vertical") > 0 && stamina >= 0.5f && canRun){
           movementSpeed = startingSpeed + 4;
           stamina -= 0.5f;
            StaminaSlider.value = stamina;
       }
       else{
           if (stamina < startingStamina)
           {
               stamina += 0.5f;
                StaminaSlider.value = stamina;
               // After stamina is fully spent, it reaches 0.5 on the first refill frame and canRun
               // goes false, so sprinting waits for a full refill; with 150 stamina that takes 299
               // frames.
               if (stamina <= 0.5f){
                   canRun = false;
               }
           }
           // The exact comparison relies on stamina moving in steps of 0.5 and whole numbers, with
           // startingStamina on that same grid.
           if (stamina == startingStamina){
               canRun = true;
           }
           // movementSpeed returns to the base only while movement input is present, so without it
           // the sprint bonus stays until the next move.
           if (Input.GetAxis("Horizontal")!=0 || Input.GetAxis("Vertical")!=0){
               movementSpeed = startingSpeed;
           }
       }

       // Gravity builds up every frame and is replaced only by jumpSpeed at each step.
       verticalVelocity += Physics.gravity.y * Time.deltaTime;

        if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0){
            // Each step sets a small upward velocity and plays the footstep. The next step is
            // allowed once stepTimer reaches 0.8, so starting the timer at 0.4 when sprinting
            // shortens the gap to 0.4 seconds.
            if(walk){
                verticalVelocity = jumpSpeed;
                walk = false;
                    stepTimer=0;
                    if (Input.GetAxis("Fire3") > 0 && Input.GetAxis("Vertical") > 0 && canRun){
                       stepTimer = 0.4f;
                   }
                   playerAudio.clip = walkAudio;
                   playerAudio.Play();
            
            }
        }
        
        stepTimer += Time.deltaTime;
        if (stepTimer >= 0.8f){
            walk = true;
        }

        // Normalizing keeps diagonal input from moving faster than straight input, and the
        // playerBase rotation turns the direction into world space.
        Vector3 speed = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        speed.Normalize();
        // During overdrive the speed gets an extra 5, and the effect image fades by 0.2 alpha per
        // second while growing 7 units per frame in each dimension.
        if (overdrive){
            overdriveAlpha = overdriveEffect.color;
            overdriveAlpha.a -= Time.deltaTime*0.2f;
            overdriveEffect.color = overdriveAlpha;
            overdriveEffect.rectTransform.sizeDelta = new Vector2(overdriveEffect.rectTransform.sizeDelta.x+7f,overdriveEffect.rectTransform.sizeDelta.y+7f);
            speed = playerBase.transform.rotation * speed * (movementSpeed + 5);
        }else{
            speed = playerBase.transform.rotation * speed * movementSpeed;
        }
        speed.y = verticalVelocity;
        characterController.Move(speed * Time.deltaTime);

        // overdriveState ends the boost after 5 seconds and restores the effect image;
        // overdriveCooldown turns the frame and text back on after 10 seconds, and the enabled
        // frame is what lets key 3 trigger again.
        if (overdriveCooldown>0){
            overdriveState -= Time.deltaTime;

            overdriveCooldown -= Time.deltaTime;
            if(overdriveState <= 0){
                overdrive = false;
                overdriveEffect.enabled = false;
                overdriveAlpha = overdriveEffect.color;
                overdriveAlpha.a = 1f;
                overdriveEffect.color = overdriveAlpha;
                overdriveEffect.rectTransform.sizeDelta = new Vector2(overdriveWidth,overdriveHeight);
            }
            if (overdriveCooldown <= 0){

                overdriveFrame.enabled = true;
                overdriveText.enabled = true;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha3) && overdriveFrame.enabled){
            overdrive = true;
            overdriveState = 5.0f;
            overdriveCooldown = 10f;
            overdriveFrame.enabled = false;
            overdriveText.enabled = false;
            overdriveEffect.enabled = true;
        }
        // Sensitivity changes in steps of 0.1 and is not saved back to PlayerPrefs here.
        if (Input.GetKeyDown(KeyCode.Plus)){
            mouseSensitivity += 0.1f;
        }
        if (Input.GetKeyDown(KeyCode.Minus)){
            mouseSensitivity -= 0.1f;
        }
        Material_WB.text = "Materials: "+ materials;
        Material_Inv.text = "Materials: " + materials;
    }
    /// <summary>
    /// Stamina is spent only when enough is left, and the method reports whether it was spent;
    /// nothing is taken on failure.
    /// </summary>
    public bool TakeStamina(int _stamina){

        if (stamina >= _stamina){
            stamina -= _stamina;
            StaminaSlider.value = stamina;
            return true;
        }
        return false;

    }

    public void IncreaseStartingSpeed(){
        // This one-time upgrade costs 40 exp, adds 5 to startingSpeed and shows its UI markers.
        if (speedLevel ==1 || exp < 40){return;}
        if (speedLevel == 0){
            startingSpeed += 5;
            speedLevel = 1;
            speedConnector.enabled = true;
            speed1.enabled = true;
            setExp(40);
        }
    }

    public void IncreaseStartingStamina(){
        // This one-time upgrade costs 20 exp, adds 200 to startingStamina and raises the slider
        // maximum; Update then refills current stamina toward the new top.
        if (staminaLevel ==1 || exp < 20){return;}
        if (staminaLevel == 0)
        {
            startingStamina += 200;
            StaminaSlider.maxValue = startingStamina;
            staminaLevel = 1;
            staminaConnector.enabled = true;
            stamina1.enabled = true;
            setExp(20);
        }
    }

    public void AddMaterials(){
        materials +=150;
        Material_WB.text = "Materials: " + materials;
        Material_Inv.text = "Materials: " + materials;
    }
    /// <summary>
    /// The subtraction has no floor, so the count goes negative if x exceeds it; the remaining
    /// count is returned.
    /// </summary>
    public int useMaterials(int x){
        materials -= x;
        Material_WB.text = "Materials: " + materials;
        Material_Inv.text = "Materials: " + materials;
        return materials;
    }
    public int GetMaterialsCurrent(){
        return materials;
    }

    public void AddExp(){
        exp += 3;
        currExp.text = "Exp Left: "+exp;
        Exp_Inv.text = "Exp: "+exp;
    }

    public void unlockOverdrive(){
        // This needs speed level 1 and 50 exp; it raises the level to 2 and enables the overdrive
        // frame, which is what lets key 3 start the boost.
        if (speedLevel == 2 || exp < 50){return;}
        if(speedLevel == 1){
            speedLevel = 2;
            overdriveFrame.enabled = true;
            overdriveText.enabled = true;
            overdriveImage.enabled = true;
            setExp(50);
            speed2.enabled = true;
        }
    }

    /// <summary>
    /// Despite its name, this deducts expNeeded from exp and refreshes both exp texts.
    /// </summary>
    public void setExp(int expNeeded)
    {
        exp -= expNeeded;
        currExp.text = "Exp Left: " + exp;
        Exp_Inv.text = "Exp: " + exp;
    }
}
