// The host's builders of Scene Play.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    // Prefabs are assets: built once and the same objects on every visit, as in Unity.
    static readonly Dictionary<string, GameObject> playPrefabs = new Dictionary<string, GameObject>();
    static Material[] playBackgrounds;

    /// <summary>A prefab (kept out of the scene) with a tag and these components.</summary>
    static GameObject PlayPrefab(string name, string tag, params Type[] components)
    {
        if (!playPrefabs.TryGetValue(name, out GameObject prefab))
            playPrefabs[name] = prefab = Prefab(() => Tagged(tag, Obj(name, components)));
        return prefab;
    }

    /// <summary>A prefab whose EffectAutoHide removes it after its delay (smoke, hits, sparks).</summary>
    static GameObject PlayEffect(string name) { return PlayPrefab(name, "Untagged", typeof(EffectAutoHide)); }

    /// <summary>A mob or boss prefab: its hp bar child (UI Image), coins, gem, smoke and hit.</summary>
    static GameObject PlayEnemy(string name, string tag, Type script, Type hpBar, GameObject coin, GameObject gem)
    {
        if (playPrefabs.TryGetValue(name, out GameObject enemy)) return enemy;
        enemy = playPrefabs[name] = Prefab(() => Tagged(tag, Group(name, () => Obj("Hp Bar", typeof(UnityEngine.UI.Image)),
            typeof(SpriteRenderer), typeof(Rigidbody2D), script, hpBar)));
        Component bar = enemy.GetComponent(hpBar);
        Set(bar, "goHpBar", enemy.GetComponentInChildren<UnityEngine.UI.Image>().gameObject);
        Set(bar, "goCoin", coin);
        Set(bar, "goGem", gem);
        Set(bar, hpBar == typeof(MobHpBar) ? "goSmoke" : "goVanish", PlayEffect("Smoke"));
        Set(bar, "goHit", PlayEffect("Hit"));
        return enemy;
    }

    static void PlayButton(string name, params string[] labels)
    {
        Group(name, () => Labels(labels), typeof(UISprite), typeof(UIButton), typeof(StagePlayButtons));
    }

    static void ScenePlay()
    {
        // Prefabs: coins and gems are pooled (RecycleGameObject); the rest are copied fresh.
        GameObject coin = PlayPrefab("Coin", "Coin", typeof(Rigidbody2D), typeof(Coin), typeof(RecycleGameObject), typeof(DestroyOffscreen));
        GameObject gem = PlayPrefab("Gem", "Gem", typeof(Rigidbody2D), typeof(Coin), typeof(RecycleGameObject), typeof(DestroyOffscreen));
        GameObject potion = PlayPrefab("Potion", "Untagged", typeof(Potion));
        potion.GetComponent<Potion>().goGainEffect = PlayEffect("GainEffect");
        GameObject bomb = PlayPrefab("Bomb", "Untagged", typeof(Bomb));
        bomb.GetComponent<Bomb>().goGainEffect = PlayEffect("GainEffect");

        GameObject mob = PlayEnemy("Mob", "Monster", typeof(Monster), typeof(MobHpBar), coin, gem);
        GameObject pot = PlayPrefab("Pot", "Untagged", typeof(Rigidbody2D), typeof(Pot));
        Pot potScript = pot.GetComponent<Pot>();
        potScript.goSmoke = PlayEffect("Smoke");
        potScript.goCoin = coin;
        potScript.goPotion = potion;
        potScript.goFire = bomb;
        GameObject chest = PlayPrefab("Chest", "Untagged", typeof(Chest));
        Chest chestScript = chest.GetComponent<Chest>();
        chestScript.goCoin = coin;
        chestScript.goGem = gem;
        chestScript.goPotion = potion;
        chestScript.goBomb = bomb;

        // The background, the camera and the world objects the scripts look up.
        Tagged("MainCamera", Obj("Main Camera", typeof(Camera))).transform.position = new Vector3(0f, 0f, -10f);
        // The background layers scroll at their inspector speeds, the back (bottom) layer slowest.
        string[] quads = { "Bottom Quad", "Mid Quad", "Top Quad" };
        for (int i = 0; i < quads.Length; i++) Obj(quads[i], typeof(MeshRenderer), typeof(ScrollScript)).GetComponent<ScrollScript>().speed = 0.05f * (i + 1);
        Obj("Boundary Ground").transform.position = new Vector3(0f, -0.45f, 0f);
        Tagged("BoundaryLeft", Obj("Boundary Left")).transform.position = new Vector3(-1.8f, 0f, 0f);
        Obj("Destroy Offscreen").transform.position = new Vector3(0f, -3f, 0f);
        Obj("Money Collector", typeof(MoneyCollector)).transform.position = new Vector3(1.6f, 1f, 0f);
        GameObject player = Tagged("Player", Group("Player", () =>
        {
            foreach (string part in new[] { "Head", "Body", "Weapon", "LeftArmLower", "LeftLegLower", "RightLegLower" })
                Obj(part, typeof(SpriteRenderer));
        }, typeof(Animator), typeof(Rigidbody2D), typeof(Player)));
        player.transform.position = new Vector3(-1.06f, -0.19f, 0f);
        MobSpawner mobs = Obj("MobSpawner", typeof(MobSpawner)).GetComponent<MobSpawner>();
        mobs.goMob = mob;
        mobs.transform.position = new Vector3(2.2f, -0.19f, 0f);
        PotSpawner pots = Obj("PotSpawner", typeof(PotSpawner)).GetComponent<PotSpawner>();
        pots.goPot = pot;
        pots.transform.position = new Vector3(2.2f, -0.19f, 0f);
        ChestSpawner chests = Obj("ChestSpawner", typeof(ChestSpawner)).GetComponent<ChestSpawner>();
        chests.goChest = chest;
        chests.transform.position = new Vector3(2.2f, 0.2f, 0f);

        TreasureLoader treasures = Obj("TreasureLoader", typeof(TreasureLoader)).GetComponent<TreasureLoader>();
        foreach (string field in new[] { "sprGoldHead", "sprMetalBody", "sprRedBody", "sprGMV", "sprMagicStick", "sprPinkBootsLeft",
            "sprPinkBootsRight", "sprFinalHead", "sprFinalSword" })
            Set(treasures, field, Art(field.Substring(3)));
        treasures.goTreasureBird = PlayPrefab("TreasureBird", "Untagged", typeof(SpriteRenderer));
        treasures.goTreasureDog = PlayPrefab("TreasureDog", "Untagged", typeof(SpriteRenderer));
        Obj("MobLoader", typeof(MobLoader));

        // Floating texts: damage, miss and drain as labels, the others as sprites.
        AHL ahl = Obj("AHL", typeof(AHL)).GetComponent<AHL>();
        foreach (string field in new[] { "goCritical", "goGoldPlus", "goGemPlus" })
            Set(ahl, field, PlayPrefab(field.Substring(2), "Untagged", typeof(UISprite), typeof(TweenPos), typeof(EffectAutoHide)));
        foreach (string field in new[] { "goAttackDMG", "goGetDMG", "goBloodSuck" })
            Set(ahl, field, PlayPrefab(field.Substring(2), "Untagged", typeof(UILabel), typeof(TweenPos), typeof(EffectAutoHide)));

        // The HUD and the panels.
        Group("UI Root", () =>
        {
            Labels("Label Money", "Label Gem", "Label QuestNo", "Label Dungeon", "Label CheckPoint", "Label HP", "Label SD",
                "Label XP", "Label User Lv", "Label Offense", "Label Magic", "Label Defense");
            Obj("Sprite HP Bar", typeof(UIProgressBar), typeof(HudHp));
            Obj("Sprite SD Bar", typeof(UIProgressBar), typeof(HudSd));
            HudXp xp = Obj("Sprite XP Bar", typeof(UIProgressBar), typeof(HudXp)).GetComponent<HudXp>();
            xp.goLevelUp = PlayEffect("LevelUp");
            xp.goLevelUpLabel = PlayPrefab("LevelUpLabel", "Untagged", typeof(UISprite), typeof(Plus1AutoHide));
            Obj("Sprite Gauge", typeof(UIProgressBar), typeof(HudMap));
            Obj("Balloon", typeof(UILabel), typeof(Balloon));
            foreach (string s in new[] { "A", "B", "C" })
            {
                Group("Sprite Skill " + s, () => { Obj("Icon Skill " + s, typeof(UISprite)); Labels("Label Skill " + s + " Lv"); },
                    typeof(UISprite), typeof(UIButton), typeof(StagePlayButtons));
                Group("Sprite Special " + s, () =>
                {
                    Obj("Icon Quest " + s, typeof(UISprite));
                    Labels("Label Note " + s, "Label Note " + s + " Lv", "Label Note " + s + " Reward");
                }, typeof(UISprite), typeof(UIButton), typeof(StagePlayButtons));
            }
            PlayButton("Sprite BigBomb", "Label Bomb");
            PlayButton("Sprite Potion", "Label Potion");
            foreach (string x in new[] { "x1", "x2", "x3" }) PlayButton("Sprite Speed " + x, "Label Speed " + x);
            PlayButton("Sprite Pause");
            foreach (string boost in new[] { "DoubleCoin", "QuickProgress", "StrongShield" })
                Group("Sprite " + boost, () => Labels("Label " + boost + "Time"), typeof(UISprite));

            Group("Panel Pause", () =>
            {
                PlayButton("Sprite Home", "Label HomeIcon");
                PlayButton("Sprite Resume", "Label ResumeIcon");
                PlayButton("Sprite Setting", "Label SettingsIcon");
                PlayButton("Sprite Pause Close");
            });
            Group("Panel Setting", () =>
            {
                Labels("Window Title", "Label Sound", "Label BGM");
                SettingToggles<StagePlayButtons>();
                PlayButton("Sprite Setting Close");
            });
            Group("Panel SkillPlus", () => { foreach (string s in new[] { "A", "B", "C" }) PlayButton("Sprite Plus" + s); });
            Group("Panel GameOver", () =>
            {
                PlayButton("Sprite Home", "Label GameOverHome");
                PlayButton("Sprite Replay", "Label GameOverReplay");
                PlayButton("Sprite Shop", "Label GameOverShop");
                PlayButton("Sprite WatchAd", "Label WatchAd");
                PlayButton("Sprite ContinueWithGems", "Label ContinueWithGems");
            });
            GameObject toast = Group("Panel Toast", () =>
            {
                Labels("Label Toast");
                Group("Sprite OK", () => Tagged("LabelOK", Obj("Label OK", typeof(UILabel))), typeof(UISprite), typeof(UIButton), typeof(PopupOKStagePlay));
            });
            GameObject.Find("Sprite OK").GetComponent<PopupOKStagePlay>().panel = toast;
            Group("Panel Complete", () => PlayButton("Sprite Complete"));
        }, typeof(UIRoot));

        // The managers: skills, effects, bosses and the fifteen background materials (three a dungeon).
        GameObject managers = Obj("Managers", typeof(StagePlayManager), typeof(StagePlayLangManager));
        StagePlayUIManager ui = managers.AddComponent<StagePlayUIManager>();
        ui.goSkillA = PlayPrefab("SkillA", "SkillA", typeof(Rigidbody2D), typeof(Skill));
        ui.goSkillB = PlayPrefab("SkillB", "SkillB", typeof(Rigidbody2D), typeof(Skill));
        ui.goSkillC = PlayPrefab("SkillC", "SkillC", typeof(Rigidbody2D), typeof(Skill));
        ui.goSkillBomb = PlayPrefab("BigBomb", "BigBomb", typeof(Rigidbody2D), typeof(Skill));
        ui.goBigCoin = PlayPrefab("BigCoin", "BigCoin", typeof(Rigidbody2D), typeof(BigCoin), typeof(RecycleGameObject));
        ui.goInvertSpark = PlayEffect("InvertSpark");
        ui.goPotionEffect = PlayEffect("PotionEffect");
        ui.goDieExplosion = PlayEffect("DieExplosion");
        ui.goBoss = Enumerable.Range(1, 5).Select(i => PlayEnemy("Boss" + i, "Boss", typeof(Boss), typeof(BossHpBar), coin, gem)).ToArray();
        ui.shaderBg = playBackgrounds ??= Enumerable.Range(0, 15).Select(i => new Material { name = "Background " + i }).ToArray();
    }
}
