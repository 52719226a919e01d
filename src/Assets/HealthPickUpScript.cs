using UnityEngine;

public class HealthPickUpScript : MonoBehaviour
{

    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(15, 30, 45) * Time.deltaTime);
    }

    //refill health
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Player1"){
            player.GetComponent<PlayerHealth>().MaxHealth();
            Destroy(gameObject);
        }
    }
}
