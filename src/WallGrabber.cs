/*
 * Watches triggers for colliders tagged Wall and, on entry or exit, calls the player's Grab or
 * UnGrab with this object's side flag while setting the animator's isGrabWall to match.
 */
using UnityEngine;

public class WallGrabber : MonoBehaviour
{

    [SerializeField]
    private ChatracterController player;

    /// <summary>
    /// Passed unchanged to both Grab and UnGrab, so both calls name the same side.
    /// </summary>
    [SerializeField]
    private bool isLeft;

    [SerializeField]
    private Animator _animator;
    private void OnTriggerEnter2D(Collider2D hitInfo)
    {

        if(hitInfo.gameObject.CompareTag("Wall")){
            player.Grab(isLeft);
            _animator.SetBool("isGrabWall", true);
        }
    }

    private void OnTriggerExit2D(Collider2D hitInfo)
    {

        if(hitInfo.gameObject.CompareTag("Wall")){
            player.UnGrab(isLeft);
            _animator.SetBool("isGrabWall", false);
        }
    }
}
