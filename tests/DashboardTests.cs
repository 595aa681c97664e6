/*
 * Exercises the dashboard scene's pages, displays and helpers. Most tests call Dashboard, which
 * loads the scene, runs one frame and returns the guiMain component. They then press keys or tap
 * screen points and check which named objects are active, the loaded scene's name, the time scale,
 * shown texts and the log. Timed checks wait simulated seconds and allow a range where per-frame
 * steps make the value inexact.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DashboardTests : GameTest
{
    /// <summary>
    /// The one step lets the scene's first frame run before a test sends input.
    /// </summary>
    static guiMain Dashboard()
    {
        Host.Load("dashboard");
        Host.Step();
        return Get<guiMain>("guiMain");
    }

    [Fact]
    public void D1_keys_open_and_close_pages_and_cycle_how_it_works()
    {
        Dashboard();
        Host.Press(KeyCode.K);
        Assert.True(Find("bankPage").activeSelf);
        Assert.False(Find("dashBoard").activeSelf);
        Assert.True(Find("back").activeSelf);

        Host.Press(KeyCode.B);
        Assert.False(Find("bankPage").activeSelf);
        Assert.True(Find("dashBoard").activeSelf);
        Assert.False(Find("back").activeSelf);

        for (int i = 0; i < 5; i++) Host.Press(KeyCode.N);
        Assert.True(Find("how1").activeSelf);
        Assert.False(Find("how4").activeSelf);
        // Starting from h 0, five presses over four how-it-works pages wrap round to 5 mod 4 = 1,
        // so how1 shows and how4 does not.
        Assert.Equal(1, Get<guiMain>("guiMain").h);
        NoErrors();
    }

    [Theory]
    [InlineData(KeyCode.P, "prizePage")]
    [InlineData(KeyCode.O, "top100")]
    [InlineData(KeyCode.F, "freeStuf")]
    public void D1_back_closes_each_main_page(KeyCode key, string page)
    {
        Dashboard();
        Host.Press(key);
        Assert.True(Find(page).activeSelf);
        Assert.True(Find("dimmer").activeSelf);
        Host.Press(KeyCode.B);
        Assert.False(Find(page).activeSelf);
        Assert.False(Find("dimmer").activeSelf);
        Assert.True(Find("mainBtns").activeSelf);
    }

    [Fact]
    public void D1_how_it_works_works_and_rules_pages_go_back_one_level()
    {
        guiMain g = Dashboard();
        Host.Press(KeyCode.H);
        Assert.True(g.pageHow && Find("register").activeSelf && Find("howitworks").activeSelf);
        Host.Press(KeyCode.W);
        // Works hides the register panel. A B from Works or from Rules goes back only to How, and
        // a second B leaves How for the main buttons.
        Assert.True(g.pageWorks && Find("howitworks_grp_p").activeSelf && !Find("register").activeSelf);
        Host.Press(KeyCode.B);
        Assert.True(g.pageHow && !g.pageWorks && !Find("howitworks_grp_p").activeSelf);
        Host.Press(KeyCode.C);
        Assert.True(g.pageRules && Find("contestRulesText").activeSelf);
        Host.Press(KeyCode.B);
        Assert.True(g.pageHow && !Find("contestRulesText").activeSelf);
        Host.Press(KeyCode.B);
        Assert.False(g.pageHow);
        Assert.True(Find("mainBtns").activeSelf);
    }

    [Fact]
    public void D1_register_reloads_dashboard_unless_logged_in()
    {
        Dashboard();
        Host.Press(KeyCode.R);
        Assert.False(Find("alreadyLoggedIn").activeSelf);
        // String Contains: this passes when the loaded name begins with "dashboard", so R with no
        // user logged in reloads that scene.
        Assert.Contains("Info: dashboard", "Info: " + Application.loadedLevelName);

        // Once logged in, R shows the already-logged-in note instead of register, and Y dismisses
        // it.
        Get<currentUserS>("currentUser").loggedIn = true;
        Host.Press(KeyCode.R);
        Assert.True(Find("alreadyLoggedIn").activeSelf);
        Assert.False(Find("register").activeSelf);
        Host.Press(KeyCode.Y);
        Assert.False(Find("alreadyLoggedIn").activeSelf);
        Assert.True(Find("register").activeSelf);

        Find("InvalidIDPASS").SetActive(true);
        Assert.False(Find("userInputs").activeSelf);
        Host.Press(KeyCode.I);
        Assert.False(Find("InvalidIDPASS").activeSelf);
        Assert.True(Find("userInputs").activeSelf && Get<Canvas>("userInputs").enabled);
        Host.Press(KeyCode.D);
        Assert.False(Find("usernew").activeSelf || Find("userold").activeSelf || Find("dimmer").activeSelf);
    }

    [Fact]
    public void D1_touches_on_page_buttons_and_welcome_notes_grow_to_half()
    {
        guiMain g = Dashboard();
        // G, the guest login, comes first so the dashboard's page buttons are on screen for the
        // taps.
        Host.Press(KeyCode.G);
        Host.Tap(48, 80);                      // m1_bank
        Assert.True(g.pageBank && Find("bankPage").activeSelf);
        Host.Tap(38, 736);                     // back
        Assert.False(g.pageBank);
        Host.Touch(TouchPhase.Began, 336, 80); Host.Step();
        Host.Touch(TouchPhase.Ended, 336, 80); Host.Step();   // m4_how answers the touch's end
        Assert.True(g.pageHow);
        Host.Tap(240, 520);                    // howitworks, with the dashboard's icons still shown
        Assert.True(g.pageWorks && Find("dashBoard").activeSelf);
        Assert.Equal("dashboard", Application.loadedLevelName);

        Find("guiMain").SendMessage("welcomeNoteF");
        Host.Wait(1);
        Assert.Equal(0.5f, Find("userold").transform.localScale.x);
        // One second after welcomeNoteF, both welcome notes have reached half scale.
        Assert.Equal(0.5f, Find("usernew").transform.localScale.y);
    }

    [Fact]
    public void D2_guest_play_names_the_guest_and_opens_the_dashboard()
    {
        Dashboard();
        Host.Press(KeyCode.G);
        NoErrors();
        Assert.Equal("Guest", Get<currentUserS>("currentUser").userName);
        Assert.Equal("Guest", Get<GUIText>("userName").text);
        Assert.True(Find("dashBoard").activeSelf && Find("mainBtns").activeSelf);
        Assert.False(Find("mainBG").activeSelf || Find("canvas").activeSelf || Find("loginAsGuestBG").activeSelf);
        NoErrors();
    }

    [Fact]
    public void D2_no_net_and_before_offline_handlers()
    {
        Dashboard();
        // noNetMsg swaps the loading bar for the no-internet and offline notes.
        // beforeOfflineEnabled then hides the login background, canvas and guest button.
        Find("checkNet").SendMessage("noNetMsg");
        Assert.False(Find("loading").activeSelf);
        Assert.True(Find("nointernet").activeSelf && Find("offline").activeSelf);
        Find("checkNet").SendMessage("beforeOfflineEnabled");
        Assert.False(Find("mainBG").activeSelf || Find("canvas").activeSelf || Find("guestloginBtn").activeSelf);
    }

    [Fact]
    public void D6_key_v_prints_the_email_check()
    {
        Dashboard();
        Host.Press(KeyCode.V);
        // This must match one whole entry of Host.log, prefix included.
        Assert.Contains("Log: Checked player@mail.example result is True", Host.log);
    }

    [Theory]
    [InlineData("player.mail.example", false)]
    [InlineData("a@b@mail.example", false)]
    [InlineData("player@mail.", false)]
    [InlineData("player@example", false)]
    [InlineData("player@mail.example", true)]
    public void D6_email_rule(string address, bool valid)
    {
        // Both validators must agree on every address. Each of these is rejected: no @, two @,
        // nothing after the last dot, and no dot after the @.
        Assert.Equal(valid, emailValidate.VerifyEmailAddress(address));
        Assert.Equal(valid, getUserS.VerifyEmailAddress(address));
    }

    [Fact]
    public void D7_user_name_display_follows_the_current_user_after_a_load()
    {
        Dashboard();
        Get<currentUserS>("currentUser").userName = "ann@mail.example";
        Application.LoadLevel("dashboard");
        Host.Step();
        // The 2.1 s wait gives the display time to refresh after the reload before its text is
        // read.
        Host.Wait(2.1f);
        Assert.Equal("ann@mail.example", Get<GUIText>("userName").text);
    }

    [Fact]
    public void D8_balance_display_shows_the_amount_every_second()
    {
        Dashboard();
        Host.Wait(2.1f);
        // The balance starts at 250, and the text follows a changed amount within one second. 75.5
        // is exact in binary, so it prints as 75.5.
        Assert.Equal("250", Get<Text>("balance").text);
        Get<balanceNS>("balance").balanceAmt = 75.5f;
        Host.Wait(1);
        Assert.Equal("75.5", Get<Text>("balance").text);
    }

    [Fact]
    public void D9_bank_buttons_switch_deposit_and_withdraw()
    {
        Dashboard();
        Host.Press(KeyCode.K);
        Assert.False(Find("wid100").activeSelf);
        Find("bankPage").SendMessage("widr");
        // depOrwid is 1 for withdraw, showing the wid buttons, and 0 for deposit, showing the dep
        // ones.
        Assert.Equal(1, Get<bankS>("bankPage").depOrwid);
        Assert.True(Find("wid500").activeSelf && !Find("dep500").activeSelf);
        Find("bankPage").SendMessage("depo");
        Assert.Equal(0, Get<bankS>("bankPage").depOrwid);
        Assert.True(Find("dep10000").activeSelf && !Find("wid10000").activeSelf);
    }

    [Fact]
    public void D10_loading_bar_grows_and_wraps_at_half_the_screen()
    {
        Dashboard();
        GUITexture bar = Get<GUITexture>("loading");
        Host.Wait(1);
        Assert.InRange(bar.pixelInset.width, 200, 205);   // spd 200 a second, each frame's part kept
        Host.Wait(0.5f);
        // Half of the 480-pixel screen is 240. At 200 a second, 1.5 s would reach about 300, which
        // has wrapped past 240, so the width is back near 60 or below.
        Assert.InRange(bar.pixelInset.width, 0, 60);
    }

    [Fact]
    public void D10_loading_bar_is_hidden_at_once_for_an_old_user()
    {
        Host.Load("dashboard");
        // oldUser is set before the first frame runs, so the bar is already hidden after that
        // single step.
        Get<loading>("loading").oldUser = true;
        Host.Step();
        Assert.False(Find("loading").activeSelf);
    }

    [Fact]
    public void D11_space_switches_scenes_and_icon4_starts_the_wars()
    {
        Dashboard();
        Host.Press(KeyCode.Space);
        Assert.Equal("s1", Application.loadedLevelName);
        Assert.Equal(0, Time.timeScale);                 // the title pauses the game
        Host.Press(KeyCode.Space);
        Assert.Equal("dashboard", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);

        Host.Press(KeyCode.G);
        Host.Tap(240, 400);
        Assert.Equal("s1", Application.loadedLevelName);
    }

    [Fact]
    public void D12_icons_scale_by_distance_and_a_drag_turns_the_dashboard()
    {
        Dashboard();
        Host.Press(KeyCode.G);
        Host.Step();
        Assert.Equal(0.1f, Find("icon4").transform.localScale.x, 3);
        // Icons get different scales by distance, here 0.1 for icon4 and 0.07 for icon1.
        Assert.Equal(0.07f, Find("icon1").transform.localScale.z, 3);
        Host.Drag(100, 600, 400, 600);
        Transform board = Find("dashBoard").transform;
        Assert.NotEqual(0f, board.eulerAngles.y);

        Host.Touch(TouchPhase.Began, 100, 600); Host.Step();
        Host.Touch(TouchPhase.Moved, 160, 600, 60, 0); Host.Step();
        // The Moved touch with a 60-pixel delta turns the board, and the Stationary frames after
        // it must add no turn.
        Host.Touch(TouchPhase.Stationary, 160, 600); Host.Step();
        float held = board.eulerAngles.y;
        Host.Touch(TouchPhase.Stationary, 160, 600); Host.Step();
        Host.Touch(TouchPhase.Stationary, 160, 600); Host.Step();
        Assert.Equal(held, board.eulerAngles.y);                // a finger held still turns it no more
    }

    [Fact]
    public void D13_fps_win_code_and_prefs_helpers()
    {
        Dashboard();
        Host.Wait(1);
        Assert.InRange(float.Parse(Get<GUIText>("fps").text), 56, 64);   // the frames of the last quarter second, times 4
        GUIText code = Get<GUIText>("winCode");
        // Integer division: 480 / 17 gives a font size of 28.
        Assert.Equal(Screen.width / 17, code.fontSize);
        // The offset is 10 pixels across and half of 800, that is 400, up.
        Assert.Equal(new Vector2(10, Screen.height / 2), code.pixelOffset);
        // The default 5 is not returned, so the key has been stored as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("bahubaliVar", 5));
    }
}
