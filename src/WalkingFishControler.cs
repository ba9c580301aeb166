using UnityEngine;

/// <summary>
/// Class name differs from the file name, so Unity cannot attach it as a component.
/// </summary>
public class WalkingFishControler : MonoBehaviour
{
    [SerializeField]
    private float _speed;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
