using UnityEngine;
using UnityEngine.UI;

public class PlayerHudScript : MonoBehaviour
{
    public Slider healthSlider;
    public Slider staminaSlider;
    public Text ammoText;
    public float staminas;

    //set health bar
    public void setHealthSlider(float health){
        healthSlider.value = health;
    }
	
	//get full health bar value
	public float GetHealthSlider() 
	{
    	return healthSlider.maxValue;
  	}

    //set stamina bar
    public void setStaminaSlider(float stamina){
        staminaSlider.value = stamina;
        staminas = stamina;
    }

    //get full stamina bar value
    public float GetStaminaSlider() 
	{
    	return staminaSlider.maxValue;
  	}

}
