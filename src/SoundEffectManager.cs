using UnityEngine;

/// <summary>
/// Plays a sound effect by instantiating its prefab under this object and removing the copy after 3 s.
/// </summary>
public class SoundEffectManager : Singleton<SoundEffectManager>
{
    public void PlaySoundEffect(GameObject soundEffect)
    {
        GameObject effect = Instantiate(soundEffect, transform);
        Destroy(effect, 3f);
    }
}
