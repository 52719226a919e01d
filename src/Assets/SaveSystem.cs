/*
 * Acts as a save point: when an object tagged Player enters the trigger, it writes the room
 * number, player stats, each of four guns' upgrade and ammo state, and a key flag into
 * PlayerPrefs, then shows a save message that is hidden again when something leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveSystem : MonoBehaviour
{
    PlayerShooting Guns;
    public Text text;
    public int Roomnumber;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    //save player storage
    void OnTriggerEnter(Collider other){
        if(other.tag == "Player"){
            PlayerPrefs.SetInt("RM", Roomnumber);
            // Each value is read from components on the entering collider's object, so those
            // components must be present there.
            PlayerPrefs.SetInt("HPLV", other.GetComponent<PlayerHealth>().healthLevel);
            PlayerPrefs.SetInt("exp", other.GetComponent<PlayerController>().exp);
            PlayerPrefs.SetInt("mat", other.GetComponent<PlayerController>().materials);
            PlayerPrefs.SetInt("SpLV", other.GetComponent<PlayerController>().speedLevel);
            PlayerPrefs.SetInt("StaLV", other.GetComponent<PlayerController>().staminaLevel);
            PlayerPrefs.SetFloat("StSp", other.GetComponent<PlayerController>().startingSpeed);
            PlayerPrefs.SetFloat("StSta", other.GetComponent<PlayerController>().startingStamina);

            Guns = other.GetComponent<PlayerShooting>();

            //save gun storage for all guns
            for(int i = 0; i < 4; i ++){
                // Assumes gunClone holds at least four entries, each carrying a GunScript; keys
                // are built per index, so gun 2's clip level lands under Gun2ClipLV.
                GunScript gun = Guns.gunClone[i].GetComponent<GunScript>();
                PlayerPrefs.SetInt("Gun"+i+"ClipLV", gun.clipLevel);
                PlayerPrefs.SetInt("Gun"+i+"ReLV", gun.reloadLevel);
                PlayerPrefs.SetInt("Gun"+i+"FireLV", gun.fireLevel);
                PlayerPrefs.SetInt("Gun"+i+"CurAMO", gun.Current_ammo_inside_Magazine);
                PlayerPrefs.SetInt("Gun"+i+"MagMAX", gun.Magazine_Max_Capacity);
                PlayerPrefs.SetInt("Gun"+i+"TotAMO", gun.Total_bullet);
                PlayerPrefs.SetInt("Gun"+i+"AMOMAX", gun.bullet_Max_Capacity);
                PlayerPrefs.SetFloat("Gun"+i+"ReTm", gun.Reloading_time);
                PlayerPrefs.SetFloat("Gun"+i+"ShoTm", gun.shooting_rate);
            }
            
            //check if player has key
            if(other.GetComponentInParent<Player_Inventory>().GetKey_Get()){
                // The key flag is stored as 1 or 0 because PlayerPrefs has no boolean type.
                PlayerPrefs.SetInt("KGet", 1);
            }else{
                PlayerPrefs.SetInt("KGet", 0);
            }
            
            //data saved text
            text.text = "Data Saved";
            text.gameObject.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other){
        // Hides the message when any collider leaves, not only the player.
        text.gameObject.SetActive(false);

    }
}
