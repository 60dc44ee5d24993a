/*
 * Disguises a character that stands still. After its rigidbody velocity has been exactly zero for
 * one second while it is neither attacking nor dead, it becomes invincible, hides
 * normalAnimatorGroup and shows a random sprite from hideSprites, with a fog puff and a sound. Any
 * movement, attack or death resets the timer, and if the character is disguised the swap is
 * reversed and invincibility dropped.
 */
using UnityEngine;

public class HideMode : MonoBehaviour
{
    [SerializeField]private Sprite[] hideSprites;
    [SerializeField]private SpriteRenderer spriteRenderer;
    [SerializeField]private GameObject normalAnimatorGroup;
    [SerializeField]public float maskTime;
    
    [SerializeField]private Rigidbody2D rigidbody2D_;
    [SerializeField] private GameObject fogObject;
    [SerializeField] private GameObject hideSound;
    [SerializeField]private BaseCharacterScript characterScript;

    void Awake()
    {
        rigidbody2D_ = GetComponent<Rigidbody2D>();
        characterScript = GetComponent<BaseCharacterScript>();
    }

    void Update()
    {
        if (rigidbody2D_.velocity.x == 0 && rigidbody2D_.velocity.y == 0 && !characterScript.isAttacking && !characterScript.isDead)
        {
            maskTime += Time.deltaTime;
        }
        else
        {
            maskTime = 0;
            // The activeSelf check makes the reveal run once on leaving the disguise, not on every
            // moving frame.
            if (!normalAnimatorGroup.activeSelf)
            {
                characterScript.isInvincible = false;
                fogObject.SetActive(true);
                Singleton<SoundEffectManager>.Instance.PlaySoundEffect(hideSound);
                normalAnimatorGroup.SetActive(true);
                spriteRenderer.gameObject.SetActive(false);
            }
        }


        // Hiding normalAnimatorGroup makes this branch run once, so the random sprite is not
        // re-rolled while the timer keeps growing.
        if (maskTime >= 1 && normalAnimatorGroup.activeSelf)
        {
            characterScript.isInvincible = true;
            fogObject.SetActive(true);
            Singleton<SoundEffectManager>.Instance.PlaySoundEffect(hideSound);
            normalAnimatorGroup.SetActive(false);
            spriteRenderer.gameObject.SetActive(true);
            spriteRenderer.sprite = hideSprites[UnityEngine.Random.Range(0, hideSprites.Length)];
        }
    }
}
