using UnityEngine;
using UnityEngine.UI;

public class InventoryCollisions : MonoBehaviour
{
    public Canvas inventory;
    private bool hasKey;
    public Image keyImage;
    public Image keyPlaceholder;

    // Start is called before the first frame update
    void Start()
    {
        hasKey = false;
        keyImage.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    //key pick up
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Key"){
            keyImage.enabled = true;
            keyPlaceholder.enabled = false;
            print(hasKey);

        }
    }
}
