/*
 * Drives the gun upgrade workshop screen, where the player spends materials to raise the clip
 * size, reload speed and fire rate of one of four guns. Each stat has two level markers, and the
 * increase methods treat the markers' enabled flags as the stat's current level. Those methods
 * check PlayerController's materials, tell PlayerShooting to change the stat for the gun at
 * gunPosition, and charge or refund materials. After each change or gun switch, UpdateScreen
 * redraws every marker from the levels PlayerShooting stores. The materials label is refreshed
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class WorkshopScript: MonoBehaviour {

    public Button switchGunsRight;
    public Button switchGunsLeft;
    
    public Button clipSizeButtonIncrease;
    public Button reloadSpeedButtonIncrease;
    public Button fireRateButtonIncrease;
    public Button clipSizeButtonDecrease;
    public Button reloadSpeedButtonDecrease;
    public Button FireRateButtonDecrease;

    /// <summary>
    /// For each stat, element 0 shown means level 1 is bought and element 1 shown means level 2 is
    /// bought; the increase and decrease methods read these flags as the current level.
    /// </summary>
    public Image[] clipSize = new Image[2];
    public Image[] reloadSpeed = new Image[2];
    public Image[] fireRate = new Image[2];
    /// <summary>
    /// One image per gun, and the switch methods hide the old one and show the new one; gunPosition
    /// runs from 0 to 3, so this array needs at least four entries set in the Inspector.
    /// </summary>
    public Image[] guns = new Image[2];
    /// <summary>
    /// Selected gun index, passed to every PlayerShooting call to pick which gun's stats are read
    /// or changed.
    /// </summary>
    int gunPosition = 0;

    public int clipLevel;
    public int reloadLevel;
    public int fireLevel;

    public GameObject player;
    public Text materials;

    // Start is called before the first frame update
    void Start()
    {
        gunPosition = 0;
        clipLevel = 0;
        reloadLevel = 0;
        fireLevel = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame from PlayerController's materials, so purchases and refunds show up
        // without any other call.
        materials.text = "Materials:" + player.GetComponent<PlayerController>().materials;
    }

    public void increaseClip()
    {
        
        // With level 1 bought and level 2 not, the next step costs 100; with level 1 not bought,
        // it costs 60. At level 2 neither branch matches, so the call does nothing, and without
        // enough materials nothing changes either.
        if (clipSize[0].enabled&& clipSize[1].enabled == false)
        {
            if (player.GetComponent<PlayerController>().GetMaterialsCurrent() >= 100)
            {
                clipSize[1].enabled = true;
                player.GetComponent<PlayerShooting>().increaseClip(gunPosition);
                player.GetComponent<PlayerController>().useMaterials(100);
                // Overwrites the marker set above with the level PlayerShooting now reports for
                // this gun.
                UpdateScreen();
                
            }
        }
        else if (clipSize[0].enabled == false)
        {
            if (player.GetComponent<PlayerController>().GetMaterialsCurrent() >= 60)
            {

                clipSize[0].enabled = true;
                player.GetComponent<PlayerShooting>().increaseClip(gunPosition);
                player.GetComponent<PlayerController>().useMaterials(60);
                UpdateScreen();
            }
        }
    }

    /// <summary>
    /// Removes the highest bought level, and useMaterials with a negative amount gives back 50 for
    /// level 2 or 30 for level 1. For example, buying both levels costs 60 + 100 = 160, while
    /// selling both returns only 80.
    /// </summary>
    public void decreaseClip()
    {
        if (clipSize[1].enabled == true)
        {
            clipSize[1].enabled = false;
            player.GetComponent<PlayerShooting>().decreaseClip(gunPosition);
            player.GetComponent<PlayerController>().useMaterials(-50);
            UpdateScreen();
        }
        else if (clipSize[0].enabled == true)
        {
            clipSize[0].enabled = false;
            player.GetComponent<PlayerShooting>().decreaseClip(gunPosition);
            player.GetComponent<PlayerController>().useMaterials(-30);
            UpdateScreen();
        }
    }

    /// <summary>
    /// Uses the same two-step check and the same 60 then 100 costs as increaseClip, applied to
    /// reload speed.
    /// </summary>
    public void increaseReloadSpeed()
    {
        if (reloadSpeed[0].enabled && reloadSpeed[1].enabled == false)
        {
            if (player.GetComponent<PlayerController>().GetMaterialsCurrent() >= 100)
            {
                reloadSpeed[1].enabled = true;
                player.GetComponent<PlayerShooting>().increaseReload(gunPosition);
                player.GetComponent<PlayerController>().useMaterials(100);
                UpdateScreen();
            }
        }
        else if (reloadSpeed[0].enabled == false)
        {
            if (player.GetComponent<PlayerController>().GetMaterialsCurrent() >= 60)
            {
                reloadSpeed[0].enabled = true;
                player.GetComponent<PlayerShooting>().increaseReload(gunPosition);
                player.GetComponent<PlayerController>().useMaterials(60);
                UpdateScreen();
            }
        }
    }

    /// <summary>
    /// Gives the same refunds as decreaseClip, 50 then 30, for reload speed.
    /// </summary>
    public void decreaseReloadSpeed()
    {
        if (reloadSpeed[1].enabled == true)
        {
            reloadSpeed[1].enabled = false;
            player.GetComponent<PlayerShooting>().decreaseReload(gunPosition);
            player.GetComponent<PlayerController>().useMaterials(-50);
            UpdateScreen();
        }
        else if (reloadSpeed[0].enabled == true)
        {
            reloadSpeed[0].enabled = false;
            player.GetComponent<PlayerShooting>().decreaseReload(gunPosition);
            player.GetComponent<PlayerController>().useMaterials(-30);
            UpdateScreen();
        }
    }

    /// <summary>
    /// Follows the same pattern and costs as increaseClip, applied to fire rate.
    /// </summary>
    public void increaseRateOfFire()
    {
        if (fireRate[0].enabled && fireRate[1].enabled == false)
        {
            if (player.GetComponent<PlayerController>().GetMaterialsCurrent() >= 100)
            {
                fireRate[1].enabled = true;
                player.GetComponent<PlayerShooting>().increaseFire(gunPosition);
                player.GetComponent<PlayerController>().useMaterials(100);
                UpdateScreen();
            }
        }
        else if (fireRate[0].enabled == false)
        {
            if (player.GetComponent<PlayerController>().GetMaterialsCurrent() >= 60)
            {
                fireRate[0].enabled = true;
                player.GetComponent<PlayerShooting>().increaseFire(gunPosition);
                player.GetComponent<PlayerController>().useMaterials(60);
                UpdateScreen();
            }
        }
    }

    /// <summary>
    /// Gives the same refunds as decreaseClip, for fire rate.
    /// </summary>
    public void decreaseRateOfFire()
    {
        if (fireRate[1].enabled == true)
        {
            fireRate[1].enabled = false;
            player.GetComponent<PlayerShooting>().decreaseFire(gunPosition);
            player.GetComponent<PlayerController>().useMaterials(-50);
            UpdateScreen();
        }
        else if (fireRate[0].enabled == true)
        {
            fireRate[0].enabled = false;
            player.GetComponent<PlayerShooting>().decreaseFire(gunPosition);
            player.GetComponent<PlayerController>().useMaterials(-30);
            UpdateScreen();
        }
    }

    /// <summary>
    /// Hides the current gun image, moves to the next index and shows that image, then redraws the
    /// markers for the new gun; from index 3, 4 % 4 wraps back to 0.
    /// </summary>
    public void SwitchGunsRight()
    {
        guns[gunPosition].enabled = false;
        gunPosition++;
        gunPosition = gunPosition % 4;
        guns[gunPosition].enabled = true;
        UpdateScreen();

    }

    public void SwitchGunsLeft()
    {
        guns[gunPosition].enabled = false;
        // Steps back one, wrapping from 0 to 3 so the index never goes negative.
        if (gunPosition != 0)
        {
            gunPosition--;
        }
        else
        {
            gunPosition = 3;
        }
        guns[gunPosition].enabled = true;
        UpdateScreen();

    }

    /// <summary>
    /// Clears all six markers, then lights them per stat from PlayerShooting's stored level for the
    /// selected gun: 2 shows both, 1 shows element 0 only, and any other value shows none.
    /// </summary>
    public void UpdateScreen() {
    
        clipSize[0].enabled = false;
        clipSize[1].enabled = false;

        reloadSpeed[0].enabled = false;
        reloadSpeed[1].enabled = false;

        fireRate[0].enabled = false;
        fireRate[1].enabled = false;

        if (player.GetComponent<PlayerShooting>().getClipLevel(gunPosition) == 2){
            clipSize[0].enabled = true;
            clipSize[1].enabled = true;
        }else if (player.GetComponent<PlayerShooting>().getClipLevel(gunPosition) == 1){
            clipSize[0].enabled = true;
            clipSize[1].enabled = false;
        }
        else {
            clipSize[0].enabled = false;
            clipSize[1].enabled = false;
        }
        if (player.GetComponent<PlayerShooting>().getReloadSpeedLevel(gunPosition) == 2)
        {
            reloadSpeed[0].enabled = true;
            reloadSpeed[1].enabled = true;
        }
        else if (player.GetComponent<PlayerShooting>().getReloadSpeedLevel(gunPosition) == 1)
        {
            reloadSpeed[0].enabled = true;
            reloadSpeed[1].enabled = false;
        }
        else
        {
            reloadSpeed[0].enabled = false;
            reloadSpeed[1].enabled = false;
        }
        if (player.GetComponent<PlayerShooting>().getFireRateLevel(gunPosition) == 2)
        {
            fireRate[0].enabled = true;
            fireRate[1].enabled = true;
        }
        else if (player.GetComponent<PlayerShooting>().getFireRateLevel(gunPosition) == 1)
        {
            fireRate[0].enabled = true;
            fireRate[1].enabled = false;
        }
        else
        {
            fireRate[0].enabled = false;
            fireRate[1].enabled = false;
        }

    }
}
