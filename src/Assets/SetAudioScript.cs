using UnityEngine;
using UnityEngine.UI;

public class SetAudioScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Writes back the stored value, or 2.5 when none exists, so later reads without a default
        // get 2.5.
        PlayerPrefs.SetFloat("MSen", PlayerPrefs.GetFloat("MSen", 2.5f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //sets sound volume and saves data
    public void SetVolume(Slider audioSlider){
        PlayerPrefs.SetFloat("Volume", audioSlider.value);
    }

    //set background music volume and saves data
    public void SetBGM(Slider bgmSlider){
        PlayerPrefs.SetFloat("BGM", bgmSlider.value);
    }

    //set mouse sensitivity and saves data
    public void SetMSen(Slider MSen){
        PlayerPrefs.SetFloat("MSen", MSen.value);
        PlayerPrefs.Save();
    }

    //sets main game volume from saved data
    public void SetMain(AudioSource main){
        // Without a default this reads 0 when Volume was never saved, which silences the source.
        main.volume = PlayerPrefs.GetFloat("Volume");
    }
}
