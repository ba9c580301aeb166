using UnityEngine;

public class Droplet : MonoBehaviour
{
    private float length = 5f;
    private float duration;
    /// <summary>
    /// Lives length seconds, then destroys itself; with 5 and 2 it travels about 10 units.
    /// </summary>
    private float speed = 2f;

    // Start is called before the first frame update
    void Start()
    {
        // Speed is fixed and positive, so the droplet always moves to the right.
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(speed, 0);
    }

    // Update is called once per frame
    void Update()
    {
        duration += Time.deltaTime;
        if (duration > length)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Only objects carrying a ChatracterController take damage; the droplet passes through
        // anything else.
        ChatracterController script = other.GetComponent<ChatracterController>();
        if (script != null)
        {
            script.takeDamage();
            Destroy(gameObject);
        }
    }
}
