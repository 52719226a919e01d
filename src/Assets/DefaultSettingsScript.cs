using UnityEngine;
using UnityEngine.UI;

public class DefaultSettingsScript : MonoBehaviour
{
    public Slider audioSlider;
    public Slider bgmSlider;
    public Slider MSen;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //reset sound and mouse sensitivity values
    public void DefaultSettings(){
        PlayerPrefs.SetFloat("Volume", 0.75f);
        audioSlider.value = PlayerPrefs.GetFloat("Volume");
        PlayerPrefs.SetFloat("BGM", 0.75f);
        bgmSlider.value = PlayerPrefs.GetFloat("BGM");
        PlayerPrefs.SetFloat("MSen", 2.5f);
        MSen.value = PlayerPrefs.GetFloat("MSen");
    }
}
