/*
 * Tests run the voice-input components over staged frames and check their visible state. Each test
 * sets up a stage or microphone input, advances frames, then checks volume fields, recording
 * state, logged text or counted attack events. Some cases call StandIn.Reset before building
 * again.
 */
using System;
using UnityEngine;
using Xunit;

public class VoiceTests
{
    [Fact]
    public void MicrophoneMeasuresTheVoiceAndLogsAMissingDevice()
    {
        Play.Stage(null, (Play.Middling, 10));
        Play.Frames(5);
        SimpleMicrophoneInput microphone = SimpleMicrophoneInput.Instance;
        float early = microphone.smoothedVolume;
        Play.Frames(30);
        Assert.InRange(microphone.rawVolume, 0.031f, 0.033f);
        // Decibels must match 20·log10 of the raw level to three decimals. For example, a raw
        // level of 0.032 gives about −29.9 dB.
        Assert.Equal(20 * MathF.Log10(microphone.rawVolume), microphone.volumeInDB, 3);
        Assert.True(microphone.smoothedVolume > early && microphone.IsSpeaking());
        Assert.InRange(microphone.GetNormalizedVolume(), 0.6f, 0.67f);
        Assert.Equal(Microphone.devices, microphone.GetAvailableMicrophones());
        microphone.StopMicrophone();
        Assert.False(Microphone.IsRecording(microphone.deviceName));

        StandIn.Reset();
        string log = Play.Log(() =>
        {
            // After the reset, building the stage must log the missing-microphone message within
            // five frames.
            Stage1.Build(typeof(PlayerCharacterBaseBullet));
            Play.Frames(5);
        });
        Assert.Contains("没有找到麦克风", log);
        Assert.False(Microphone.IsRecording(""));
    }

    [Fact]
    public void PitchDetectorPlaysTheFirstMicrophoneInALoop()
    {
        StandIn.Reset();
        Microphone.SetInput(new float[44100]);
        var detector = new GameObject("Pitch").AddComponent<PitchDetector>();
        Play.Frames(1);
        AudioSource source = detector.GetComponent<AudioSource>();
        Assert.True(source.isPlaying && source.loop);
        Assert.Equal(44100, source.clip.samples.Length);
        Assert.True(Microphone.IsRecording(Microphone.devices[0]));

        StandIn.Reset();
        Assert.Contains("未找到麦克风设备", Play.Log(() =>
        {
            new GameObject("Pitch").AddComponent<PitchDetector>();
            Play.Frames(1);
        }));
    }

    [Fact]
    public void VolumeScaleFollowsTheVoiceAndTheAdjustment()
    {
        Play.Stage(null, (0, 0.5f), (Play.Middling, 10));
        Play.Frames(20);
        VolumeVisualizer visualizer = Singleton<VolumeVisualizer>.Instance;
        // The first staged segment yields a volume_ of 0 at twenty frames.
        Assert.Equal(0, visualizer.volume_);
        Play.Frames(30);
        // For the same input, 6–6.7 is ten times the normalized range checked in the first test.
        Assert.InRange(visualizer.volume_, 6, 6.7f);
        SimpleMicrophoneInput.Instance.MicrophoneInputAdjustment(0.5f);
        Play.Frames(1);
        Assert.Equal(0.5f, visualizer.volumeAdjustValue);
    }

    [Fact]
    public void AttackFiresOnlyInsideTheBand()
    {
        Stage1 stage = Play.Stage(null, (Play.Middling, 10));
        int attacks = 0;
        stage.player.GetComponent<AttackMode>().attackEvent += () => attacks++;
        Play.Frames(30);
        Assert.True(attacks > 0);
        // A volume of about 6.4 lies above the band (2, 4] and below the band (8, 16].
        foreach (float adjustment in new[] { 0.5f, 2f })
        {
            SimpleMicrophoneInput.Instance.MicrophoneInputAdjustment(adjustment);
            // Two frames let the new adjustment apply before the counter is cleared.
            Play.Frames(2);
            attacks = 0;
            Play.Frames(10);
            Assert.Equal(0, attacks);
        }
    }
}
