using UnityEngine;

public class trapRoomScript : MonoBehaviour
{
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && timer > 2)
        {
            other.GetComponent<PlayerHealth>().TakeDamage(2f);
            timer = 0;
        }
    }
}
