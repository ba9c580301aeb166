/*
 * A down action whose Condition is true only when vertical velocity is exactly zero and the
 * Vertical axis is below zero.
 */
using UnityEngine;

public class Down : ChatracterActions
{
    private Rigidbody2D rb;
    public string name { get; } = "down";

    public bool _canExecute { get; set; }

    public Down(Rigidbody2D rigidBody, ValueWrapper<Side> isHuggingWall)
    {
        rb = rigidBody;
    }

    public bool Condition()
    {
        bool conditions = rb.velocity.y == 0;
        conditions &= Input.GetAxisRaw("Vertical") < 0;

        return conditions;
    }
    public void Execution()
    {
        if (_canExecute)
        {
        }
    }
}
