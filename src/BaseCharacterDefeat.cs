/*
 * Handles damage for a character. In Awake it caches BaseCharacterScript and Rigidbody2D and loads
 * the hurt and defeat sound prefabs. On a 2D trigger from a layer-9 BaseAttackArea, it applies
 * that area's damage if the character is active and alive, invincibility does not block the hit,
 * the grounding rule passes, and the sides match. A hit that leaves currentHealth at or below 0
 * marks the character dead, runs DefeatFunction (defeatEvent, then Destroy) and plays the defeat
 * sound; any other hit plays one of three hurt sounds and calls HurtFlash for subclasses.
 */
using UnityEngine;
using UnityEngine.Events;

public class BaseCharacterDefeat : BaseCharacterController
{

    protected BaseCharacterScript baseCharacterScript;
    public DefeatCharacterMode defeatCharacterMode;

    protected Rigidbody2D _rigidbody2D;

    public UnityAction defeatEvent;


    [SerializeField]
    protected GameObject _hurtSoundEffect;

    [SerializeField]
    protected GameObject[] _hurtSoundEffects;


    [SerializeField]
    protected GameObject _defeatSoundEffect;

    public UnityAction destoryEvent;

    protected override void BaseStart()
    {
        base.BaseStart();
    }

    protected override void BaseAwake()
    {
        base.BaseAwake();
        // GetComponent returns null when the component is absent, and OnTriggerEnter2D then
        // ignores every hit.
        try
        {

            baseCharacterScript = GetComponent<BaseCharacterScript>();
        }
        catch
        {

            baseCharacterScript = null;

        }
        _rigidbody2D = GetComponent<Rigidbody2D>();

        LoadDefeatSoundEffect();
        LoadHurtSoundEffect();
    }

    protected virtual void LoadDefeatSoundEffect()
    {
        if (_defeatSoundEffect == null) 
        {
            _defeatSoundEffect = Resources.Load<GameObject>("SoundEffect/Defeat_ASoundEffect");
        }
    }
    protected virtual void LoadHurtSoundEffect()
    {
        // The array is rebuilt on every Awake, replacing inspector values; _hurtSoundEffect keeps
        // an inspector value and is only loaded when unset.
        _hurtSoundEffects = new GameObject[3];
        _hurtSoundEffects[0] = Resources.Load<GameObject>("SoundEffect/Hurt/Player_Hurt_1");
        _hurtSoundEffects[1] = Resources.Load<GameObject>("SoundEffect/Hurt/Player_Hurt_2");
        _hurtSoundEffects[2] = Resources.Load<GameObject>("SoundEffect/Hurt/Player_Hurt_3");

        if (_hurtSoundEffect == null) 
        {
            _hurtSoundEffect = Resources.Load<GameObject>("SoundEffect/HurtSoundEffect");
        }
    }

    protected override void BaseUpdate()
    {
        base.BaseUpdate();
    }

    protected virtual bool OnlyOnGroundTriggerCondition(BaseAttackArea baseAttackArea)
    {
        // True when the area does not require grounding, or when it does and the character is
        // grounded; for example, isOnGroundTrigger with isGround false gives false, and the hit is
        // ignored.
        if(!baseAttackArea.isOnGroundTrigger ||(baseAttackArea.isOnGroundTrigger && baseCharacterScript.isGround))
        {
            return true;
        }
        return false;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (baseCharacterScript == null)
        {
            return;
        }



        // Only colliders on layer 9 are treated as attacks here.
        if (collision.gameObject.layer == 9 && baseCharacterScript.isCharacterActive)
        {
            if (!baseCharacterScript.isDead)
            {
                BaseAttackArea _enemyAttackArea = collision.GetComponent<BaseAttackArea>();
                // isBreakInvincible lets an area damage a character even while isInvincible is
                // set.
                if (!baseCharacterScript.isInvincible || _enemyAttackArea.isBreakInvincible)
                {


                    if (OnlyOnGroundTriggerCondition(_enemyAttackArea))
                    {
                        // Enemy characters take Player attacks, Player characters take Enemy
                        // attacks, and All on either side matches anything; for example, a Player
                        // character ignores a Player attack unless one side is All.
                        if ((defeatCharacterMode == DefeatCharacterMode.Enemy && _enemyAttackArea.attackAreaMode == AttackAreaMode.Player) || (defeatCharacterMode == DefeatCharacterMode.Player && _enemyAttackArea.attackAreaMode == AttackAreaMode.Enemy) || (defeatCharacterMode == DefeatCharacterMode.All || _enemyAttackArea.attackAreaMode == AttackAreaMode.All))
                        {
                            baseCharacterScript.TakeDamage(_enemyAttackArea.damage);



                            // At or below 0 the character dies; otherwise the else branch picks a
                            // hurt clip with integer Random.Range(0, 3), which excludes 3 and so
                            // yields index 0, 1 or 2.
                            if (baseCharacterScript.currentHealth <= 0)
                            {
                                print(collision.name);
                                // isDead is set first, so any further triggers this frame fail the
                                // isDead check above.
                                baseCharacterScript.isDead = true;
                                // Unity defers Destroy to the end of the frame, so the sound call
                                // below still runs on this component.
                                DefeatFunction();

                                //播放死亡音效
                                Singleton<SoundEffectManager>.Instance.PlaySoundEffect(this._defeatSoundEffect);

                                return;
                            }
                            else
                            {


                                //播放受伤音效
                                Singleton<SoundEffectManager>.Instance.PlaySoundEffect(this._hurtSoundEffects[Random.Range(0, 3)]);
                                HurtFlash();
                            }

                        }
                    }

                }

            }
        }

    }

    protected virtual void HurtFlash() { }

    protected virtual void DefeatFunction()
    {


        // Listeners run before Destroy is requested, so they can still read this object.
        defeatEvent?.Invoke();


        Destroy(gameObject);


    }
}
