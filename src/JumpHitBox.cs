/*
 * Calls Attacked on any Baddy-tagged object this trigger touches that carries a Jumpable
 * component.
 */
using UnityEngine;

public class JumpHitBox : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Baddy"))
        {
            Jumpable script = other.gameObject.GetComponent<Jumpable>();
            if (script != null)
            {
                script.Attacked();
            }
        }
    }
}
