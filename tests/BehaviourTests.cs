/*
 * Each test builds its own Play, which gives it a fresh HOME and resets the game's statics to
 * their first values. It then adds the needed objects or components by hand, as a scene would.
 * Time and events are driven through Play.Do commands such as "wait", "trigger", "collide" and
 * "click". Positions, scales, sprites and texts are read back through Engine.World and
 * GameObject.Find. Ranges stand where a value depends on how many frame steps a wait covers.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Behaviours that no scene of the nine holds, placed as a scene would place them, and the small ones
/// that the scenes use.
/// </summary>
public class BehaviourTests
{
    [Fact]
    public void BallSpawnerDropsEveryBallOnceInRandomOrderAndDropCheckerShrinksThem()
    {
        Play play = new Play();
        new GameObject("Spawner").AddComponent<BallSpawner>();
        // After 1 s only 15 to 25 of the 45 balls may exist, so the spawner spreads its drops over
        // time. By 2.5 s all 45 must exist, each under its own name.
        play.Do("wait 1");
        int early = Engine.World().Count(go => go.name.StartsWith("Ball "));
        play.Do("wait 1.5");
        string[] balls = Engine.World().Where(go => go.name.StartsWith("Ball ")).Select(go => go.name).ToArray();
        Assert.InRange(early, 15, 25);
        Assert.Equal(45, balls.Distinct().Count());
        // The check fails only if the listed names come out exactly as Ball 1(Clone) through Ball
        // 45(Clone) in sequence.
        Assert.NotEqual(Enumerable.Range(1, 45).Select(k => "Ball " + k + "(Clone)"), balls);

        GameObject ball = GameObject.Find(balls[0]);
        // The tag is set by hand on the first ball before the trigger. The assert then expects the
        // drop checker to scale x and y down to 0.7 while z stays 1.
        ball.tag = "Ball";
        new GameObject("Drop Checker").AddComponent<DropChecker>();
        play.Do("trigger Drop Checker " + balls[0]);
        Assert.Equal(new Vector3(0.7f, 0.7f, 1f), ball.transform.localScale);
    }

    [Fact]
    public void DozerSweepsRightOncePerPress()
    {
        Play play = new Play();
        Dozer dozer = new GameObject("Dozer").AddComponent<Dozer>();
        // The short wait lets the dozer start before the first press.
        play.Do("wait 0.1");
        dozer.CollectMoney();
        play.Do("wait 1");
        // One second into the first sweep the dozer is near x 0.4, and the second press comes
        // while it is still moving. It ends at about 2.2 and is still there 2 s later, so the
        // sweep stops instead of running on or turning back.
        float midway = dozer.transform.position.x;
        dozer.CollectMoney();
        play.Do("wait 5");
        Assert.InRange(midway, 0.35f, 0.45f);
        Assert.InRange(dozer.transform.position.x, 2.2f, 2.21f);
        play.Do("wait 2");
        Assert.InRange(dozer.transform.position.x, 2.2f, 2.21f);
    }

    [Fact]
    public void WarpAtSidesMovesThePlayerToTheOtherSide()
    {
        Play play = new Play();
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(-39f, 2f, 5f);
        new GameObject("LeftSide").AddComponent<WarpAtSides>();
        new GameObject("RightSide").AddComponent<WarpAtSides>();
        // The player starts at (-39, 2, 5). LeftSide puts it at x 40, keeping y and setting z to
        // 0, and RightSide then puts it at x -40.
        play.Do("trigger LeftSide Player");
        Assert.Equal(new Vector3(40f, 2f, 0f), player.transform.position);
        play.Do("trigger RightSide Player");
        Assert.Equal(new Vector3(-40f, 2f, 0f), player.transform.position);
    }

    /// <summary>
    /// Each use makes the player strike the current mob once.
    /// </summary>
    const string Hit = "collide Player Mob(Clone)";

    /// <summary>
    /// Coins are matched by clone name, so pooled (inactive) coins count as well as the ones lying
    /// about.
    /// </summary>
    static GameObject[] Coins() { return Engine.World().Where(go => go.name == "Coin(Clone)").ToArray(); }

    [Fact]
    public void CoinsFallingOffscreenGoBackToTheirPoolAndTheNextKillReusesThem()
    {
        Play p = Play.Dungeon();
        p.Do(Enumerable.Repeat(Hit, 8).ToArray());
        GameObject[] first = Coins();
        p.Do("collide Coin(Clone) Boundary Ground");
        // No physics here: the fall below the Destroy Offscreen marker (y -3) is put in by hand.
        foreach (GameObject c in first) c.transform.position = new Vector3(2.2f, -3.1f, 0f);
        // A tenth of a second after falling below the marker, every coin is inactive and parented
        // back under the pool object.
        p.Do("wait 0.1");
        Assert.All(first, c => Assert.False(c.activeSelf));
        Assert.All(first, c => Assert.Equal("CoinMyObjectPool", c.transform.parent.name));
        p.Do(new[] { "wait 10" }.Concat(Enumerable.Repeat(Hit, 8)).ToArray());
        GameObject[] dropped = Coins().Where(c => c.activeSelf).ToArray();
        // If the second kill had made new coins, the total would exceed the larger batch. With 5
        // coins dropped each time, the total must stay 5.
        Assert.Equal(Math.Max(first.Length, dropped.Length), Coins().Length);
        // A reused coin drops as a new one: none homes on the counter before it touches the ground.
        Assert.All(dropped.Where(first.Contains), c => Assert.True(c.transform.position == new Vector3(2.2f, -0.19f, 0f)));
    }

    [Fact]
    public void FloatingTextsRiseThenHideAndTheLevelUpLabelFloatsAwayInTwoSeconds()
    {
        // The save sets Xp to 0.9 so that eight hits in all bring the level-up label.
        Play p = Play.Dungeon("NewStart", "float Xp 0.9");
        p.Do(Hit);
        Transform damage = GameObject.Find("AttackDMG(Clone)").transform;
        // The mob at (2.2, -0.19) puts its damage at ((x + 0.1) * 360, (y + 0.1) * 360) = (828, -32.4) on the
        // 720-high UI, rising 175 in 1 s: one frame on, it is 175 / 60 up.
        Assert.InRange(damage.position.x, 827.9f, 828.1f);
        // -32.4 plus 175 / 60 is about -29.48.
        Assert.InRange(damage.position.y, -29.6f, -29.4f);
        p.Do("wait 1.5");
        // By 1.5 s the text sits at -32.4 + 175 = 142.6, so it rises for 1 s and then holds.
        Assert.InRange(damage.position.y, 142.5f, 142.7f);
        p.Do(Enumerable.Repeat(Hit, 7).ToArray());
        Transform label = GameObject.Find("LevelUpLabel(Clone)").transform;
        p.Do("wait 1");
        Assert.InRange(label.position.y, 0.15f, 0.25f);
        // The damage texts are gone from the printed screen and the level-up label no longer
        // exists by 2.1 s.
        string text = p.Do("wait 1.1", "show");
        Assert.DoesNotContain("DMG(Clone)", text);
        Assert.Null(GameObject.Find("LevelUpLabel(Clone)"));
    }

    [Fact]
    public void SavedTreasuresDressTheHeroTheBalloonTipChangesEveryTenSecondsAndTheBackgroundScrolls()
    {
        Play p = Play.Dungeon("NewStart", "int TreasureMagicStick 1", "int TreasurePinkBoots 1", "int SwordLv 3", "int TreasureGMV 1",
            "int TreasureMetalBody 2", "int TreasureBird 1", "int TreasureDog 1");
        string[] parts = { "Head", "Body", "Weapon", "LeftArmLower", "LeftLegLower", "RightLegLower" };
        // Sword level 3 shows as the weapon sprite named "3", and MetalBody level 2 as "RedBody".
        Assert.Equal(new[] { "GMV", "RedBody", "3", "MagicStick", "PinkBootsLeft", "PinkBootsRight" },
            parts.Select(n => GameObject.Find(n).GetComponent<SpriteRenderer>().sprite.name));
        Assert.True(GameObject.Find("TreasureBird(Clone)").transform.position == new Vector3(-1.19f, 0.2f, 0f));
        Assert.True(GameObject.Find("TreasureDog(Clone)").transform.position == new Vector3(-1.276f, -0.377f, 0f));

        // A skin placed on the hero, as a scene would, picks the weapon by its index.
        PlayerSkin skin = GameObject.Find("Player").AddComponent<PlayerSkin>();
        skin.weapons = new[] { new Sprite(), new Sprite(), new Sprite() };
        p.Do("wait 0.1");
        // The index picks the sprite from skin.weapons, so index 1 shows the second one.
        skin.updateWeapon(1);
        Assert.Same(skin.weapons[1], GameObject.Find("Weapon").GetComponent<SpriteRenderer>().sprite);

        // The play scene began about 1.1 s ago: the tip holds until 10 s, then changes.
        UILabel balloon = GameObject.Find("Balloon").GetComponent<UILabel>();
        Material sky = GameObject.Find("Top Quad").GetComponent<Renderer>().material;
        string tip = balloon.text;
        Vector2 offset = sky.mainTextureOffset;
        // 1.1 s already passed plus 8.6 makes about 9.7 s, still under 10, so the tip stays. The
        // extra 0.5 s crosses 10 and the tip changes.
        p.Do("wait 8.6");
        Assert.Equal(tip, balloon.text);
        Assert.NotEqual(offset.x, sky.mainTextureOffset.x);
        // The sky offset moves but stays within 0 to 1.
        Assert.InRange(sky.mainTextureOffset.x, 0f, 1f);
        p.Do("wait 0.5");
        Assert.NotEqual(tip, balloon.text);
    }

    [Fact]
    public void PopupsGrowInFromNothingWithAnOvershootAndAStepperSwingsTenUnitsEachWay()
    {
        Play p = new Play();
        p.Do("click Sprite Settings");
        Transform panel = GameObject.Find("Panel Setting").transform;
        // At 0.15 s the panel is still at zero scale. At 0.35 s it overshoots to between 1.05 and
        // 1.2, and by 0.55 s it settles at exactly one.
        p.Do("wait 0.15");
        Assert.True(panel.localScale == Vector3.zero);
        p.Do("wait 0.2");
        Assert.InRange(panel.localScale.x, 1.05f, 1.2f);
        p.Do("wait 0.2");
        Assert.True(panel.localScale == Vector3.one);
        p.Do("click Sprite Setting Close", "click Sprite Settings");
        // Reopening starts the grow again from zero.
        Assert.True(panel.localScale == Vector3.zero);

        GameObject stepper = new GameObject("Stepper");
        stepper.transform.position = new Vector3(1f, 2f, 0f);
        stepper.AddComponent<StepperTween>();
        // Starting from x 1, the stepper reaches about 11 after 1 s and about -9 after 2 s, ten
        // units each side of its start, while y stays 2.
        p.Do("wait 1");
        Assert.InRange(stepper.transform.position.x, 10.5f, 11f);
        p.Do("wait 1");
        Assert.InRange(stepper.transform.position.x, -9f, -8.5f);
        Assert.Equal(2f, stepper.transform.position.y);
    }
}
