/*
 * Keeps the camera trailing a target in LateUpdate, easing its yaw and height toward the target's
 * while holding a fixed horizontal distance, then aiming at it.
 */
using UnityEngine;

public class SmoothFollowCameraScript : MonoBehaviour
{
   public Transform player;
   public float distance = 10f;
   public float height = 5f;
   public float heightDampening = 2f;
   public float rotationDampening = 3f;

   // Start is called before the first frame update
   void Start(){
      
   }

   // Update is called once per frame
   void Update(){
      
   }

   // move camera 
   [AddComponentMenu("Camera-Control/SMooth Follow")]
   void LateUpdate () {
        if (!player)
            return;
        
        float wantedRotationAngle = player.eulerAngles.y;
        float wantedHeight = player.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Dampening times deltaTime is the share of the gap closed per frame; at 3 and 0.02
        // seconds that is 6 percent.
        currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDampening * Time.deltaTime);
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDampening * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler (0f, currentRotationAngle, 0f);

        transform.position = player.position;
        transform.position -= currentRotation * Vector3.forward * distance;
        // Height is overwritten after the offset so only the eased value sets the vertical
        // position.
        transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

        transform.LookAt (player);
    }
}
