/*
 * Runs an enemy whose attack is a roar with particle rings. When the navigation agent is within 14
 * units of its destination, Attack faces the player and, on a five-second cooldown, starts two
 * coroutines. After 2 seconds the roar sound and every stopped ring play, and after 5.5 seconds
 * the rings stop and the agent moves again. Buffed doubles the damage on the attack object's
 * SonicDamage.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;



public class RoarAttack : MonoBehaviour
{
    Animator anim;
    GameObject player;
    public NavMeshAgent nav;
    public ParticleSystem[] Rings;
    AudioSource sound;

    public AudioClip roarClip;

    

    float timer;

    bool isBuffed = false;
    public ParticleSystem Buff;
    float buffTimer;

    public GameObject attack;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player1");
        anim = gameObject.GetComponent<Animator>();
        nav = gameObject.GetComponent<NavMeshAgent>();
        for (int i = 0; i < Rings.Length; i++)
        {
            Rings[i].Stop();
        }

        sound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

        timer -= Time.deltaTime;

        // A remaining distance of exactly zero is excluded from the attack range.
        if (nav.remainingDistance <= 14f && nav.remainingDistance != 0)
        {
            Attack();
        }
        else
        {
            anim.SetBool("isWalking", true);
            anim.SetBool("isAttacking", false);
        }

        
        if (anim.GetBool("isWalking") == false && anim.GetBool("isAttacking") == true)
        {
            // Attack sets isAttacking true and isWalking false in the same frame, so the agent
            // halts here; only NavDelay resumes it.
            nav.isStopped = true;
        }

        if (isBuffed == true)
        {
            buffTimer -= Time.deltaTime;
        }

        if (buffTimer <= 0f && Buff.isPlaying == true)
        {
            isBuffed = false;
            // Halving mirrors the doubling in Buffed; because the field is a float, the value is
            // restored exactly.
            attack.GetComponent<SonicDamage>().AiDamage /= 2f;
            nav.speed -= 2;
            Buff.Stop();
        }

   }

    void Attack()
    {

        transform.LookAt(player.transform);
        anim.SetBool("isWalking", false);
        anim.SetBool("isAttacking", true);

        if (anim.GetBool("isAttacking") == true && timer <= 0f && anim.GetBool("isWalking") == false)
        {
            StartCoroutine(Begining());
            StartCoroutine(NavDelay());
            // The cooldown is 5 seconds, so NavDelay's 5.5-second wait overlaps the start of the
            // next cycle by half a second.
            timer = 5f;
        }
        
    }

    IEnumerator Begining()
    {
        yield return new WaitForSeconds(2.0f);

        if (!sound.isPlaying)
        {
            sound.clip = roarClip;
            sound.Play();
        }
        
        for (int i = 0; i < Rings.Length; i++)
        {
            if (Rings[i].isPlaying == false)
            {
                Rings[i].Play();
            }
        }
    }

    IEnumerator NavDelay()
    {
        yield return new WaitForSeconds(5.5f);
        for (int i = 0; i < Rings.Length; i++)
        {
            if (Rings[i].isPlaying == true)
            {
                Rings[i].Stop();
            }
        }
        nav.isStopped = false;
    }

    public void Buffed()
    {
        buffTimer = 20f;
        isBuffed = true;
        Buff.Play();
        attack.GetComponent<SonicDamage>().AiDamage *= 2f;
        nav.speed += 2f;
    }
}
