/*
 * Gives its owner a PolygonCollider2D only while this Animator state runs. Each update destroys
 * the current collider and adds a new one. Because Destroy is deferred to the end of the frame,
 * the old and new colliders briefly coexist.
 */
using UnityEngine;

public class TridentState : StateMachineBehaviour
{
    private GameObject _owner;
    private PolygonCollider2D _polygonCollider2D;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        _owner = animator.gameObject;
        _polygonCollider2D = _owner.AddComponent<PolygonCollider2D>();
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Destroy(_polygonCollider2D);
        _polygonCollider2D = _owner.AddComponent<PolygonCollider2D>();
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Destroy(_polygonCollider2D);
    }

}
