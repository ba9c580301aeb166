using UnityEngine;

public class Attackable : MonoBehaviour
{
    public void isAttacked()
    {
        Destroy(gameObject);
    }
    private void OnDestroy()
    {
        // Spawns the pouf effect on any destruction, including scene unloads.
        Instantiate(Resources.Load("pouf"), transform.position, transform.rotation);
    }
}
