using UnityEngine;

public class Tortue : MonoBehaviour
{

    public GameObject droplet;

    public Transform mouth;

    private float _lastAttack;

    private float _cooldown = 5f;
    // Start is called before the first frame update
    void Start()
    {
        // Starting 4.1s in the past with a 5s cooldown makes the first droplet fire about 0.9s
        // after spawn, then every 5s.
        _lastAttack = Time.time - 4.1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > _lastAttack + _cooldown)
        {
            Shoot();  
            // Resetting from the current time, not adding the cooldown, means a slow frame delays
            // every later shot.
            _lastAttack = Time.time; 
        }
    }

    public void Shoot(){
        Instantiate(droplet, mouth.position, mouth.rotation);
    }
}
