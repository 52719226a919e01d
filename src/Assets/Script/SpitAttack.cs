/*
 * Runs a ranged enemy. Update counts down a cooldown and, while the agent's remaining path
 * distance is above 0 and at most 8, either attacks or idles; otherwise it walks. An attack plays
 * the spit particles and roar. One second later it casts a ray from the spit object to drop an
 * acid puddle, and two seconds after the attack it stops the spit and releases the agent. Buffed
 * doubles the attack's damage and adds 2 to nav speed for 20 seconds, and Update reverses both
 * when the buff timer runs out.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

public class SpitAttack : MonoBehaviour
{
    public GameObject acidPuddle;
    public NavMeshAgent nav;
    public GameObject acidSpitGO;
    private ParticleSystem acidSpit;
    private Animator anim;
    private AudioSource sound;
    public AudioClip roarClip;

    private RaycastHit APRayCast;
    private Vector3 forward;
    public LayerMask mask;
    /// <summary>
    /// Attack cooldown. It starts at 0, so the first time the agent is in range it attacks at once,
    /// and Attack sets it to 6 seconds.
    /// </summary>
    private float timer;
    private bool isBuffed;
    public ParticleSystem Buff;
    float buffTimer;


    public GameObject attack;

    private void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        nav = gameObject.GetComponent<NavMeshAgent>();
        acidSpit = acidSpitGO.GetComponentInChildren<ParticleSystem>();
        acidSpit.Stop();
        sound = GetComponent<AudioSource>();
    }

    private void Update()
    {
        timer -= Time.deltaTime;

        // Zero is excluded, so an agent reporting no remaining distance walks rather than attacks.
        if (nav.remainingDistance <= 8f && nav.remainingDistance != 0)
        {
            if (timer <= 0)
            {
                Attack();
            }
            else
            {
                anim.SetBool("isIdle", true);
                anim.SetBool("isAttacking", false);
                anim.SetBool("isWalking", false);
            }
        }
        else
        {
            anim.SetBool("isWalking", true);
            anim.SetBool("isAttacking", false);
            anim.SetBool("isIdle", false);
        }

        // Halts the agent during an attack. AttackDelay sets isStopped back to false two seconds
        // later.
        if (!anim.GetBool("isWalking") && anim.GetBool("isAttacking"))
        {
            nav.isStopped = true;
        }

        // The spit object's local down direction in world space, used as the ray direction for the
        // puddle.
        forward = acidSpitGO.transform.TransformDirection(-Vector3.up);

        if(isBuffed == true)
        {
            buffTimer -= Time.deltaTime;
        }

        // Reverses Buffed by halving the damage and removing the extra 2 speed, so damage of 10
        // buffed to 20 returns to 10.
        if(buffTimer <= 0 && Buff.isPlaying)
        {

            isBuffed = false;
            attack.GetComponent<AcidDamage>().AiDamage = attack.GetComponent<AcidDamage>().AiDamage / 2;
            nav.speed = nav.speed - 2;
            Buff.Stop();
            
        }
    }

    void Attack()
    {
        timer = 6;
        anim.SetBool("isAttacking", true);
        anim.SetBool("isWalking", false);
        anim.SetBool("isIdle", false);
        acidSpit.Play();
        sound.clip = roarClip;
        sound.Play();
        StartCoroutine(AcidPuddle());
        StartCoroutine(AttackDelay());
    }

    private IEnumerator AcidPuddle()
    {
        yield return new WaitForSeconds(1f);

        // The ray is 5 units long against mask, and a miss spawns no puddle. forward is the value
        // from the latest Update, one second after the attack began.
        if (Physics.Raycast(acidSpitGO.transform.position, forward, out APRayCast, 5f, mask))
        {
            // Raises the hit point 0.1 units so the puddle sits just above the surface it landed
            // on.
            APRayCast.point = new Vector3(APRayCast.point.x, APRayCast.point.y + (Vector3.up.y * 0.1f), APRayCast.point.z);
            Instantiate(acidPuddle, APRayCast.point, gameObject.transform.rotation);
        }
    }

    private IEnumerator AttackDelay()
    {
        yield return new WaitForSeconds(2f);
        acidSpit.Stop();
        nav.isStopped = false;
    }

    /// <summary>
    /// A second call while buffed restarts the 20 seconds and applies the doubling and the +2 again
    /// on top of the first.
    /// </summary>
    public void Buffed()
    {
        buffTimer = 20f;
        isBuffed = true;
        Buff.Play();
        attack.GetComponent<AcidDamage>().AiDamage = attack.GetComponent<AcidDamage>().AiDamage * 2;
        nav.speed = nav.speed + 2;

    }
}
