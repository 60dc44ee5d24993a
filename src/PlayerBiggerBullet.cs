/*
 * Shooter that fires growing bullets from the "BiggerBullet" pool each time AttackMode raises
 * attackEvent. Each shot adds 0.1 times a counter to the spawned bullet's scale, then increments
 * the counter, so consecutive shots grow larger. BaseUpdate resets the counter to 1 whenever the
 * VolumeVisualizer volume is 4 or less. The shot sound plays on every attackEvent, even when the
 * cooldown blocks the bullet.
 */
using UnityEngine;

public class PlayerBiggerBullet : BaseCharacterBullet
{
    protected override void BaseStart()
    {
        bulletPrefab = Resources.Load("BiggerBullet") as GameObject;


        PoolManager.Instance.CreatePool(bulletPrefab.GetComponent<BiggerBullet>(), initialPoolSize, "BiggerBullet");
        _baseCharacterScript = GetComponent<BaseCharacterScript>();
        gunFirePoint = transform.Find("FirePoint").gameObject;
    }

    /// <summary>
    /// Growth multiplier; for bullets at the 0.2 reset scale, three shots in a row come out at 0.3,
    /// 0.4 and 0.5 as the counter goes 1, 2, 3.
    /// </summary>
    private float BulletGrowthSpeed = 1;


    protected override void CreateBullet<T>(Vector3 value, string valueName)
    {
        T bullet = PoolManager.Instance.GetObject<T>(valueName);
        bullet._direction = new Vector3(1 * value.x, 1 * value.y, 0);

        bullet.transform.position = gunFirePoint.transform.position;
        bullet.transform.rotation = transform.rotation;

        // Growth is added to whatever scale the pooled bullet already has, and BiggerBullet resets
        // that scale on return.
        bullet.transform.localScale += new Vector3(0.1f,0.1f,0.1f) * BulletGrowthSpeed;
        BulletGrowthSpeed++;

    }

    protected override void CreateBullet(Vector3 value)
    {
        bulletEvent?.Invoke();

        if (isNormalBullet_Shoot)
        {
            CreateBullet<BiggerBullet>(value, "BiggerBullet");
        }

        bulletEventShooted?.Invoke();
    }

    protected override void BaseAwake()
    {
        soundEffect = Resources.Load<GameObject>("SoundEffect/NormalGunSoundEffect");
        base.BaseAwake();
    }

    private void OnEnable()
    {
        // The handler is subscribed here and removed in OnDisable so a disabled shooter stops
        // firing; AttackMode must be on the same GameObject.
        attackMode = GetComponent<AttackMode>();
        attackMode.attackEvent += ShootFunction;
    }

    private void OnDisable()
    {
        attackMode.attackEvent -= ShootFunction;
    }


    protected override void BaseUpdate()
    {
        base.BaseUpdate();

        if (Singleton<VolumeVisualizer>.Instance.volume_ <= 4)
        {
            BulletGrowthSpeed = 1;
        }
    }

    protected override void ShootFunction()
    {

        
        Singleton<SoundEffectManager>.Instance.PlaySoundEffect(soundEffect);

        if (!_baseCharacterScript.isDead && !_baseCharacterScript.isAttacking)
        {
            _baseCharacterScript.isAttacking = true;
            // Normalizing keeps only the sign of localScale.x, so x = -1 fires left and x = 2
            // still gives (1, 0, 0).
            CreateBullet(new Vector3(1 * transform.localScale.x, 0, 0).normalized);
        }
    }


}
