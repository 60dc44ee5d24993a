/*
 * Overrides HurtFlash to restart the Flash state on animator layer 1.
 */
using UnityEngine;

public class EnemyCharacterDefeat : BaseCharacterDefeat
{
    [SerializeField] private Animator animator;
    
    protected override void HurtFlash()
    {
        animator.Play("Flash", 1,0);
    }
}
