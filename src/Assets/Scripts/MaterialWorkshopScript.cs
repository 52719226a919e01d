using UnityEngine;
using UnityEngine.UI;

public class MaterialWorkshopScript : MonoBehaviour
{
    enum Operations { increaseClip, decreaseClip, increaseReload, decreaseReload, increaseFire, decreaseFire};
    public Text materials;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseOver(Operations operation)
    {
    }
}
