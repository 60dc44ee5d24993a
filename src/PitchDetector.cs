/*
 * Records from the first microphone into a looping one-second clip at 44100 Hz on this object's
 * AudioSource, adding an AudioSource if there is none, and starts playback once recording has
 * begun. With no device it only logs an error.
 */
using UnityEngine;

public class PitchDetector : MonoBehaviour
{
    private AudioSource audioSource;
    private string microphoneDevice;
    private const int sampleRate = 44100;
    private const int bufferSize = 1024;

    void Start()
    {
        // 确保有麦克风设备
        if (Microphone.devices.Length > 0)
        {
            microphoneDevice = Microphone.devices[0];
            Debug.Log("使用麦克风: " + microphoneDevice);

            // 设置 AudioSource
            audioSource = GetComponent<AudioSource>();
            if (audioSource == null)
            {
                audioSource = gameObject.AddComponent<AudioSource>();
            }

            // 开始录音
            audioSource.clip = Microphone.Start(microphoneDevice, true, 1, sampleRate);
            audioSource.loop = true;

            // 等待麦克风准备就绪
            while (Microphone.GetPosition(microphoneDevice) <= 0) { }

            // 开始播放
            audioSource.Play();
        }
        else
        {
            Debug.LogError("未找到麦克风设备！");
        }
    }
}
