using UnityEngine;

/// <summary>
/// A key pickup collected by the object tagged "Player1".
/// </summary>
public class Key_control2 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player1")
        {
            GetComponent<AudioSource>().Play();
            other.gameObject.GetComponent<Player_Inventory>().SetKey_Get(true);
            // Destruction is delayed 0.5s so the pickup sound can play before its AudioSource is
            // removed.
            Destroy(gameObject, 0.5f);
        }
    }
}
