/*
 * Drives a suicide enemy: once the object tagged Player1 enters its trigger, it plays an attack
 * animation and a roar. Half a second later it stops its navigation agent, and after two seconds
 * it spawns an explosion prefab, destroys itself and damages the player if the player is still in
 * range. Buffed, called from outside, doubles damage and adds speed for twenty seconds, and Update
 * undoes both when the timer runs out.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class ExplodeAttack : MonoBehaviour
{
    GameObject player;
    Animator movement;
    Transform AI;
    PlayerHealth pH;
    AudioSource sound;

    bool inRange;
    /// <summary>
    /// Latches after the first Attack, so the two-second sequence starts only once even though
    /// inRange stays true frame after frame.
    /// </summary>
    bool funcCalled;

    public NavMeshAgent nav;
    public AudioClip roarClip;
    public GameObject explosion;
    public int AiDamage;

    bool isBuffed = false;
    public ParticleSystem Buff;
    float buffTimer;



    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        AI = GetComponent<Transform>();
        pH = player.GetComponent<PlayerHealth>();
        sound = GetComponent<AudioSource>();
        movement = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        if (inRange && !funcCalled)
        {
            Attack();
            funcCalled = true;
        }

        if (isBuffed == true)
        {
            buffTimer -= Time.deltaTime;
        }

        // Reverts exactly what Buffed applied; doubling then halving an int returns the original
        // value, e.g. 15 to 30 and back to 15.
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
        movement.SetTrigger("Attack");

        sound.clip = roarClip;
        sound.Play();

        StartCoroutine(NavDelay());
        StartCoroutine(ExplosionDelay());
    }

    IEnumerator NavDelay()
    {
        yield return new WaitForSeconds(0.5f);
        nav.enabled = false;
    }

    IEnumerator ExplosionDelay()
    {
        yield return new WaitForSeconds(2.0f);
        Instantiate(explosion, AI.position, AI.rotation);
        // Destroy takes effect at the end of the frame, so the range check and the damage below
        // still run.
        Destroy(gameObject);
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
