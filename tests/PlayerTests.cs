using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void KeyRunsRightAndAlwaysMoveKeepsRunning()
    {
        Stage1 stage = Play.Stage();
        var body = stage.player.GetComponent<Rigidbody2D>();
        var move = stage.player.GetComponent<MoveMode>();
        Input.anyKey = true;
        Play.Frames(2);
        Assert.Equal(16, body.velocity.x);
        Assert.Equal(1, move.audioSource.volume);
        Assert.True(move.isMove);
        Input.anyKey = false;
        Play.Frames(1);
        Assert.Equal(0, move.audioSource.volume);
        Assert.False(move.isMove);

        body.velocity = Vector2.zero;
        var always = stage.player.AddComponent<AlwaysMoveMode>();
        Play.Frames(3);
        Assert.Equal(16, body.velocity.x);
        Assert.True(move.isMove && move.alwayMove);
        Object.Destroy(always);
        Play.Frames(2);
        Assert.False(move.isMove || move.alwayMove);
    }

    [Fact]
    public void LoudVoiceJumpsFromTheGroundOnly()
    {
        Stage1 stage = Play.Stage(null, (Play.Loud, 10));
        var character = stage.player.GetComponent<BaseCharacterScript>();
        var body = stage.player.GetComponent<Rigidbody2D>();
        for (int i = 0; i < 20; i++)
        {
            character.isHurt = true;
            Play.Frames(1);
        }
        Assert.Equal(0, body.velocity.y);
        Assert.False(Play.Played("JumpSound"));
        Play.Frames(1);
        Assert.InRange(body.velocity.y, 21, 22);
        Assert.True(Play.Played("JumpSound"));
        Play.Frames(10);
        Assert.True(body.velocity.y < 15);
    }

    [Fact]
    public void HitKnocksThePlayerUpAndDefeatStopsIt()
    {
        Stage1 stage = Play.Stage();
        var character = stage.player.GetComponent<BaseCharacterScript>();
        var body = stage.player.GetComponent<Rigidbody2D>();
        BaseAttackArea area = Play.Area(AttackAreaMode.Enemy);
        Play.Hit(area, stage.player);
        Assert.Equal(90, character.currentHealth);
        Assert.InRange(body.velocity.y, 15, 16);
        Assert.True(character.isHurt);
        Play.Frames(50);
        Assert.True(character.isGround);
        Assert.False(character.isHurt);

        body.gravityScale = 0;
        Play.Hit(area, stage.player);
        Play.Frames(55);
        Assert.True(character.isHurt);
        Play.Frames(5);
        Assert.False(character.isHurt);

        character.currentHealth = 10;
        Play.Hit(area, stage.player);
        Play.Frames(5);
        Assert.True(character.isDead);
        Assert.False(stage.player.GetComponent<MoveMode>().enabled || stage.player.GetComponent<AttackMode>().enabled || stage.player.GetComponent<JumpMode>().enabled);
        Assert.True(stage.player != null);
    }

    [Fact]
    public void PlayerDefeatLoadsTheBadEndAfterFourSeconds()
    {
        Stage1 stage = Play.Stage();
        stage.player.GetComponent<BaseCharacterScript>().currentHealth = 10;
        Play.Hit(Play.Area(AttackAreaMode.Enemy), stage.player);
        Play.Frames(234);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Play.Frames(12);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void StandingStillHidesAndMovingReveals()
    {
        Stage1 stage = Play.Stage();
        var character = stage.player.GetComponent<BaseCharacterScript>();
        GameObject hidden = stage.player.transform.Find("HideSprite").gameObject;
        GameObject look = stage.player.transform.Find("NormalLook").gameObject;
        var body = stage.player.GetComponent<Rigidbody2D>();
        Play.Frames(40);
        body.velocity = new Vector2(1, 0);
        Play.Frames(1);
        body.velocity = Vector2.zero;
        Play.Frames(50);
        Assert.False(character.isInvincible);
        Play.Frames(12);
        Assert.True(character.isInvincible && hidden.activeSelf && !look.activeSelf);
        Assert.NotNull(hidden.GetComponent<SpriteRenderer>().sprite);
        Assert.True(stage.player.transform.Find("Fog").gameObject.activeSelf && Play.Played("HideSound"));
        Input.anyKey = true;
        Play.Frames(2);
        Assert.True(!character.isInvincible && !hidden.activeSelf && look.activeSelf);
    }

    [Fact]
    public void AnimatorsFollowTheCharacterState()
    {
        Stage1 stage = Play.Stage();
        var character = stage.player.GetComponent<BaseCharacterScript>();
        Transform look = stage.player.transform.Find("NormalLook");
        void Expect(string state, string shoes)
        {
            Assert.Equal(state, look.Find("Body").GetComponent<Animator>().states[0]);
            Assert.Equal(state, look.Find("AttackBody").GetComponent<Animator>().states[0]);
            Assert.Equal(shoes, look.Find("Shoes").GetComponent<Animator>().states[0]);
        }
        Play.Frames(2);
        Expect("Idle", "Idle");
        Assert.True(look.Find("Body").GetComponent<SpriteRenderer>().enabled);
        character.isAttacking = true;
        Play.Frames(1);
        Assert.False(look.Find("Body").GetComponent<SpriteRenderer>().enabled);
        Assert.True(look.Find("AttackBody").GetComponent<SpriteRenderer>().enabled);
        Input.anyKey = true;
        Play.Frames(1);
        Expect("Run", "Move");
        stage.player.GetComponent<Rigidbody2D>().velocity = new Vector2(16, 10);
        Play.Frames(1);
        Expect("Jump", "Jump");
        character.isHurt = true;
        Play.Frames(1);
        Expect("Hurt", "Idle");
        character.isDead = true;
        Play.Frames(1);
        Expect("Hurt", "Idle");
        Play.Frames(60);
        Expect("Defeat", "Idle");
    }

    [Fact]
    public void GroundCheckFindsTheGroundAndLandingEndsTheJump()
    {
        Stage1 stage = Play.Stage();
        var character = stage.player.GetComponent<BaseCharacterScript>();
        var check = stage.player.GetComponent<BoxCastGroundCheck2D>();
        Play.Frames(2);
        Assert.True(character.isGround && check.IsGrounded);
        character.isJump = true;
        stage.player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 10);
        Play.Frames(1);
        Assert.True(check.IsGrounded);
        Assert.False(character.isGround);
        stage.player.transform.position = new Vector3(0, 10, 0);
        Play.Frames(1);
        Assert.False(check.IsGrounded || character.isGround);
        Assert.True(character.isJump);
        Play.Frames(90);
        Assert.True(character.isGround);
        Assert.False(character.isJump);
    }

    [Fact]
    public void CameraFollowsRightAndNeverBack()
    {
        Stage1 stage = Play.Stage();
        stage.player.transform.position = new Vector3(20, 1, 0);
        Play.Frames(1);
        Assert.Equal(26, stage.mainCamera.transform.position.x);
        stage.player.transform.position = new Vector3(0, 1, 0);
        Play.Frames(1);
        Assert.Equal(26, stage.mainCamera.transform.position.x);
    }

    [Fact]
    public void HealthStaysBetweenZeroAndMaximum()
    {
        Stage1 stage = Play.Stage();
        var character = stage.player.GetComponent<BaseCharacterScript>();
        character.TakeDamage(30);
        character.Heal(50);
        Assert.Equal(100, character.currentHealth);
        character.TakeDamage(150);
        Assert.Equal(0, character.currentHealth);
        Assert.True(character.isDead);
        character.Heal(10);
        Assert.Equal(0, character.currentHealth);
        character.Initialize();
        Assert.Equal(100, character.currentHealth);
        Assert.False(character.isDead);
        character.isDead = true;
        character.TakeDamage(10);
        Assert.Equal(100, character.currentHealth);

        character.SwitchInvincible(0.5f);
        Play.Frames(28);
        Assert.True(character.isInvincible);
        Play.Frames(4);
        Assert.False(character.isInvincible);
    }
}
