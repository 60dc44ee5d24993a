/*
 * Bullet that returns to the "PentagramBullet" pool and moves in a straight local-space line, the
 * same as the base motion.
 */
using UnityEngine;

public class PentagramBullet : BaseBullet
{
    protected override void ReturnToPool()
    {
        PoolManager.Instance.ReturnObject("PentagramBullet", this);
    }

    protected override void BaseUpdate()
    {
        transform.Translate(_direction * speed * Time.deltaTime);
    }
}
