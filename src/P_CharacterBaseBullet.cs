/*
 * BaseBullet variant that returns itself to the "CharacterBaseBullet" pool instead of "Bullet".
 */
using UnityEngine;

public class P_CharacterBaseBullet : BaseBullet
{
    protected override void ReturnToPool()
    {
        PoolManager.Instance.ReturnObject("CharacterBaseBullet", this);
    }
}
