/*
 * Turns a particle effect into a damage zone: its collider is enabled only while part is playing.
 * A Player1 or Player object entering it takes AiDamage and is pushed along this object's forward
 * direction for 0.2 seconds through the player's CharacterController.
 */
using UnityEngine;

public class SonicDamage : MonoBehaviour
{
    public ParticleSystem part;

    Collider hitBox;

    private GameObject player;
    private PlayerHealth pH;

    public float AiDamage;

    float timer = 0.6f;


    public float forceStrength;
    CharacterController characterController;
    Transform direction;
    float knockBackTimer;
    bool knockBack;


    void Start()
    {
        hitBox = gameObject.GetComponent<Collider>();
        player = GameObject.FindGameObjectWithTag("Player");
        pH = player.GetComponent<PlayerHealth>();

        // Looks up, on the Player object or its parents, the component that the knockback moves
        // with SimpleMove.
        characterController = player.GetComponentInParent<CharacterController>();
    }

    void Update()
    {

        timer -= Time.deltaTime;


        if (part.isPlaying == true)
        {
            hitBox.enabled = true;
        }
        else
        {
            hitBox.enabled = false;
        }

        if (knockBack == true)
        {
            knockBackTimer -= Time.deltaTime;
            characterController.SimpleMove(direction.forward * forceStrength);
        }

        if (knockBackTimer <= 0f)
        {
            knockBack = false;
        }

        // GetComponentInParent finds this object's own Transform first, so the push follows this
        // object's forward direction.
        direction = gameObject.GetComponentInParent<Transform>().transform;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player1" || other.gameObject.tag == "Player")
        {
            pH.TakeDamage(AiDamage);
            knockBackTimer = 0.2f;
            knockBack = true;
        }
    }
}
