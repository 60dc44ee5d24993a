/*
 * Raises attackEvent on every frame that the visualizer's volume sits in a middle band.
 */
using UnityEngine;
using UnityEngine.Events;

public class AttackMode : MonoBehaviour
{
    private float volume;
    public UnityAction attackEvent;

    private void Start()
    {
    }

    private void Update()
    {
        volume = Singleton<VolumeVisualizer>.Instance.volume_;

        // Example: with volumeAdjustValue 1, volumes in (4, 8] fire each frame, and louder ones do
        // nothing here.
        if (volume > 4 * Singleton<VolumeVisualizer>.Instance.volumeAdjustValue && volume <=
            8 * Singleton<VolumeVisualizer>.Instance.volumeAdjustValue)
        {
            attackEvent?.Invoke();
        }
    }
}
