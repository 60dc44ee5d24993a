/*
 * Base shooter: at start it loads a bullet prefab, creates a pool of initialPoolSize copies under
 * a pool name, and finds the FirePoint child. A shot goes through CreateBullet, which raises
 * bulletEvent, takes a bullet from the pool if isNormalBullet_Shoot is set, places it at the fire
 * point with the shooter's rotation, then raises bulletEventShooted. Fire rate is gated by the
 * character's isAttacking flag: subclass shots set it, and AttackTimeRecover clears it once more
 * than attackSpeed seconds have passed.
 */
using UnityEngine;
using UnityEngine.Events;

public class BaseCharacterBullet : BaseCharacterController
{
    public int bulletLevel = 1;
    public GameObject bulletPrefab;
    protected BaseCharacterScript _baseCharacterScript;
    public int initialPoolSize = 20;
    [SerializeField]
    protected GameObject gunFirePoint;
    [SerializeField]
    public float attackSpeed = 0.05f;
    [SerializeField]
    protected float currentAttackSpeed = 0f;
    [SerializeField]
    protected GameObject soundEffect;

    [SerializeField]
    public UnityAction bulletEvent;

    [SerializeField]
    public UnityAction bulletEventShooted;


    [SerializeField]
    public bool isNormalBullet_Shoot = true;

    protected AttackMode attackMode;

    protected override void BaseStart()
    {
        bulletPrefab = Resources.Load("NormalBullet") as GameObject;

        // If the key already exists, PoolManager keeps the existing pool and only logs a warning,
        // so shooters using "Bullet" share one pool.
        PoolManager.Instance.CreatePool(bulletPrefab.GetComponent<BaseBullet>(), initialPoolSize, "Bullet");
        _baseCharacterScript = GetComponent<BaseCharacterScript>();
        gunFirePoint = transform.Find("FirePoint").gameObject;
    }

    protected virtual bool ShootCondition()
    {
        if (!_baseCharacterScript.isDead && !_baseCharacterScript.isAttacking)
        {
            return true;
        }
        return false;
    }

    protected virtual void ShootFunction()
    {
        CreateBullet(Vector3.right);

    }

    protected virtual void CreateBullet(Vector3 value)
    {

        bulletEvent?.Invoke();


        if (isNormalBullet_Shoot)
        {
            CreateBullet<BaseBullet>(value, "Bullet");
        }

        bulletEventShooted?.Invoke();

    }

    /// <summary>
    /// 创建子弹在最前方的位置
    /// </summary>
    protected virtual void CreateBullet<T>(Vector3 value, string valueName) where T : BaseBullet
    {
        T bullet = PoolManager.Instance.GetObject<T>(valueName);
        // Only x and y are kept, and z is forced to 0 so the bullet moves in the 2D plane.
        bullet._direction = new Vector3(1 * value.x, 1 * value.y, 0);

        bullet.transform.position = gunFirePoint.transform.position;
        // BaseBullet moves in local space, so this rotation and _direction together set the actual
        // path.
        bullet.transform.rotation = transform.rotation;
    }

    protected override void BaseUpdate()
    {
        base.BaseUpdate();

        AttackTimeRecover();

    }

    protected virtual void AttackTimeRecover()
    {



        if (_baseCharacterScript.isAttacking)
        {
            // The timer only advances while attacking and resets to 0 on release, so each shot
            // waits the full cooldown.
            currentAttackSpeed += Time.deltaTime;

            if (currentAttackSpeed > attackSpeed)
            {
                currentAttackSpeed = 0;
                _baseCharacterScript.isAttacking = false;
            }
        }


    }



}
