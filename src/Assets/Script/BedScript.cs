using UnityEngine;
using UnityEngine.UI;

public class BedScript : MonoBehaviour
{
    public Text text;
    void Start()
    {
        text.gameObject.SetActive(false);
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            text.text = "Press [E] to heal";
            text.gameObject.SetActive(true);
            if (Input.GetKeyDown(KeyCode.E))
            {
                other.GetComponent<PlayerHealth>().MaxHealth();
                text.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);
    }
}
