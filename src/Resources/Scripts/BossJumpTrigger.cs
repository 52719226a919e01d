/*
 * Holds Jump true while a Boss-tagged collider is inside this trigger, and false once it leaves.
 */
using UnityEngine;

public class BossJumpTrigger : MonoBehaviour
{
    public bool Jump;

    void OnTriggerEnter(Collider other){
        if (other.gameObject.tag == "Boss"){
            Jump = true;
        }
    }
    void OnTriggerExit(Collider other){
        if (other.gameObject.tag == "Boss"){
            Jump = false;
        }
    }
}
