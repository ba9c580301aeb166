/*
 * Drives the player through a list of action objects that share its Rigidbody2D and one wall-side
 * wrapper. FixedUpdate asks each action's Condition and latches its _canExecute flag, and Update
 * then runs every Execution, which acts once and clears the flag. A hit removes a random action,
 * drops it into the level as a Puce and lowers HP, while touching a Puce appends its action and
 * raises HP. Grab and UnGrab set the shared wall side, and FixedUpdate also shapes gravity, caps
 * horizontal speed and blinks the sprite after a hit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; 

public class ChatracterController : MonoBehaviour
{
    //Constants
    [SerializeField]
    private float _horizontalForce = 20;
    [SerializeField]
    private float _maxHorizontalSpeed = 5;
    [SerializeField]
    private float _jumpSpeed = 150;
    [SerializeField]
    private float attackCooldown = 0.5f;
    [SerializeField]
    private float _invulDuration = 1f;
    public float fallMultiplier = 4;
    public float lowJumpGravMult = 3f;

    //Componeents
    [SerializeField]
    private Rigidbody2D _rigidbody2D;
    [SerializeField]
    private GameObject _puce;


    //Atributes
    [SerializeField]
    private int _maxHP;
    [SerializeField]
    private int _currentHp;
    [SerializeField]
    private Transform attackPosR;
    [SerializeField]
    private Transform attackPosL;
    [SerializeField]
    private GameObject attackSlash;
    

    //List of actions
    private List<ChatracterActions> _actions = new List<ChatracterActions>();
    /// <summary>
    /// One wrapper is handed to Jump, Left, Right and Attack, so a change made by Grab or UnGrab is
    /// seen by all of them at once.
    /// </summary>
    private ValueWrapper<Side> _HuggingWall = new ValueWrapper<Side>(Side.None);

    //Graphics elements
    private bool _isRightremoved;
    private bool _isLeftRemoved;
    private Animator _animator;
    private SpriteRenderer _spriteRenderer;
    [SerializeField]
    private GameObject _hpList;
    /// <summary>
    /// Heart image i is shown while _currentHp is above i: a hit from 3 to 2 hides image 2, and a
    /// pickup at 2 shows image 2 again before HP becomes 3.
    /// </summary>
    private List<Image> _hpImageList = new List<Image>();
    private bool _isInvulnerable;
    private float _invulTimer;
    private float _spriteTimer;

    // Start is called before the first frame update
    void Start()
    {
        _currentHp = _maxHP;
        _animator = GetComponent<Animator>();
        _spriteRenderer = GetComponent<SpriteRenderer>();

        _actions.Add(new Jump(_rigidbody2D, _jumpSpeed, _HuggingWall));
        _actions.Add(new Left(_rigidbody2D, _horizontalForce, _HuggingWall));
        _actions.Add(new Right(_rigidbody2D, _horizontalForce, _HuggingWall));
        _actions.Add(new Attack(_rigidbody2D, attackPosR, attackPosL, attackSlash, _HuggingWall, attackCooldown, _spriteRenderer));

        foreach(var item in _hpList.GetComponentsInChildren<Image>()){
            _hpImageList.Add(item);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // An action latched over several physics steps still runs once, because its Execution
        // clears the flag; an action with no latch does nothing here.
        foreach (var action in _actions)
        {
            action.Execution();
        }
    }
    private void FixedUpdate()
    {
        // Reaching zero HP reloads the active scene, which restarts the level; the rest of this
        // step still runs.
        if(_currentHp == 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        foreach (var action in _actions)
        {
            // This loop only sets flags; each flag is cleared by its action's own Execution, so a
            // pending action survives until the next Update.
            if (action.Condition()) {
                action._canExecute = true;
            }
        }

        // With no horizontal input and no wall hold, horizontal speed is zeroed at once, so the
        // character stops instead of sliding.
        if(Input.GetAxisRaw("Horizontal") == 0 && _HuggingWall.Value == Side.None){
            _animator.SetBool("isRunning", false);
            _rigidbody2D.velocity = new Vector2(0,_rigidbody2D.velocity.y);
        }

        //Limit velocity at a maxHorizontalSpeed
        _rigidbody2D.velocity = new Vector2(System.Math.Max(System.Math.Min(_rigidbody2D.velocity.x,_maxHorizontalSpeed), -_maxHorizontalSpeed), _rigidbody2D.velocity.y);

        //In fall considered a normal gravity, the character will have a greater gravity for a smoother jump
        if (_rigidbody2D.velocity.y < 0.001f)
        {
            _rigidbody2D.velocity +=
                Vector2.up * Physics2D.gravity.y * (fallMultiplier - 1) * Time.deltaTime;
        }
        //When player releases the input , it cuts the jump at the moment and makes the jump shorter
        if (_rigidbody2D.velocity.y > 0.001f && Input.GetAxisRaw("Vertical") <= 0)
        {
            // With lowJumpGravMult 3, a rising body with no up input gets two extra times gravity,
            // so releasing the key early shortens the jump.
            _rigidbody2D.velocity += Vector2.up * Physics2D.gravity.y * (lowJumpGravMult - 1) * Time.deltaTime;
        }

        // The sprite toggles each time more than 0.1 s has built up; after _invulDuration (1 s by
        // default) the window ends, both timers reset and the sprite is forced visible.
        if (_isInvulnerable)
        {
            _invulTimer += Time.fixedDeltaTime;

            _spriteTimer += Time.fixedDeltaTime;
            if(_spriteTimer > 0.1)
            {
                _spriteRenderer.enabled = !_spriteRenderer.enabled;
                _spriteTimer = 0;
            }
            if (_invulTimer >= _invulDuration)
            {
                _isInvulnerable = false;
                _invulTimer = 0;
                _spriteRenderer.enabled = true;
                _spriteTimer = 0;
            }
        }

    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.CompareTag("Baddy")){
            takeDamage();
        }
        if(other.gameObject.CompareTag("Puce"))
        {
            Puce script = other.gameObject.GetComponent<Puce>();
            // The Puce's stored action is appended, and a returning Left or Right clears its
            // removed flag so the opposite direction can be picked again.
            _actions.Add(script.Action);
            if (script.Action.GetType() == typeof(Left))
            {
                _isLeftRemoved = false;
            }
            else if (script.Action.GetType() == typeof(Right))
            {
                _isRightremoved = false;
            }
            Destroy(other.gameObject);
            _hpImageList[_currentHp].enabled =true;
            _currentHp++;
        }
    }
    public void takeDamage()
    {
        if (!_isInvulnerable)
        {
            int indexToRemove = pickActionToRemove();
            if (_actions[indexToRemove].GetType() == typeof(Left))
            {
                _isLeftRemoved = true;
            }
            else if (_actions[indexToRemove].GetType() == typeof(Right))
            {
                _isRightremoved = true;
            }

            // The action is handed to SpawnPuce before RemoveAt, so the Puce holds the same object
            // that leaves the list.
            SpawnPuce(_actions[indexToRemove]);
            _actions.RemoveAt(indexToRemove);

            _currentHp--;
            _hpImageList[_currentHp].enabled = false;

            _isInvulnerable = true;

            _spriteRenderer.enabled = false;
        }
    }
    /// <summary>
    /// Draws random candidates up to 20 times. A Left drawn while Right is removed, or a Right
    /// drawn while Left is removed, is dropped from the pool and another draw follows. For [Jump,
    /// Left, Attack] with Right removed, drawing 1 discards Left, and the next draw comes from
    /// indexes 0 and 2. The method returns -1 when _actions is empty, and the last drawn index if
    /// no draw was accepted.
    /// </summary>
    private int pickActionToRemove()
    {
        int index = -1;
        int indexInList = -1;
        int maxDraws = 20;
        bool found = false;
        List<int> temporaryIndexList = new List<int>();
        //Make a list of action indexes
        for (int i = 0; i < _actions.Count; i++)
        {
            temporaryIndexList.Add(i);
        }

        for (int i = 0; !found && i < maxDraws && temporaryIndexList.Count > 0; i++)
        {
            indexInList = Random.Range(0, temporaryIndexList.Count);
            index = temporaryIndexList[indexInList];

            //If left input is removed, there's no point to remove the right input and vice versa
            if (_isRightremoved && _actions[index].GetType() == typeof(Left))
            {
                temporaryIndexList.RemoveAt(indexInList);
            }
            else if (_isLeftRemoved && _actions[index].GetType() == typeof(Right))
            {
                temporaryIndexList.RemoveAt(indexInList);
            }
            else
            {
                found = true;
            }
        }

        return index;
    }

    //Called by gragger script
    public void Grab(bool grabberIsLeft)
    {
        // A wall that is already held is not grabbed again. For a left grabber the axis is
        // multiplied by -1, so Horizontal -1 gives 1 and the grab happens, while Horizontal 1 does
        // not.
        if (_HuggingWall.Value == Side.None)
        {
            // Grabs only while horizontal input toward the wall is held.
            if (Input.GetAxisRaw("Horizontal") * (grabberIsLeft ? -1 : 1)  > 0) 
            { 
                // Zeroing velocity and freezing Y pins the character on the wall. The shared side
                // then blocks movement into that wall and lets Jump push away from it.
                _HuggingWall.Value = grabberIsLeft ? Side.Left : Side.Right;
                _rigidbody2D.velocity = Vector2.zero;
                _rigidbody2D.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
            }  
        }
    }
    //Called by gragger script
    public void UnGrab(bool isLeft)
    {
        // Clears the side whatever isLeft says and keeps only the rotation freeze, so gravity acts
        // on Y again.
        _HuggingWall.Value = Side.None;
        _rigidbody2D.constraints = RigidbodyConstraints2D.FreezeRotation;
    }
    //This function is used to create a Puce, a custom object which is then passed to another character to add an action to his actions lists
    //It is enabled in ChatracterController
    private void SpawnPuce(ChatracterActions action)
    {
        // A lost Left lands 0.5 to 3 units to the right, and a lost Right the same distance to the
        // left; any other action lands within 3 units either way.
        GameObject obj = null;
        if (action.GetType() == typeof(Left))
        {
            float toShift = Random.Range(0.5f, 3f);
            obj = Instantiate(_puce, transform.position + new Vector3(toShift, 0, 0), Quaternion.identity);
        }
        else if(action.GetType() == typeof(Right))
        {
            float toShift = Random.Range(0.5f, 3f);
            obj = Instantiate(_puce, transform.position + new Vector3(-toShift, 0, 0), Quaternion.identity);
        }
        else
        {
            float toShift = Random.Range(-3f, 3f);
            obj = Instantiate(_puce, transform.position + new Vector3(toShift, 0, 0), Quaternion.identity);
        }

        Puce script = obj.GetComponent<Puce>();
        script.Action = action;
        script.Player = gameObject;
    }

    /// <summary>
    /// flipX true means facing left, which Attack uses to choose the left slash position; Left and
    /// Right call this from their Execution.
    /// </summary>
    public void setRunAnimation(bool goesRight)
    {
        _animator.SetBool("isRunning", true);
        if (goesRight)
        { 
            if (_spriteRenderer.flipX == true)
            {
                _spriteRenderer.flipX = false;
            }
         }
        else
        {
            if (_spriteRenderer.flipX == false)
            {
                _spriteRenderer.flipX = true;
            }
        }
    }
}
