// The host: does Unity's part. It builds the scenes (Scenes.cs and Scene*.cs), runs the frames at
// 60 a second and plays the player's commands, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Host
{
    const float FrameTime = 1f / 60f;

    public bool Running { get; private set; }

    /// <summary>Starts the game at Scene Main and runs its first frame.</summary>
    public Host(TextWriter output, int seed)
    {
        Engine.Out = output;
        Engine.Reset(seed);
        Scenes.Register();
        Running = true;
        Engine.LoadScene("Scene Main");
        Frame();
    }

    // A scene loaded at the end of a frame is first seen after its Start and Update have run.
    void Frame()
    {
        string scene = Engine.SceneName;
        Engine.Frame(FrameTime);
        if (Engine.QuitRequested) Quit();
        else if (scene != Engine.SceneName) Frame();
    }

    void Quit()
    {
        if (!Running) return;
        Engine.Shutdown();
        Running = false;
    }

    public void RunAll(TextReader input)
    {
        string line;
        while (Running && (line = input.ReadLine()) != null) Command(line);
        Quit();
    }

    /// <summary>Plays one command, then one frame.</summary>
    public void Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "": return;
            case "quit": Quit(); return;
            case "show": Show(); break;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) goto default;
                int frames = (int)Math.Round(seconds / FrameTime);
                for (int i = 0; i < frames - 1 && Running; i++) Frame();
                break;
            case "key":
                if (!Enum.TryParse(arg, true, out KeyCode key)) goto default;
                Input.Press(key);
                break;
            case "click":
                GameObject button = Find(arg);
                if (button == null) return;
                UIButton ui = button.GetComponent<UIButton>();
                if (ui != null && !ui.isEnabled) Engine.Print("disabled: " + arg);
                else Engine.Send(button, "OnClick");
                break;
            case "tap":
                GameObject target = Find(arg);
                if (target == null) return;
                Input.Tap(ToScreen(target.transform.position));
                break;
            case "collide":
            case "trigger":
                // Names may hold spaces ("Boundary Ground"): the first split that names two active objects.
                GameObject a = null, b = null;
                for (int i = arg.IndexOf(' '); i > 0 && b == null; i = arg.IndexOf(' ', i + 1))
                    if ((a = GameObject.Find(arg.Substring(0, i))) != null) b = GameObject.Find(arg.Substring(i + 1));
                if (a == null || b == null) { Engine.Print("no active object: " + arg); return; }
                Contact(words[0] == "collide", a, b);
                Contact(words[0] == "collide", b, a);
                break;
            default: Engine.Print("unknown command: " + line); return;
        }
        if (Running) Frame();
    }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Engine.Print("no active object: " + name);
        return go;
    }

    static void Contact(bool collision, GameObject self, GameObject other)
    {
        if (!self.activeInHierarchy) return;
        if (collision) Engine.Send(self, "OnCollisionEnter2D", new Collision2D(other));
        else Engine.Send(self, "OnTriggerEnter2D", other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>());
    }

    // The inverse of Camera.ScreenToWorldPoint for the orthographic main camera; with no main
    // camera nothing maps a touch back to the world, so it lands mid-screen.
    static Vector2 ToScreen(Vector3 world)
    {
        Camera cam = Camera.main;
        if (cam == null) return new Vector2(Screen.width / 2f, Screen.height / 2f);
        float pixelsPerUnit = Screen.height / (2f * cam.orthographicSize);
        Vector3 c = cam.transform.position;
        return new Vector2((world.x - c.x) * pixelsPerUnit + Screen.width / 2f, (world.y - c.y) * pixelsPerUnit + Screen.height / 2f);
    }

    /// <summary>Prints the screen: scene, open panels, labels, toggles, disabled buttons, music.</summary>
    public static void Show()
    {
        Engine.Print("scene " + Engine.SceneName);
        foreach (GameObject go in Engine.World().Where(g => g.activeInHierarchy))
        {
            if (go.name.StartsWith("Panel ")) Engine.Print("panel " + go.name);
            UILabel label = go.GetComponent<UILabel>();
            if (label != null && label.enabled) Engine.Print("label " + go.name + " = " + label.text.Replace("\n", "\\n"));
            UIToggle toggle = go.GetComponent<UIToggle>();
            if (toggle != null) Engine.Print("toggle " + go.name + " = " + (toggle.value ? "on" : "off"));
            UIButton button = go.GetComponent<UIButton>();
            if (button != null && !button.isEnabled) Engine.Print("disabled " + go.name);
        }
        AudioSource music = GameObject.Find("AudioManager")?.GetComponents<AudioSource>().FirstOrDefault();
        Engine.Print(music != null && music.isPlaying && !music.mute ? "music " + music.clip.name : "music off");
    }
}
