/*
 * Drives the player's combat each frame: firing hitscan shots, sniper shots that pass through
 * targets, timed grenade throws, a timed melee strike, reloading and weapon cycling, plus a rage
 * mode that doubles damage and several fading HUD effects. Start spawns one hidden instance of
 * every gun prefab under gunInst and shows the first. From then on gunScript and shooting_rate
 * always point at the active instance. Update runs an else-if chain, so at most one of reload,
 * switch, shoot, reload progress or idle fallback acts per frame. Grenade, melee, rage and
 * hitmarker timers tick independently of that chain.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerShooting : MonoBehaviour
{
    public GameObject granade;
    /// <summary>
    /// Holds the last thrown grenade instance; each throw overwrites it.
    /// </summary>
    GameObject granadeClone;
    public GameObject quad;
    /// <summary>
    /// Player animator whose triggers and speed this script drives; reload also changes its
    /// playback speed, and the reload branch sets it back to 1.
    /// </summary>
    Animator anim;

    

    //effect on wall
    public GameObject WallhitParticle;
    public GameObject EnemyhitParticle;

    public Transform gunInst;

    /// <summary>
    /// Index into gunClone of the gun in hand, kept in the range 0 to total_gun - 1 by the
    /// switching code.
    /// </summary>
    int currGun;
    int total_gun;
    bool reloader;

    public GameObject[] guns;
    /// <summary>
    /// One live instance per entry of guns, in the same order, so an index means the same weapon in
    /// both arrays and in the canvasGun parameters below.
    /// </summary>
    public GameObject[] gunClone;
    int[] magazineAmmo;
    int[] totalAmmo;

    /// <summary>
    /// Static and shared; this script only clears it when the reload timer runs out and reads it
    /// everywhere else to block other actions.
    /// </summary>
    public static bool isReloading;

    /// <summary>
    /// Read after gunScript.Shoot() to decide whether a shot actually went off; this script never
    /// sets it.
    /// </summary>
    public static bool isShooting;
    /// <summary>
    /// Seconds since the last accepted shot; compared with shooting_rate to limit fire rate and
    /// with 0.04 and 0.21 for the muzzle flash and idle timing.
    /// </summary>
    float shootTimer;

    float shooting_rate;

    float reloadTimer;

    /// <summary>
    /// Starts as the bit for layer 9 and is inverted once in Start, so every raycast here hits all
    /// layers except layer 9.
    /// </summary>
    int mask = 1 << 9;


    GunScript gunScript;
    EnemyMovement enemyMovement;

    /// <summary>
    /// While true, the grenade sequence runs and shooting, reloading, switching and melee are
    /// blocked.
    /// </summary>
    bool isGranade;
    bool granadeGo;
    float granadeTimer;

    /// <summary>
    /// While true, the else-if action chain in Update is skipped entirely for the two-second melee
    /// window.
    /// </summary>
    bool isMelee;
    float MeleeTimer;

    public Transform granadePos;

    //for HUD
    bool fireSpeed;

    /// <summary>
    /// While true, all damage dealt here is doubled, and head hits become quadrupled.
    /// </summary>
    bool rage;
    /// <summary>
    /// rageCooldown counts down from 12 seconds and gates re-use; rageState counts down from 3
    /// seconds and ends the active effect.
    /// </summary>
    float rageCooldown;
    float rageState;
    public Image rageFrame;
    public Image rageImage;
    public Image stamina2;
    public Image rageEffect;
    /// <summary>
    /// Original size of rageEffect, saved so the growing effect can be restored when rage ends.
    /// </summary>
    float rageWidth;
    float rageHeight;
    Color rageAlpha;
    public Text rageText;
    
    public Image Hitmarker;
    Color VisibleHitmarker;

    /// <summary>
    /// Grenades carried, from 0 to 3; Grenade_image[i] is shown exactly for i below this count.
    /// </summary>
    int grenade_number;
    public Image[] Grenade_image;

    /// <summary>
    /// The guns array must hold at least one prefab, because gunClone[0] is activated without a
    /// check.
    /// </summary>
    void Start()
	{
        VisibleHitmarker = Hitmarker.color;
        total_gun = guns.Length;
        gunClone = new GameObject[total_gun];
        magazineAmmo = new int[total_gun];
        totalAmmo = new int[total_gun];
        anim = GetComponent<Animator>();
        isReloading = false;
        grenade_number = 3;

        for (int i = 0; i < total_gun; ++i)
        {
            // Each instance is parented to gunInst so it follows the player's view; the loop then
            // hides it so only the selected gun is visible.
            gunClone[i] = Instantiate(guns[i], gunInst.position, gunInst.rotation);
            gunClone[i].transform.parent = gunInst;
            gunScript = gunClone[i].GetComponent<GunScript>();
            magazineAmmo[i] = gunScript.Current_ammo_inside_Magazine;
            totalAmmo[i] = gunScript.Total_bullet;
            gunClone[i].SetActive(false);
        }

        currGun = 0;
        gunClone[currGun].SetActive(true);
        gunScript = gunClone[currGun].GetComponent<GunScript>();
        shooting_rate = gunClone[currGun].GetComponent<GunScript>().shooting_rate;
        // Flips the single layer bit into an exclusion mask; this must happen only once, or the
        // mask would flip back.
        mask = ~mask;

        rageWidth = rageEffect.rectTransform.sizeDelta.x;
        rageHeight = rageEffect.rectTransform.sizeDelta.y;
    }

    void Update()
	{
        shootTimer += Time.deltaTime;

        // Right-click starts a throw only when no other action runs and a grenade is left; the
        // count drops right away, so going from 3 to 2 hides Grenade_image[2].
        if (Input.GetKeyDown(KeyCode.Mouse1) && !isReloading && !isGranade && !isMelee && grenade_number > 0)
        { 
            gunClone[currGun].SetActive(false);
            anim.SetTrigger("Granade");
            isGranade = true;
            grenade_number--;
            Grenade_image[grenade_number].enabled = false;
            
            
        }


        if (isGranade)
        {
            granadeTimer += Time.deltaTime;
            // The grenade spawns once, 0.8 seconds into the animation; granadeGo keeps later
            // frames from spawning more.
            if (granadeTimer > 0.8f && !granadeGo)
            {
                granadeClone = Instantiate(granade, granadePos.position, granadePos.rotation);
                // VelocityChange sets the throw speed to 10 units per second along the player's
                // facing, whatever the grenade's mass.
                granadeClone.GetComponent<Rigidbody>().AddForce(gameObject.transform.forward * 10, ForceMode.VelocityChange);
                granadeGo = true;
            }

            // At 1.5 seconds the throw ends, the gun reappears and all grenade state resets for
            // the next throw.
            if (granadeTimer > 1.5f)
            {
                isGranade = false;
                gunClone[currGun].SetActive(true);
                granadeTimer = 0;
                granadeGo = false;
            }
        }

        // TakeStamina(50) is the last condition in the chain, so stamina is spent only when every
        // other check has already passed.
        if (Input.GetKeyDown(KeyCode.Space) && !isReloading && !isGranade && !isMelee && GetComponent<PlayerController>().TakeStamina(50))
        {
            isMelee = true;
            anim.SetTrigger("Melee");
            gunScript.Melee();
        }

        if (isMelee)
        {
            MeleeTimer += Time.deltaTime;
            
            // True only on the frame when the timer first passes 0.5 seconds, so each melee deals
            // damage once. For example, with frames at 0.48 and 0.52, only the 0.52 frame hits.
            if (MeleeTimer > 0.5f && MeleeTimer - Time.deltaTime <= 0.5f)
            {
                float x = Screen.width / 2;
                float y = Screen.height / 2;

                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(new Vector3(x, y));

                // The ray reaches 1000 units, but the distance check below limits melee damage to
                // targets within 1.5 units.
                if (Physics.Raycast(ray, out hit, 1000f,mask))
				{
                    if (hit.collider.tag == "Body"||hit.collider.tag=="KeyEnemy"|| hit.collider.tag == "Boss")
					{
                        if (hit.distance <= 1.5f)
                        {
                            if (hit.collider.tag == "Boss")
                            {
                                hit.collider.gameObject.GetComponent<BossHealth>().TakeDamage(rage ? gunScript.Damage * 2 : gunScript.Damage);
                            }
                            else if (rage)
                            {
                                hit.collider.gameObject.GetComponent<EnemyHealth>().TakeDamage(gunScript.Damage * 2);
                            }
                            else
                            {
                                hit.collider.gameObject.GetComponent<EnemyHealth>().TakeDamage(gunScript.Damage);
                            }
                        }
                    }
                }
            }
            // Melee lasts two seconds in total; until then the action chain below stays blocked.
            if (MeleeTimer > 2f)
            {
                isMelee = false;
                MeleeTimer = 0;
            }
        }
        else if (Input.GetKeyDown(KeyCode.R) && !isReloading && !isGranade && !isMelee && gunScript.Current_ammo_inside_Magazine != gunScript.Magazine_Max_Capacity && gunScript.Total_bullet > 0)
        {
            gunScript.Reload();
        }
        else if ((Input.mouseScrollDelta.y > 0.9 || Input.GetKeyDown(KeyCode.T)) && !isReloading && !isGranade && !isMelee && Input.GetAxis("Fire1") == 0)
		{
            gunClone[currGun].SetActive(false);
            currGun = (currGun + 1) % total_gun;
            gunClone[currGun].SetActive(true);
            // Instantiate adds "(Clone)" to the prefab name, so this test picks the pistol
            // animation set.
            if (gunClone[currGun].name == "Pistol(Clone)")
            {
                anim.SetBool("_Pistol", true);
            }
            else
            {
                anim.SetBool("_Pistol", false);
            }
            anim.SetTrigger("Idle");

            gunScript = gunClone[currGun].GetComponent<GunScript>();
            shooting_rate = gunClone[currGun].GetComponent<GunScript>().shooting_rate;
        }
        else if (Input.mouseScrollDelta.y < -0.9 && !isReloading && !isGranade && !isMelee && Input.GetAxis("Fire1") == 0)
        {
            gunClone[currGun].SetActive(false);
            // Scrolling down from index 0 wraps to the last gun; other indexes just step down by
            // one.
            if (currGun == 0)
                currGun = total_gun - 1;
            else
                currGun = (currGun - 1) % total_gun;
            gunClone[currGun].SetActive(true);
            if (gunClone[currGun].name == "Pistol(Clone)")
            {
                anim.SetBool("_Pistol", true);
            }
            else
            {
                anim.SetBool("_Pistol", false);
            }
            anim.SetTrigger("Idle");
            gunScript = gunClone[currGun].GetComponent<GunScript>();
            shooting_rate = gunClone[currGun].GetComponent<GunScript>().shooting_rate;
        }
        else if ((Input.GetAxis("Fire1") == 1.0f || Input.GetKeyDown(KeyCode.Mouse0)) && !isReloading && shootTimer > shooting_rate && !isGranade && !isMelee && (gunScript.Current_ammo_inside_Magazine > 0 || gunScript.Total_bullet > 0) && !PauseScript.isPaused)
        {
            shootTimer = 0f;
            gunScript.Shoot();

            

            if (isShooting)
            {
                // Fire is triggered only when neither firing state already plays, so held fire
                // does not restart the animation each shot.
                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("firing") && !anim.GetCurrentAnimatorStateInfo(0).IsName("Pistol_Shooting") && !isReloading)
                {
                    anim.SetTrigger("Fire");
                }
                // The muzzle quad gets a random roll each shot and is hidden again 0.04 seconds
                // later by the check after this chain.
                gunScript.quad.transform.Rotate(0, 0, Random.Range(0f, 360f));
                gunScript.quad.SetActive(true);
                // Compares the prefab name in guns, not the instance name, so only a prefab named
                // exactly "Sniper" gets the piercing shot.
                if (guns[currGun].name == "Sniper")
				{
                    RayCastSniper();

                }
                else
                {
                    RayCast();
                }  
            }
            else
            {
                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Idle") && !anim.GetCurrentAnimatorStateInfo(0).IsName("Pistol_idle"))
                {
                    anim.SetTrigger("Idle");
                }

            }
        }
        else if (isReloading)
        {
            // A zero timer marks the first frame of a reload, so the speed is set and the Reload
            // trigger fires once per reload.
            if (reloadTimer == 0 )
            {
                animationspeed();

                anim.SetTrigger("Reload");
            }
            reloadTimer += Time.deltaTime;

            // The reload ends on the timer alone; the animator speed goes back to 1 so later
            // animations are not scaled.
            if (reloadTimer > gunClone[currGun].GetComponent<GunScript>().Reloading_time)
            {
                isReloading = false;
                anim.speed = 1;
                reloadTimer = 0;
            }
        }
        else if (!isReloading)
        {
            // With no other action, the player returns to idle once 0.21 seconds have passed since
            // the last shot.
            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Idle") && !anim.GetCurrentAnimatorStateInfo(0).IsName("Pistol_idle") && shootTimer >0.21f && !isGranade && !isMelee)
            {
                anim.SetTrigger("Idle");
            }
        }

        if (isShooting && shootTimer > 0.04f)
        {
            gunScript.quad.SetActive(false);
        }

        if(rage)
        {
            rageAlpha = rageEffect.color;
            // While rage lasts, the overlay fades by 0.2 alpha per second and grows 7 units per
            // frame in each direction; over the 3-second rage it loses 0.6 alpha.
            rageAlpha.a -= Time.deltaTime * 0.2f;
            rageEffect.color = rageAlpha;
            rageEffect.rectTransform.sizeDelta = new Vector2(rageEffect.rectTransform.sizeDelta.x + 7f, rageEffect.rectTransform.sizeDelta.y + 7f);
        }

        if (rageCooldown > 0)
        {
            rageState -= Time.deltaTime;
            rageCooldown -= Time.deltaTime;
            // When the 3-second rage window ends, the overlay is hidden and its alpha and size
            // restored; the 12-second cooldown keeps running.
            if(rageState <= 0)
            {
                rage = false;
                rageEffect.enabled = false;
                rageAlpha = rageEffect.color;
                rageAlpha.a = 1;
                rageEffect.color = rageAlpha;
                rageEffect.rectTransform.sizeDelta = new Vector2(rageWidth, rageHeight);
            }

            // Once the cooldown runs out, the frame and text come back, and their visibility is
            // what allows the next activation.
            if(rageCooldown <= 0)
            {
                rageFrame.enabled = true;
                rageText.enabled = true;
            }
        }

        // Rage can start only while rageFrame is shown, which happens after unlockRage and after
        // each cooldown.
        if (Input.GetKeyDown(KeyCode.Alpha2) && rageFrame.enabled)
        {
            rage = true;
            rageState = 3;
            rageCooldown = 12;
            rageFrame.enabled = false;
            rageText.enabled = false;
            rageEffect.enabled = true;
        }

        if (Hitmarker.IsActive())
        {
            // A hit sets alpha to 0.85, and it fades by 0.6 per second, so the marker hides after
            // about 1.33 seconds with no new hit.
            VisibleHitmarker.a -= Time.deltaTime*0.6f;
            if (VisibleHitmarker.a <= 0.05)
            {
                Hitmarker.gameObject.SetActive(false);
            }
            Hitmarker.color = VisibleHitmarker;
        }
    }

    private void LateUpdate()
    {
        // Runs after Update so the text shows ammo after any shot or reload this frame.
        gameObject.GetComponent<PlayerHudScript>().ammoText.text = gunScript.Current_ammo_inside_Magazine + "/" + gunScript.Total_bullet;
    }


    public void MaxAmmo()
    {
        // Adds one grenade, up to three, and shows its icon. Going from 1 to 2 enables
        // Grenade_image[1]. Only the gun in hand is refilled.
        if(grenade_number<3)
        {
            grenade_number++;
            Grenade_image[grenade_number - 1].enabled = true;
        }
        gunScript.MaxAmmo();
    }

    public void MaxAmmoAll()
    {
        grenade_number = 3;

        // The loop bound of 3 matches the grenade cap, so Grenade_image needs at least three
        // entries.
        for(int i = 0; i < 3; i++)
        {
            Grenade_image[i].enabled = true;
        }
        for(int i=0;i<total_gun;i++)
        {
            gunClone[i].GetComponent<GunScript>().MaxAmmo();
        }

    }

    /// <summary>
    /// Single hitscan shot from the screen centre, 100 units long; only the first collider hit
    /// counts.
    /// </summary>
    void RayCast()
	{
        float x = Screen.width / 2;
        float y = Screen.height / 2;

        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(x, y));

        if (Physics.Raycast(ray, out hit, 100f, mask))
        {

            // Any enemy tag gets the enemy particle and resets the hitmarker to full visibility;
            // anything else gets the wall particle.
            if (hit.collider.tag == "Body" || hit.collider.tag == "Head" || hit.collider.tag == "KeyEnemy" || hit.collider.tag == "Boss")
            {
                Instantiate(EnemyhitParticle, hit.point, Quaternion.identity);
                Hitmarker.gameObject.SetActive(true);
                VisibleHitmarker.a = 0.85f;
                Hitmarker.color = VisibleHitmarker;
            }
            else
            {
                Instantiate(WallhitParticle, hit.point, Quaternion.identity);
            }

            // Body and KeyEnemy hits damage the EnemyHealth on the hit collider's own object. With
            // Damage 10, that is 10, or 20 in rage.
            if (hit.collider.tag == "Body" || hit.collider.tag == "KeyEnemy")
            {
                if (rage)
                {
                    hit.collider.gameObject.GetComponent<EnemyHealth>().TakeDamage(gunScript.Damage * 2);
                }
                else
                {
                    hit.collider.gameObject.GetComponent<EnemyHealth>().TakeDamage(gunScript.Damage);
                }
               
            }

            if(hit.collider.tag == "Boss")
            {
                if (rage)
                {
                    hit.collider.gameObject.GetComponent<BossHealth>().TakeDamage(gunScript.Damage * 2);
                }
                else
                {
                    hit.collider.gameObject.GetComponent<BossHealth>().TakeDamage(gunScript.Damage);
                }
            }

            // Head colliders sit under the enemy, so damage goes to EnemyHealth on the root
            // object, if there is one. With Damage 10, that is 20, or 40 in rage.
            if (hit.collider.tag == "Head")
            {
                if (rage)
                {
                    if (hit.collider.transform.root.gameObject.GetComponent<EnemyHealth>() != null)
                    {
                        hit.collider.transform.root.gameObject.GetComponent<EnemyHealth>().TakeDamage(gunScript.Damage * 4);
                    }
                }
                else
				{
                    if (hit.collider.transform.root.gameObject.GetComponent<EnemyHealth>() != null)
                    {
                        hit.collider.transform.root.gameObject.GetComponent<EnemyHealth>().TakeDamage(gunScript.Damage * 2);
                    }
                }
                        
                
            }
        }
    }

    /// <summary>
    /// Sniper shot with unlimited range that takes every collider along the ray, so one shot can
    /// hit several enemies, and walls do not stop it.
    /// </summary>
    void RayCastSniper()
	{
        float x = Screen.width / 2;
        float y = Screen.height / 2;

        RaycastHit[] hit;
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(x, y));

        // Unlike RayCast, this returns all hits, and each is handled below with the same tag and
        // damage rules.
        hit = Physics.RaycastAll(ray, Mathf.Infinity, mask);

        for (int i = 0; i < hit.Length; ++i)
        {
            if (hit[i].collider.tag == "Body" || hit[i].collider.tag == "Head" || hit[i].collider.tag == "KeyEnemy" || hit[i].collider.tag == "Boss")
            {
                Instantiate(EnemyhitParticle, hit[i].point, Quaternion.identity);
                Hitmarker.gameObject.SetActive(true);
                VisibleHitmarker.a = 0.85f;
                Hitmarker.color = VisibleHitmarker;
            }
            else
            {
                Instantiate(WallhitParticle, hit[i].point, Quaternion.identity);
            }

            if (hit[i].collider.tag == "Body" || hit[i].collider.tag == "KeyEnemy")
            {
                if (rage)
                {
                    hit[i].collider.gameObject.GetComponent<EnemyHealth>().TakeDamage(gunScript.Damage * 2);
                }
                else
                {
                    hit[i].collider.gameObject.GetComponent<EnemyHealth>().TakeDamage(gunScript.Damage);
                }

            }

            if (hit[i].collider.tag == "Head")
            {
                if (rage)
                {
                    if (hit[i].collider.transform.root.gameObject.GetComponent<EnemyHealth>() != null)
                    {
                        hit[i].collider.transform.root.gameObject.GetComponent<EnemyHealth>().TakeDamage(gunScript.Damage * 4);
                    }
                }
                else
                {
                    if (hit[i].collider.transform.root.gameObject.GetComponent<EnemyHealth>() != null)
                    {
                        hit[i].collider.transform.root.gameObject.GetComponent<EnemyHealth>().TakeDamage(gunScript.Damage * 2);
                    }
                }


            }

            if (hit[i].collider.tag == "Boss")
            {
                if (rage)
                {
                    hit[i].collider.gameObject.GetComponent<BossHealth>().TakeDamage(gunScript.Damage * 2);
                }
                else
                {
                    hit[i].collider.gameObject.GetComponent<BossHealth>().TakeDamage(gunScript.Damage);
                }


            }
        }
    }

    /// <summary>
    /// These forwarders apply a workshop upgrade or downgrade to the gun at canvasGun, an index in
    /// the order of the guns array.
    /// </summary>
    public void increaseReload(int canvasGun)
    {
        gunClone[canvasGun].GetComponent<GunScript>().increaseReload();
    }

    public void increaseClip(int canvasGun)
    {
        gunClone[canvasGun].GetComponent<GunScript>().increaseClip();
    }

    public void increaseFire(int canvasGun)
    {
        gunClone[canvasGun].GetComponent<GunScript>().increaseFireRate();
    }

    public void decreaseReload(int canvasGun)
    {
        gunClone[canvasGun].GetComponent<GunScript>().decreaseReload();
    }

    public void decreaseClip(int canvasGun)
    {
        gunClone[canvasGun].GetComponent<GunScript>().decreaseClip();
    }

    public void decreaseFire(int canvasGun)
    {
        gunClone[canvasGun].GetComponent<GunScript>().decreaseFireRate();
    }

    public void unlockRage()
    {
        // Does nothing once staminaLevel is 2 or while exp is below 80.
        if (GetComponent<PlayerController>().staminaLevel == 2 || GetComponent<PlayerController>().exp < 80)
        {
            return;
        }
        // Moving from level 1 to 2 shows the rage HUD and second stamina bar and passes 80 to
        // setExp.
        if (GetComponent<PlayerController>().staminaLevel == 1)
        {
            GetComponent<PlayerController>().staminaLevel = 2;
            rageFrame.enabled = true;
            rageText.enabled = true;
            rageImage.enabled = true;
            stamina2.enabled = true;
            GetComponent<PlayerController>().setExp(80);
        }
        
    }

    public int getClipLevel(int canvasGun)
    {
        return gunClone[canvasGun].GetComponent<GunScript>().clipLevel;
    }

    public int getReloadSpeedLevel(int canvasGun)
    {
        return gunClone[canvasGun].GetComponent<GunScript>().reloadLevel;
    }

    public int getFireRateLevel(int canvasGun)
    {
        return gunClone[canvasGun].GetComponent<GunScript>().fireLevel;
    }

    /// <summary>
    /// Picks the reload animation speed from the active gun's instance name and its reloadLevel;
    /// level 1 gives the highest speed for each gun. An unlisted name leaves the speed as it was,
    /// which the reload branch has reset to 1.
    /// </summary>
    void animationspeed()
    {
        // getspeed
        if (gunClone[currGun].name == "Pistol(Clone)")
        {
            if (gunClone[currGun].GetComponent<GunScript>().reloadLevel == 1)
            {
                anim.speed = 1.5999999f;
            }
            else if (gunClone[currGun].GetComponent<GunScript>().reloadLevel == 2)
            {
                anim.speed = 1.3714285f;
            }
            else
            {
                anim.speed = 1.1999999f;
            }
        }
        else if (gunClone[currGun].name == "Shotgun(Clone)")
        {
            if (gunClone[currGun].GetComponent<GunScript>().reloadLevel == 1)
            {
                anim.speed = 1.4666667f;
            }
            else if (gunClone[currGun].GetComponent<GunScript>().reloadLevel == 2)
            {
                anim.speed = 1.2571428f;
            }
            else
            {
                anim.speed = 1.1f;
            }
        }
        else if (gunClone[currGun].name == "SubmachineGun 1(Clone)")
        {
            if (gunClone[currGun].GetComponent<GunScript>().reloadLevel == 1)
            {
                anim.speed = 1.4666667f;
            }
            else if (gunClone[currGun].GetComponent<GunScript>().reloadLevel == 2)
            {
                anim.speed = 1.2571428f;
            }
            else
            {
                anim.speed = 1.1f;
            }
        }
        else if (gunClone[currGun].name == "Sniper(Clone)")
        {
            if (gunClone[currGun].GetComponent<GunScript>().reloadLevel == 1)
            {
                anim.speed = 1.1f;
            }
            else if (gunClone[currGun].GetComponent<GunScript>().reloadLevel == 2)
            {
                anim.speed = 0.94285715f;
            }
            else
            {
                anim.speed = 0.825f;
            }
        }
    }

    /// <summary>
    /// These setters pass a stored level straight to the GunScript of the gun at that index.
    /// </summary>
    public void setClipLevel(int position, int x)
    {
        gunClone[position].GetComponent<GunScript>().setClipLevel(x);
    }

    public void setReloadLevel(int position, int x)
    {
        gunClone[position].GetComponent<GunScript>().setReloadLevel(x);
    }

    public void setFireLevel(int position, int x)
    {
        gunClone[position].GetComponent<GunScript>().setFireLevel(x);
    }
}
