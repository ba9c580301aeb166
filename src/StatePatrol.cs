using System.Collections.Generic;
using UnityEngine;

//This FSM stands for the patrol state of the fish
public class StatePatrol : StateMachineBehaviour
{
    private GameObject _owner;
    private float _speed = 1f;
    /// <summary>
    /// Refilled on each entry, so every renderer is flipped once per turn.
    /// </summary>
    private List<SpriteRenderer> _spriteRenderers = new List<SpriteRenderer>();
    private Vector3 _forward;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        _owner = animator.gameObject;
        _forward = _owner.transform.right;
        _spriteRenderers.Clear();
        foreach (var item in _owner.GetComponentsInChildren<SpriteRenderer>()){
            _spriteRenderers.Add(item);
        }

    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        //Check if fish is in ground
        Debug.DrawRay(_owner.transform.position, _forward - _owner.transform.up, Color.red);
        //Check if fish is facing a wall
        Debug.DrawRay(_owner.transform.position, _forward, Color.blue);

        // Turns when there is no ground ahead and below, or a wall within 0.2 units ahead.
        if (!Physics2D.Raycast(_owner.transform.position, _forward - _owner.transform.up, 2.0f, LayerMask.GetMask("CheckGround"))
            || Physics2D.Raycast(_owner.transform.position, _forward, 0.2f, LayerMask.GetMask("CheckGround")))
        {
            _forward *= -1;
            foreach (var item in _spriteRenderers)
            {
                // Flipping all child sprites keeps the visuals facing the new direction.
                item.flipX = !item.flipX;
            }
        }

        // OnStateUpdate runs once per frame, so the step scales with that frame's deltaTime.
        _owner.transform.Translate(_forward * _speed * Time.deltaTime);
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
