/*
 * Controls a ranged enemy that spots the player by raycast. Each frame it casts a ray up to 24
 * units along its forward direction, ignoring layer 13. If the ray hits an object tagged Player1
 * or Player within 20 units, it attacks when its four-second cooldown allows and idles otherwise;
 * in every other case it walks and turns toward the Player1 transform. Attack spawns a fireball
 * prefab after one second, and Buffed doubles the damage field on the attack object's FireBall for
 * twenty seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class RangeAttack : MonoBehaviour
{
    public Transform rayPoint;
    RaycastHit rayHit;
    public GameObject fire;
    public GameObject fireBallPosition;

    NavMeshAgent nav;
    Animator movement;

    /// <summary>
    /// Holds only bit 13 here; Start inverts it so raycasts hit every layer except 13.
    /// </summary>
    int mask = 1<<13;

    float distance;
    float timer;

    bool isBuffed = false;
    public ParticleSystem Buff;
    float buffTimer;

    public GameObject attack;

    Transform target;

    AudioSource sound;

    public AudioClip attackClip;

    // Use this for initialization
    void Start()
    {
        nav = gameObject.GetComponent<NavMeshAgent>();
        movement = GetComponent<Animator>();

        mask = ~mask;
        target = GameObject.FindGameObjectWithTag("Player1").GetComponent<Transform>();
        sound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // && binds tighter than ||, so this reads as (enabled and attacking) or idle.
        if (nav.enabled == true && movement.GetBool("isAttacking") == true || movement.GetBool("isIdle") == true)
        {
            nav.enabled = false;
        }
        if (nav.enabled == false && movement.GetBool("isWalking") == true && movement.GetBool("isAttacking") == false && movement.GetBool("isIdle") == false)
        {
            nav.enabled = true;
        }


        Vector3 forward = gameObject.transform.TransformDirection(Vector3.forward) * 10;
        // The drawn ray is 10 units long for the editor view, shorter than the 24-unit cast below.
        Debug.DrawRay(rayPoint.position, forward, Color.green);

        timer -= Time.deltaTime;

        if (Physics.Raycast(rayPoint.position, forward, out rayHit, 24f, mask))
        {
            if (rayHit.collider.tag == "Player1" || rayHit.collider.tag == "Player")
            {
                distance = rayHit.distance;
                // A hit between 20 and 24 units falls to the else branch and keeps the enemy
                // walking closer.
                if (distance <= 20)
                {
                    if (timer <= 0f)
                    {
                        movement.SetBool("isWalking", false);
                        movement.SetBool("isAttacking", true);

                        Attack();
                    }
                    else
                    {
                        movement.SetBool("isIdle", true);
                        movement.SetBool("isWalking", false);
                        movement.SetBool("isAttacking", false);
                    }
                }
                else
                {
                    movement.SetBool("isWalking", true);
                    movement.SetBool("isAttacking", false);
                    movement.SetBool("isIdle", false);

                    transform.LookAt(target.position);
                }
            }
            else
            {
                movement.SetBool("isWalking", true);
                movement.SetBool("isAttacking", false);
                movement.SetBool("isIdle", false);

                transform.LookAt(target.position);
            }
        }
        else
        {
            movement.SetBool("isWalking", true);
            movement.SetBool("isAttacking", false);
            movement.SetBool("isIdle", false);

            transform.LookAt(target.position);
        }

        if (isBuffed == true)
        {
            buffTimer -= Time.deltaTime;
        }

        if (buffTimer <= 0f && Buff.isPlaying == true)
        {
            isBuffed = false;
            attack.GetComponent<FireBall>().AiDamage /= 2;
            nav.speed -= 2;
            Buff.Stop();
        }
    }

    void Attack()
    {
        if (!sound.isPlaying) 
        {
            sound.clip = attackClip;
            sound.Play();
        }

        // Four seconds pass before the next Attack; the fireball itself appears one second into
        // that wait.
        timer = 4.0f;

        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1f);

        Instantiate(fire, fireBallPosition.transform.position, fireBallPosition.transform.rotation);
    }

    public void Buffed()
    {
        buffTimer = 20.0f;
        isBuffed = true;
        Buff.Play();
        // Changes the FireBall on the attack object, and the expiry in Update halves the same
        // field.
        attack.GetComponent<FireBall>().AiDamage *= 2;
        nav.speed += 2;
    }
}
