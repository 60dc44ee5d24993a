/*
 * Pooled bullet that, when it expires or hits something, makes the player's normal shooter fire
 * its two-bullet volley and then returns itself to the "AutoMaticBullets" pool.
 */
using UnityEngine;

public class AutoMaticBullets : BaseBullet
{

    public PlayerCharacterNormalBullet _playerCharacterNormalBullet;

    protected override void ReturnToPool()
    {

        base.ReturnToPool();

        _playerCharacterNormalBullet.ShootFunction1();
        PoolManager.Instance.ReturnObject("AutoMaticBullets", this);

    }

    // Start is called before the first frame update
    void Start()
    {
        // The shooter is found once by scene object name; ReturnToPool uses it on every return.
        _playerCharacterNormalBullet = GameObject.Find("Player (2)").GetComponent<PlayerCharacterNormalBullet>();
    }

    protected override void BaseOnEnable()
    {
        base.BaseOnEnable();

    }
}
