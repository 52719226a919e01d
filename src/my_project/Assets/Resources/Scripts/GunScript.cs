/*
 * Tracks a weapon's magazine and reserve ammo, plays its shot, reload and melee sounds, and
 * applies stat upgrades with levels from 0 to 2. Shoot spends a round and reloads on its own when
 * the magazine empties while reserve remains. Each increase and decrease method moves its level by
 * one and scales the matching stat, and going down reverses the factor applied going up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunScript : MonoBehaviour
{
    AudioSource aud;
    public AudioClip reloadClip;
    public AudioClip shootClip;
    public AudioClip meleeClip;
    public GameObject quad;

    public int Current_ammo_inside_Magazine; // Current Ammo
    public int Magazine_Max_Capacity; // Ammo taken to magazine
    public int Total_bullet; // Total lefts after reload.
    public int bullet_Max_Capacity; // Your max capacity
    public float Reloading_time; // How rapid you are in reloading
    public float shooting_rate; // How rapid you are in attacking.
    public int Damage; //How much damage you caused.

    public int clipLevel;
    public int reloadLevel;
    public int fireLevel;
    // Start is called before the first frame update
    void Start()
    {
        aud = GetComponent<AudioSource>();
    }

    public void Shoot()
    {
        PlayerShooting.isShooting=true;
        Current_ammo_inside_Magazine--;
        aud.clip = shootClip;
        aud.Play();
        // The flash quad gets a random roll on each shot so that repeated flashes look different.
        quad.transform.Rotate(0,0,Random.Range(0f,360f));
        quad.SetActive(true);
        // Auto-reload happens only when the last round has just been fired and some reserve
        // remains.
        if (Current_ammo_inside_Magazine == 0 && Total_bullet > 0){
            Reload();
        }
    }
    public void Reload(){
        PlayerShooting.isReloading = true;
        // The ammo moves at once, while the reload sound starts one second later through PlayAud.
        StartCoroutine(PlayAud(reloadClip));
        
        // Only what the magazine lacks is moved: with capacity 30, 10 loaded and 50 in reserve,
        // the result is 30 loaded and 30 in reserve; with 5 in reserve it is 15 loaded and 0 in
        // reserve.
        if (Total_bullet >= Magazine_Max_Capacity - Current_ammo_inside_Magazine){
            Total_bullet -= (Magazine_Max_Capacity - Current_ammo_inside_Magazine);
            Current_ammo_inside_Magazine = Magazine_Max_Capacity;

        }
        else{
            Current_ammo_inside_Magazine += Total_bullet;
            Total_bullet = 0;
        }

    }
    public void Melee(){
        StartCoroutine(PlayAud(meleeClip));
    }

    /// <summary>
    /// After a one-second wait the shared AudioSource switches to this clip, replacing whatever it
    /// was playing.
    /// </summary>
    IEnumerator PlayAud(AudioClip theClip){
        yield return new WaitForSeconds(1);
        aud.clip = theClip;
        aud.Play();
    }

    public void MaxAmmo(){
        Current_ammo_inside_Magazine = Magazine_Max_Capacity;
        Total_bullet = bullet_Max_Capacity;
    }
    
    public void increaseClip(){
        if (clipLevel ==2){return;}
        // The reserve cap grows by the old magazine size before the magazine grows: magazine 10
        // and cap 60 become 15 and 70 at level 1, then 20 and 85 at level 2.
        bullet_Max_Capacity += Magazine_Max_Capacity;
        if(clipLevel == 0){
            Magazine_Max_Capacity += (Magazine_Max_Capacity / 2);
        }else{
            Magazine_Max_Capacity += (Magazine_Max_Capacity / 3);
        }
        clipLevel ++;
    }

    /// <summary>
    /// This steps back in reverse order: at level 2, 20 times 3/4 gives 15 and the cap 85 minus 15
    /// gives 70.
    /// </summary>
    public void decreaseClip(){
        if (clipLevel ==0){return;}
        if (clipLevel ==2){
            Magazine_Max_Capacity = Magazine_Max_Capacity*3/4;
        }
        if (clipLevel ==1){
            Magazine_Max_Capacity = Magazine_Max_Capacity*2/3;
        }
        
        bullet_Max_Capacity -= Magazine_Max_Capacity;
        clipLevel --;
    }

    public void increaseReload(){
        if (reloadLevel==2){return;}
        if (reloadLevel == 1){
            reloadLevel ++;
            // Level 2 multiplies by 0.85714287 and level 1 by 0.875; decreaseReload divides by the
            // factor of the level being left, so 2 seconds becomes 1.75 and returns to 2.
            Reloading_time = Reloading_time*0.85714287f;
        }
        else{
            reloadLevel ++;
            Reloading_time = Reloading_time*0.875f;
        }    
    }

    public void decreaseReload(){
        if (reloadLevel==0){return;}
        if (reloadLevel == 1){
            reloadLevel --;
            Reloading_time = Reloading_time/0.875f;
        }
        else{
            reloadLevel --;
            Reloading_time = Reloading_time/0.85714287f;
        }    
    }

    public void increaseFireRate(){
        if (fireLevel==2){return;}
        // This removes a fifth of the interval and decreaseFireRate adds a quarter back, so 0.5
        // becomes 0.4 and then returns to 0.5.
        shooting_rate = shooting_rate - shooting_rate/5;
        fireLevel++;
    }

    public void decreaseFireRate(){
        if (fireLevel==0){return;}
        shooting_rate = shooting_rate + (shooting_rate*0.25f);
        fireLevel--;
    }

    /// <summary>
    /// These setters assign only the level and leave the related stats unchanged.
    /// </summary>
    public void setClipLevel(int x){
        clipLevel = x;
    }
    public void setReloadLevel(int x){
        reloadLevel = x;
    }
    public void setFireLevel(int x){
        fireLevel = x;
    }
}
