/*
 * Second jump state: falling faster than 1.5 downward, or a vertical speed of exactly zero, sets
 * jumpPart3. Leaving the state clears jumpPart2, so that flag is no longer set when the next jump
 * begins.
 */
using UnityEngine;

public class StatePlayerJump2 : StateMachineBehaviour
{
    private Rigidbody2D _rigidbody2D;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        _rigidbody2D = animator.GetComponent<Rigidbody2D>();
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (_rigidbody2D.velocity.y< -1.5 || _rigidbody2D.velocity.y == 0.0f)
        {
            animator.SetBool("jumpPart3", true);
        }
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("jumpPart2", false);
    }
}
