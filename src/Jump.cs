/*
 * Jumps when the body has exactly zero vertical velocity and up is held, and pushes away from a
 * hugged wall. Condition also clears isJumping whenever vertical velocity is zero. Execution sets
 * the flags that the StatePlayerJump states read.
 */
using UnityEngine;

//This class represents the Jump input from player
public class Jump : ChatracterActions
{
    private Rigidbody2D _rigidbody2D;
    private float _jumpForce;
    public bool _canExecute { get; set; }
    private ValueWrapper<Side> _HuggingWall;
    private Animator _animator;
    private float horizontalForceRatio = 1f;

    public string name { get; } = "jump";

    public Jump(Rigidbody2D rigidbody2D, float jumpForce, ValueWrapper<Side> isHuggingWall)
    {
        _rigidbody2D = rigidbody2D;
        _jumpForce = jumpForce;
        _canExecute = false;
        _HuggingWall = isHuggingWall;
        _animator = rigidbody2D.GetComponent<Animator>();
    }

    public bool Condition()
    {
        bool conditions = _rigidbody2D.velocity.y == 0;
        bool jump = Input.GetAxisRaw("Vertical") > 0 & conditions;
        if (conditions) { _animator.SetBool("isJumping", false); }
        return jump;
    }
    public void Execution()
    {
        if (_canExecute)
        {
            // A wall hold froze the Y position; going back to a rotation-only freeze lets the
            // upward force move the body.
            if (_HuggingWall.Value != Side.None)
            {
                _rigidbody2D.constraints = RigidbodyConstraints2D.FreezeRotation;
            }
            _rigidbody2D.AddForce(new Vector2(0, _jumpForce));
            // On a left wall with force 150 and ratio 1, the forces are (0,150) then (150,0), so
            // the jump goes up and to the right, away from the wall.
            if(_HuggingWall.Value == Side.Left)
            {
                _rigidbody2D.AddForce(new Vector2(_jumpForce * horizontalForceRatio, 0));
            }
            if(_HuggingWall.Value == Side.Right)
            {
                _rigidbody2D.AddForce(new Vector2(_jumpForce * -1 * horizontalForceRatio, 0));
            }
            _animator.SetBool("isJumping", true);
            _animator.SetBool("hasLanded", false);
            _canExecute = false;
        }
    }

}
