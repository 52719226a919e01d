using UnityEngine;

public class MaterialPickUpScript : MonoBehaviour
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
        transform.Rotate(new Vector3(0, 30, 0) * Time.deltaTime);
    }

    //instances inside player and add to current value of materials
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Player1"){
            player.GetComponent<PlayerController>().AddMaterials();
            Destroy(gameObject);
        }
    }
}
