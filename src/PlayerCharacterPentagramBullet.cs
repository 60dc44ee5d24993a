/*
 * Shooter on the "PentagramBullet" pool that, on attackEvent, plays its sound and, outside the
 * cooldown, fires a five-bullet fan.
 */
using UnityEngine;

public class PlayerCharacterPentagramBullet : BaseCharacterBullet
{

    protected override void BaseStart()
    {
        bulletPrefab = Resources.Load("PentagramBullet") as GameObject;


        // The key must match the pool name that PentagramBullet returns itself to.
        PoolManager.Instance.CreatePool(bulletPrefab.GetComponent<PentagramBullet>(), initialPoolSize, "PentagramBullet");
        _baseCharacterScript = GetComponent<BaseCharacterScript>();
        gunFirePoint = transform.Find("FirePoint").gameObject;
    }


    protected override void CreateBullet(Vector3 value)
    {
        bulletEvent?.Invoke();

        if (isNormalBullet_Shoot)
        {
            CreateBullet<PentagramBullet>(value, "PentagramBullet");
        }

        bulletEventShooted?.Invoke();
    }

    protected override void BaseAwake()
    {
        soundEffect = Resources.Load<GameObject>("SoundEffect/PentagramBullet");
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

        Singleton<SoundEffectManager>.Instance.PlaySoundEffect(soundEffect);

        if (!_baseCharacterScript.isDead && !_baseCharacterScript.isAttacking)
        {
            _baseCharacterScript.isAttacking = true;
            // One bullet goes straight up and four go along (±1, ±0.75), which normalizes to
            // (±0.8, ±0.6), about 37 degrees from horizontal; a negative localScale.x only
            // reorders the side pairs, so the fan is the same either way.
            CreateBullet(new Vector3(0, 1, 0).normalized);
            CreateBullet(new Vector3(1 * transform.localScale.x, 0.75f, 0).normalized);
            CreateBullet(new Vector3(-1 * transform.localScale.x, 0.75f, 0).normalized);
            CreateBullet(new Vector3(-1 * transform.localScale.x, -0.75f, 0).normalized);
            CreateBullet(new Vector3(1 * transform.localScale.x, -0.75f, 0).normalized);
        }
    }
}
