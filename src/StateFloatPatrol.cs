/*
 * An Animator state that floats its owner up and down around its height on entry, starting along
 * its up axis at 1 unit per second. It reverses at 5 units above or below that height, or when a
 * 1.2-unit ray ahead hits the CheckGround layer.
 */
using UnityEngine;
using UnityEngine.Events;

public class StateFloatPatrol : StateMachineBehaviour
{
    private GameObject _owner;
    private float _speed = 1f;
    private float _maxDistance = 5f;
    private Vector3 _forward;
    private Vector2 _initialPosition;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        _owner = animator.gameObject;
        _initialPosition = _owner.transform.position;
        _forward = _owner.transform.up;
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        //Check if fish is at max up/down distance
        if (_owner.transform.position.y >= (_initialPosition.y + _maxDistance) || _owner.transform.position.y <= (_initialPosition.y - _maxDistance))
        {
            // Entered at y = 2, the owner turns once y reaches 7 or drops to -3; the else allows
            // at most one reversal per update.
            _forward *= -1;
        }

        //Check if fish is in a wall
        else if (Physics2D.Raycast(_owner.transform.position, _forward, 1.2f, LayerMask.GetMask("CheckGround")))
        {
            _forward *= -1;
        }

        _owner.transform.Translate(_forward * _speed * Time.deltaTime);
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

}
