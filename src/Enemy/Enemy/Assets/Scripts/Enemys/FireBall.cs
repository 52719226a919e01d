/*
 * Moves a projectile forward at speed units per second; any trigger contact destroys it, after
 * damaging the player when a player tag was hit.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    GameObject player;
    PlayerHealth pH;

    public int AiDamage;

    public int speed;


    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        pH = player.GetComponent<PlayerHealth>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * speed);
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Player1")
        {

            // Damage always goes to the health cached from the "Player" object, even when
            // "Player1" was hit.
            pH.TakeDamage(AiDamage);
            
        }
        Destroy(gameObject);
    }
}
