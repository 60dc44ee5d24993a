using UnityEngine;

/// <summary>
/// Shared health and state flags that the movement, attack, animation and defeat scripts read and
/// write.
/// </summary>
public class BaseCharacterScript : MonoBehaviour
{
    public float maxHealth = 100f;
    public float moveSpeed = 5f;
    public float jumpForce = 10f;
    public float attackDamage = 10f;
    public float attackRange = 2f;
    public float attackCooldown = 1f;

    public CharacterEnum SomeEnum;

    // 当前健康值
    public float currentHealth;

    // 是否处于移动状态
    public bool isMoving;

    // 是否在地面上
    public bool isGround;

    // 是否在跳跃
    public bool isJump;

    //是否处于攻击状态
    public bool isAttacking;

    // 是否死亡
    public bool isDead;

    //是否处于受伤状态
    public bool isHurt;

    //是否无敌
    public bool isInvincible;

    //是否可以激活
    public bool isCharacterActive;

    // 位置Z轴控制
    public Vector3 position;

    // 旋转Z轴控制
    public Quaternion rotation;

    protected void Awake()
    {
        currentHealth = maxHealth;
    }

    /// <summary>
    /// Resets health and isDead only; the hurt, attack and invincible flags keep whatever values
    /// they had.
    /// </summary>
    public void Initialize()
    {
        currentHealth = maxHealth;
        isDead = false;
    }

    /// <summary>
    /// Does nothing once dead. Health is clamped at 0, and a negative damage value would add health
    /// with no cap.
    /// </summary>
    public void TakeDamage(float damage)
    {
        if (isDead) return;

        currentHealth -= damage;
        if (currentHealth <= 0)
        {
            currentHealth = 0f;
            isDead = true;
        }
    }

    /// <summary>
    /// Capped at maxHealth; dead characters cannot be healed.
    /// </summary>
    public void Heal(float amount)
    {
        if (isDead) return;

        currentHealth = Mathf.Min(currentHealth + amount, maxHealth);
    }

    /// <summary>
    /// Invoke looks up the method by name, so renaming CancleInvincible silently breaks the
    /// timeout. Calling this again cancels the pending reset, so only the latest timer ends it.
    /// </summary>
    public virtual void SwitchInvincible(float time)
    {
        isInvincible = true;
        CancelInvoke("CancleInvincible");
        Invoke("CancleInvincible", time);
    }

    protected virtual void CancleInvincible()
    {
        isInvincible = false;
    }
}
