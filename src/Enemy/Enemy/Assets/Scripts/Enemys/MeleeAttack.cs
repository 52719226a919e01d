/*
 * Controls a melee enemy: trigger events with the Player1 object set inRange. While the player is
 * in range and the enemy is alive, it stops walking and attacks on a two-second cooldown, dealing
 * damage one second after each swing if the player is still in range. The animator bools
 * isAttacking and isWalking switch the navigation agent off and on. Buffed, called from outside,
 * doubles damage and adds 2 to agent speed until a twenty-second timer in Update runs out.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class MeleeAttack : MonoBehaviour
{
    GameObject player;
    PlayerHealth pH;
    Animator movement;
    AudioSource sound;

    bool inRange;

    float timer;

    public NavMeshAgent nav;
    private EnemyHealth enemyHealth;

    public float timeBetweenAttacks = 0.5f;
    public AudioClip roarClip;
    public int AiDamage;

    bool isBuffed = false;
    public ParticleSystem Buff;
    float buffTimer;

    

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        pH = player.GetComponent<PlayerHealth>();
        sound = GetComponent<AudioSource>();
        movement = GetComponent<Animator>();
        enemyHealth = GetComponent<EnemyHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;

        // The agent is disabled while attacking so the enemy holds position; the next check
        // re-enables it once isWalking is set again.
        if (nav.enabled == true && movement.GetBool("isAttacking") == true)
        {
            nav.enabled = false;
        }

        if (nav.enabled == false && movement.GetBool("isWalking") == true)
        {
            nav.enabled = true;
        }

        // Needs EnemyHealth on this object; a health of zero or below stops new attacks.
        if (inRange == true && enemyHealth.health > 0)
        {
            movement.SetBool("isWalking", false);
            if (timer <= 0f)
            {
                Attack();
            }
        }

        // Runs once per exit: after walking is set true and attacking false, the condition stays
        // false until another attack.
        if (inRange == false && (movement.GetBool("isWalking") == false || movement.GetBool("isAttacking") == true))
        {
            
            movement.SetBool("isWalking", true);
            movement.SetBool("isAttacking", false);
        }

        if (isBuffed == true)
        {
            buffTimer -= Time.deltaTime;
        }

        if (buffTimer <= 0f && Buff.isPlaying == true)
        {
            isBuffed = false;
            AiDamage /= 2;
            nav.speed -= 2;
            Buff.Stop();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player1")
        {
            inRange = true;
            transform.LookAt(other.transform);
        }
        
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player1")
        {
            transform.LookAt(other.transform);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player1")
        {
            inRange = false; 
        }
    }

    void Attack()
    {
        
        timer = 2.0f;

        movement.SetBool("isAttacking", true);
  
        sound.clip = roarClip;
        sound.Play();

        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1.0f);
        // Damage is skipped if the player left the trigger during the one-second wind-up.
        if (inRange == true)
        {
            
            pH.TakeDamage(AiDamage);
        } 
    }

    public void Buffed()
    {
        buffTimer = 20.0f;
        isBuffed = true;
        Buff.Play();
        AiDamage *= 2;
        nav.speed += 2;
    }
}
