/*
 * Shooter on the "Bullet" pool that, on attackEvent, plays the gun sound and, outside the
 * cooldown, fires two bullets angled up and down. ShootFunction1 does the same and is public, so
 * AutoMaticBullets calls it on this component each time one of its bullets returns.
 */
using UnityEngine;

public class PlayerCharacterNormalBullet : BaseCharacterBullet
{

    protected override void BaseStart()
    {
        bulletPrefab = Resources.Load("NormalBullet") as GameObject;


        // Shares the "Bullet" key with BaseCharacterBullet's default; whichever creates the pool
        // first decides its size.
        PoolManager.Instance.CreatePool(bulletPrefab.GetComponent<BaseBullet>(), initialPoolSize, "Bullet");
        _baseCharacterScript = GetComponent<BaseCharacterScript>();

        gunFirePoint = transform.Find("FirePoint").gameObject;
    }

    protected override void BaseAwake()
    {
        soundEffect = Resources.Load<GameObject>("SoundEffect/NormalGunSoundEffect");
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
            // (±1, 0.5) normalizes to about (±0.894, 0.447), roughly 27 degrees off horizontal;
            // the second bullet mirrors it downward.
            CreateBullet(new Vector3(1 * transform.localScale.x, 0.5f, 0).normalized);
            CreateBullet(new Vector3(1 * transform.localScale.x, -0.5f, 0).normalized);
        }
    }

    public void ShootFunction1()
    {

        Singleton<SoundEffectManager>.Instance.PlaySoundEffect(soundEffect);

        // Because of this check, a volley triggered by a returning AutoMaticBullets only fires
        // when this character is not already cooling down.
        if (!_baseCharacterScript.isDead && !_baseCharacterScript.isAttacking)
        {
            _baseCharacterScript.isAttacking = true;
            CreateBullet(new Vector3(1 * transform.localScale.x, 0.5f, 0).normalized);
            CreateBullet(new Vector3(1 * transform.localScale.x, -0.5f, 0).normalized);
        }
    }



}
