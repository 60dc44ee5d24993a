/*
 * Singleton that records a microphone into a looping one-second clip, plays it through the
 * attached AudioSource, and turns the latest output samples into loudness values each frame.
 * Update takes the RMS of 512 samples as rawVolume, eases smoothedVolume toward rawVolume times
 * volumeMultiplier, keeps the largest smoothed value seen, and converts rawVolume to decibels.
 * GetNormalizedVolume and IsSpeaking read those fields, and StopMicrophone ends recording, which
 * OnDestroy also calls.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SimpleMicrophoneInput : Singleton<SimpleMicrophoneInput>
{
    [Header("麦克风设置")] 
    public bool autoStart = true;
    public string deviceName = "";
    public int sampleRate = 44100;

    [Header("音量输出")] 
    [Range(0f, 1f)] 
    public float rawVolume;
    [Range(0f, 1f)] 
    public float smoothedVolume;
    public float volumeInDB = -80f;

    [Header("平滑设置")] 
    public float smoothingSpeed = 0.3f;
    public float volumeMultiplier = 2f;

    private AudioSource audioSource;
    private float[] samples = new float[512];
    /// <summary>
    /// Starts at 0.1 and only ever rises, so normalized volume is relative to the loudest level
    /// reached so far.
    /// </summary>
    private float currentMaxVolume = 0.1f;

    [Range(0f,1f)]  public float microphoneInputAdjustment = 1.00f;
    
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }

        if (autoStart)
        {
            StartMicrophone();
        }
    }

    public void StartMicrophone()
    {
        if (Microphone.devices.Length == 0)
        {
            Debug.LogError("没有找到麦克风！");
            return;
        }

        // An empty name selects the first device and stores it, so later IsRecording and End calls
        // use the same name.
        if (string.IsNullOrEmpty(deviceName))
        {
            deviceName = Microphone.devices[0];
        }

        Debug.Log("使用麦克风: " + deviceName);

        audioSource.clip = Microphone.Start(deviceName, true, 1, sampleRate);
        audioSource.loop = true;

        StartCoroutine(WaitForMicrophoneReady());
    }

    System.Collections.IEnumerator WaitForMicrophoneReady()
    {
        // Playback waits, yielding each frame, until the recording has produced samples.
        yield return new WaitUntil(() => Microphone.GetPosition(deviceName) > 0);

        audioSource.Play();
        Debug.Log("麦克风输入已准备就绪");
    }

    void Update()
    {
        // When not playing or not recording, the volume fields keep their last values.
        if (audioSource.isPlaying && Microphone.IsRecording(deviceName))
        {
            audioSource.GetOutputData(samples, 0);

            float sum = 0f;
            foreach (float sample in samples)
            {
                sum += sample * sample;
            }

            // Example: a steady full-scale sine gives an RMS near 0.707, about -3 dB.
            rawVolume = Mathf.Sqrt(sum / samples.Length);

            // Multiplying by deltaTime*60 keeps the easing roughly frame-rate independent; at 60
            // fps each frame closes 30% of the gap with the default 0.3, and Lerp clamps the
            // factor to 1 at very low frame rates.
            smoothedVolume = Mathf.Lerp(
                smoothedVolume,
                rawVolume * volumeMultiplier,
                smoothingSpeed * Time.deltaTime * 60f
            );

            if (smoothedVolume > currentMaxVolume)
            {
                currentMaxVolume = smoothedVolume;
            }

            // The floor keeps Log10 away from zero; 0.0001 maps to -80 dB, the same value used
            // below it.
            if (rawVolume > 0.0001f)
            {
                volumeInDB = 20f * Mathf.Log10(rawVolume);
            }
            else
            {
                volumeInDB = -80f;
            }
        }
    }

    public float GetNormalizedVolume()
    {
        // Example: smoothed 0.05 against a peak of 0.2 gives 0.25, and values above the peak clamp
        // to 1.
        return Mathf.Clamp01(smoothedVolume / Mathf.Max(currentMaxVolume, 0.001f));
    }

    public bool IsSpeaking(float threshold = 0.05f)
    {
        return smoothedVolume > threshold;
    }

    public void StopMicrophone()
    {
        if (Microphone.IsRecording(deviceName))
        {
            Microphone.End(deviceName);
            audioSource.Stop();
            Debug.Log("麦克风已停止");
        }
    }

    public string[] GetAvailableMicrophones()
    {
        return Microphone.devices;
    }

    void OnDestroy()
    {
        StopMicrophone();
    }

    public void MicrophoneInputAdjustment(float value)
    {
        microphoneInputAdjustment = value;
    }
}
