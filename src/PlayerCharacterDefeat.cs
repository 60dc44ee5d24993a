/*
 * Player version of defeat handling. A hit sets isHurt, plays Hurt, lifts the body by 0.5 and
 * gives it upward speed 16, then clears isHurt after one second, or sooner once the body is
 * grounded and not rising. On defeat it plays the defeat sound, applies the same knockback,
 * disables the move, attack and jump components and raises defeatEvent.
 */
using UnityEngine;

public class PlayerCharacterDefeat : BaseCharacterDefeat
{
    [SerializeField] private Animator animator;
    [SerializeField] private Rigidbody2D rigidbody2D_;

    protected override void BaseStart()
    {
        base.BaseStart();
    }

    protected override void BaseUpdate()
    {
        base.BaseUpdate();
        if (baseCharacterScript.isGround && _rigidbody2D.velocity.y <= 0)
        {
            CancelInvoke("RecoverHurtState");
            baseCharacterScript.isHurt = false;
        }
    }

    protected override void HurtFlash()
    {
        // Cancelling first means each new hit restarts the one-second recovery instead of leaving
        // an older timer to end it early.
        CancelInvoke("RecoverHurtState");
        baseCharacterScript.isHurt = true;
        animator.Play("Hurt");
        HurtFunction();
        // Invoke finds RecoverHurtState by name, and the CancelInvoke calls use the same string.
        Invoke("RecoverHurtState", 1f);
    }

    void HurtFunction()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
        rigidbody2D_.velocity = new Vector2(rigidbody2D_.velocity.x, 16);
    }

    void RecoverHurtState()
    {
        baseCharacterScript.isHurt = false;
    }


    protected override void DefeatFunction()
    {
        Singleton<SoundEffectManager>.Instance.PlaySoundEffect(_defeatSoundEffect);
        HurtFunction();
        // These calls assume MoveMode, AttackMode and JumpMode are on the same object.
        gameObject.GetComponent<MoveMode>().enabled = false;
        gameObject.GetComponent<AttackMode>().enabled = false;
        gameObject.GetComponent<JumpMode>().enabled = false;
        defeatEvent?.Invoke();
    }
}
