using UnityEngine;

public class Attackable : MonoBehaviour
{
    public void isAttacked()
    {
        Destroy(gameObject);
    }
    private void OnDestroy()
    {
        // Spawns the pouf effect on any destruction but a scene unload.
        if (gameObject.scene.isLoaded)
        {
            Instantiate(Resources.Load("pouf"), transform.position, transform.rotation);
        }
    }
}
