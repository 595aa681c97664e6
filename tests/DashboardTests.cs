using UnityEngine;
using Xunit;

public class DashboardTests : GameTest
{
    [Fact]
    public void D1_keys_open_and_close_pages_and_cycle_how_it_works()
    {
        Host.Load("dashboard");
        Host.Step();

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
        Assert.Equal(1, Get<guiMain>("guiMain").h);
        NoErrors();
    }
}
