/*
 * An Animator state that makes a Puce run from the GameObject named Player. On entry it fixes the
 * heading as the unnormalized vector from the player to the owner, so a Puce 3 units away is
 * pushed three times harder than one 1 unit away. Each update adds that force and caps speed at
 * the Puce's Speed.
 */
using UnityEngine;

public class StateFlee : StateMachineBehaviour
{
    private GameObject _owner;

    private float _speed;
    private Vector3 _forward;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        _owner = animator.gameObject;

        Puce puce = _owner.GetComponent<Puce>();
        GameObject player = GameObject.Find("Player");

        _speed = puce.Speed;
        _forward = _owner.transform.position - player.transform.position;
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Rigidbody2D rb = _owner.GetComponent<Rigidbody2D>();
        rb.AddForce(_forward * _speed * Time.fixedDeltaTime);
        rb.velocity = Vector2.ClampMagnitude(rb.velocity, _speed);
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
