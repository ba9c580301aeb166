/*
 * Attacked destroys the whole GameObject this component is on.
 */
using UnityEngine;

public class Jumpable : MonoBehaviour
{
    public void Attacked()
    {
        Destroy(gameObject);
    }

}
