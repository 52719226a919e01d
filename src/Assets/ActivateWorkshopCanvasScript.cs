using UnityEngine;
using UnityEngine.UI;

public class ActivateWorkshopCanvasScript : MonoBehaviour
{
    public PauseScript pause;
    public Text text;

    // Start is called before the first frame update
    void Start()
    {
        text.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }

    //go to workshop and upgrade weapons
    void OnTriggerStay(Collider other){
        if(other.tag == "Player1"){
            text.gameObject.SetActive(true);
            text.text = "Press [E] to upgrade weapon";
            if(Input.GetKeyDown(KeyCode.E)){
                pause.Workshop();
                text.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerExit(Collider other){
        text.gameObject.SetActive(false);
    }
}
