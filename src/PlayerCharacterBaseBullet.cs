/*
 * Shooter on the "CharacterBaseBullet" pool that, on each attackEvent from AttackMode, plays the
 * gun sound and, outside the cooldown, fires one bullet forward with a small random vertical
 * spread.
 */
using UnityEngine;

public class PlayerCharacterBaseBullet : BaseCharacterBullet
{

    protected override void BaseStart()
    {
        bulletPrefab = Resources.Load("CharacterBaseBullet") as GameObject;


        // The key must match the pool name that P_CharacterBaseBullet returns itself to.
        PoolManager.Instance.CreatePool(bulletPrefab.GetComponent<P_CharacterBaseBullet>(), initialPoolSize, "CharacterBaseBullet");
        _baseCharacterScript = GetComponent<BaseCharacterScript>();
        gunFirePoint = transform.Find("FirePoint").gameObject;
    }


    protected override void CreateBullet(Vector3 value)
    {
        bulletEvent?.Invoke();

        if (isNormalBullet_Shoot)
        {
            CreateBullet<P_CharacterBaseBullet>(value, "CharacterBaseBullet");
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
        // Subscribing here and removing in OnDisable ties firing to this component being enabled.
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
            // y is drawn from [-0.25, 0.25] before normalizing; for example, (1, 0.25) becomes
            // about (0.970, 0.243), roughly 14 degrees up.
            CreateBullet(new Vector3(1 * transform.localScale.x, Random.Range(-0.25f, 0.25f), 0).normalized);
        }
    }



}
