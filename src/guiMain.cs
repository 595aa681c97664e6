/*
 * Runs the dashboard's 2D menu. Taps on GUITexture buttons and matching keyboard keys call short
 * handlers that open a page, each hiding the main buttons, showing the dimmer and back button and
 * setting one page flag. bk reads those flags to undo whichever page is open, so every opener must
 * set its flag and every exit must clear it. Update also grows the two welcome textures while
 * welcomeNote is set, and other objects reach public methods by SendMessage, as checkInternet does
 * with hideGuestBG.
 */
using UnityEngine;

[System.Serializable]
public class guiMain : MonoBehaviour
{
    public GameObject usernew;
    public GameObject userold;
    private float newoldWidth;
    private GUITexture usernewTxr;
    private GUITexture useroldTxr;
    public bool welcomeNote;
    public GameObject dashBoard;
    public GameObject m1_bank;
    public GameObject m2_prize;
    public GameObject m3_free;
    public GameObject m4_how;
    public GameObject m5_pos;
    public GameObject mainBtns;
    public GameObject top100;
    public GameObject freeStuf;
    public GameObject loginAsGuestBG;
    public GameObject loginAsGuestTxrBtn;
    public bool loggedIn;
    public GameObject bankPage;
    public GameObject prizePage;
    public GameObject alreadyLoggedIn;
    public GameObject register;
    public GameObject howitworks;
    public GameObject howitworks_grp_p;
    public GameObject[] howitworks_grp;
    public GameObject nextBtn;
    public GameObject contestRules;
    public GameObject contestRulesText;
    public GameObject checkNet;
    public GameObject InvalidIDPASS;
    public GameObject userInputs;
    public GameObject back;
    public GameObject dimmer;
    /// <summary>
    /// Page flags are set by the openers and cleared by bk, and they record which view the back
    /// button should leave.
    /// </summary>
    public bool pageGuest;
    public bool pageBank;
    public bool pagePrize;
    public bool pageFree;
    public bool pageHow;
    public bool pageWorks;
    public bool pageRules;
    public bool pagePos;
    /// <summary>
    /// Index of the next how-it-works panel that nn will show; it must stay within 0..3.
    /// </summary>
    public int h;
    /// <summary>
    /// Current welcome-note scale, applied to both axes of both user textures.
    /// </summary>
    public float aa;

    public virtual void Start()
    {
        // Cached for the welcome animation in Update, so both objects need a GUITexture.
        usernewTxr = usernew.GetComponent<GUITexture>();
        useroldTxr = userold.GetComponent<GUITexture>();
    }

    public virtual void Update()
    {
        androidF();
        if (Input.GetKeyUp(KeyCode.Space))
        {
            welcomeNote = true;
        }
        if (welcomeNote)
        {
            // Growth stops on the frame after the old-user texture reaches 0.5, so aa may pass 0.5
            // by one step and is then set back to exactly 0.5.
            if (!(useroldTxr.transform.localScale.x >= 0.5f))
            {
                // The rate is 2 units per second, so from 0 it reaches 0.5 in about a quarter
                // second.
                aa += 2 * Time.deltaTime;
            }
            else
            {
                welcomeNote = false;
                aa = 0.5f;
            }
            // X and Y are written separately because localScale returns a struct copy that must be
            // assigned back.
            Vector3 oldScale = useroldTxr.transform.localScale;
            oldScale.y = aa;
            useroldTxr.transform.localScale = oldScale;
            oldScale = useroldTxr.transform.localScale;
            oldScale.x = aa;
            useroldTxr.transform.localScale = oldScale;
            Vector3 newScale = usernewTxr.transform.localScale;
            newScale.y = aa;
            usernewTxr.transform.localScale = newScale;
            newScale = usernewTxr.transform.localScale;
            newScale.x = aa;
            usernewTxr.transform.localScale = newScale;
        }
    }

    public virtual void guestF()
    {
        loginAsGuestBG.SetActive(true);
        loginAsGuestTxrBtn.SetActive(true);
        pageGuest = true;
        back.SetActive(true);
    }

    public virtual void hideHowbtns()
    {
        register.SetActive(false);
        howitworks.SetActive(false);
        contestRules.SetActive(false);
    }

    public virtual void showHowbtns()
    {
        register.SetActive(true);
        howitworks.SetActive(true);
        contestRules.SetActive(true);
    }

    public virtual void hideGuestBG()
    {
        loginAsGuestBG.SetActive(false);
        loginAsGuestTxrBtn.SetActive(false);
    }

    /// <summary>
    /// Branches are tested in order and every one that matches runs, so the flags decide what a
    /// single back press undoes.
    /// </summary>
    public virtual void bk()
    {
        if (pageGuest)
        {
            pageGuest = false;
            // Leaving the guest prompt reloads the whole dashboard scene instead of toggling
            // objects.
            Application.LoadLevel("dashboard");
        }
        // Closing the how menu brings back the main buttons and turns off the dimmer and back
        // button.
        if (pageHow)
        {
            mainBtns.SetActive(true);
            hideHowbtns();
            pageHow = false;
            back.SetActive(false);
            dimmer.SetActive(false);
        }
        // pageHow is tested above this branch, so setting it back to true here returns to the how
        // menu without also closing that menu in the same call.
        if (pageWorks)
        {
            showHowbtns();
            pageWorks = false;
            pageHow = true;
            howitworks_grp_p.SetActive(false);
        }
        if (pageRules)
        {
            showHowbtns();
            pageRules = false;
            pageHow = true;
            contestRulesText.SetActive(false);
        }
        // The prize, bank, position and free pages all close the same way: the main buttons and
        // dashboard come back, and the dimmer and back button go off.
        if (pagePrize)
        {
            mainBtns.SetActive(true);
            pagePrize = false;
            prizePage.SetActive(false);
            dashBoard.SetActive(true);
            dimmer.SetActive(false);
            back.SetActive(false);
        }
        if (pageBank)
        {
            mainBtns.SetActive(true);
            pageBank = false;
            bankPage.SetActive(false);
            dashBoard.SetActive(true);
            dimmer.SetActive(false);
            back.SetActive(false);
        }
        if (pagePos)
        {
            mainBtns.SetActive(true);
            pagePos = false;
            top100.SetActive(false);
            dashBoard.SetActive(true);
            dimmer.SetActive(false);
            back.SetActive(false);
        }
        if (pageFree)
        {
            mainBtns.SetActive(true);
            pageFree = false;
            freeStuf.SetActive(false);
            dashBoard.SetActive(true);
            dimmer.SetActive(false);
            back.SetActive(false);
        }
    }

    /// <summary>
    /// Dismisses the already-logged-in notice that rr shows and restores the three how-menu
    /// buttons.
    /// </summary>
    public virtual void yy()
    {
        alreadyLoggedIn.SetActive(false);
        register.SetActive(true);
        howitworks.SetActive(true);
        contestRules.SetActive(true);
        back.SetActive(true);
    }

    /// <summary>
    /// Continues as guest. checkNet.playOfflineF switches to the dashboard, then the guest prompt,
    /// back button and invalid-login notice are hidden and pageGuest is cleared.
    /// </summary>
    public virtual void gg()
    {
        checkNet.SendMessage("playOfflineF");
        loginAsGuestBG.SetActive(false);
        loginAsGuestTxrBtn.SetActive(false);
        pageGuest = false;
        back.SetActive(false);
        InvalidIDPASS.SetActive(false);
    }

    /// <summary>
    /// Opens the bank page. pp, oo and ff follow the same pattern for the prize, position and free
    /// pages, and bk undoes each one.
    /// </summary>
    public virtual void kk()
    {
        mainBtns.SetActive(false);
        bankPage.SetActive(true);
        dashBoard.SetActive(false);
        dimmer.SetActive(true);
        back.SetActive(true);
        pageBank = true;
    }

    public virtual void pp()
    {
        mainBtns.SetActive(false);
        prizePage.SetActive(true);
        dashBoard.SetActive(false);
        dimmer.SetActive(true);
        back.SetActive(true);
        pagePrize = true;
    }

    public virtual void oo()
    {
        mainBtns.SetActive(false);
        top100.SetActive(true);
        dashBoard.SetActive(false);
        dimmer.SetActive(true);
        back.SetActive(true);
        pagePos = true;
    }

    /// <summary>
    /// Opens the how menu over the dimmer, and unlike the other pages the dashboard stays visible.
    /// </summary>
    public virtual void hh()
    {
        mainBtns.SetActive(false);
        showHowbtns();
        dimmer.SetActive(true);
        back.SetActive(true);
        pageHow = true;
    }

    public virtual void ff()
    {
        mainBtns.SetActive(false);
        freeStuf.SetActive(true);
        dashBoard.SetActive(false);
        dimmer.SetActive(true);
        back.SetActive(true);
        pageFree = true;
    }

    /// <summary>
    /// Reads loggedIn from the currentUserS component on the object named currentUser; Find returns
    /// null if no such object is in the scene.
    /// </summary>
    public virtual void rr()
    {
        loggedIn = ((currentUserS) GameObject.Find("currentUser").GetComponent(typeof(currentUserS))).loggedIn;
        if (!loggedIn)
        {
            Application.LoadLevel("dashboard");
        }
        else
        {
            // When already logged in, a notice replaces the how-menu buttons and the back button
            // is hidden. Tapping the notice calls yy to restore them.
            alreadyLoggedIn.SetActive(true);
            register.SetActive(false);
            howitworks.SetActive(false);
            contestRules.SetActive(false);
            dimmer.SetActive(true);
            back.SetActive(false);
        }
    }

    /// <summary>
    /// Moves from the how menu into the how-it-works panels, and pageWorks makes the next back
    /// press return to the how menu.
    /// </summary>
    public virtual void ww()
    {
        howitworks_grp_p.SetActive(true);
        back.SetActive(true);
        pageHow = false;
        pageWorks = true;
        register.SetActive(false);
        contestRules.SetActive(false);
    }

    /// <summary>
    /// Shows the contest rules text, and pageRules makes the next back press return to the how
    /// menu.
    /// </summary>
    public virtual void cc()
    {
        hideHowbtns();
        contestRulesText.SetActive(true);
        dimmer.SetActive(true);
        pageRules = true;
        pageHow = false;
        register.SetActive(false);
        howitworks.SetActive(false);
    }

    public virtual void ii()
    {
        InvalidIDPASS.SetActive(false);
        userInputs.SetActive(true);
    }

    /// <summary>
    /// Shows panel h, then advances h and wraps 3 back to 0. For example, with h = 3 it shows the
    /// fourth panel and sets h to 0. howitworks_grp needs at least four entries.
    /// </summary>
    public virtual void nn()
    {
        howitworks_grp[0].SetActive(false);
        howitworks_grp[1].SetActive(false);
        howitworks_grp[2].SetActive(false);
        howitworks_grp[3].SetActive(false);
        howitworks_grp[h].SetActive(true);
        h++;
        if (h == 4)
        {
            h = 0;
        }
    }

    /// <summary>
    /// Each key calls the same handler as a button below. The d key dismisses the welcome textures
    /// and the dimmer, as a tap on them does.
    /// </summary>
    public virtual void androidF()
    {
        if (Input.GetKeyDown("b"))
        {
            bk();
        }
        if (Input.GetKeyDown("g"))
        {
            gg();
        }
        if (Input.GetKeyDown("k"))
        {
            kk();
        }
        if (Input.GetKeyDown("p"))
        {
            pp();
        }
        if (Input.GetKeyDown("o"))
        {
            oo();
        }
        if (Input.GetKeyDown("f"))
        {
            ff();
        }
        if (Input.GetKeyDown("d"))
        {
            usernew.SetActive(false);
            userold.SetActive(false);
            dimmer.SetActive(false);
        }
        if (Input.GetKeyDown("h"))
        {
            hh();
        }
        if (Input.GetKeyDown("r"))
        {
            rr();
        }
        if (Input.GetKeyDown("w"))
        {
            ww();
        }
        if (Input.GetKeyDown("c"))
        {
            cc();
        }
        if (Input.GetKeyDown("i"))
        {
            ii();
        }
        if (Input.GetKeyDown("n"))
        {
            nn();
        }
        if (Input.GetKeyDown("y"))
        {
            yy();
        }
        if (Input.touches.Length <= 0)
        {
            return;
        }
        // Each touch is checked against every button in turn, so overlapping buttons can all fire
        // for one tap.
        for (int d = 0; d < Input.touchCount; ++d)
        {
            if (Input.GetTouch(d).phase == TouchPhase.Began)
            {
                // The active check gates the action, so hidden buttons ignore taps even when
                // HitTest matches.
                if (InvalidIDPASS.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && InvalidIDPASS.active)
                {
                    InvalidIDPASS.SetActive(false);
                    userInputs.SetActive(true);
                }
                if (back.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && back.active)
                {
                    bk();
                }
                if (loginAsGuestTxrBtn.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && loginAsGuestTxrBtn.active)
                {
                    gg();
                }
                // Tapping either welcome texture dismisses both, plus the dimmer, while one of
                // them is still shown.
                if (usernew.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) || userold.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position))
                {
                    if (usernew.active || userold.active)
                    {
                        usernew.SetActive(false);
                        userold.SetActive(false);
                        dimmer.SetActive(false);
                    }
                }
                if (m1_bank.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && m1_bank.active)
                {
                    kk();
                }
                if (m2_prize.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && m2_prize.active)
                {
                    pp();
                }
                if (m3_free.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && m3_free.active)
                {
                    ff();
                }
                if (m5_pos.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && m5_pos.active)
                {
                    oo();
                }
                // These checks run after earlier handlers in the same pass. A button shown by one
                // of them, such as alreadyLoggedIn after rr, can react to the same tap if it lies
                // under it.
                if (register.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && register.active)
                {
                    rr();
                }
                if (howitworks.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && howitworks.active)
                {
                    ww();
                }
                if (nextBtn.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && nextBtn.active)
                {
                    nn();
                }
                if (contestRules.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && contestRules.active)
                {
                    cc();
                }
                if (alreadyLoggedIn.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && alreadyLoggedIn.active)
                {
                    yy();
                }
            }
            // The how button reacts when the touch is released, while the others react when the
            // touch starts.
            if (Input.GetTouch(d).phase == TouchPhase.Ended)
            {
                if (m4_how.GetComponent<GUITexture>().HitTest(Input.GetTouch(d).position) && m4_how.active)
                {
                    hh();
                }
            }
        }
    }

    public virtual void dimmerF()
    {
        dimmer.SetActive(true);
    }

    public virtual void backBtnEnable()
    {
        back.SetActive(true);
    }

    /// <summary>
    /// After one finished run the old-user texture is already at 0.5, so a later call only
    /// re-applies 0.5 unless that scale was changed elsewhere.
    /// </summary>
    public virtual void welcomeNoteF()
    {
        welcomeNote = true;
    }

    public virtual void Main()
    {
    }
}
