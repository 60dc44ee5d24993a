/*
 * Chooses the shoe animator state each frame. Move plays when isMove is set and vertical velocity
 * is exactly zero. Jump plays when isMove is set or the body is rising, with any nonzero vertical
 * velocity. Idle plays when the character is hurt or dead, or neither moving nor rising.
 */
using UnityEngine;

public class ShoesFireAnimator : MonoBehaviour
{
    [SerializeField]private MoveMode moveMode;
    [SerializeField]private Animator animator;
    [SerializeField]private BaseCharacterScript baseCharacterScript;
    [SerializeField] private Rigidbody2D _rigidbody2d;

    void Update()
    {
        if (!baseCharacterScript.isHurt)
        {
            if (moveMode.isMove ||  _rigidbody2d.velocity.y > 0)
            {
                if (!baseCharacterScript.isDead)
                {
                    // Falling while isMove is set still counts as nonzero vertical velocity and
                    // plays Jump.
                    if (_rigidbody2d.velocity.y == 0)
                    {
                        animator.Play("Move");
                    }
                    else
                    {
                        animator.Play("Jump");
                    }
                }
                else
                {
                    animator.Play("Idle");
                }

            }
            else
            {
                animator.Play("Idle");
            }
        }
        else
        {
            animator.Play("Idle");
        }
        
        

    }
}
