/*
 * Turns its trigger collider on only while the given particle system plays, so it can hurt just
 * during a spit; an object tagged Player1 or Player entering the trigger takes AiDamage through
 * the PlayerHealth found on the "Player" object at Start.
 */
using UnityEngine;

public class AcidDamage : MonoBehaviour
{
    public ParticleSystem part;

    Collider hitBox;

    private GameObject player;
    private PlayerHealth pH;

    public float AiDamage;

    void Start()
    {
        hitBox = gameObject.GetComponent<Collider>();
        player = GameObject.FindGameObjectWithTag("Player");
        pH = player.GetComponent<PlayerHealth>();
    }

    void Update()
    {
        //acid only hurts while it is spat
        if (part.isPlaying == true)
        {
            hitBox.enabled = true;
        }
        else
        {
            hitBox.enabled = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player1" || other.gameObject.tag == "Player")
        {
            pH.TakeDamage(AiDamage);
        }
    }
}
