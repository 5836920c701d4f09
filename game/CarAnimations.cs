/*
 * Drives the car door through Animator triggers, finding the Animator in child objects on first
 * use and caching it. Offline, Start opens the door. When connected, Start returns early and the
 * door is closed once Photon instantiates the object.
 */
using UnityEngine;

public class CarAnimations : MonoBehaviour
{
    private Animator animator = null;
    private bool shouldStartOnAwake = true;

    private void Start()
    {
        //only applicable for offline mode, in online mode, door closes on spawn only
        if (PhotonNetwork.connected)
            return;

        if (animator == null)
        {
            animator = this.GetComponentInChildren<Animator>();
        }

        // This flag is private and set true at declaration, so an offline Start fires openDoor
        // whenever an Animator exists.
        if (shouldStartOnAwake)
        {
            this.StartAnimation();
        }
    }

    void OnPhotonInstantiate(PhotonMessageInfo info)
    {
        if (animator == null)
        {
            animator = this.GetComponentInChildren<Animator>();
        }

        // A missing Animator is skipped instead of throwing.
        if(animator)
            animator.SetTrigger("closeDoor");
    }

    public void StartAnimation()
    {
        if (animator == null)
        {	
            animator = this.GetComponentInChildren<Animator>();
        }
		
		if(animator)
        animator.SetTrigger("openDoor");
    }

    public void EndAnimation()
    {
        if (animator == null)
        {
            animator = this.GetComponentInChildren<Animator>();
        }
        
		if(animator)
        animator.SetTrigger("closeDoor");
    }
}
