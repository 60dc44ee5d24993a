using System;
using UnityEngine;

/// <summary>
/// Stage 1, built with the stand-in's own calls in place of a scene file. Objects whose Awake reads
/// their fields are filled while inactive, as when the engine loads a scene.
/// </summary>
public class Stage1
{
    public GameObject ground, player, mainCamera, floatEnemyTrigger, floatEnemy, foxEnemyTrigger, fox, boss;

    public static Stage1 Build(Type gun)
    {
        var stage = new Stage1();
        stage.ground = Make("Ground", null, 900, -0.5f);
        stage.ground.layer = 6;
        Box(stage.ground, 2000, 1, false);
        stage.BuildPlayer(gun);

        stage.mainCamera = Make("Main Camera", null, 6, 4);
        stage.mainCamera.transform.position = new Vector3(6, 4, -10);
        stage.mainCamera.AddComponent<Camera>();
        Add<CameraFollow>(stage.mainCamera, ("target", stage.player), ("offsetX", -6f));

        stage.BuildFloatEnemy();
        stage.fox = Make("Fox", null, 80, 3, false);
        Add<FoxEnemyAttack>(stage.fox, ("fireGameObjectU_", Resources.Load("FoxFireBallUp")), ("fireGameObjectD_", Resources.Load("FoxFireBallDown")));
        stage.foxEnemyTrigger = Make("FoxEnemyTrigger", null, 60, 5);
        Box(stage.foxEnemyTrigger, 1, 20, true);
        Add<FoxEnemyTrigger>(stage.foxEnemyTrigger, ("enemy", stage.fox));
        stage.BuildBoss();
        return stage;
    }

    void BuildPlayer(Type gun)
    {
        player = Make("Player (2)", null, 0, 1, false);
        player.tag = "Player";
        Box(player, 1, 2, false);
        Rigidbody2D body = Add<Rigidbody2D>(player, ("gravityScale", 5f));
        BaseCharacterScript character = Add<BaseCharacterScript>(player, ("isCharacterActive", true));
        Add<BoxCastGroundCheck2D>(player, ("groundLayer", (LayerMask)(1 << 6)));
        MoveMode moveMode = Add<MoveMode>(player, ("audioSource", player.AddComponent<AudioSource>()));
        Add<JumpMode>(player, ("jumpSound", Resources.Load("JumpSound")));
        player.AddComponent<AttackMode>();
        player.AddComponent(gun);
        // The automatic gun's bullets fire the two-shot gun when they end.
        if (gun == typeof(PlayerCharacterAutoMaticBullet)) player.AddComponent<PlayerCharacterNormalBullet>();
        Make("FirePoint", player.transform, 1, 0);

        GameObject normalLook = Make("NormalLook", player.transform, 0, 0);
        GameObject[] looks = { Make("Body", normalLook.transform, 0, 0), Make("AttackBody", normalLook.transform, 0, 0) };
        Animator[] animators = Array.ConvertAll(looks, look => look.AddComponent<Animator>());
        SpriteRenderer[] renderers = Array.ConvertAll(looks, look => look.AddComponent<SpriteRenderer>());
        Animator shoes = Make("Shoes", normalLook.transform, 0, -1).AddComponent<Animator>();
        SpriteRenderer hideRenderer = Make("HideSprite", player.transform, 0, 0, false).AddComponent<SpriteRenderer>();
        GameObject fog = Make("Fog", player.transform, 0, 0, false);

        PlayerCharacterDefeat defeat = Add<PlayerCharacterDefeat>(player, ("defeatCharacterMode", DefeatCharacterMode.Player),
            ("animator", animators[0]), ("rigidbody2D_", body));
        Add<HideMode>(player, ("hideSprites", new[] { new Sprite { name = "Barrel" }, new Sprite { name = "Bush" }, new Sprite { name = "Rock" } }),
            ("spriteRenderer", hideRenderer), ("normalAnimatorGroup", normalLook), ("fogObject", fog), ("hideSound", Resources.Load("HideSound")));
        Add<PlayerAnimatorCheckScript>(player, ("animator", animators), ("spriteRenderer", renderers));
        Add<ShoesFireAnimator>(player, ("moveMode", moveMode), ("animator", shoes), ("baseCharacterScript", character), ("_rigidbody2d", body));
        Add<PlayerCharacterDefeatToBadEnd>(player, ("playerCharacterDefeat", defeat));
        player.SetActive(true);
    }

    void BuildFloatEnemy()
    {
        floatEnemy = Make("FloatEnemy", null, 44, 20, false);
        GameObject chargeBall = Make("ChargeBall", floatEnemy.transform, 0, -3, false);
        GameObject attackBall = Make("AttackBall", floatEnemy.transform, 0, -3, false);
        attackBall.layer = 9;
        Box(attackBall, 1, 1, true);
        Add<BaseAttackArea>(attackBall, ("attackAreaMode", AttackAreaMode.Enemy));
        floatEnemy.AddComponent<FloatEnemy>();
        Add<FloatEnemyAttack>(floatEnemy, ("attackFloatBall", chargeBall), ("attackBall", attackBall));
        floatEnemyTrigger = Make("FloatEnemyTrigger", null, 30, 5);
        Box(floatEnemyTrigger, 1, 20, true);
        Add<FloatEnemyTrigger>(floatEnemyTrigger, ("enemy", floatEnemy));
    }

    void BuildBoss()
    {
        boss = Make("Stage1Boss", null, 20, 1, false);
        BaseCharacterScript character = Add<BaseCharacterScript>(boss, ("isCharacterActive", true));
        Box(boss, 2, 14, true);
        EnemyCharacterDefeat defeat = Add<EnemyCharacterDefeat>(boss, ("defeatCharacterMode", DefeatCharacterMode.Enemy),
            ("animator", boss.AddComponent<Animator>()));
        Add<EnemyStage1Boss>(boss, ("laserBall", Resources.Load("LaserBall")), ("baseCharacterScript", character));
        Add<EnemyStage1BossDefeatEvent>(boss, ("characterDefeat", defeat));
        boss.SetActive(true);
    }

    static GameObject Make(string name, Transform parent, float x, float y, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        gameObject.transform.parent = parent;
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    static void Box(GameObject gameObject, float width, float height, bool isTrigger) =>
        Add<BoxCollider2D>(gameObject, ("size", new Vector2(width, height)), ("isTrigger", isTrigger));

    static T Add<T>(GameObject gameObject, params (string field, object value)[] fields) where T : Component
    {
        T component = gameObject.AddComponent<T>();
        foreach ((string field, object value) in fields) Resources.Set(component, field, value);
        return component;
    }
}
