using UnityEngine;
using UnityEngine.UI;

public class RefillAmmo : MonoBehaviour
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
            text.gameObject.SetActive(true);
            text.text = "Press [E] to refill ammo";
            if (Input.GetKeyDown(KeyCode.E))
            {
                other.GetComponent<PlayerShooting>().MaxAmmoAll();
                text.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);
    }
}
