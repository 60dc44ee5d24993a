/*
 * Bullet for the "BiggerBullet" pool that resets its scale to 0.2 when returned, undoing the
 * growth added when it was fired.
 */
using UnityEngine;

public class BiggerBullet : BaseBullet
{
    protected override void BaseUpdate()
    {
        base.BaseUpdate();
    }

    protected override void ReturnToPool()
    {
        PoolManager.Instance.ReturnObject("BiggerBullet", this);
        transform.localScale = new Vector3(0.2f,0.2f,0.2f);
    }
}
