using UnityEngine;

public class StateIdle : StateMachineBehaviour
{

    private Rigidbody2D _rigidbody2D;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The body is looked up on each entry into the state, and the update assumes the
        // animator's object has one.
        _rigidbody2D = animator.GetComponent<Rigidbody2D>();
    }


    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Only falls faster than 1.5 units per second downward switch to the falling pose, so
        // small dips stay idle.
        if (_rigidbody2D.velocity.y < -1.5)
        {
            animator.SetBool("jumpPart3", true);
            animator.SetBool("hasLanded", false);
        }
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
    }
}
