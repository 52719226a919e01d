using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public int health;

    //lower health, at 0 the enemy dies and the player gains exp
    public void TakeDamage(int damage)
    {
        if (health <= 0)
        {
            return;
        }

        health -= damage;

        if (health <= 0)
        {
            Destroy(gameObject);
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().AddExp();
        }
    }
}
