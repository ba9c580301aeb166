using UnityEngine;

public class poufBehaviour : StateMachineBehaviour
{

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
    }


    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Layer 0 is read rather than layerIndex, so the object is removed only once the base
        // layer's current state has played through once.
        if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {

            // This destroys the whole animated object, not just the effect state.
            Destroy(animator.gameObject);
        }
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
    }
}
