/*
 * Holds the player's health, shows it on a slider, flashes a screen image on damage, and runs
 * death: a sound, a particle after one second, then the after-death menu scene. Damage arrives
 * through TakeDamage or through the damag and kill flags, which Update turns into 10 or 1000
 * damage. A timed invincibility ability and two health upgrades spend the experience held by the
 * PlayerController on the same GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerHealth : MonoBehaviour
{
    public Image damageImage;
    public Color flashColor;
    public Color DeathColor;
    float flashSpeed = 3f;
    public GameObject particleDeath;
    public Slider healthSlider;
    public AudioClip Damageclip;
    public AudioClip Deathclip;
    AudioSource aud;

    public bool damag = false;
    public bool kill = false;

    /// <summary>
    /// Being static, this flag can be read by other scripts without a reference and keeps its value
    /// across scene loads, which is why Start resets it to false.
    /// </summary>
    public static bool dead = false;

    /// <summary>
    /// Start replaces this value with the slider maximum, so the slider sets the real starting
    /// health.
    /// </summary>
    float health = 100.0f;


    public int healthLevel;
    bool invincible;
    float invincibleCooldown;
    float invincibleState;
    public Image invincibleFrame;
    public Image invincibleImage;
    public Image health1;
    public Image health2;
    public Image healthConnector;
    public Image invincibleEffect;
    float invincibilityWidth;
    float invincibilityHeight;
    Color invincibilityAlpha;


    public Text invincibleText;

    void Start()
    {
        healthLevel = 0;
        dead = false;
        health = healthSlider.maxValue;
        healthSlider.value = health;
        aud = GetComponent<AudioSource>();
        invincibilityWidth = invincibleEffect.rectTransform.sizeDelta.x;
        invincibilityHeight = invincibleEffect.rectTransform.sizeDelta.y;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (invincible){
            invincibilityAlpha = invincibleEffect.color;
            invincibilityAlpha.a -= Time.deltaTime*0.2f;
            invincibleEffect.color = invincibilityAlpha;
            invincibleEffect.rectTransform.sizeDelta = new Vector2(invincibleEffect.rectTransform.sizeDelta.x + 7f, invincibleEffect.rectTransform.sizeDelta.y + 7f);
        }
        // Each flag is cleared after one use, and the flash colour is set even when invincibility
        // blocked the damage.
        if (damag){
            TakeDamage(10.0f);
            damag = false;
            damageImage.color = flashColor;
        }
        if (kill){
            TakeDamage(1000.0f);
            kill = false;
            damageImage.color = flashColor;
        }
        // Each frame the flash fades toward clear at 3 times the frame time, or toward DeathColor
        // once dead.
        if (!dead){
            damageImage.color = Color.Lerp (damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }
        else{
            damageImage.color = Color.Lerp (damageImage.color, DeathColor, flashSpeed * Time.deltaTime);
        }
        // Invincibility ends after 5 seconds and the ability becomes available again after 15,
        // using the same timer pattern as overdrive.
        if (invincibleCooldown > 0){
            print(invincibleCooldown);
            invincibleState -= Time.deltaTime;
            invincibleCooldown -= Time.deltaTime;
            if(invincibleState <= 0){
                invincible = false;
                invincibleEffect.enabled = false;
                invincibilityAlpha = invincibleEffect.color;
                invincibilityAlpha.a = 1.0f;
                invincibleEffect.color = invincibilityAlpha;
                invincibleEffect.rectTransform.sizeDelta = new Vector2(invincibilityWidth,invincibilityHeight);
            }
            if (invincibleCooldown <= 0){

                invincibleFrame.enabled = true;
                invincibleText.enabled = true;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha1) && invincibleFrame.enabled){
            invincible = true;
            invincibleState = 5.0f;
            invincibleCooldown = 15f;
            invincibleFrame.enabled = false;
            invincibleText.enabled = false;
            invincibleEffect.enabled = true;
        }
    }
    

    public void TakeDamage(float damage){
        // Damage is ignored while invincible or after death, so Die runs at most once.
        if (!invincible && !dead){
            damageImage.color = flashColor;
            health -= damage;
            healthSlider.value = health;
            aud.clip = Damageclip;
            aud.Play();
            if (health <= 0f){
                Die();
            }

        }    
    }

    void Die(){
        dead = true;
        aud.clip = Deathclip;
        aud.Play();
        // The coroutine runs on this GameObject, so its waits of 1 and 0.9 seconds must stay under
        // the 2-second destroy delay for the scene load to happen.
        StartCoroutine(InstParticle(gameObject.transform));
        Destroy(gameObject,2f);
    }

    IEnumerator InstParticle(Transform target)
    {
        yield return new WaitForSeconds(1.0f);
        Instantiate(particleDeath, target);
        yield return new WaitForSeconds(0.9f);
        // The cursor is unlocked before the menu loads because PlayerController locked it in
        // Start.
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        SceneManager.LoadScene("MenuAfterDeath");
    }
    
    public void MaxHealth(){
        health = healthSlider.maxValue;
        healthSlider.value = health;
    }

    public void IncreaseMaxHealth(){
        // This one-time upgrade costs 40 exp, adds 100 to the maximum health and refills health to
        // the new maximum.
        if (GetComponent<PlayerController>().exp < 40 || healthLevel == 1){return;}
        if (healthLevel == 0){
            healthSlider.maxValue += 100f;
            MaxHealth();
            healthLevel = 1;
            GetComponent<PlayerController>().setExp(40);
            healthConnector.enabled = true;
            health1.enabled = true;
        }
    }

    public void unlockInvincible(){
        // This needs healthLevel 1 and 50 exp; enabling invincibleFrame is what lets key 1 start
        // the ability.
        if (healthLevel == 2 || GetComponent<PlayerController>().exp < 50){return;}
        if (healthLevel == 1){
            healthLevel = 2;
            health2.enabled = true;
            invincibleFrame.enabled = true;
            invincibleText.enabled = true;
            invincibleImage.enabled = true;
            GetComponent<PlayerController>().setExp(50);
        }

    }
}
