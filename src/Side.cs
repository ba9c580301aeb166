/*
 * Names a horizontal side; None comes first, so it is the default value.
 */
using UnityEngine;


public enum Side
{
    None,
    Left,
    Right,
}
