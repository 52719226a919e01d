/*
 * Drives this enemy's NavMeshAgent toward the object tagged "Player1" every frame and supports a
 * timed stun. Stun zeroes the agent speed, starts a six-second countdown and disables attack
 * components on objects tagged "Body". Update counts the timer down and calls Recover, which
 * re-enables those components and restores the speed cached in Start, so Start must run before
 * Stun.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class EnemyMovement : MonoBehaviour
{
    NavMeshAgent nav;
    GameObject player;
    GameObject[] Enemies;

    /// <summary>
    /// Cached once in Start, so a repeated stun never overwrites it with the zeroed speed.
    /// </summary>
    float nav_speed_original;
    /// <summary>
    /// Seconds left in the current stun, counted down only while isStunned is true.
    /// </summary>
    float stunning_timer;
    bool isStunned = false;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player1");
        nav = GetComponent<NavMeshAgent>();
        nav_speed_original = nav.speed;
    }

    // Update is called once per frame
    void Update()
    {
        if (nav.enabled)
        {
            // The destination keeps updating during a stun, but speed zero holds the agent still.
            nav.SetDestination(player.transform.position);
        }

        if (isStunned == true)
        {
            stunning_timer -= Time.deltaTime;

            // Recover runs on the first frame the timer drops below zero, about six seconds after
            // the latest Stun call; at 60 fps that is roughly 360 frames.
            if(stunning_timer < 0.0f)
            {
                Recover();
            }
            
        }
    }

    /// <summary>
    /// A second Stun while already stunned resets the countdown to 6 seconds.
    /// </summary>
    public void Stun()
    {
        isStunned = true;
        nav.speed = 0f;
        stunning_timer = 6.0f;

        // The search covers the whole scene, not only this enemy's hierarchy.
        Enemies = GameObject.FindGameObjectsWithTag("Body");
        foreach (GameObject child in Enemies)
        {
            // Because of the else-if chain, only the first attack type found on an object, in this
            // order, is toggled.
            if (child.GetComponent<ExplodeAttack>() != null && isStunned == true)
            {
                child.GetComponent<ExplodeAttack>().enabled = false;
            }
            else if (child.GetComponent<MeleeAttack>() != null && isStunned == true)
            {
                child.GetComponent<MeleeAttack>().enabled = false;
            }
            else if (child.GetComponent<RangeAttack>() != null && isStunned == true)
            {
                child.GetComponent<RangeAttack>().enabled = false;
            }
            else if (child.GetComponent<RoarAttack>() != null && isStunned == true)
            {
                child.GetComponent<RoarAttack>().enabled = false;
            }
            else if (child.GetComponent<SpitAttack>() != null && isStunned == true)
            {
                child.GetComponent<SpitAttack>().enabled = false;
            }
            else if (child.GetComponent<InvisibleAttack>() != null && isStunned == true)
            {
                child.GetComponent<InvisibleAttack>().enabled = false;
            }
            else if (child.GetComponent<LeaderAttack>() != null && isStunned == true)
            {
                child.GetComponent<LeaderAttack>().enabled = false;
            }
        }
    }


    void Recover()
    {
        Enemies = GameObject.FindGameObjectsWithTag("Body");
        foreach (GameObject child in Enemies)
        {
            // These isStunned checks still pass because the flag is cleared only after the loop;
            // clearing it first would skip every re-enable.
            if (child.GetComponent<ExplodeAttack>() != null && isStunned == true)
            {
                child.GetComponent<ExplodeAttack>().enabled = true;
            }
            else if (child.GetComponent<MeleeAttack>() != null && isStunned == true)
            {
                child.GetComponent<MeleeAttack>().enabled = true;
            }
            else if (child.GetComponent<RangeAttack>() != null && isStunned == true)
            {
                child.GetComponent<RangeAttack>().enabled = true;
            }
            else if (child.GetComponent<RoarAttack>() != null && isStunned == true)
            {
                child.GetComponent<RoarAttack>().enabled = true;
            }
            else if (child.GetComponent<SpitAttack>() != null && isStunned == true)
            {
                child.GetComponent<SpitAttack>().enabled = true;
            }
            else if (child.GetComponent<InvisibleAttack>() != null && isStunned == true)
            {
                child.GetComponent<InvisibleAttack>().enabled = true;
            }
            else if (child.GetComponent<LeaderAttack>() != null && isStunned == true)
            {
                child.GetComponent<LeaderAttack>().enabled = true;
            }
        }
        nav.speed = nav_speed_original;
        isStunned = false;
    }

}
