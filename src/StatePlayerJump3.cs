/*
 * Third jump state: a vertical speed of exactly zero sets hasLanded, and leaving the state clears
 * jumpPart3; Jump.Execution sets hasLanded back to false on the next jump.
 */
using UnityEngine;

public class StatePlayerJump3 : StateMachineBehaviour
{
    private Rigidbody2D _rigidbody2D;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        _rigidbody2D = animator.GetComponent<Rigidbody2D>();
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (_rigidbody2D.velocity.y == 0.0f){
            animator.SetBool("hasLanded", true);
        }
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("jumpPart3", false);
    }

}
