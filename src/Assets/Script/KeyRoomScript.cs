using UnityEngine;

public class KeyRoomScript : MonoBehaviour
{
    public GameObject[] doors;
    GameObject[] b;

    void Start()
    {
        
    }

    void Update()
    {
        b = GameObject.FindGameObjectsWithTag("Body");//define all the gameObjects with tag body
        if(b.Length > 0)
        {
            ReadyToGo(false);
        }
        else
        {
            ReadyToGo(true);
        }
    }

    void ReadyToGo(bool b)//Set active game object control by KeyRoomScript script
    {
        for (int i = 0; i < doors.Length; i++)
        {
            doors[i].SetActive(b);
        }
    }
}
