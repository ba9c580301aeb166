/*
 * First jump animation state: while it runs, vertical speed dropping below 1.5 sets jumpPart2 so
 * the Animator can move on to the second part.
 */
using UnityEngine;

//This state is the part 1 of the jump
public class StatePlayerJump : StateMachineBehaviour
{
    private Rigidbody2D _rigidbody2D;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        _rigidbody2D = animator.GetComponent<Rigidbody2D>();
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (_rigidbody2D.velocity.y < 1.5)
        {
            animator.SetBool("jumpPart2", true);
        }
    }
    
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
