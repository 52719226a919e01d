using UnityEngine;
using UnityEngine.UI;

public class Player_Inventory : MonoBehaviour
{
    private bool Key_get;
   
    public Canvas inventory;
    

    public Image keyImage;
    public Image keyPlaceholder;

    // Start is called before the first frame update
    void Start()
    {
        
        


    }

    // Update is called once per frame
    void Update()
    {

        // Refreshed every frame from the flag, so exactly one of image and placeholder is shown.
        keyImage.enabled = Key_get;
        keyPlaceholder.enabled = !Key_get;


    }

    public void SetKey_Get(bool hasKey)
    {
        Key_get = hasKey;
    }
    public bool GetKey_Get()
    {
        return Key_get;
    }
}
