using UnityEngine;

public class KeyRoomScript : MonoBehaviour
{
    public GameObject[] doors;
    GameObject[] bodies;

    void Start()
    {
        
    }

    void Update()
    {
        // Rechecked every frame. The doors stay inactive while any Body-tagged object exists and
        // turn on once all are gone.
        bodies = GameObject.FindGameObjectsWithTag("Body");//define all the gameObjects with tag body
        if(bodies.Length > 0)
        {
            ReadyToGo(false);
        }
        else
        {
            ReadyToGo(true);
        }
    }

    void ReadyToGo(bool ready)//Set active game object control by KeyRoomScript script
    {
        for (int i = 0; i < doors.Length; i++)
        {
            doors[i].SetActive(ready);
        }
    }
}
