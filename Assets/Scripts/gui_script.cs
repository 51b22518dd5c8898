/*
 * Runs a level's HUD and outcome: it draws a health bar, a countdown and a kill counter, and
 * decides between win and loss. HEALTH, currentscore, kill and stopescene are static, so enemy
 * scripts change them directly. Start resets them because statics keep their values across scene
 * loads. On each GUI pass showgui checks the timer, the score and kill, then freezes time with
 * Time.timeScale = 0 and shows the success or failed dialog, whose buttons load a scene and
 * restore the time scale.
 */
using System;
using UnityEngine;

[System.Serializable]
public class gui_script : MonoBehaviour
{
    [NonSerialized]
    public static int HEALTH = 120;
    [NonSerialized]
    public static int currentscore;
    [NonSerialized]
    public static bool kill;
    [NonSerialized]
    public static bool stopescene;
    public GUIStyle labels;

    public int targetscore = 5;
    public int startTime;
    public int Etimer;
    public int timer;

    public int w; // Screen width
    public int h; // Screen height

    public Texture2D h01, h02, h03, h04, h05, h06, h07, h08, h09, h10,h11, h12;

    // win failed gui
    public Texture2D levelfailedtxture;
    public Texture2D levelcompletetxture;
    public GUIStyle RestartButtonStyle;
    public GUIStyle LevelsButtonStyle;

    // level
    private Rect GroupRect;


    [NonSerialized]
    public static bool timeOver;
    [NonSerialized]
    public static bool levelcomplet;
    public double timeDuration = 160;

    public virtual void Awake()
    {
        startTime = (int)Time.time;
    }

    public virtual void Start()
    {
        Time.timeScale = 1;
        kill = false;
        HEALTH = 120;
        timeOver = false;
        levelcomplet = false;
        currentscore = 0;

        labels.normal.textColor = Color.yellow;
        // GetWidth and GetHeight scale sizes given for an 800x480 layout to the current screen.
        labels.fontSize = GetWidth(36);
        labels.font = (Font)Resources.Load("28 Days Later_0");
        labels.fontStyle = FontStyle.Bold;

        // level
        GroupRect = new Rect(0, 0, GetWidth(800), GetHeight(480));
        levelfailedtxture = (Texture2D)Resources.Load("failed-frame");
        levelcompletetxture = (Texture2D)Resources.Load("complete-frame");
        RestartButtonStyle.normal.background = (Texture2D)Resources.Load("restart-btn-off");
        RestartButtonStyle.hover.background = (Texture2D)Resources.Load("restart-btn-on");
        RestartButtonStyle.active.background = (Texture2D)Resources.Load("restart-btn-on");
        LevelsButtonStyle.normal.background = (Texture2D)Resources.Load("main-menu-btn-off");
        LevelsButtonStyle.hover.background = (Texture2D)Resources.Load("main-menu-btn-on");
        LevelsButtonStyle.active.background = (Texture2D)Resources.Load("main-menu-btn-on");
    }

    public virtual void Update()
    {
        w = Screen.width;
        h = Screen.height;

        timer = startTime;

    }

    public virtual void OnGUI()
    {

        showgui();

        // Etimer holds the remaining whole seconds. It is computed after showgui, so the label
        // uses the value from the previous pass. For example, at 10.4 s since load startTime is
        // 11, and Etimer is 149 with the default 160 s.
        Etimer = (int)(timeDuration - startTime);
    }

    public virtual void showgui()
    {
        healthbar();

        // startTime stops advancing once the level is won or lost, which freezes the shown time.
        if (!timeOver && !levelcomplet) startTime = (int)(Time.timeSinceLevelLoad + 1);

        if (!(startTime >= timeDuration))
        {
            labels.fontSize = TimerFormat.getFontSize(22);
            GUI.Box(new Rect(0.80f * w, 0.04f * h, 200, 40), "Time : " + TimerFormat.FormatTime(Etimer), labels);
        }
        else timeOver = true;
        

       
        // Reaching targetscore hides the counter and marks the level complete.
        if (currentscore < targetscore) GUI.Box(new Rect(0.02f * w, 0.11f * h, 200, 40), "Target : " + currentscore + "/" + targetscore, labels);
        else levelcomplet = true;

        // All three end states freeze time; a win shows the complete dialog and opens the next
        // level on the map, a loss the failed one.
        if (timeOver && !levelcomplet)
        {
            Time.timeScale = 0;
            ShowDialog(Dialogs.Failed);
        }
        if (!timeOver&& levelcomplet)
        {
            Time.timeScale = 0;
            // Writes the unlock key that main_menu's level map reads for the next scene index. It
            // is rewritten on every GUI pass while the dialog is shown.
            PlayerPrefs.SetInt("LockedLevel" + (Application.loadedLevel + 1), 1);
            ShowDialog(Dialogs.Success);
        }
        if(kill){
            Time.timeScale = 0;
            ShowDialog(Dialogs.Failed);
        }
    }

    public virtual void healthbar()
    {
        // Each texture covers a 10-point band, from h01 above 110 down to h11 above 10. Only
        // HEALTH at or below 0 draws h12 and sets kill, which showgui turns into a loss.
        if (HEALTH > 110) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h01);
        else if (HEALTH > 100) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h02);
        else if (HEALTH > 90) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h03);
        else if (HEALTH > 80) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h04);
        else if (HEALTH > 70) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h05);
        else if (HEALTH > 60) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h06);
        else if (HEALTH > 50) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h07);
        else if (HEALTH > 40) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h08);
        else if (HEALTH > 30) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h09);
        else if (HEALTH > 20) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h10);
        else if (HEALTH > 10) GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h11);
        else if (HEALTH <= 0)
        {
            GUI.DrawTexture(new Rect(GetWidth(10), GetHeight(5), GetWidth(280), GetHeight(40)), h12);
            kill = true;
        }
    }

    public virtual void ShowDialog(Dialogs dialog)
    {
        if (dialog == Dialogs.Success || dialog == Dialogs.Failed)
        {
            GUI.BeginGroup(GroupRect);
            GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(440), GetHeight(334)), dialog == Dialogs.Success ? levelcompletetxture : levelfailedtxture);
            if (GUI.Button(new Rect(GetWidth(330), GetHeight(150), GetWidth(200), GetHeight(54)), "", RestartButtonStyle))
            {
                // Time.timeScale is global across scenes, so it is set back to 1 together with the
                // load. The new scene's Start also sets it.
                Application.LoadLevel(Application.loadedLevelName);
                Time.timeScale = 1;
            }
            if (GUI.Button(new Rect(GetWidth(280), GetHeight(250), GetWidth(200), GetHeight(54)), "", LevelsButtonStyle))
            {
                // Loads scene index 0 with the same time-scale reset.
                Application.LoadLevel(0);
                Time.timeScale = 1;
            }
            GUI.EndGroup();
        }
    }

    public virtual int GetHeight(float value)
    {
        // Example: GetHeight(240) on a 1080-pixel-high screen gives per = 50 and returns 540.
        var per = (value * 100) / 480;
        return UnityScript.Lang.UnityBuiltins.parseInt((Screen.height * per) / 100);
    }

    public virtual int GetWidth(float value)
    {
        var per = (value * 100) / 800;
        return UnityScript.Lang.UnityBuiltins.parseInt((Screen.width * per) / 100);
    }
}
