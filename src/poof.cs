using UnityEngine;

public class poof : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Called at the end of the animation; it removes the whole effect object.
    /// </summary>
    public void AnimationEnd() {

        Destroy(gameObject);
    }
}
