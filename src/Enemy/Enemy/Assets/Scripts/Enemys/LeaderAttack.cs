/*
 * Runs a leader enemy that buffs other enemies and pushes the player back. Each frame it collects
 * the objects tagged Body. When at least three exist and its sixty-second cooldown has run out, it
 * roars, starts its own buff particles three seconds later and calls Buffed on each recognised
 * enemy type. Touching the Player1 object starts a short knockback, applied to the player's
 * CharacterController along this object's forward direction.
 */
using System.Collections;
using UnityEngine;

public class LeaderAttack : MonoBehaviour
{
    GameObject player;
    Animator anim;
    GameObject[] Enemies;
    public ParticleSystem Buff;
    public AudioClip roarClip;
    AudioSource sound;

    float timer;


    public float forceStrength;
    CharacterController characterController;
    Transform direction;
    float knockBackTimer;
    bool knockBack;


    // Use this for initialization
    void Start()
    {
        Buff.Stop();
        anim = GetComponent<Animator>();
        sound = GetComponent<AudioSource>();
        characterController = GameObject.FindGameObjectWithTag("Player1").GetComponentInParent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        Enemies = GameObject.FindGameObjectsWithTag("Body");
        if(Enemies.Length >= 3 && timer <= 0f)
        {
            anim.SetBool("ActiveBuff", true);

            sound.clip = roarClip;
            sound.Play();

            if (!Buff.isPlaying) { StartCoroutine(PartDelay()); }
            // With a 60-second cooldown, the else branch stops the particles once timer reaches
            // 30, about 30 seconds after the roar.
            timer = 60f;
            foreach (GameObject child in Enemies)
            {
                // Only the first matching component in this order is buffed on each object.
                if (child.GetComponent<ExplodeAttack>() != null)
                {
                    child.GetComponent<ExplodeAttack>().Buffed();
                }
                else if (child.GetComponent<MeleeAttack>() != null)
                {
                    child.GetComponent<MeleeAttack>().Buffed();
                }
                else if (child.GetComponent<RangeAttack>() != null)
                {
                    child.GetComponent<RangeAttack>().Buffed();
                }
                else if (child.GetComponent<RoarAttack>() != null)
                {
                    child.GetComponent<RoarAttack>().Buffed();
                }
                else if (child.GetComponent<SpitAttack>() != null)
                {
                    child.GetComponent<SpitAttack>().Buffed();
                }
                else if (child.GetComponent<InvisibleAttack>() != null)
                {
                    child.GetComponent<InvisibleAttack>().Buffed();
                }
            }
        }
        else if(Buff.isPlaying && timer <= 30f)
        {
            Buff.Stop();
        }

        // GetComponentInParent checks the object itself first, so this yields this object's own
        // transform.
        direction = gameObject.GetComponentInParent<Transform>().transform;

        // While knockBack is true, a new PushDelay coroutine starts every frame, and each one
        // pushes once after 0.25 seconds.
        if (knockBack == true)
        {
            StartCoroutine(PushDelay());
        }

        // knockBackTimer only falls inside PushDelay, so knockBack clears after enough delayed
        // pushes have subtracted frame time from the 0.2 seconds.
        if (knockBackTimer <= 0f)
        {
            knockBack = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player1")
        {
            transform.LookAt(other.transform);

            anim.SetTrigger("ToClose");

            knockBackTimer = 0.2f;
            knockBack = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        anim.SetBool("ToClose", false);
    }

    IEnumerator PartDelay()
    {
        yield return new WaitForSeconds(3.0f);
        Buff.Play();
        anim.SetBool("ActiveBuff", false);
    }

    IEnumerator PushDelay()
    {
        yield return new WaitForSeconds(0.25f);

        knockBackTimer -= Time.deltaTime;
        characterController.SimpleMove(direction.forward * forceStrength);
    }
}
