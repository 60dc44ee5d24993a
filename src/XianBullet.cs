/*
 * Pooled bullet whose ReturnToPool hands it back to the PoolManager pool named XianBullet.
 */
using UnityEngine;

public class XianBullet : BaseBullet
{
    protected override void BaseUpdate()
    {
        base.BaseUpdate();
    }

    protected override void ReturnToPool()
    {
        //返回对象池
        PoolManager.Instance.ReturnObject<XianBullet>("XianBullet", this);
    }

}
