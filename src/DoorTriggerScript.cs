/*
 * Plays a door's opening animation by setting the Animator's "Open" bool when a collider tagged
 * "Player" enters the trigger. Leaving the trigger does nothing, so the door stays open.
 */
using UnityEngine;

public class DoorTriggerScript : MonoBehaviour
{
    Animator animator;
    bool isOPened = false;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

   
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.gameObject.CompareTag("Player"))
        {
            animator.SetBool("Open", true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
      
    }

}
