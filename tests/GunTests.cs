using System;
using UnityEngine;
using Xunit;

public class GunTests
{
    [Fact]
    public void BaseGunFiresOneBulletAfterItsCooldown()
    {
        Stage1 stage = Play.Stage();
        Play.Frames(1);
        AttackMode attack = stage.player.GetComponent<AttackMode>();
        attack.attackEvent();
        attack.attackEvent();
        Assert.Equal(1, PoolManager.Instance.GetActiveCount("CharacterBaseBullet"));
        P_CharacterBaseBullet bullet = UnityEngine.Object.FindObjectOfType<P_CharacterBaseBullet>();
        Assert.Equal(stage.player.transform.Find("FirePoint").position, bullet.transform.position);
        for (int shot = 2; shot <= 10; shot++)
        {
            Play.Frames(4);
            attack.attackEvent();
        }
        Assert.Equal(10, PoolManager.Instance.GetActiveCount("CharacterBaseBullet"));
        Assert.All(Play.Angles<P_CharacterBaseBullet>(), angle => Assert.InRange(angle, -14.1, 14.1));

        var gun = stage.player.GetComponent<PlayerCharacterBaseBullet>();
        stage.player.AddComponent<PlayerNormalBulletSpeedUp>();
        Assert.Equal(0.025f, gun.attackSpeed);
        Play.Frames(598);
        Assert.Equal(0.025f, gun.attackSpeed);
        Play.Frames(4);
        Assert.Equal(0.05f, gun.attackSpeed);
    }

    [Theory]
    [InlineData(typeof(PlayerCharacterNormalBullet), new[] { -26.6, 26.6 })]
    [InlineData(typeof(PlayerCharacterPentagramBullet), new[] { -143.1, -36.9, 36.9, 90, 143.1 })]
    [InlineData(typeof(PlayerXianBullet), new[] { -45, -26.6, 0, 26.6, 45 })]
    public void SpreadGunsFireTheirDirections(Type gun, double[] angles)
    {
        Stage1 stage = Play.Stage(gun);
        Play.Frames(1);
        stage.player.GetComponent<AttackMode>().attackEvent();
        Assert.Equal(angles, Play.Angles<BaseBullet>());
    }

    [Fact]
    public void AutomaticBulletEndsInATwoShotBurst()
    {
        Stage1 stage = Play.Stage(typeof(PlayerCharacterAutoMaticBullet));
        Play.Frames(1);
        stage.player.GetComponent<AttackMode>().attackEvent();
        Assert.Equal(Vector3.right, UnityEngine.Object.FindObjectOfType<AutoMaticBullets>()._direction);
        Assert.Equal(0, PoolManager.Instance.GetActiveCount("Bullet"));
        Play.Frames(181);
        Assert.Equal(0, PoolManager.Instance.GetActiveCount("AutoMaticBullets"));
        Assert.Equal(new[] { -26.6, 26.6 }, Play.Angles<BaseBullet>());
        stage.player.GetComponent<PlayerCharacterAutoMaticBullet>().ChildBulletFunction();
        Assert.Equal(new[] { -153.4, -26.6, 26.6, 153.4 }, Play.Angles<AutoMaticBullets>());

        var gun = stage.player.GetComponent<PlayerCharacterAutoMaticBullet>();
        gun.enabled = false;
        gun.enabled = true;
        Assert.Equal(2, stage.player.GetComponent<AttackMode>().attackEvent.GetInvocationList().Length);
    }

    [Fact]
    public void BiggerBulletsGrowUntilTheVoiceDrops()
    {
        Stage1 stage = Play.Stage(typeof(PlayerBiggerBullet), (Play.Middling, 0.5f), (0, 0.2f), (Play.Middling, 1));
        var gun = stage.player.GetComponent<PlayerBiggerBullet>();
        gun.enabled = false;
        gun.enabled = true;
        Assert.Single(stage.player.GetComponent<AttackMode>().attackEvent.GetInvocationList());
        Play.Frames(40);
        var scales = Play.Take<BiggerBullet>().ConvertAll(b => b.transform.localScale.x);
        Assert.True(scales.Count > 3);
        for (int i = 0; i < scales.Count; i++) Assert.Equal(0.3f + 0.1f * i, scales[i], 3);
        Play.Frames(20);
        BiggerBullet bullet = UnityEngine.Object.FindObjectOfType<BiggerBullet>();
        Assert.Equal(0.3f, bullet.transform.localScale.x, 3);
        Play.Frames(300);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.Equal(0.2f, bullet.transform.localScale.x);
    }

    [Fact]
    public void BulletsFlyHitAndReturnToTheirPool()
    {
        Stage1 stage = Play.Stage();
        Play.Frames(1);
        PoolManager pools = PoolManager.Instance;
        var bullet = pools.GetObject<P_CharacterBaseBullet>("CharacterBaseBullet");
        bullet._direction = new Vector3(0, 1, 0);
        bullet.transform.position = new Vector3(-50, 5, 0);
        Play.Frames(1);
        Assert.Equal(5 + 10f / 60, bullet.transform.position.y, 4);
        bullet.transform.position = stage.player.transform.position;
        Play.Frames(1);
        bullet.transform.position = new Vector3(-50, -0.5f, 0);
        Play.Frames(1);
        Assert.True(bullet.gameObject.activeSelf);
        bullet.transform.position = stage.boss.transform.position;
        Play.Frames(1);
        Assert.False(bullet.gameObject.activeSelf);

        bullet = pools.GetObject<P_CharacterBaseBullet>("CharacterBaseBullet");
        Resources.Set(bullet, "isPenetrateWall", false);
        bullet.transform.position = new Vector3(-50, -0.5f, 0);
        Play.Frames(1);
        Assert.False(bullet.gameObject.activeSelf);

        pools.GetObject<P_CharacterBaseBullet>("CharacterBaseBullet").transform.position = new Vector3(-50, 50, 0);
        Play.Frames(178);
        Assert.Equal(1, pools.GetActiveCount("CharacterBaseBullet"));
        Play.Frames(3);
        Assert.Equal(0, pools.GetActiveCount("CharacterBaseBullet"));
    }

    [Fact]
    public void PoolsHandOutTakeBackAndGrow()
    {
        StandIn.Reset();
        PoolManager pools = PoolManager.Instance;
        var prefab = Resources.Load<GameObject>("NormalBullet").GetComponent<BaseBullet>();
        pools.CreatePool(prefab, 2, "Test");
        BaseBullet first = pools.GetObject<BaseBullet>("Test");
        pools.GetObject<BaseBullet>("Test");
        pools.GetObject<BaseBullet>("Test");
        Assert.Equal((3, 0), (pools.GetActiveCount("Test"), pools.GetAvailableCount("Test")));
        pools.ReturnObject("Test", first);
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal((2, 1), (pools.GetActiveCount("Test"), pools.GetAvailableCount("Test")));
        pools.ReturnAll("Test");
        pools.ExpandPool("Test", 2);
        Assert.Equal((0, 5), (pools.GetActiveCount("Test"), pools.GetAvailableCount("Test")));

        string log = Play.Log(() =>
        {
            Assert.Null(pools.GetObject<BaseBullet>("Missing"));
            Assert.Equal(0, pools.GetActiveCount("Missing") + pools.GetAvailableCount("Missing"));
            pools.CreatePool(prefab, 9, "Test");
            pools.ReturnObject("Test", first);
        });
        Assert.Contains("'Missing' 不存在", log);
        Assert.Contains("'Test' 已存在", log);
        Assert.Contains("尝试回收不属于此池的对象", log);
        Assert.Equal((0, 5), (pools.GetActiveCount("Test"), pools.GetAvailableCount("Test")));
    }
}
