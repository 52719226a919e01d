using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CreditScrollScript : MonoBehaviour
{
    public Image credits;
    public Canvas creditsCanvas;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // While the canvas is shown, the image rises 0.5 world units every rendered frame. Once
        // the canvas is hidden, it snaps back to its anchor, so the credits start over the next
        // time.
        if (creditsCanvas.isActiveAndEnabled)
        {
            RectTransform creditPosition = credits.GetComponent<RectTransform>();
            creditPosition.position = creditPosition.position + new Vector3 (0f,0.5f,0f);
        }
        else
        {
            credits.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (0f, 0f, 0f);
        }
    }    
}
