/*
 * Lives for length seconds after Attack spawns it and destroys any Attackable it touches; when its
 * time runs out it clears isAttacking on the Animator it was handed and destroys itself.
 */
using UnityEngine;

public class AttackHitBox : MonoBehaviour
{
    public float length;
    private float duration;
    private Animator _animator;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        duration += Time.deltaTime;
        if (duration > length)
        {
            _animator.SetBool("isAttacking", false);
            Destroy(gameObject);
        }
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        Attackable script = other.GetComponent<Attackable>();
        if (script != null) 
        { 
            script.isAttacked(); 
        }
    }

    public Animator Animator
    {
        get { return _animator; }
        set { _animator = value; }
    }
}
