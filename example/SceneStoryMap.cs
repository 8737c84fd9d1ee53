// The host's builders of Scene Story, Scene Tutorial, Scene Map.
using System;
using UnityEngine;

public static partial class Scenes
{
    static void SceneStory()
    {
        Labels("Label Talk");
        Group("Panel Choice", () =>
        {
            Button<StageStoryButtons>("Sprite Tutorial", "Label Tutorial");
            Button<StageStoryButtons>("Sprite PlayNow", "Label PlayNow");
        });
        Obj("Scene Story Lang Manager", typeof(StageStoryLangManager));
        Obj("Scene Story UI Manager", typeof(StageStoryUIManager));
    }

    static void SceneTutorial()
    {
        Labels("Label MagicalSkills", "Label Quest", "Label PotionName", "Label Ultimate", "Label Chest");
        Button<TutorialButtons>("Sprite TutorialOK", "Label TutorialOK");
        Obj("Tutorial Manager", typeof(TutorialManager), typeof(TutorialLangManager));
    }

    static void SceneMap()
    {
        Labels("Label Money", "Label Gem");
        Buttons<StageMapButtons>("Sprite Back");
        for (int i = 1; i <= 6; i++)
        {
            int n = i;
            Group("Sprite Dungeon " + n, () =>
            {
                Labels("Label Dungeon " + n);
                if (n <= 5) Labels("Label Dungeon " + n + " Limit");
                if (n >= 2 && n <= 4) Labels("Label Dungeon " + n + " Notice");
                if (n >= 2 && n <= 5) Obj("Dungeon Lock " + n, typeof(UISprite));
            }, typeof(UISprite), typeof(UIButton), typeof(StageMapButtons));
        }
        Group("Panel Toast", () => Labels("Label Toast"));
        Group("Panel EnterConfirm", () =>
        {
            Labels("Label EnterConfirm");
            Group("Sprite EnterOK", () => Tagged("LabelOK", Obj("Label OK", typeof(UILabel))), typeof(UISprite), typeof(UIButton), typeof(StageMapButtons));
            Group("Sprite EnterCancel", () => Tagged("LabelCancel", Obj("Label Cancel", typeof(UILabel))), typeof(UISprite), typeof(UIButton), typeof(StageMapButtons));
        });
        Group("Panel GameMode", () =>
        {
            Button<StageMapButtons>("Sprite GameModeNewStart", "Label GameModeNewStart");
            Button<StageMapButtons>("Sprite GameModeContinue", "Label GameModeContinue");
        });
        Obj("Managers", typeof(StageMapUIManager), typeof(StageMapManager), typeof(StageMapLangManager));
    }
}
