/*
 * Runs the main menu with immediate-mode GUI: a title screen with play, help and sound buttons, a
 * help screen, a quit confirmation and a level map. Boolean flags pick the screen. OnGUI checks
 * them in the order quit dialog, help, map, title, and Update's Escape handling clears the top one
 * or opens the quit dialog. Start loads the textures from Resources and fixes the rectangles from
 * the screen size at that moment. Level buttons load scenes 2 to 7, each only when its LockedLevel
 * key is nonzero; gui_script sets these on a win.
 */
using System;
using UnityEngine;
[System.Serializable]
public class main_menu : MonoBehaviour
{
    [NonSerialized]
    public static bool soundbool = true;

    public GUIStyle playStyle;
    public GUIStyle buyStyle;
    public GUIStyle moreStyle;

    public GUIStyle shareStyle;
    
    public GUIStyle soundon;
    public GUIStyle soundoff;
    public GUIStyle backStyle;
    public Texture2D title;
    public Texture2D aboutUs;
    public Texture2D dialogframe;

    public GUIStyle yes;
    public GUIStyle no;
    public GUIStyle help;

    public Rect playPos;
    public Rect buyPos;
    public bool Isdialog;
    public bool helpdialog;
    public bool levelshow;
    public bool buyshow;
    public Rect morePos;
    public Rect sharePos;
    public Rect titlePos;
    public Rect helpose;
    public Rect soundpos;
    public Rect aboutCPos;
    public Rect backPos;

    public GameObject canvas;
    public Rect levelFramePos;
    public Rect backPos1;
    private bool isLoadingLevel = false;

    [NonSerialized]
    public static bool isMenuAds = true;

    // LEVEL SHOW
    public GUIStyle buttonStyle;
    public GUIStyle backStyle1;

    public GUIStyle level1Texture;
    public GUIStyle level2Texture;
    public GUIStyle level3Texture;
    public GUIStyle level4Texture;
    public GUIStyle level5Texture;
    public GUIStyle level6Texture;

    public Texture2D levelFrame;
    public Texture LevelLockedTexture;


    public virtual void Start()
    {
        playStyle.normal.background = (Texture2D)Resources.Load("MainMenu/menu_Play_N");
        buyStyle.normal.background = (Texture2D)Resources.Load("MainMenu/3.99 $(1)");
        title = (Texture2D)Resources.Load("MainMenu/abc");
        dialogframe = (Texture2D)Resources.Load("dialog_frame");
        aboutUs = (Texture2D)Resources.Load("Help");
        yes.normal.background = (Texture2D)Resources.Load("Yes_OFF");
        no.normal.background = (Texture2D)Resources.Load("No_OFF");
        soundon.normal.background = (Texture2D)Resources.Load("MainMenu/music_on");
        soundoff.normal.background = (Texture2D)Resources.Load("MainMenu/music_off");
        help.normal.background = (Texture2D)Resources.Load("MainMenu/menu_Help_N");
        backStyle.normal.background = (Texture2D)Resources.Load("back");
        // Positions use the 800x480 design layout scaled by GetWidth and GetHeight. For example,
        // on a 1600x960 screen playPos becomes (600, 340, 400, 100).
        playPos = new Rect(GetWidth(300), GetHeight(170), GetWidth(200), GetHeight(50));
        buyPos = new Rect(GetWidth(600), GetHeight(200), GetWidth(150), GetHeight(150));
        morePos = new Rect(GetWidth(300), GetHeight(231), GetWidth(200), GetHeight(50));
        titlePos = new Rect(GetWidth(20), GetHeight(15), GetWidth(300), GetHeight(200));
        helpose = new Rect(GetWidth(300), GetHeight(292), GetWidth(200), GetHeight(50));
        sharePos = new Rect(GetWidth(300), GetHeight(353), GetWidth(200), GetHeight(50));
        soundpos = new Rect(GetWidth(10), GetHeight(394), GetWidth(60), GetHeight(50));
        aboutCPos = new Rect(0, 0, GetWidth(800), GetHeight(480));
        backPos = new Rect(GetWidth(580), GetHeight(5), GetWidth(104), GetHeight(40));
        levelFramePos = new Rect(GetWidth(80), GetHeight(5), GetWidth(670), GetHeight(400));
        backPos1 = new Rect(GetWidth(560), GetHeight(340), GetWidth(154), GetHeight(50));
        
        // LEVEL SHOW
        LevelLockedTexture = (Texture)Resources.Load("LevelsMenu/lock");
        levelFrame = (Texture2D)Resources.Load("LevelsMenu/level screen");
        backStyle1.normal.background = (Texture2D)Resources.Load("back");
        level1Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 1");
        level2Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 2");
        level3Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 3");
        level4Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 4");
        level5Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 5");
        level6Texture.normal.background = (Texture2D)Resources.Load("LevelsMenu/Level 6");
        // Scene 2 is the first map item, so it is unlocked whenever the menu starts.
        PlayerPrefs.SetInt("LockedLevel2", 1);
        PlayerPrefs.Save();

    }

    public virtual void Update()
    {
        // Only one Escape action runs per press. Help and the map close before the quit dialog
        // toggles, and from the title screen Escape opens the quit dialog.
        if (Input.GetKeyDown(KeyCode.Escape) && helpdialog)
        {
            helpdialog = false;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && levelshow)
        {
            levelshow = false;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Isdialog)
        {
            Isdialog = false;
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            Isdialog = true;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && buyshow)
        {
            buyshow = false;
        }
    }

    public virtual void OnGUI()
    {
        // Only one screen is drawn per pass, so the quit dialog replaces everything while Isdialog
        // is set.
        if (Isdialog)
        {
            quitdialog();
        }
        else if (helpdialog)
        {
            showAboutWindow();
        }
        else if (levelshow)
        {
            MapMenu();
        }
        else
        {
            showgui();
        }
    }

    public virtual void showgui()
    {
        GUI.DrawTexture(titlePos, title);
        if (GUI.Button(playPos, "", playStyle))
        {
            levelshow = true;
        }

        if (GUI.Button(buyPos, "", buyStyle))
        {
        }

        if (GUI.Button(helpose, "", help))
        {
            helpdialog = true;
        }

        // The second check is separate, so a click that unmutes draws the sound-off button in the
        // same pass only because soundbool already flipped.
        if (soundbool)
        {
            if (GUI.Button(soundpos, "", soundon))
            {
                soundbool = false;
                GetComponent<AudioSource>().mute = true;
            }
        }

        if (!soundbool)
        {
            if (GUI.Button(soundpos, "", soundoff))
            {
                soundbool = true;
                GetComponent<AudioSource>().mute = false;
            }
        }
    }

    public virtual void quitdialog()
    {
        GUI.DrawTexture(new Rect(GetWidth(120), GetHeight(50), GetWidth(550), GetHeight(350)), dialogframe);

        if (GUI.Button(new Rect(GetWidth(190), GetHeight(280), GetWidth(120), GetHeight(40)), "", yes))
        {
            Application.Quit();
        }

        if (GUI.Button(new Rect(GetWidth(450), GetHeight(280), GetWidth(120), GetHeight(40)), "", no))
        {
            Isdialog = false;
        }
    }

    public virtual int GetHeight(float value)
    {
        var per = (value * 100) / 480;
        return UnityScript.Lang.UnityBuiltins.parseInt((Screen.height * per) / 100);
    }

    public virtual int GetWidth(float value)
    {
        var per = (value * 100) / 800;
        return UnityScript.Lang.UnityBuiltins.parseInt((Screen.width * per) / 100);
    }

    public virtual void MapMenu()
    {
        GUI.DrawTexture(levelFramePos, levelFrame);
        if (GUI.Button(backPos1, "", backStyle1))
        {
            levelshow = false;
        }
        // Once a level button is pressed, each later GUI pass starts the Load coroutine to show
        // the activity indicator.
        if (isLoadingLevel)
            StartCoroutine(Load());

        // The first argument is both the scene index loaded and the suffix of the unlock key
        // checked, so level1Texture opens scene 2.
        createLevelItem(2, GetWidth(180), GetHeight(160), GetWidth(90), GetHeight(70), level1Texture);
        createLevelItem(3, GetWidth(340), GetHeight(160), GetWidth(90), GetHeight(70), level2Texture);
        createLevelItem(4, GetWidth(510), GetHeight(160), GetWidth(90), GetHeight(70), level3Texture);
        createLevelItem(5, GetWidth(180), GetHeight(260), GetWidth(90), GetHeight(70), level4Texture);
        createLevelItem(6, GetWidth(340), GetHeight(260), GetWidth(90), GetHeight(70), level5Texture);
        createLevelItem(7, GetWidth(510), GetHeight(260), GetWidth(90), GetHeight(70), level6Texture);
    }

    public virtual void createLevelItem(int level, float x, float y, float w, float h, GUIStyle levelTexture)
    {
        // The key is written just before this item's button is checked, so the GetInt below reads
        // this item's level and not another item's.
        PlayerPrefs.SetInt("levelTOload", level);
        var islocked = false;
        // A key that was never set reads as 0, so levels never unlocked stay locked.
        if (PlayerPrefs.GetInt("LockedLevel" + level) == 0) islocked = true;
        else islocked = false;
        Rect rect = new Rect(x, y, w, h);
        // A locked item still draws as a button, but a click on it loads nothing.
        if (GUI.Button(rect, "", levelTexture) && !islocked)
        {
            isLoadingLevel = true;
            Application.LoadLevel(PlayerPrefs.GetInt("levelTOload"));
        }
        if (islocked)
        {
            // The lock icon is placed over the item's lower right, offset 70 by 35 design units.
            buttonStyle.normal.background = (Texture2D)LevelLockedTexture;
            if (GUI.Button(new Rect(x + GetWidth(70), y + GetHeight(35), GetWidth(50), GetHeight(65)), "", buttonStyle))
            {
            }
        }
    }

    public virtual System.Collections.IEnumerator Load()
    {

        // The large Android indicator style is set before the indicator is started.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();

        yield return new WaitForSeconds(0);
    }

    public virtual void showAboutWindow()
    {
        CrossMarket.Hide();
        GUI.DrawTexture(aboutCPos, aboutUs);
        if (GUI.Button(backPos, "", backStyle))
        {
            helpdialog = false;
        }

    }

}
