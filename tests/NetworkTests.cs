/*
 * Drives the login, registration, online check, no-network message and point-saving flows against
 * the game server that GameTest starts for each test, then reads the user table back with Table to
 * see what was stored. Tests send the messages the form itself would (emailEntered,
 * passwordEntered, validateUser) to the getUser object and step frames so the reply is handled
 * before asserting on currentUser. Offline, ServeAds and SlowOnline from the base class choose
 * what answers before a war starts. Table rows, as the asserts read them, run
 * id;email;password;tickets;points, all joined by semicolons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NetworkTests : GameTest
{
    static currentUserS User() { return Get<currentUserS>("currentUser"); }
    static bool InvalidShown() { return Get<Image>("invalidIDPASS").enabled; }
    static string Table()
    {
        // The same URL the game uses, so the proxy set in GameTest sends it to this test's server.
        WWW table = new WWW("http://www.gameserver.example/geet.php");
        while (table.keepWaiting) { }   // as a coroutine that yields it
        return table.text;
    }

    /// <summary>
    /// The three messages go in the order the form needs: both fields first, then validateUser,
    /// which sends the request. The two steps give the game frames to handle the reply before the
    /// caller asserts.
    /// </summary>
    static void Login(string email, string password)
    {
        GameObject form = Find("getUser");
        form.SendMessage("emailEntered", email);
        form.SendMessage("passwordEntered", password);
        form.SendMessage("validateUser");
        Host.Step(2);
    }

    [Fact]
    public void D3_login_and_registration_against_the_user_table()
    {
        Host.Load("scene1");
        Host.Step(2);

        // An address with no @ is refused before any table lookup and shows the invalid image;
        // hideInvalidIDPASS must clear it before the next attempt can be judged.
        Login("ann.mail.example", "annpass");
        Assert.True(InvalidShown());
        Find("getUser").SendMessage("hideInvalidIDPASS");
        Assert.False(InvalidShown());

        // A known email with the wrong password shows the same image and leaves the player logged
        // out.
        Login("ann@mail.example", "wrong");
        Assert.True(InvalidShown());
        Assert.False(User().loggedIn);
        Find("getUser").SendMessage("hideInvalidIDPASS");

        // Ann is row 1 of the served users.txt, with 25 tickets.
        Login("ann@mail.example", "annpass");
        Assert.True(User().loggedIn);
        Assert.Equal("1", User().userid);
        Assert.Equal(25, User().tickets);
        NoErrors();
    }

    [Fact]
    public void D3_a_new_email_registers_with_the_next_id_and_10_tickets()
    {
        Host.Load("scene1");
        Host.Step(2);
        Login("cy@mail.example", "cypass");
        // Rows 1 and 2 already exist, so the new email gets id 3, the default 10 tickets and 0
        // points, appended as the last row.
        Assert.Equal("3", User().userid);
        Assert.Equal(10, User().tickets);
        Assert.EndsWith(";3;cy@mail.example;cypass;10;0", Table());
        NoErrors();
    }

    [Fact]
    public void D3_skip_user_input_hides_the_form_and_tells_the_controller()
    {
        StartWar("scene2");
        // The 50 points must reach interScene through skipUserInput, and the skip also shows one
        // interstitial.
        Find("pointsNo").SendMessage("plus50");
        Get<Canvas>("userInputs").enabled = true;
        Find("getUser").SendMessage("skipUserInput");
        Assert.False(Get<Canvas>("userInputs").enabled);
        Assert.Equal(50, Get<interSceneS>("interScene").points);
        Assert.Equal(1, Get<AdInterstitial>("ChartboostExample").shown);
    }

    [Fact]
    public void D4_online_with_the_priority_list()
    {
        StartWar("scene1");
        Host.Wait(2);
        Assert.True(Get<controllerS>("controller").isOnline);

    }

    [Fact]
    public void D4_unreachable_server_is_offline()
    {
        Offline();
        StartWar("scene2");
        // Forced to true first, so the assert sees the check turn it off rather than an initial
        // false.
        Get<controllerS>("controller").isOnline = true;
        Host.Wait(2);
        Assert.False(Get<controllerS>("controller").isOnline);
    }

    [Fact]
    public void D4_a_short_priority_list_is_offline()
    {
        // The server answers with the same users, but this three-entry list still leaves the game
        // offline.
        ServeAds("admob;Robin Hale;chartboost");
        StartWar("scene2");
        Get<controllerS>("controller").isOnline = true;
        Host.Wait(2);
        Assert.False(Get<controllerS>("controller").isOnline);
    }

    [Fact]
    public void D5_no_net_message_pauses_and_a_touch_resumes()
    {
        Offline();
        StartWar("scene2");
        // After 7.5 s with no reply the message slides in to x 0 and the game pauses; a tap sends
        // it back to 9999 and resumes time.
        Host.Wait(7.5f);
        Assert.Equal(0, Get<GUITexture>("noNetMes").pixelInset.x);
        Assert.Equal(0, Time.timeScale);

        Host.Tap(400, 240);
        Assert.Equal(9999, Get<GUITexture>("noNetMes").pixelInset.x);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void D5_no_message_while_the_server_answers()
    {
        StartWar("scene2");
        Host.Wait(8);
        Assert.Equal(9999, Get<GUITexture>("noNetMes").pixelInset.x);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void D5_no_message_while_a_slow_server_answers()
    {
        // Each request waits 1.5 real seconds, longer than the game's own waits take in frames, so
        // this shows a slow reply is not mistaken for no network.
        SlowOnline(1500);
        StartWar("scene2");
        Host.Wait(8);
        Assert.Equal(9999, Get<GUITexture>("noNetMes").pixelInset.x);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void D11_up_arrow_refreshes_the_user_from_the_table()
    {
        Host.Load("scene1");
        Host.Step(2);
        Login("bob@mail.example", "bobpass");
        // Both the string and the number are zeroed so the assert can only pass if the up arrow
        // reloaded bob's 10 tickets and id 2 from the table.
        User().ticketsStr = "0";
        User().tickets = 0;
        Host.Press(KeyCode.UpArrow);
        Host.Step(2);
        Assert.Equal(10, User().tickets);
        Assert.Equal("2", User().userid);
    }

    [Fact]
    public void W15_online_war_end_shows_the_form_and_saves_the_points_once_logged_in()
    {
        StartWar("scene2");
        Host.Wait(2);
        int held = Get<pointsS>("pointsNo").points;  // coins the war has already given
        Find("pointsNo").SendMessage("plus100");
        // An online war end opens the login form and pauses; the total goes into points4mG and no
        // interstitial is shown yet.
        Find("controller").SendMessage("winF");
        Assert.True(Get<Canvas>("userInputs").enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(held + 100, User().points4mG);
        Assert.Equal(0, Get<AdInterstitial>("ChartboostExample").shown);

        Login("ann@mail.example", "annpass");
        Host.Step(3);
        // After logging in, the held points are written into ann's row after her 25 tickets.
        Assert.StartsWith("1;ann@mail.example;annpass;25;" + (held + 100) + ";", Table());
        NoErrors();
    }

    [Fact]
    public void W15_a_logged_in_player_has_the_points_saved_at_once()
    {
        StartWar("scene2");
        Host.Wait(2);
        Login("bob@mail.example", "bobpass");
        int held = Get<pointsS>("pointsNo").points;
        Find("pointsNo").SendMessage("plus50");
        Find("controller").SendMessage("loseF");
        Host.Step(2);
        // Ann's row stays as served, with 300 points; bob's row gets the war's points straight
        // away because he logged in before the war ended.
        Assert.StartsWith("1;ann@mail.example;annpass;25;300;2;bob@mail.example;bobpass;10;" + (held + 50), Table());
    }
}
