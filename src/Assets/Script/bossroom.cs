using UnityEngine;

public class bossroom : MonoBehaviour //Control the descend of all the pillars
{
    private float timer;
    public GameObject pillars;
    public GameObject door;
    public GameObject teleport;
    float speed = 50;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += new Vector3(Mathf.Sin(Time.time * speed) / 20f, 0, 0);
        timer += Time.deltaTime;
        if (timer > 2f)
        {
            pillars.transform.position -= new Vector3(0f, 0.1f, 0f);
        }
        if (timer > 5.3f)
        {
            door.transform.position += new Vector3(0f, 0.1f, 0f);
        }
        if (timer > 8f)
        {
            door.transform.position -= new Vector3(0f, 0.1f, 0f);
            teleport.SetActive(true);

        }
    }
}
