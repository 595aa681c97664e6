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
}
