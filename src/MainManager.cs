/*
 * Sets up the main scene on start: sign-in, audio, hidden panels, a 16:9 full-screen resolution
 * and a frame cap. It then fetches a colon-separated version record from a server. On a good reply
 * it may open the update panel and fill the announcement label. Escape either closes panels
 * tracked by MainUIManager or opens the quit panel.
 */
using UnityEngine;
using System.Collections;

public class MainManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the update prompt appears at most once per app run even if the main scene loads
    /// again.
    /// </summary>
    static bool hasShownUpdatePanel=false;

    // Use this for initialization
    void Start()
    {
        if (!Social.localUser.authenticated) GPGS.SignIn();


        Singleton<AudioManager>.Instance.PlayBGM(AudioManager.AudioTag.BGM_MAIN);
        Singleton<AudioManager>.Instance.CheckSoundOnOff();

        Singleton<MainUIManager>.Instance.HideAllPanels();

        // Width comes from height in integer math: 1080 gives 1920, and 1000 gives 1777 after
        // truncation.
        Screen.SetResolution(Screen.height * 16 / 9, Screen.height, true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Application.targetFrameRate = 60;
        // With vSyncCount above 0 Unity ignores targetFrameRate, so it is turned off for the 60
        // cap to apply.
        QualitySettings.vSyncCount = 0;

        GET("http://www.gamestudio.example/mld/version");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // IsPanelOn is set only by the settings panel toggle, so other open panels still let
            // Escape open the quit panel.
            if (Singleton<MainUIManager>.Instance.IsPanelOn)
                Singleton<MainUIManager>.Instance.HideAllPanels();
            else
                Singleton<MainUIManager>.Instance.TogglePanelQuit(true);
        }

    }


    //GET
    WWW GET(string url)
    {
        WWW www = new WWW(url);
        StartCoroutine(WaitForRequest(www));
        return www;
    }

    //Wait for request
    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Debug.Log("WWW Ok: " + www.text);

            string content = www.text;

            char[] delimiterChars = { ':' };
            // Removing empty entries shifts fields: "2.0::x" yields two tokens, not three. So
            // every field must be non-empty, and no field may contain a colon.
            string[] tokens = content.Split(delimiterChars, System.StringSplitOptions.RemoveEmptyEntries);

            if (tokens.Length < 7)
            {
                Debug.Log("WWW Error: unexpected response");
                yield break;
            }

            string newVersion = tokens[0];
            string updateNoticeKor = tokens[1];
            string updateNoticeEng = tokens[2];
            // Only the exact lowercase text "true" marks the update as essential.
            string isEssential = tokens[3];
            string announcementKor = tokens[4];
            string announcementEng = tokens[5];
            string announcementJpn = tokens[6];



            // Versions compare part by part, so "1.2.3" parses and "1.10" is above "1.9".
            System.Version currentVersion = new System.Version(Application.version);
            System.Version latestVersion;
            if (!System.Version.TryParse(tokens[0], out latestVersion))
            {
                Debug.Log("WWW Error: unexpected version");
                yield break;
            }

            if (currentVersion< latestVersion && !hasShownUpdatePanel)
            {
                Singleton<MainUIManager>.Instance.TogglePanelUpdate(true,updateNoticeKor,updateNoticeEng,isEssential.Equals("true"));
                hasShownUpdatePanel = true;
            }

            // The Korean announcement's length gates all languages; at 10 characters or fewer the
            // label keeps its scene text.
            if (announcementKor.Length > 10)
            {
                if (Application.systemLanguage == SystemLanguage.Korean)
                {
                    GameObject.Find("Label Announcement").GetComponent<UILabel>().text = announcementKor;
                }
                else if (Application.systemLanguage == SystemLanguage.Japanese)
                {
                    GameObject.Find("Label Announcement").GetComponent<UILabel>().text = announcementJpn;
                }
                else
                {
                    GameObject.Find("Label Announcement").GetComponent<UILabel>().text = announcementEng;
                }
            }
                
                
        }
        else {
            Debug.Log("WWW Error: " + www.error);
        }
    }
}
