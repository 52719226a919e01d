using UnityEngine;

public class Key_control2 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerStay(Collider other)
    {
        GetComponent<AudioSource>().Play();

        if (other.tag == "Player1")
        {
            other.gameObject.GetComponent<Player_Inventory>().SetKey_Get(true);
        }

        Destroy(gameObject, 0.5f);
    }
}
