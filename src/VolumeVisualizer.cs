using UnityEngine;

/// <summary>
/// Puts the microphone's normalised volume on the 0-10 scale that the attack, jump and bullet scripts
/// read, with the adjustment that scales the attack band.
/// </summary>
public class VolumeVisualizer : Singleton<VolumeVisualizer>
{
    public float volume_;
    public float volumeAdjustValue = 1;

    void Update()
    {
        volume_ = SimpleMicrophoneInput.Instance.GetNormalizedVolume() * 10;
        volumeAdjustValue = SimpleMicrophoneInput.Instance.microphoneInputAdjustment;
    }
}
