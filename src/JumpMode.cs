/*
 * Launches the character upward at vertical speed 22, keeping horizontal speed, and plays
 * jumpSound when the visualizer's volume is above 8 while it is grounded and not hurt.
 */
using UnityEngine;

public class JumpMode : MonoBehaviour
{
    private float volume;
    private Rigidbody2D _rigidbody2D;
    [SerializeField] private BaseCharacterScript _characterScript;
    [SerializeField]private GameObject jumpSound;

    void Start()
    {
        // A character script assigned in the inspector takes precedence; otherwise the one on this
        // object is used.
        if (_characterScript == null)
        {
            _characterScript = GetComponent<BaseCharacterScript>();
        }

        _rigidbody2D = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        volume = Singleton<VolumeVisualizer>.Instance.volume_;

        // The check runs every frame, so the launch repeats for as long as it stays loud and
        // grounded.
        if (volume > 8f && _characterScript.isGround && !_characterScript.isHurt)
        {
            Singleton<SoundEffectManager>.Instance.PlaySoundEffect(jumpSound);
            _rigidbody2D.velocity = new Vector2(_rigidbody2D.velocity.x, 22);
        }
    }
}
