/*
 * Player weapon that fires a fan of five pooled XianBullet shots whenever the sibling AttackMode
 * raises attackEvent. Setup loads the bullet prefab and sound from Resources, creates the pool
 * named XianBullet and finds the FirePoint child. Subscription to attackEvent follows OnEnable and
 * OnDisable. A shot plays the sound, then sets isAttacking and spawns the spread only if the
 * character is alive and not already attacking.
 */
using UnityEngine;

public class PlayerXianBullet : BaseCharacterBullet
{

    protected override void BaseStart()
    {
        // 获取子弹预制体
        bulletPrefab = Resources.Load("XianBullet") as GameObject;

        //初始化对象池
        PoolManager.Instance.CreatePool<XianBullet>(bulletPrefab.GetComponent<XianBullet>(), initialPoolSize, "XianBullet");

        _baseCharacterScript = GetComponent<BaseCharacterScript>();

        // 找到角色射击位置
        gunFirePoint = transform.Find("FirePoint").gameObject;
    }

    protected override void CreateBullet(Vector3 value)
    {
        bulletEvent?.Invoke();

        // The before and after events fire even when isNormalBullet_Shoot is off and no bullet is
        // spawned.
        if (isNormalBullet_Shoot)
        {
            this.CreateBullet<XianBullet>(value, "XianBullet");
        }

        bulletEventShooted?.Invoke();
    }

    protected override void BaseAwake()
    {
        //音效预制体
        soundEffect = Resources.Load("SoundEffect/NormalGunSoundEffect") as GameObject;

        base.BaseAwake();
    }

    private void OnEnable()
    {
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
    }

    protected override void ShootFunction()
    {
        // The sound plays before the alive and attacking checks, so it sounds on every
        // attackEvent.
        Singleton<SoundEffectManager>.Instance.PlaySoundEffect(soundEffect);

        //判断人物是否死亡或正在攻击
        if (!_baseCharacterScript.isDead)
        {
            if (!_baseCharacterScript.isAttacking)
            {
                _baseCharacterScript.isAttacking = true;
                // 生成5个方向  45度
                CreateBullet(new Vector3(1 * transform.localScale.x, 0, 0).normalized);
                CreateBullet(new Vector3(1 * transform.localScale.x, 0.5f, 0).normalized);
                CreateBullet(new Vector3(1 * transform.localScale.x, -0.5f, 0).normalized);
                CreateBullet(new Vector3(1 * transform.localScale.x, 1, 0).normalized);
                CreateBullet(new Vector3(1 * transform.localScale.x, -1, 0).normalized);
            }
        }

    }
}
