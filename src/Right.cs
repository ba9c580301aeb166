/*
 * Pushes the player right with a constant force while the Horizontal axis is positive, and turns
 * the sprite to face right. The 300 initializer is replaced by the force the constructor receives.
 */
using UnityEngine;

//This class represents the Right input from player
public class Right : ChatracterActions
{
    private Rigidbody2D _rigidbody2D;
    private float _force = 300;
    public bool _canExecute { get; set; }
    public string name { get; } = "right";

    private ChatracterController _chatracter;
    private ValueWrapper<Side> _wallhugg;

    public Right(Rigidbody2D rigidbody2D, float force, ValueWrapper<Side> isHuggingWall)
    {
        _rigidbody2D = rigidbody2D;
        _force = force;
        _canExecute = false;
        _wallhugg = isHuggingWall;
        _chatracter = _rigidbody2D.GetComponent<ChatracterController>();
    }

    public bool Condition()
    {
        // Only a right wall blocks this, so from a left wall the player can still move right, away
        // from it.
        bool condition = _wallhugg.Value != Side.Right;
        condition &= Input.GetAxisRaw("Horizontal") > 0;
        return condition;

    }
    public void Execution()
    {
        if (_canExecute)
        {
            _chatracter.setRunAnimation(true);
            _rigidbody2D.AddForce(new Vector2(_force, 0));
            _canExecute = false;
        }
    }
}
