using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part: builds Stage 1, hands the stand-in its microphone and keyboard, and runs
/// 60 frames a second in real time.
/// </summary>
public static class Program
{
    // Each gun, and the pool its bullets come from.
    static readonly Dictionary<string, string> Guns = new Dictionary<string, string>
    {
        ["PlayerCharacterBaseBullet"] = "CharacterBaseBullet",
        ["PlayerCharacterNormalBullet"] = "Bullet",
        ["PlayerCharacterAutoMaticBullet"] = "AutoMaticBullets",
        ["PlayerCharacterPentagramBullet"] = "PentagramBullet",
        ["PlayerXianBullet"] = "XianBullet",
        ["PlayerBiggerBullet"] = "BiggerBullet",
    };

    public static int Main(string[] args)
    {
        string voice = args.FirstOrDefault(a => a.EndsWith(".wav", StringComparison.OrdinalIgnoreCase));
        string gun = args.FirstOrDefault(a => a != voice) ?? "PlayerCharacterBaseBullet";
        if (!Guns.ContainsKey(gun))
        {
            Console.WriteLine($"Unknown gun '{gun}'; the guns are: {string.Join(", ", Guns.Keys)}");
            return 2;
        }
        if (voice != null) Microphone.SetInput(ReadWav(voice));
        Stage1 stage = Stage1.Build(typeof(BaseCharacterBullet).Assembly.GetType(gun));

        var clock = Stopwatch.StartNew();
        for (int frame = 1; frame <= 3600; frame++)
        {
            Input.anyKey = KeyPressed();
            StandIn.RunFrame(1f / 60);
            int scene = SceneManager.GetActiveScene().buildIndex;
            if (scene != 0)
            {
                Console.WriteLine(scene == 1 ? "Scene 1 loaded: the player's defeat, the bad end" : $"Scene {scene} loaded: the boss's defeat");
                return 0;
            }
            if (frame % 30 == 0) Report(stage, Guns[gun], frame / 60f);
            TimeSpan wait = TimeSpan.FromSeconds(frame / 60.0) - clock.Elapsed;
            if (wait > TimeSpan.Zero) Thread.Sleep(wait);
        }
        Console.WriteLine("60 seconds of game time are over");
        return 0;
    }

    static bool KeyPressed()
    {
        bool pressed = false;
        while (!Console.IsInputRedirected && Console.KeyAvailable)
        {
            Console.ReadKey(true);
            pressed = true;
        }
        return pressed;
    }

    static void Report(Stage1 stage, string pool, float time)
    {
        var character = stage.player.GetComponent<BaseCharacterScript>();
        string boss = stage.boss == null ? "gone" : stage.boss.GetComponent<BaseCharacterScript>().currentHealth.ToString();
        Console.WriteLine($"t={time:F1}s position={stage.player.transform.position} velocity={stage.player.GetComponent<Rigidbody2D>().velocity} " +
            $"grounded={character.isGround} health={character.currentHealth} invincible={character.isInvincible} " +
            $"volume={Singleton<VolumeVisualizer>.Instance.volume_:F2} bullets={PoolManager.Instance.GetActiveCount(pool)} boss={boss}");
    }

    /// <summary>The samples of a 16-bit PCM mono WAV file, from -1 to 1.</summary>
    static float[] ReadWav(string path)
    {
        byte[] bytes = File.ReadAllBytes(path);
        int chunk = 12;
        while (Encoding.ASCII.GetString(bytes, chunk, 4) != "data") chunk += 8 + BitConverter.ToInt32(bytes, chunk + 4);
        int count = Math.Min(BitConverter.ToInt32(bytes, chunk + 4), bytes.Length - chunk - 8) / 2;
        return Enumerable.Range(0, count).Select(i => BitConverter.ToInt16(bytes, chunk + 8 + 2 * i) / 32768f).ToArray();
    }
}
