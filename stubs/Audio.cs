// Stand-in for Unity's audio and microphone: not Unity. Nothing is heard; the microphone is fed by the
// host (Microphone.SetInput) and fills its clip as game time passes.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float[] samples;
        internal int newest;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        /// <summary>The newest samples of the clip it plays, zeros when it plays nothing.</summary>
        public void GetOutputData(float[] data, int channel)
        {
            int length = isPlaying ? clip?.samples.Length ?? 0 : 0;
            for (int i = 0; i < data.Length; i++)
                data[i] = length > 0 ? clip.samples[((clip.newest - data.Length + i) % length + length) % length] : 0;
        }
    }

    public static class Microphone
    {
        const string Device = "Stand-in microphone";
        static float[] input;
        static AudioClip recording;
        static double recorded;
        static int rate;
        static long written;

        /// <summary>Host call: the samples the device hears, at the rate the game asks for; null unplugs it.</summary>
        public static void SetInput(float[] samples)
        {
            input = samples;
            recording = null;
        }

        public static string[] devices => input == null ? new string[0] : new[] { Device };

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            recording = new AudioClip { name = Device, samples = new float[lengthSec * frequency] };
            rate = frequency;
            recorded = 0;
            written = 0;
            Write(1);
            return recording;
        }

        public static int GetPosition(string deviceName) => recording == null ? 0 : recording.newest;

        public static bool IsRecording(string deviceName) => recording != null;

        public static void End(string deviceName) => recording = null;

        internal static void Advance(float deltaTime)
        {
            if (recording == null) return;
            recorded += deltaTime * rate;
            Write((long)recorded - written);
        }

        static void Write(long count)
        {
            for (; count > 0; count--, written++)
            {
                recording.newest = (int)((written + 1) % recording.samples.Length);
                recording.samples[(int)(written % recording.samples.Length)] = written < input.Length ? input[written] : 0;
            }
        }
    }
}
