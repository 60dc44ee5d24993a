/*
 * Shooter on the "AutoMaticBullets" pool. On AttackMode's attackEvent it plays its sound and, if
 * the character is alive and not cooling down, sets isAttacking and fires one bullet along +x.
 * ChildBulletFunction fires four diagonal bullets with no cooldown or death check.
 */
using UnityEngine;

public class PlayerCharacterAutoMaticBullet : BaseCharacterBullet
{
    protected override void BaseStart()
    {
        bulletPrefab = Resources.Load("AutoMaticBullets") as GameObject;


        // The key must match the pool name that AutoMaticBullets returns itself to.
        PoolManager.Instance.CreatePool(bulletPrefab.GetComponent<AutoMaticBullets>(), initialPoolSize, "AutoMaticBullets");
        _baseCharacterScript = GetComponent<BaseCharacterScript>();
        gunFirePoint = transform.Find("FirePoint").gameObject;
    }


    protected override void CreateBullet(Vector3 value)
    {
        bulletEvent?.Invoke();

        if (isNormalBullet_Shoot)
        {
            CreateBullet<AutoMaticBullets>(value, "AutoMaticBullets");
        }

        bulletEventShooted?.Invoke();
    }

    protected override void BaseAwake()
    {
        soundEffect = Resources.Load<GameObject>("SoundEffect/AutoMaticBullets");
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
            // This ignores localScale.x, so the shot always goes along +x in the shooter's rotated
            // frame.
            CreateBullet(new Vector3(1, 0, 0).normalized);
        }
    }

    public void ChildBulletFunction()
    {
        // (1, 0.5) normalizes to about (0.894, 0.447); the four calls cover one diagonal in each
        // quadrant.
        CreateBullet(new Vector3(1 , 0.5f, 0).normalized);
        CreateBullet(new Vector3(-1 , -0.5f, 0).normalized);
        CreateBullet(new Vector3(1, -0.5f, 0).normalized);
        CreateBullet(new Vector3(-1 , 0.5f, 0).normalized);
    }
}
