using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WarTests : GameTest
{
    static GameObject NearestEnemy(heroS hero)
    {
        return GameObject.FindGameObjectsWithTag("enemy").OrderBy(e => Vector3.Distance(e.transform.position, hero.transform.position)).First();
    }

    [Fact]
    public void W7_coins_of_a_dead_enemy_reach_the_collector_as_points()
    {
        heroS hero = StartWar("scene1");
        NearestEnemy(hero).SendMessage("deadEnd");
        Host.Wait(2);
        Assert.Equal("20", Get<Text>("pointsNo").text);
        Assert.Empty(GameObject.FindObjectsOfType(typeof(coinsS)));
    }

    [Fact]
    public void W16_banner_five_seconds_after_start_and_interstitial_before_the_map()
    {
        Host.Load("scene2");
        Host.Wait(4.9f);
        Assert.Equal(0, Get<AdBanner>("add_admob").bannersShown);
        Host.Wait(0.2f);
        Assert.Equal(1, Get<AdBanner>("add_admob").bannersShown);

        controllerS c = Get<controllerS>("controller");
        c.WL = 1;
        Find("controller").SendMessage("showAddWinOrLose");
        Assert.Equal(1, Get<AdInterstitial>("ChartboostExample").shown);
        Assert.Equal(1, c.winOrlose);
        NoErrors();
    }
}
