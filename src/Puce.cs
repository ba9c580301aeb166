/*
 * Holds one action and the player object for a pickup that ChatracterController spawns and later
 * reads back on contact. Setting Action stores the action and shows a flag sprite chosen by the
 * action's name. Speed exposes the serialized speed that StateFlee reads.
 */
using UnityEngine;

public class Puce : MonoBehaviour
{
    //This class is used to make a puce to pass a selected action to another character
    [SerializeField]
    private float _speed;
    private ChatracterActions _action;
    private GameObject _player;
    private Animator _animator;
    public Sprite attackSprite;
    public Sprite rightSprite;
    public Sprite leftSprite;
    public Sprite jumpSprite;
    public SpriteRenderer flag;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void FixedUpdate()
    {

    }

    public ChatracterActions Action
    {
        get { return _action; }
        set 
        {
            _action = value;
            // The cases match the names the action classes return: jump, attack, right and left.
            // Any other name, such as down, is logged, and the flag keeps its previous sprite.
            switch (_action.name)
            {
                case "jump":
                    flag.sprite = jumpSprite;
                    break;
                case "attack":
                    flag.sprite = attackSprite;
                    break;
                case "right":
                    flag.sprite = rightSprite;
                    break;
                case "left":
                    flag.sprite = leftSprite;
                    break;
                default:
                    Debug.Log("Action flag not implemented for action " + _action.name);
                    break;
            }
        }
    }
    public GameObject Player
    {
        get { return _player; }
        set { _player = value; }
    }

    public float Speed { get { return _speed; } }
}
