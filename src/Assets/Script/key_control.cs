using UnityEngine;
using UnityEngine.UI;

public class key_control : MonoBehaviour
{
    public GameObject Key;
    public Text text;

    void Start()
    {
        text.gameObject.SetActive(false);
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player1")
        {
            text.gameObject.SetActive(true);
            if (!other.GetComponent<Player_Inventory>().GetKey_Get())
            {
                text.text = ("Press [E] to grab the key");
                if (Input.GetKeyDown(KeyCode.E))
                {
                    other.gameObject.GetComponent<Player_Inventory>().SetKey_Get(true);
                    Key.gameObject.SetActive(false);
                    GetComponent<AudioSource>().Play();
                    text.text = ("You got the Key");
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);

        if (other.gameObject.tag == "Player1" && other.gameObject.GetComponent<Player_Inventory>().GetKey_Get())
        {
            Destroy(this);
        }
    }
}
