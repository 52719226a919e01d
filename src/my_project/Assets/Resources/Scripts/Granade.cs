/*
 * Counts a fuse of just over three seconds, then spawns the bigbang effect, enables this object's
 * box collider as the blast area and plays its sound. Bodies entering that area take 100 damage,
 * are stunned, or both, depending on the two public flags.
 */
using UnityEngine;

public class Granade : MonoBehaviour
{
    public GameObject bigbang;
    float timer;
    BoxCollider explosionRange;
    AudioSource aud;
    public bool grenade;
    public bool stun;
    bool exploded;
    // Start is called before the first frame update
    void Start()
    {
        explosionRange = GetComponent<BoxCollider>();
        aud = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // The exploded flag stops this from repeating on every frame during the one second before
        // the object is destroyed.
        if (timer > 3 && !exploded){
            exploded = true;
            Instantiate(bigbang, transform.position, transform.rotation);
            explosionRange.enabled = true;
            aud.Play();
            Destroy(gameObject, 1);
        }
    }
    void OnTriggerEnter(Collider other){
        if (other.gameObject.tag == "Body"){
            if (grenade){
                other.GetComponent<EnemyHealth>().TakeDamage(100);
            }
            if (stun){
                other.GetComponent<EnemyMovement>().Stun();
            }
        }
    }

}
