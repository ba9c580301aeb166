/*
 * Implements the player's attack as one of the controller's actions. Condition allows it only when
 * vertical velocity is exactly zero, no wall is hugged, the cooldown has passed and Fire1 is held.
 * Execution then spawns a slash on the side the sprite faces. The slash's AttackHitBox is handed
 * the player's Animator, so it can clear the isAttacking flag that Execution sets.
 */
using UnityEngine;

//This class represents the Attack input from player
public class Attack : ChatracterActions
{
    private Rigidbody2D rb;
    private SpriteRenderer _spriteRenderer;
    private Transform _attackPosRight;
    private Transform _attackPosLeft;
    private Animator _animator;

    public GameObject _attackSlash;
    public string name { get; } = "attack";

    private ValueWrapper<Side> _wallHug;
    public bool _canExecute { get; set; }
    private float _cooldown;
    private float _lastAttack;

    public Attack(Rigidbody2D rigidBody, Transform attackPosRight, Transform attackPosLeft, GameObject attackSlash, ValueWrapper<Side> isHuggingWall, float cooldown, SpriteRenderer spriteRenderer)
    {
        rb = rigidBody;
        _attackPosRight = attackPosRight;
        _attackPosLeft = attackPosLeft;
        _attackSlash = attackSlash;
        _wallHug = isHuggingWall;
        _cooldown = cooldown;
        _spriteRenderer = spriteRenderer;
        _animator = spriteRenderer.GetComponent<Animator>();
    }

    public bool Condition()
    {
        bool conditions = rb.velocity.y == 0;
        conditions &= _wallHug.Value == Side.None;
        // _lastAttack starts at 0, so with a 0.5 cooldown the first attack is allowed once
        // Time.time passes 0.5; after an attack at 2.0, the next one needs Time.time above 2.5.
        conditions &= Time.time > _lastAttack + _cooldown;
        conditions &= Input.GetAxisRaw("Fire1") > 0;

        return conditions;
    }
    public void Execution()
    {
        if (_canExecute)
        {
            _animator.SetBool("isAttacking", true);
            Transform attackPos = _spriteRenderer.flipX ? _attackPosLeft : _attackPosRight;
            GameObject slash = GameObject.Instantiate(_attackSlash, attackPos.position, attackPos.rotation);
            slash.GetComponent<AttackHitBox>().Animator = _animator;
            _spriteRenderer.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            _canExecute = false;
            _lastAttack = Time.time;
        }
    }


}
