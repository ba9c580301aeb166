/*
 * Moves an owner back and forth along a surface without walking off its edge. Reasoning casts a
 * 2-unit ray down and ahead against the CheckGround layer; when the ray hits nothing, it reverses
 * the heading and stops the body. Execution pushes along the heading and caps speed at _speed.
 */
using UnityEngine;

public class FleeState
{
    private GameObject _owner;
    private float _speed;
    private Vector3 _forward;

    public FleeState(GameObject owner, float speed, Vector3 forward)
    {
        _owner = owner;
        _speed = speed;
        _forward = forward;
    }

    public void OnEnterState()
    {
    }

    public void OnExitState()
    {
    }

    public void Reasoning()
    {
        Debug.DrawRay(_owner.transform.position, _forward - _owner.transform.up, Color.red);
        RaycastHit2D hit = Physics2D.Raycast(_owner.transform.position, _forward - _owner.transform.up, 2.0f, LayerMask.GetMask("CheckGround"));

        if (!(hit && hit.collider))
        {
            _forward *= -1;
            _owner.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
    }

    public void Execution()
    {
        Rigidbody2D rb = _owner.GetComponent<Rigidbody2D>();
        rb.AddForce(_forward * _speed * Time.fixedDeltaTime); 
        rb.velocity = Vector2.ClampMagnitude(rb.velocity, _speed);
        Debug.Log(rb.velocity);
    }
}
