/*
 * Runs a melee enemy that turns see-through while it approaches. Update reads the navigation
 * agent's remaining distance: between 20 and 90 units it starts a one-second fade into
 * transparency, and within 20 units it becomes opaque again. The animator bools isWalking and
 * isAttacking decide whether the agent is enabled. Trigger events with the Player1 object set
 * inRange, which gates attacks on a two-second cooldown, with damage landing 0.8 seconds after
 * each attack starts. Buffed doubles damage for twenty seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class InvisibleAttack : MonoBehaviour
{
    GameObject player;
    PlayerHealth pH;
    Animator anim;
    AudioSource sound;

    bool inRange;

    float timer;

    public float timeBetweenAttacks = 0.5f;
    public AudioClip AttackClip;
    public AudioClip LaughClip;
    public int AiDamage;

    public NavMeshAgent nav;

    public ParticleSystem Invisible;
    public ParticleSystem UnInvisible;
    bool isInvisible;
    bool turningInvisible;

    public int navSpeed;

    bool isBuffed = false;
    public ParticleSystem Buff;
    float buffTimer;
    float buffSpeed;

    public Material alpha;

    Color32 after;
    Color32 before;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        pH = player.GetComponent<PlayerHealth>();
        sound = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();

        // The agent starts motionless; WalkDelay later assigns navSpeed outright, 2.8 seconds
        // after the enemy switches to walking.
        nav.speed = 0f;
        Invisible.Stop();

        // Alpha 0.1 gives the invisible look and alpha 1 the normal look; the code swaps these
        // into the alpha material's color.
        after = new Color(1f, 1f, 1f, 0.1f);
        before = new Color(1f, 1f, 1f, 1f);

        alpha.shader = Shader.Find("Legacy Shaders/Transparent/Bumped Diffuse");
        alpha.color = before;
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;

        if (nav.enabled == true && anim.GetBool("isAttacking") == true && anim.GetBool("isWalking") == false)
        {
            nav.enabled = false;
        }

        if (nav.enabled == false && anim.GetBool("isWalking") == true && anim.GetBool("isAttacking") == false)
        {
            nav.enabled = true;
        }

        if (nav.enabled == true)
        {
            // A remaining distance of exactly zero is excluded, so this band only applies while
            // the agent reports a nonzero distance left.
            if (nav.remainingDistance <= 90f && nav.remainingDistance != 0f && nav.remainingDistance > 20f)
            {
                anim.SetBool("isIdle", false);
                anim.SetBool("TurningInvisible", true);

                // turningInvisible blocks a second coroutine while the one-second delay is
                // pending, since this check runs every frame.
                if (Invisible.isPlaying == false && isInvisible == false && turningInvisible == false)
                {
                    turningInvisible = true;
                    StartCoroutine(TurnInvisible());
                }
            }

            if (nav.remainingDistance <= 20f && nav.remainingDistance != 0f && isInvisible == true)
            {
                UnInvisible.Play();
                isInvisible = false;
                alpha.color = before;
                alpha.shader = Shader.Find("Legacy Shaders/Diffuse Detail");
            }
        }


        // Nothing below runs until isIdle is false; this script clears it once the agent's
        // distance falls within 90 units.
        if (anim.GetBool("isIdle") == false)
        {

            if (inRange == true)
            {
                anim.SetBool("isWalking", false);
                if (timer <= 0f)
                {
                    Attack();
                }
            }


            // Fires once when the player leaves range: afterwards isWalking is true and
            // isAttacking is false, so the condition stays false until another attack.
            if (inRange == false && (anim.GetBool("isWalking") == false || anim.GetBool("isAttacking") == true))
            {
                anim.SetBool("isWalking", true);
                anim.SetBool("isAttacking", false);
                StartCoroutine(WalkDelay());
            }
        }


        if (isBuffed == true)
        {
            buffTimer -= Time.deltaTime;
        }

        if (buffTimer <= 0f && Buff.isPlaying == true)
        {
            isBuffed = false;
            AiDamage /= 2;
            nav.speed -= buffSpeed;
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

    /// <summary>
    /// Resets the cooldown to two seconds; because timer is decremented every frame, the next
    /// attack can start two seconds later at the earliest.
    /// </summary>
    void Attack()
    {

        timer = 2.0f;

        anim.SetBool("isAttacking", true);

        sound.clip = AttackClip;
        sound.Play();

        StartCoroutine(AttackDelay());
    }

    IEnumerator TurnInvisible()
    {
        yield return new WaitForSeconds(1.0f);

        sound.clip = LaughClip;
        sound.Play();

        Invisible.Play();
        isInvisible = true;
        turningInvisible = false;
        alpha.shader = Shader.Find("Legacy Shaders/Transparent/Bumped Diffuse");
        alpha.color = after;
    }

    IEnumerator WalkDelay()
    {
        yield return new WaitForSeconds(2.8f);
        nav.speed = navSpeed;
    }

    IEnumerator AttackDelay()
    {
        yield return new WaitForSeconds(0.8f);
        // Damage lands only if the player is still inside the trigger when the 0.8-second wind-up
        // ends.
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

        // No speed bonus is added while the agent is still at zero speed; the same buffSpeed is
        // subtracted on expiry, so the two stay matched.
        buffSpeed = nav.speed != 0 ? 2 : 0;
        nav.speed += buffSpeed;
        
    }
}
