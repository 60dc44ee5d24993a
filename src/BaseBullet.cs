/*
 * Moves a pooled bullet along _direction each frame. It goes back to the "Bullet" pool after
 * lifetime seconds, on a 3D collision, or on a qualifying 2D trigger hit. OnEnable schedules the
 * timed return and OnDisable cancels it, so each trip out of the pool gets a fresh timer.
 * Subclasses override ReturnToPool to use their own pool name, and override BaseUpdate or
 * HitCollider to change motion or hit rules.
 */
using UnityEngine;

public class BaseBullet : MonoBehaviour
{
    public float speed = 10f;
    public float lifetime = 3f;
    [SerializeField]
    private bool isPenetrateWall = true;

    [SerializeField]
    public Vector3 _direction;

    void OnEnable()
    {
        BaseOnEnable();
    }

    protected virtual void BaseOnEnable()
    {
        // Invoke looks the method up by name, so the call reaches a subclass override of
        // ReturnToPool.
        Invoke("ReturnToPool", lifetime); // 设置自动消失
    }


    void OnDisable()
    {
        // Invoke timers keep running on a disabled object, so this stops an old timer from
        // returning the bullet again after it is reused.
        CancelInvoke();
    }
    private void Update()
    {
        BaseUpdate();
    }

    protected virtual void BaseUpdate()
    {
        // Translate moves in local space by default, so the rotation set at spawn turns this
        // heading.
        transform.Translate(_direction * speed * Time.deltaTime);
    }

    protected virtual void ReturnToPool()
    {
        PoolManager.Instance.ReturnObject("Bullet", this);
    }

    void OnCollisionEnter(Collision collision)
    {
        ReturnToPool();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        HitCollider(collision);
    }

    protected virtual void HitCollider(Collider2D collision)
    {
        // A layer-6 hit ends the bullet only when isPenetrateWall is false; otherwise the side
        // checks below still run.
        if (collision.gameObject.layer == 6 && !isPenetrateWall)
        {
            ReturnToPool();
            return;
        }

        BaseAttackArea _attackArea = GetComponent<BaseAttackArea>();
        BaseCharacterDefeat _defeat = collision.GetComponent<BaseCharacterDefeat>();

        // If either component is missing, the access throws and the empty catch lets the bullet
        // keep flying; the two checks sit in separate try blocks, so an exception in one does not
        // skip the other.
        try 
        {
            // Player bullets stop on Enemy or All targets; for example, a Player bullet passes
            // through a target in Player mode.
            if (_attackArea.attackAreaMode == AttackAreaMode.Player) 
            {
                if (_defeat.defeatCharacterMode == DefeatCharacterMode.Enemy || _defeat.defeatCharacterMode == DefeatCharacterMode.All) 
                {
                    ReturnToPool();
                }
            }
        }
        catch 
        {
        
        }
        try
        {
            if (_attackArea.attackAreaMode == AttackAreaMode.Enemy)
            {
                if (_defeat.defeatCharacterMode == DefeatCharacterMode.Player || _defeat.defeatCharacterMode == DefeatCharacterMode.All)
                {
                    ReturnToPool();
                }
            }
        }
        catch
        {

        }
    }
}
