using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is one static scene: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public const float Middling = 0.045f, Loud = 0.3f;

    /// <summary>A fresh Stage 1 whose microphone hears a 440 Hz tone of the given amplitudes, each for its seconds, then silence.</summary>
    public static Stage1 Stage(Type gun = null, params (float amplitude, float seconds)[] voice)
    {
        StandIn.Reset();
        Microphone.SetInput(voice.SelectMany(part => Enumerable.Range(0, (int)(part.seconds * 44100))
            .Select(i => part.amplitude * MathF.Sin(2 * MathF.PI * 440 * i / 44100))).ToArray());
        return Stage1.Build(gun ?? typeof(PlayerCharacterBaseBullet));
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) StandIn.RunFrame(1f / 60);
    }

    /// <summary>What the action writes to the console.</summary>
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// <summary>Every active T in the scene, in creation order; each is deactivated as it is taken.</summary>
    public static List<T> Take<T>() where T : Component
    {
        var taken = new List<T>();
        for (T found; (found = UnityEngine.Object.FindObjectOfType<T>()) != null; found.gameObject.SetActive(false)) taken.Add(found);
        return taken;
    }

    public static double[] Angles<T>() where T : BaseBullet =>
        Take<T>().Select(b => Math.Round(Math.Atan2(b._direction.y, b._direction.x) * 180 / Math.PI, 1)).OrderBy(a => a).ToArray();

    public static bool Played(string sound) => Singleton<SoundEffectManager>.Instance.transform.Find(sound) != null;

    /// <summary>Moves the area onto the target for one frame, so that it enters once.</summary>
    public static void Hit(BaseAttackArea area, GameObject target)
    {
        area.transform.position = new Vector3(-500, 0, 0);
        Frames(1);
        area.transform.position = target.transform.position;
        Frames(1);
        area.transform.position = new Vector3(-500, 0, 0);
    }

    public static BaseAttackArea Area(AttackAreaMode mode)
    {
        var area = new GameObject("Area") { layer = 9 };
        area.transform.position = new Vector3(-500, 0, 0);
        area.AddComponent<BoxCollider2D>().isTrigger = true;
        BaseAttackArea attackArea = area.AddComponent<BaseAttackArea>();
        attackArea.attackAreaMode = mode;
        return attackArea;
    }
}
