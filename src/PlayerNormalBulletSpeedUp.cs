/*
 * Halves the sibling bullet component's attackSpeed on Awake, removes itself after ten seconds,
 * and doubles the value back in OnDestroy.
 */
using UnityEngine;

public class PlayerNormalBulletSpeedUp : MonoBehaviour
{
    private PlayerCharacterBaseBullet playerCharacterBaseBullet;
    void Awake()
    {
        playerCharacterBaseBullet = gameObject.GetComponent<PlayerCharacterBaseBullet>();
        playerCharacterBaseBullet.attackSpeed /= 2;
        Destroy(GetComponent<PlayerNormalBulletSpeedUp>(), 10f);
    }

    void OnDestroy()
    {
        playerCharacterBaseBullet.attackSpeed *= 2;
    }

}
