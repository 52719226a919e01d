using UnityEngine;
using UnityEngine.UI;

public class BossHealth : MonoBehaviour
{
    public Slider healthSlider;

    float health;

    void Start()
    {
        health = healthSlider.maxValue;
        healthSlider.value = health;
    }

    //lower health and show it on the boss bar
    public void TakeDamage(int damage)
    {
        health -= damage;
        healthSlider.value = health;
    }
}
