/*
 * Restores a saved game from PlayerPrefs at scene start. The room index stored under "RM" picks
 * which room object to activate and which spawn point the "Player1" object is placed at. For any
 * room other than 0, it also copies the key state, health level, movement stats and, for four
 * guns, upgrade levels, ammo counts and timings into the player's components.
 */
using UnityEngine;

public class LoadingSystem : MonoBehaviour
{
    public GameObject player;
    private PlayerHealth health;
    private PlayerController controller;
    private PlayerShooting Guns;

    /// <summary>
    /// pos and room are indexed by the same saved room number, so each needs an entry for every
    /// value "RM" can hold.
    /// </summary>
    public GameObject[] pos;

    public GameObject[] room;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player1");

        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh profile loads room 0 and
        // skips the restore branch below.
        room[PlayerPrefs.GetInt("RM")].SetActive(true);
        player.transform.position = pos[PlayerPrefs.GetInt("RM")].transform.position;
        player.transform.rotation = pos[PlayerPrefs.GetInt("RM")].transform.rotation;
        if (PlayerPrefs.GetInt("RM") != 0)
        {
            health = player.GetComponentInChildren<PlayerHealth>();
            controller = player.GetComponentInChildren<PlayerController>();
            Guns = player.GetComponentInChildren<PlayerShooting>();

            // Only a stored 1 gives the key; any other value, including a missing entry, clears
            // it.
            if (PlayerPrefs.GetInt("KGet") == 1)
            {
                player.GetComponent<Player_Inventory>().SetKey_Get(true);
            }
            else
            {
                player.GetComponent<Player_Inventory>().SetKey_Get(false);
            }
            health.healthLevel = PlayerPrefs.GetInt("HPLV");

            controller.exp = PlayerPrefs.GetInt("exp");
            controller.materials = PlayerPrefs.GetInt("mat");
            controller.speedLevel = PlayerPrefs.GetInt("SpLV");
            controller.staminaLevel = PlayerPrefs.GetInt("StaLV");
            controller.startingSpeed = PlayerPrefs.GetFloat("StSp");
            controller.startingStamina = PlayerPrefs.GetFloat("StSta");

            // Gun keys are built from the index, so gun 2's clip level is read from "Gun2ClipLV".
            // gunClone needs at least four entries.
            for (int i = 0; i < 4; i++)
            {
                GunScript gun = Guns.gunClone[i].GetComponent<GunScript>();
                gun.clipLevel = PlayerPrefs.GetInt("Gun" + i + "ClipLV");
                gun.reloadLevel = PlayerPrefs.GetInt("Gun" + i + "ReLV");
                gun.fireLevel = PlayerPrefs.GetInt("Gun" + i + "FireLV");

                gun.Current_ammo_inside_Magazine = PlayerPrefs.GetInt("Gun" + i + "CurAMO");
                gun.Magazine_Max_Capacity = PlayerPrefs.GetInt("Gun" + i + "MagMAX");
                gun.Total_bullet = PlayerPrefs.GetInt("Gun" + i + "TotAMO");
                gun.bullet_Max_Capacity = PlayerPrefs.GetInt("Gun" + i + "AMOMAX");

                gun.Reloading_time = PlayerPrefs.GetFloat("Gun" + i + "ReTm");
                gun.shooting_rate = PlayerPrefs.GetFloat("Gun" + i + "ShoTm");
            }
        }
    }
}
