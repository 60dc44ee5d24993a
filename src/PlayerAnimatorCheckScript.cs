/*
 * Each frame picks one state name from the character's flags and velocity and plays it on both
 * animators. It also shows spriteRenderer[1] while attacking and spriteRenderer[0] otherwise.
 * Death outranks hurt, and hurt outranks movement; a dead character still in the air plays Hurt,
 * then Defeat once grounded. Otherwise a grounded body that is not rising plays Idle at zero
 * horizontal speed or Run, and anything else plays Jump.
 */
using UnityEngine;

public class PlayerAnimatorCheckScript : MonoBehaviour
{
    [SerializeField] private Animator[] animator;
    private BaseCharacterScript _baseCharacterScript;
    private Rigidbody2D _baseRigidbody;
    [SerializeField]private SpriteRenderer[] spriteRenderer;
    
    void Start()
    {
        _baseCharacterScript = GetComponent<BaseCharacterScript>();
        _baseRigidbody = GetComponent<Rigidbody2D>();
    }
    
    
    void Update()
    {
        // Both arrays are indexed at 0 and 1, so each needs at least two entries.
        if (_baseCharacterScript.isAttacking)
        {
            spriteRenderer[0].enabled = false;
            spriteRenderer[1].enabled = true;
        }
        else
        {
            spriteRenderer[1].enabled = false;
            spriteRenderer[0].enabled = true;
        }
        
        
        
        if (_baseCharacterScript.isDead)
        {
            if (!_baseCharacterScript.isGround)
            {
                animator[0].Play("Hurt");
                animator[1].Play("Hurt");
            }
            else
            {
                animator[0].Play("Defeat");
                animator[1].Play("Defeat");
            }
        }
        else if(_baseCharacterScript.isHurt)
        {
            animator[0].Play("Hurt");
            animator[1].Play("Hurt");
        }
        else if (!_baseCharacterScript.isHurt)
        {
            // A grounded body with upward velocity still gets Jump, so take-off frames do not
            // flash Idle or Run.
            if(_baseCharacterScript.isGround && _baseRigidbody.velocity.y <= 0)
            {
                if (_baseRigidbody.velocity.x == 0)
                {
                    animator[0].Play("Idle");
                    animator[1].Play("Idle");
                }
                else
                {
                    animator[0].Play("Run");
                    animator[1].Play("Run");
                }
            }
            else
            {
                animator[0].Play("Jump");
                animator[1].Play("Jump");
            }
        }
    }
}
