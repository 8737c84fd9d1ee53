// The host's builders of Scene Reward, Scene Quest.
using System;
using UnityEngine;

public static partial class Scenes
{
    static void SceneReward()
    {
        // Its Start fills the labels that StageRewardManager's Start may show at once, so it comes first.
        Obj("Scene Reward Lang Manager", typeof(StageRewardLangManager));
        Obj("Scene Reward Manager", typeof(StageRewardManager));
        Obj("Treasure Box", typeof(Animator));
        Obj("Congratulations", typeof(ParticleSystem));
        Labels("Label TouchToOpen");
        Group("Panel CurrentTreasure", () => Obj("Sprite CurrentTreasure", typeof(UISprite)));
        Group("Panel Treasure", () =>
        {
            Labels("Label VictoryTrophy", "Label Talk");
            foreach (string t in new[] { "Dog", "Bird", "MetalBody", "GoldHead", "MagicStick", "PinkBoots", "FinalSword", "FinalHead" })
            {
                Obj("Sprite Treasure" + t, typeof(UISprite));
                Labels("Label Treasure" + t + " Lv", "Label Treasure" + t + " Detail");
            }
        });
        Buttons<StageRewardButtons>("Sprite Next");
    }

    static void SceneQuest()
    {
        Labels("Label Quests", "Label Money", "Label QuestNo");
        for (int i = 1; i <= 9; i++)
        {
            Labels("Label Quest" + i + " Title", "Label Quest" + i + " Progress");
            Tagged("BtnGetRewarded", Group("Sprite Reward" + i, () => Tagged("GetRewarded", Obj("Label Reward" + i, typeof(UILabel))),
                typeof(UISprite), typeof(UIButton), typeof(StageQuestButtons)));
        }
        Buttons<StageQuestButtons>("Sprite Back");
        Group("Panel Toast", () => Labels("Label Toast"));
        Obj("Scene Quest UI Manager", typeof(StageQuestUIManager), typeof(StageQuestLangManager), typeof(StageQuestManager))
            .GetComponent<StageQuestUIManager>().goGainEffect = Prefab(() => Obj("Gain Effect", typeof(EffectAutoHide)));
    }
}
