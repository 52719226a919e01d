using UnityEngine;
using UnityEngine.UI;

public class switchController : MonoBehaviour
{
    public Text text;
    public GameObject wall;
    public GameObject spawner;
    private bool used;

    // Start is called before the first frame update
    void Start()
    {
        text.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider other)
    {
        if(used == false)
        {
            if (other.tag == "Player1" || other.tag == "Player")
            {
                text.text = "Press [E] to operate";
                text.gameObject.SetActive(true);
                if (Input.GetKeyDown(KeyCode.E))
                {
                    transform.Translate(0f, -1f, 1f);
                    transform.Rotate(60f, 0f, 0f);
                    GetComponent<AudioSource>().Play();
                    text.gameObject.SetActive(false);
                    wall.SetActive(false);
                    spawner.SetActive(true);
                    used = true;
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        text.gameObject.SetActive(false);
        if(used == true)
        {
            GetComponent<switchController>().enabled = false;
        }
        
    }
}
