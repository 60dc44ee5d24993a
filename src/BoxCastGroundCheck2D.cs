/*
 * Each frame while isEnable is set, casts a thin box just under the collider's bottom edge against
 * groundLayer and writes the result into the character's isGround and isJump flags. While the
 * character is flagged as jumping and still rising faster than 0.5, isGround is forced false so
 * the cast cannot end the jump on take-off. OnDrawGizmos draws the same box for debugging.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class BoxCastGroundCheck2D : MonoBehaviour
{
    [HideInInspector]private BaseCharacterScript _baseCharacterScript;
    public BoxCastGroundCheckEnum SomeEnum;

    [SerializeField] private LayerMask groundLayer;
    [SerializeField] private float groundCheckDistance = 0.1f;
    [SerializeField] private Color debugColor = new Color(1, 0, 0, 0.3f);

    public bool isEnable = true;
    private BoxCollider2D col;
    private bool isGrounded;

    public bool IsGrounded => isGrounded;
    
    protected Rigidbody2D _rigidbody2D;
    
    private void Awake()
    {
        col = GetComponent<BoxCollider2D>();
        _baseCharacterScript = GetComponent<BaseCharacterScript>();
       _rigidbody2D = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        if (isEnable) CheckGrounded();
    }

    private void CheckGrounded()
    {
        // 计算检测盒参数
        Vector2 boxSize = new Vector2(col.size.x, 0.1f);
        Vector2 boxPos = (Vector2)transform.position + col.offset;
        // The box center sits half the collider height plus half the check distance below the
        // collider center; with size.y 2 and distance 0.1 it lands 1.05 below.
        boxPos.y -= col.size.y / 2 + groundCheckDistance / 2;

        // 执行检测
        RaycastHit2D hit = Physics2D.BoxCast(
            boxPos,
            boxSize,
            0f,
            Vector2.down,
            groundCheckDistance,
            groundLayer
        );

        // 更新状态
        isGrounded = hit.collider != null;
        // While rising with isJump set, the method returns early, so isJump stays set until a
        // grounded frame.
        if (_baseCharacterScript.isJump && _rigidbody2D.velocity.y > 0.5f)
        {
            _baseCharacterScript.isGround = false;
            return;
        }
        _baseCharacterScript.isGround = isGrounded;

        // isJump is cleared only here, on a frame that reports ground.
        if (_baseCharacterScript.isGround) _baseCharacterScript.isJump = false;
    }

    private void OnDrawGizmos()
    {
        if (col != null)
        {
            Gizmos.color = debugColor;
            Vector2 boxSize = new Vector2(col.size.x, 0.1f);
            Vector2 boxPos = (Vector2)transform.position + col.offset;
            boxPos.y -= col.size.y / 2 + groundCheckDistance / 2;

            Gizmos.DrawCube(boxPos, boxSize);
        }
    }
}
