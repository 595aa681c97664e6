/*
 * Drives the menus and end-of-round screens with immediate-mode GUI, and switches music and game
 * speed around them. A handful of flags (titleBG, bgTitleMapBoo, pause, about, winOrlose) decide
 * which full-screen panels OnGUI draws on each pass, and button handlers move between panels by
 * flipping those flags. Time.timeScale is the shared pause switch: panels set it to 0 to freeze
 * play, and the play and resume paths set it back to 1. A round ends through winF or loseF, which
 * record WL and then either hand off to an online save step or go straight to showAddWinOrLose,
 * which turns WL into winOrlose so the level-select panel appears.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class controllerS : MonoBehaviour
{
    /// <summary>
    /// Cached in Start; btn plays the click sound at this position.
    /// </summary>
    Transform myT;
    public bool isOnline;
    /// <summary>
    /// While true, OnGUI draws the title panel and the Escape pause is ignored.
    /// </summary>
    public bool titleBG = true;
    public int scene;
    /// <summary>
    /// Sets how many level buttons the map, win and lose panels offer; a value of 0 also makes
    /// Start freeze time.
    /// </summary>
    public int wars;
    /// <summary>
    /// 0 means no about panel. 1 is the about panel opened from the title, and its Back returns to
    /// the title. 2 is opened from the pause panel, and its Back returns to pause.
    /// </summary>
    public int about;
    public Texture aboutTexture;
    public Texture bgTitle;
    public Texture bgTitleMap;
    public bool bgTitleMapBoo;
    public bool pause;
    /// <summary>
    /// WL holds the round result (1 win, 2 lose) set by winF or loseF. It is copied into winOrlose
    /// only in showAddWinOrLose, and winOrlose is what makes OnGUI draw a result panel.
    /// </summary>
    public int WL;
    public int winOrlose;
    public GUIStyle SkinPlay;
    public GUIStyle SkinResume;
    public GUIStyle SkinNext;
    public GUIStyle SkinAbout;
    public GUIStyle SkinBack;
    public GUIStyle SkinMore;
    public GameObject hero;
    private float pValue;
    public GameObject interScene;
    public AudioClip button;
    public AudioClip menuSnd;
    public AudioClip onChariotSnd;
    public AudioClip ofChariotSnd;
    public AudioClip endOfLineSnd;
    public GUIStyle war1;
    public GUIStyle war2;
    public GUIStyle war3;
    /// <summary>
    /// Recomputed from the screen width on every OnGUI pass.
    /// </summary>
    public float btW;
    public float btH;
    public GameObject cb;
    public GameObject cu;
    public GameObject userInputs;
    public bool loggedIn;
    public GameObject pointsNo;
    public bool wegotDB;
    private string sceneName;
    public GameObject userinfo4swiping;

    /// <summary>
    /// Closes the swipe help panel that Start opens in scene1 and lets time run again.
    /// </summary>
    public void release4mUserinfo()
    {
        userinfo4swiping.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Looks up scene objects by exact name, so each must exist under that name when the scene
    /// starts. In scene1 it then waits two seconds and shows the swipe help panel with time frozen.
    /// WaitForSeconds counts scaled time, so the wait only ends while timeScale is above 0.
    /// </summary>
    public IEnumerator Start()
    {
        myT = transform;
        cb = GameObject.Find("ChartboostExample");
        cu = GameObject.Find("currentUser");
        userInputs = GameObject.Find("userInputs");
        interScene = GameObject.Find("interScene");
        if (wars == 0) Time.timeScale = 0;
        else Time.timeScale = 1;
        pointsNo = GameObject.Find("pointsNo");
        hero = GameObject.Find("hero");
        sceneName = Application.loadedLevelName;
        if (sceneName == "scene1")
        {
            yield return new WaitForSeconds(2);
            userinfo4swiping.SetActive(true);
            Time.timeScale = 0;
        }
    }

    public void OnGUI()
    {
        // Screen.width is an int, so both divisions truncate before the result is stored: a
        // 1080-pixel-wide screen gives btW 360 and btH 120. The three stacked menu buttons sit
        // 3.7, 2.6 and 1.5 button heights above the bottom edge, leaving 0.1 btH between them. On
        // a 1920-high screen their tops land at 1476, 1608 and 1740.
        btW = Screen.width / 3;
        btH = Screen.width / 9;
        //titlescreen
        if (titleBG)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgTitle);
            if (GUI.Button(new Rect(10, Screen.height - btH * 3.7f, btW, btH), " ", SkinPlay))
            {
                // Play hands over to the map panel below. The map texture there is drawn only when
                // wars is above 0.
                bgTitleMapBoo = true;
                titleBG = false;
                btn();
                Time.timeScale = 1;
            }
            if (GUI.Button(new Rect(10, Screen.height - btH * 2.6f, btW, btH), " ", SkinAbout))
            {
                about = 1;
                titleBG = false;
                btn();
            }
            if (GUI.Button(new Rect(10, Screen.height - btH * 1.5f, btW, btH), " ", SkinMore)) more();
        }
        //playMap
        if (bgTitleMapBoo)
        {
            // Each map button loads its own scene. With wars 1, the single button instead starts
            // play in the current scene through beginPlay.
            if (wars > 0) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgTitleMap);
            if (wars == 1 && GUI.Button(new Rect(Screen.width/8, Screen.height/6, Screen.width/4, Screen.width/4), " ", war1))
            {
                bgTitleMapBoo = false;
                beginPlay();
                btn();
            }
            if (wars == 2)
            {
                if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 4, Screen.width / 4), " ", war1))
                {
                    Application.LoadLevel("scene1");
                    btn();
                }
                if (GUI.Button(new Rect(Screen.width/1.6f, Screen.height/2.4f, Screen.width/4, Screen.width/4), " ", war2))
                {
                    Application.LoadLevel("scene2");
                    btn();
                }
            }
            if (wars == 3)
            {
                if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 4, Screen.width / 4), " ", war1))
                {
                    Application.LoadLevel("scene1");
                    btn();
                }
                if (GUI.Button(new Rect(Screen.width / 1.6f, Screen.height / 2.4f, Screen.width / 4, Screen.width / 4), " ", war2))
                {
                    Application.LoadLevel("scene2");
                    btn();
                }
                if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 1.5f, Screen.width / 4, Screen.width / 4), " ", war3))
                {
                    Application.LoadLevel("scene3");
                    btn();
                }
            }
        }
        ////pause dialog
        if (Input.GetKey(KeyCode.Escape) && !titleBG)
        {

            // Holding Escape anywhere outside the title panel pauses the game: time stops and the
            // music drops to a quarter of its volume. The pause panel then stays up until Resume
            // or About is pressed.
            pause = true;
            Time.timeScale = 0;

            GetComponent<AudioSource>().volume = 0.25f;
        }
        if (pause && !titleBG)
        {
            
            // The pause background depends on about. Resume restores full volume and normal time,
            // and also hides the swipe help panel in case it is still open.
            if (about == 0) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgTitle); //set image
            if (about != 0) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aboutTexture);
            if (GUI.Button(new Rect(10, Screen.height - btH * 3.7f, btW, btH), " ", SkinResume))
            {
                pause = false;
                GetComponent<AudioSource>().volume = 1;
                Time.timeScale = 1;
                userinfo4swiping.SetActive(false);
                btn();
            }
            if (GUI.Button(new Rect(10, Screen.height - btH * 2.6f, btW, btH), " ", SkinAbout))
            {
                // Switches to the about panel with about = 2, so its Back button returns to pause
                // rather than to the title.
                about = 2;
                pause = false;
            }
            if (GUI.Button(new Rect(10, Screen.height - btH * 1.5f, btW, btH), " ", SkinMore)) more();
        }
        //about
        if (about == 1)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aboutTexture);
            if (GUI.Button(new Rect(Screen.width - btW, Screen.height - btH - 10, btW, btH), " ", SkinBack))
            {
                about = 0;
                titleBG = true;
            }
        }
        if (about == 2)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aboutTexture); //set image
            if (GUI.Button(new Rect(Screen.width - btW, Screen.height - btH - 10, btW, btH), " ", SkinBack))
            {
                about = 0;
                pause = true;
            }
        }
        //wars have been won
        if (winOrlose == 1)
        {
            // Win panel. It re-freezes time and lowers the music on every GUI pass while winOrlose
            // is 1, so the timeScale of 1 set by showAddWinOrLose does not last. It offers one
            // level more than wars: two buttons when wars is 1, and all three from 2 up.
            GetComponent<AudioSource>().volume = 0.5f;
            Time.timeScale = 0;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgTitleMap);
            if (wars == 1)
            {
                if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 4, Screen.width / 4), " ", war1))
                {
                    Application.LoadLevel("scene1");
                    btn();
                }
                if (GUI.Button(new Rect(Screen.width / 1.6f, Screen.height / 2.4f, Screen.width / 4, Screen.width / 4), " ", war2))
                {
                    Application.LoadLevel("scene2");
                    btn();
                }
            }
            if (wars >= 2)
            {
                if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 4, Screen.width / 4), " ", war1))
                {
                    Application.LoadLevel("scene1");
                    btn();
                }
                if (GUI.Button(new Rect(Screen.width / 1.6f, Screen.height / 2.4f, Screen.width / 4, Screen.width / 4), " ", war2))
                {
                    Application.LoadLevel("scene2");
                    btn();
                }
                if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 1.5f, Screen.width / 4, Screen.width / 4), " ", war3))
                {
                    Application.LoadLevel("scene3");
                    btn();
                }
            }
        }
        //wars has been lost
        if (winOrlose == 2)
        {
            // Lose panel. It freezes time and lowers the music the same way as the win panel, but
            // offers only the levels up to wars.
            GetComponent<AudioSource>().volume = 0.5f;
            Time.timeScale = 0;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgTitleMap);
            if (wars == 1 && GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 4, Screen.width / 4), " ", war1))
            {
                Application.LoadLevel("scene1");
                btn();
            }
            if (wars == 2)
            {
                if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 4, Screen.width / 4), " ", war1))
                {
                    Application.LoadLevel("scene1");
                    btn();
                }
                if (GUI.Button(new Rect(Screen.width / 1.6f, Screen.height / 2.4f, Screen.width / 4, Screen.width / 4), " ", war2))
                {
                    Application.LoadLevel("scene2");
                    btn();
                }
            }
            if (wars == 3)
            {
                if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 6, Screen.width / 4, Screen.width / 4), " ", war1))
                {
                    Application.LoadLevel("scene1");
                    btn();
                }
                if (GUI.Button(new Rect(Screen.width / 1.6f, Screen.height / 2.4f, Screen.width / 4, Screen.width / 4), " ", war2))
                {
                    Application.LoadLevel("scene2");
                    btn();
                }
                if (GUI.Button(new Rect(Screen.width / 8, Screen.height / 1.5f, Screen.width / 4, Screen.width / 4), " ", war3))
                {
                    Application.LoadLevel("scene3");
                    btn();
                }
            }
        }

    }

    /// <summary>
    /// Switches to the menu music, strips the enemies of their behaviour, then records a loss.
    /// </summary>
    public void losed()
    {
        GetComponent<AudioSource>().clip = menuSnd;
        GetComponent<AudioSource>().Play();
        StartCoroutine(removeEnemies());
        loseF();
    }
    /// <summary>
    /// Plays the end-of-line clip for five seconds of scaled time, then switches back to the menu
    /// music. After that it strips the enemies, awards points by sending plus1000 to pointsNo, and
    /// enables the win100 component found by name.
    /// </summary>
    public IEnumerator endOfLineFun()
    {
        GetComponent<AudioSource>().clip = endOfLineSnd;
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(5);
        GetComponent<AudioSource>().clip = menuSnd;
        GetComponent<AudioSource>().Play();
        StartCoroutine(removeEnemies());

        pointsNo.SendMessage("plus1000");
        ((win100)GameObject.Find("win100").GetComponent(typeof(win100))).enabled = true;
    }
    /// <summary>
    /// Collects the enemy-tagged objects first, then waits until the end of the frame. It then
    /// removes their Animation and enemyA components; the objects themselves are not destroyed.
    /// </summary>
    public IEnumerator removeEnemies()
    {
        GameObject[] eny = GameObject.FindGameObjectsWithTag("enemy");
        yield return new WaitForEndOfFrame();
        for (int u = 0; u < eny.Length; u++)
        {
            Destroy(eny[u].GetComponent(typeof(Animation)));
            Destroy(eny[u].GetComponent(typeof(enemyA)));
        }
    }
    public void btn()
    {
        AudioSource.PlayClipAtPoint(button, myT.position);
    }
    public void beginPlay()
    {
        titleBG = false;
        Time.timeScale = 1;
        GetComponent<AudioSource>().clip = ofChariotSnd;
        GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Unlike the pause panel's Resume button, this sets the music to 0.2 volume and leaves the
    /// pause flag as it is.
    /// </summary>
    public void resumeF()
    {
        Time.timeScale = 1;
        GetComponent<AudioSource>().volume = 0.2f;
        btn();
    }
    public void winF()
    {
        WL = 1;
        upDateUserPoints();
    }
    public void loseF()
    {
        WL = 2;
        upDateUserPoints();
    }
    /// <summary>
    /// When wegotDB and isOnline are both set, it opens the user input canvas and asks cu to save,
    /// choosing the message by the login state read from currentUserS. It then copies the score
    /// into points4mG and freezes time. SendMessage runs its handler at once, so the save runs
    /// before that copy. Otherwise the result panel is shown right away.
    /// </summary>
    public void upDateUserPoints()
    {
        if (wegotDB && isOnline)//got data base = success @mobile
        {
            userInputs.GetComponent<Canvas>().enabled = true;
            loggedIn = ((currentUserS)cu.GetComponent(typeof(currentUserS))).loggedIn;
            if (!loggedIn) cu.SendMessage("saveBGnew");
            else cu.SendMessage("saveBGold");

            ((currentUserS)cu.GetComponent(typeof(currentUserS))).points4mG = ((pointsS)pointsNo.GetComponent(typeof(pointsS))).points;
            Time.timeScale = 0;
        }
        else showAddWinOrLose();
    }

    /// <summary>
    /// Copies the current score into interSceneS before showing the result panel.
    /// </summary>
    public void skipNshowADD()
    {
        ((interSceneS)interScene.GetComponent(typeof(interSceneS))).points = ((pointsS)pointsNo.GetComponent(typeof(pointsS))).points;
        showAddWinOrLose();
    }
    /// <summary>
    /// showAddWin and showAddLos repeat the first two steps of showAddWinOrLose but never set
    /// winOrlose, so no result panel follows from them.
    /// </summary>
    public void showAddWin()
    {
        cb.SendMessage("showCharboostAdd");
        Time.timeScale = 1;
    }
    public void showAddLos()
    {
        cb.SendMessage("showCharboostAdd");
        Time.timeScale = 1;
    }
    /// <summary>
    /// A WL of 0 leaves winOrlose unchanged, so no result panel appears.
    /// </summary>
    public void showAddWinOrLose()
    {
        cb.SendMessage("showCharboostAdd");
        Time.timeScale = 1;
        GetComponent<AudioSource>().volume = 0.1f;
        if (WL == 1) winOrlose = 1;
        if (WL == 2) winOrlose = 2;
    }
    /// <summary>
    /// Resets the on-screen score text and both stored copies of the score to zero.
    /// </summary>
    public void eraseGamePoints()
    {
        pointsNo.GetComponent<UnityEngine.UI.Text>().text = "0";
        ((interSceneS)interScene.GetComponent(typeof(interSceneS))).points = 0;
        ((pointsS)pointsNo.GetComponent(typeof(pointsS))).points = 0;
    }
    /// <summary>
    /// Toggles the global listener between mute and full volume. Any other level, such as 0.5, is
    /// set to 1.
    /// </summary>
    public void sndF()
    {
        if (AudioListener.volume == 1) AudioListener.volume = 0; else AudioListener.volume = 1;
	}
    public void onChariotSndFun()
    {
        GetComponent<AudioSource>().clip = onChariotSnd;
        GetComponent<AudioSource>().Play();
    }
    public void offChariotSndFun()
    {
        GetComponent<AudioSource>().clip = ofChariotSnd;
        GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Plays the click sound before opening the external page.
    /// </summary>
    public void more()
    {
        btn();
        Application.OpenURL("https://more-games.example/");
    }
    public void Main()
    {
    }
}
