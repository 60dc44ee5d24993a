/*
 * Plain hit data that bullets and defeat handlers read to decide which side a hit affects and
 * whether it applies.
 */
using UnityEngine;

public class BaseAttackArea : MonoBehaviour
{

    public AttackAreaMode attackAreaMode;
    public bool isBreakInvincible;
    public int damage = 10;
    public bool isOnGroundTrigger;

}
