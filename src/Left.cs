/*
 * Pushes the player left with a constant force while the Horizontal axis is negative, and turns
 * the sprite to face left. The 300 initializer is replaced by the force the constructor receives.
 */
using UnityEngine;

//This class represents the Left input from player
public class Left : ChatracterActions
{
    private Rigidbody2D _rigidbody2D;
    private float _force = 300;

    public bool _canExecute { get; set; }
    public string name { get; } = "left";

    private ChatracterController _chatracter;
    private ValueWrapper<Side> _wallhugg;

    public Left(Rigidbody2D rigidbody2D, float force, ValueWrapper<Side> isHuggingWall)
    {
        _rigidbody2D = rigidbody2D;
        _force = force;
        _canExecute = false;
        _wallhugg = isHuggingWall;
        _chatracter = _rigidbody2D.GetComponent<ChatracterController>();
    }

    public bool Condition()
    {
        // Only a left wall blocks this, so from a right wall the player can still move left, away
        // from it.
        bool condition = _wallhugg.Value != Side.Left;
        condition &= Input.GetAxisRaw("Horizontal") < 0;

        return condition;

    }
    public void Execution()
    {
        if (_canExecute)
        {
            _chatracter.setRunAnimation(false);
            _rigidbody2D.AddForce(new Vector2(-_force, 0));
            _canExecute = false;
        }
    }
}
