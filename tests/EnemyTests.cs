using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void HitsHurtTheOtherSideOnly()
    {
        Stage1 stage = Play.Stage();
        var boss = stage.boss.GetComponent<BaseCharacterScript>();
        BaseAttackArea area = Play.Area(AttackAreaMode.Enemy);
        void Expect(float health)
        {
            Play.Hit(area, stage.boss);
            Assert.Equal(health, boss.currentHealth);
        }
        Expect(100);
        area.attackAreaMode = AttackAreaMode.Player;
        Expect(90);
        // Stage 1 gives the boss no hurt sounds; its Awake loads them.
        Assert.True(Play.Played("Player_Hurt_1") || Play.Played("Player_Hurt_2") || Play.Played("Player_Hurt_3"));
        Assert.Equal("Flash", stage.boss.GetComponent<Animator>().states[1]);
        area.attackAreaMode = AttackAreaMode.All;
        Expect(80);
        boss.isInvincible = true;
        Expect(80);
        area.isBreakInvincible = true;
        Expect(70);
        area.isOnGroundTrigger = true;
        Expect(70);
        boss.isGround = true;
        Expect(60);

        int defeats = 0;
        stage.boss.GetComponent<EnemyCharacterDefeat>().defeatEvent += () => defeats++;
        area.damage = 60;
        Play.Hit(area, stage.boss);
        Assert.Equal(1, defeats);
        Assert.True(Play.Played("Defeat_ASoundEffect"));
        Assert.True(stage.boss == null);
    }

    [Fact]
    public void BossFiresVolleysOfFiveAndItsDefeatLoadsSceneTwo()
    {
        Stage1 stage = Play.Stage();
        Play.Frames(295);
        Assert.Empty(Play.Take<BaseAttackArea>());
        Play.Frames(10);
        Assert.Single(Play.Take<BaseAttackArea>());
        for (int ball = 2; ball <= 5; ball++)
        {
            Play.Frames(170);
            Assert.Empty(Play.Take<BaseAttackArea>());
            Play.Frames(10);
            Assert.Single(Play.Take<BaseAttackArea>());
        }
        Play.Frames(290);
        Assert.Empty(Play.Take<BaseAttackArea>());
        Play.Frames(10);
        Assert.Single(Play.Take<BaseAttackArea>());

        stage.boss.GetComponent<BaseCharacterScript>().currentHealth = 10;
        Play.Hit(Play.Area(AttackAreaMode.Player), stage.boss);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void FloatEnemyComesForThePlayerAndFiresEveryTenSeconds()
    {
        Stage1 stage = Play.Stage();
        Transform charge = stage.floatEnemy.transform.Find("ChargeBall"), ball = stage.floatEnemy.transform.Find("AttackBall");
        Play.Frames(1);
        Assert.False(stage.floatEnemy.activeSelf);
        stage.player.transform.position = new Vector3(30, 1, 0);
        Play.Frames(1);
        Assert.True(stage.floatEnemy.activeSelf);
        Assert.Equal(stage.mainCamera.transform, stage.floatEnemy.transform.parent);
        Assert.False(stage.floatEnemyTrigger.GetComponent<BoxCollider2D>().enabled);
        Play.Frames(290);
        Assert.Equal(1, stage.floatEnemy.transform.localPosition.y, 3);
        Assert.True(charge.gameObject.activeSelf && !ball.gameObject.activeSelf);
        Play.Frames(20);
        Assert.True(ball.gameObject.activeSelf && !charge.gameObject.activeSelf);
        Assert.Null(ball.parent);
        Assert.Equal(charge.position, ball.position);
        Play.Frames(280);
        Assert.True(ball.gameObject.activeSelf);
        Play.Frames(20);
        Assert.True(charge.gameObject.activeSelf && !ball.gameObject.activeSelf);
        Play.Frames(280);
        Assert.False(ball.gameObject.activeSelf);
        Play.Frames(20);
        Assert.True(ball.gameObject.activeSelf);
    }

    [Fact]
    public void FoxSlidesInAndThrowsFireballsEveryFiveSeconds()
    {
        Stage1 stage = Play.Stage();
        stage.player.transform.position = new Vector3(60, 1, 0);
        Play.Frames(1);
        Assert.True(stage.fox.activeSelf);
        Assert.Equal(stage.mainCamera.transform, stage.fox.transform.parent);
        Play.Frames(280);
        Assert.Equal(5, stage.fox.transform.localPosition.x, 3);
        Assert.Null(UnityEngine.Object.FindObjectOfType<FoxFireBall>());
        Play.Frames(60);
        var balls = Play.Take<FoxFireBall>();
        Assert.Equal(new[] { -3.0, 0 }, balls.Select(b => System.Math.Round(b.transform.localPosition.y, 3)).OrderBy(y => y));
        Assert.All(balls, b => Assert.Equal(0.25f, b.GetComponent<Rigidbody2D>().velocity.x));
    }
}
