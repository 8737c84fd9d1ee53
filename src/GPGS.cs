/*
 * Static helpers over Play Games through Unity's Social API, covering sign-in, leaderboard scores
 * and achievements. RevealAchievement keeps per-quest state as one character per QUESTNAME in
 * PlayerPrefsManager.QuestBool. The first time a quest is revealed, it marks the quest '1',
 * credits a quest counter and then reports progress if the user is signed in. Score and
 * leaderboard calls do nothing while the user isn't authenticated.
 */
using GooglePlayGames;
using System.Text;
using UnityEngine;

public class GPGS
{
    /// <summary>
    /// Each value's integer is used as an index into both the QuestBool string and the achievement
    /// array, so the three orders must match.
    /// </summary>
    public enum QUESTNAME { MOB10, MOB100, POTION10, FIRE10, SCREENSHOT, WATCHAD5, BUYITEM, TROPHY3, TROPHY5 }

    private static string leaderBoardID = "YOUR_LEADERBOARD_ID";
    private static string leaderBoardRichID = "YOUR_RICH_LEADERBOARD_ID";

    private static string[] achievement = new string[] { "YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_3", "YOUR_ACHIEVEMENT_ID_4", "YOUR_ACHIEVEMENT_ID_5", "YOUR_ACHIEVEMENT_ID_6", "YOUR_ACHIEVEMENT_ID_7", "YOUR_ACHIEVEMENT_ID_8", "YOUR_ACHIEVEMENT_ID_9" };

    private static bool isOnline = false;

    public static void SignIn()
    {
        // Activate makes Play Games the Social.Active platform, which ShowLeaderBoard and SignOut
        // cast to.
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        if (!Social.localUser.authenticated)
            Social.localUser.Authenticate(success =>
            {
                if (success)
                {
                }
                else
                {
                }
            });
    }

    public static void RevealAchievement(QUESTNAME questName, float action = 100.0f)
    {
        int idx = (int)questName;
        StringBuilder sb = new StringBuilder(PlayerPrefsManager.Instance.QuestBool);

        // A '1' or '2' returns here, so only a '0' is changed. Any other character falls through
        // unchanged and is still credited and reported.
        if (sb[idx] == '2')
            return;
        else if (sb[idx] == '1')
            return;
        else if (sb[idx] == '0')
            sb[idx] = '1';

        PlayerPrefsManager.Instance.QuestBool = sb.ToString();

        // Quests 0 to 3, 7 and 8 go to StagePlayUIManager.AddQuest(1), while 4, 5 and 6 raise the
        // stored Quest count instead.
        switch (idx)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 7:
            case 8:
                StagePlayUIManager.Instance.AddQuest(1);
                break;
            case 4:
            case 5:
            case 6:
                PlayerPrefsManager.Instance.Quest++;
                break;
        }

        if (Social.localUser.authenticated)
        {
            // action is the progress percentage reported, and the default of 100 completes the
            // achievement.
            Social.ReportProgress(achievement[idx], action, success =>
            {
                if (success)
                {
                }
                else
                {
                }
            });
        }
    }

    public static void SendBoardScore(long score)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderBoardID, success =>
            {
                if (success)
                {

                }
            });
        }
    }

    public static void SendBoardMoney(long money)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(money, leaderBoardRichID, success =>
            {
                if (success)
                {

                }
            });
        }
    }

    public static void ShowLeaderBoard()
    {
        if (Social.localUser.authenticated)
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI();
        }
    }


    public static void SignOut()
    {
        ((PlayGamesPlatform)Social.Active).SignOut();
    }
}
