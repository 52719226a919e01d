using UnityEngine;

/// <summary>
/// Each frame, turns this object to face the object tagged Player1, which Start looks up once.
/// </summary>
public class RotateToPlayer : MonoBehaviour
{
    private Transform player;
    private Vector3 playerDirection;
    private float speed;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player1").transform;
    }


    // Update is called once per frame
    void Update()
    {
        transform.LookAt(player);
    }
}
