/*
 * Plays the three wars frame by frame through Host and checks menus, enemy waves, the hero's run
 * and fights, weapons, pickups, chariot, catapults, the HUD, villain and monster, the war end and
 * ads. The helpers at the top find objects by name or tag, step until a condition holds, record
 * when new objects appear, and remove catapults so their balls cannot hit the hero mid-test. Most
 * tests begin with StartWar, then move objects into place or send the messages the game sends
 * itself, and assert on component fields. Until and SpawnTimes count 60 steps per second of game
 * time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WarTests : GameTest
{
    static GameObject NearestEnemy(heroS hero)
    {
        // First throws if no enemy is left, so callers need a live wave.
        return GameObject.FindGameObjectsWithTag("enemy").OrderBy(e => Vector3.Distance(e.transform.position, hero.transform.position)).First();
    }

    /// <summary>
    /// Names must match exactly, so copies need their "(Clone)" suffix; FindObjectsOfType skips
    /// inactive objects.
    /// </summary>
    static Transform[] Named(string name) { return GameObject.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.name == name).ToArray(); }

    static int Count(string name) { return Named(name).Length; }

    // Steps frames until the condition holds, for at most the given seconds of game time.
    static bool Until(Func<bool> condition, float seconds)
    {
        // The condition is checked before each step, so it stops as soon as it holds; 3 seconds
        // allows up to 180 steps. The final check lets a condition met on the last step still
        // pass.
        for (int i = 0; i < seconds * 60 && !condition(); i++) Host.Step();
        return condition();
    }

    // The times at which new objects of that name appear over the given seconds.
    static List<float> SpawnTimes(string name, float seconds)
    {
        // Seeding the set with every existing transform means only objects made during the window
        // count. Each new object is recorded once, at the Time.time of the first frame it shows
        // up; 0.2 seconds covers 12 frames.
        HashSet<UnityEngine.Object> seen = new HashSet<UnityEngine.Object>(GameObject.FindObjectsOfType(typeof(Transform)));
        List<float> times = new List<float>();
        for (int i = 0; i < seconds * 60; i++)
        {
            Host.Step();
            foreach (Transform t in GameObject.FindObjectsOfType(typeof(Transform)))
                if (seen.Add(t) && t.name == name) times.Add(Time.time);
        }
        return times;
    }

    static void NoBallsInFlight()
    {
        // Destroy takes effect at the end of the frame, not at once.
        foreach (catapulBallS b in GameObject.FindObjectsOfType(typeof(catapulBallS))) UnityEngine.Object.Destroy(b.gameObject);
    }

    static void NoCatapults()
    {
        foreach (catapulS c in GameObject.FindObjectsOfType(typeof(catapulS))) UnityEngine.Object.Destroy(c.gameObject);
        NoBallsInFlight();
        // One step lets the destroys complete before the caller looks for objects.
        Host.Step();
    }

    // Leaves the first catapult of the track alone, with no ball in flight.
    static void OneCatapult()
    {
        catapulS first = Get<catapulS>("catapult");
        foreach (catapulS other in GameObject.FindObjectsOfType(typeof(catapulS))) if (other != first) UnityEngine.Object.Destroy(other.gameObject);
        NoBallsInFlight();
    }

    // Puts the nearest enemy on the hero's path and runs until the hero meets it.
    static GameObject EnemyAhead(heroS hero)
    {
        GameObject enemy = NearestEnemy(hero);
        // Placed 2.5 units ahead on z; the hero stops on meeting it, which must happen within 3
        // seconds.
        enemy.transform.position = hero.transform.position + new Vector3(0, 0, 2.5f);
        Assert.True(Until(() => hero.standing, 3));
        return enemy;
    }

    static void Teleport(heroS hero, float z)
    {
        // x and y go back to 0; the three steps let the game react to the hero's new spot before
        // any assert.
        hero.transform.position = new Vector3(0, 0, z);
        Host.Step(3);
    }

    /// <summary>
    /// The trailing space stops "Button war1" from also matching an entry such as "Button war10".
    /// </summary>
    static bool Drawn(string what) { return GUI.drawn.Any(d => d.StartsWith(what + " ")); }

    // ---- W1 title and menus ----
    [Fact]
    public void W1_title_play_opens_the_map_and_war1_begins()
    {
        Host.Load("scene1");
        Host.Step();
        controllerS c = Get<controllerS>("controller");
        Assert.True(Drawn("Button SkinPlay"));
        // Clicks are screen points over the drawn buttons: Play here, then war1 on the map.
        Host.Click(90, 171);
        // Play swaps the title for the map; choosing war1 closes the map and lets time run at 1.
        Assert.True(c.bgTitleMapBoo && !c.titleBG);
        Assert.True(Drawn("Button war1"));
        Host.Click(120, 600);
        Assert.False(c.bgTitleMapBoo);
        Assert.Equal(1, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void W1_about_back_more_pause_resume_sound_and_swipe_help()
    {
        Host.Load("scene1");
        Host.Step();
        controllerS c = Get<controllerS>("controller");
        // From the title, About sets about to 1; Back returns to the title; More games logs the
        // URL it opens.
        Host.Click(90, 111);
        Assert.Equal(1, c.about);
        Host.Click(400, 36);
        Assert.True(c.titleBG && c.about == 0);
        Host.Click(90, 53);
        Assert.Contains("Log: OpenURL https://more-games.example/", Host.log);

        // The swipe help appears after 2 s and pauses until release4mUserinfo hides it.
        Host.Wait(2.1f);
        Assert.True(Find("userinfo4swiping").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Find("controller").SendMessage("release4mUserinfo");
        Assert.False(Find("userinfo4swiping").activeSelf);

        // titleBG is cleared so Escape pauses the war instead of acting on the title; About from
        // the pause sets about to 2, and Back returns to the pause, not the title.
        c.titleBG = false;
        Host.Hold(KeyCode.Escape);
        Host.Release(KeyCode.Escape);
        Assert.True(c.pause);
        Assert.Equal(0, Time.timeScale);
        Host.Click(90, 111);
        Assert.Equal(2, c.about);
        Host.Click(400, 36);
        Assert.True(c.pause);
        Host.Click(90, 171);
        Assert.False(c.pause);
        Assert.Equal(1, Time.timeScale);

        // sndF toggles the listener volume between 0 and 1.
        Find("controller").SendMessage("sndF");
        Assert.Equal(0, AudioListener.volume);
        Find("controller").SendMessage("sndF");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void W1_maps_offer_the_wars_reached()
    {
        StartWar("scene2");
        controllerS c = Get<controllerS>("controller");
        c.bgTitleMapBoo = true;
        Host.Step();
        // After war 1 the map offers war 2 but not war 3; clicking it reloads scene2.
        Assert.True(Drawn("Button war2") && !Drawn("Button war3"));
        Host.Click(360, 400);
        Assert.Equal("scene2", Application.loadedLevelName);

        c = Get<controllerS>("controller");
        // wars and winOrlose decide the offer: a loss (2) with wars 1 shows only war1, a win (1)
        // adds war2, and wars 3 adds war3, whose button loads scene3.
        c.wars = 1;
        c.winOrlose = 2;
        Host.Step();
        Assert.True(Drawn("Texture bgTitleMap") && Drawn("Button war1") && !Drawn("Button war2"));
        c.winOrlose = 1;
        Host.Step();
        Assert.True(Drawn("Button war2") && !Drawn("Button war3"));
        c.wars = 3;
        Host.Step();
        Assert.True(Drawn("Button war3"));
        Host.Click(120, 200);
        Assert.Equal("scene3", Application.loadedLevelName);
    }

    // ---- W2 title fly-through ----
    [Fact]
    public void W2_title_camera_flies_its_waypoints_then_loads_scene1()
    {
        Host.Load("s1");
        Host.Step();
        // The title scene starts paused; Play starts the camera's flight, which passes z 15 within
        // 2 s and ends by loading scene1 within 8 s.
        Assert.Equal(0, Time.timeScale);
        Host.Click(90, 171);
        Host.Wait(2);
        Assert.True(Find("titleCam").transform.position.z > 15);
        Assert.True(Until(() => Application.loadedLevelName == "scene1", 8));
        NoErrors();
    }

    // ---- W3 enemy waves ----
    [Fact]
    public void W3_fifteen_enemies_ahead_every_four_and_a_half_seconds()
    {
        Host.Load("scene1");
        Host.Step();
        GameObject[] wave = GameObject.FindGameObjectsWithTag("enemy");
        // The first wave spawns on the first step: 15 enemies under container, from z 14.9 to 30
        // and x -4 to 4.
        Assert.Equal(15, wave.Length);
        Assert.All(wave, e => Assert.InRange(e.transform.position.z, 14.9f, 30));
        Assert.All(wave, e => Assert.InRange(e.transform.position.x, -4, 4));
        Assert.All(wave, e => Assert.Equal("container", e.transform.parent.name));
        // Help closes at 2.1 s; by 4.4 s one health pickup exists and the next 15 enemies appear
        // within the following 0.2 s.
        Host.Wait(2.1f);
        Find("controller").SendMessage("release4mUserinfo");
        Host.Wait(2.3f);
        Assert.Equal(1, Count("health(Clone)"));
        Assert.Equal(15, SpawnTimes("enemyA(Clone)", 0.2f).Count);
    }

    [Fact]
    public void W3_a_wave_gives_up_while_colliders_crowd_every_spot()
    {
        heroS hero = StartWar("scene1");
        NoCatapults();
        int enemies = Find("container").transform.childCount;
        GameObject crowd = new GameObject("crowd");
        // A 12 by 4 by 20 box centred 22 ahead and 3 up covers every spot a wave can use.
        crowd.transform.position = hero.transform.position + new Vector3(0, 3, 22);
        crowd.AddComponent<BoxCollider>().size = new Vector3(12, 4, 20);
        GameObject ctrl = Find("controller");
        // ene runs off the test thread, so a spawn loop that never gives up fails after 5 s
        // instead of hanging the run; an unchanged child count shows nothing spawned.
        Assert.True(Task.Run(() => ctrl.SendMessage("ene")).Wait(5000), "the wave never ends");
        Assert.Equal(enemies, Find("container").transform.childCount);
    }

    [Theory]
    [InlineData("scene2", 4.3f, 200)]
    [InlineData("scene3", 4.1f, 600)]
    public void W3_later_wars_send_waves_sooner_and_war_3_has_more_rocks(string scene, float gap, int rocks)
    {
        Host.Load(scene);
        // The first wave appears on the first step and the second at the gap, so the window of gap
        // plus 0.1 s holds 30; with scene2 that is 4.4 s, and 15 of the times are later than 4.25.
        List<float> spawned = SpawnTimes("enemyA(Clone)", gap + 0.1f);
        Assert.Equal(30, spawned.Count);
        Assert.Equal(15, spawned.Count(t => t > gap - 0.05f));
        Transform[] laid = Named("rock(Clone)");
        Assert.Equal(rocks, laid.Length);
        // Rocks line both sides of the track at x plus or minus 15: 200 in war 2, 600 in war 3.
        Assert.All(laid, r => Assert.Equal(15, Math.Abs(r.position.x)));
    }

    [Fact]
    public void W3_monster_villain_and_a_new_chariot()
    {
        heroS hero = StartWar("scene2");
        GameObject ctrl = Find("controller");
        // The monster lands at z 595, the villain near 603, and a new chariot 50 ahead of the
        // hero.
        ctrl.SendMessage("monsterF");
        Assert.Equal(595, Find("monster1(Clone)").transform.position.z);
        Assert.Equal(4, Count("health(Clone)"));
        ctrl.SendMessage("villianF");
        Assert.Equal(603, Find("villian(Clone)").transform.position.z, 3);
        ctrl.SendMessage("newChariot");
        Assert.Equal(hero.transform.position.z + 50, Find("chariot(Clone)").transform.position.z, 3);
    }

    // ---- W4 hero run and fight ----
    [Fact]
    public void W4_hero_runs_strafes_stops_at_an_enemy_fights_and_runs_on()
    {
        heroS hero = StartWar("scene1");
        NoCatapults();
        // With catapults gone the hero has run past z 3 after StartWar's 2.1 s.
        Assert.True(hero.transform.position.z > 3);
        Assert.True(hero.GetComponent<Animation>().IsPlaying("run"));
        // Half a second of right arrow moves the hero about 0.5 units on x.
        Host.Hold(KeyCode.RightArrow);
        Host.Wait(0.5f);
        Host.Release(KeyCode.RightArrow);
        Assert.InRange(hero.transform.position.x, 0.4f, 0.6f);

        GameObject enemy = EnemyAhead(hero);
        Assert.True(hero.GetComponent<Animation>().IsPlaying("stand"));
        // Up arrow swings the sword: one of two blows, the sword collider on, the enemy hit and
        // blood spawned.
        Host.Press(KeyCode.UpArrow);
        Assert.True(hero.crossing || hero.lefting);
        Assert.True(Find("swordHero").GetComponent<BoxCollider>().enabled);
        Assert.True(enemy.GetComponent<enemyA>().dying);
        Assert.True(Count("enemyBlood(Clone)") >= 1);
        Assert.True(Until(() => hero.standing, 1));          // the blow's clip ends in crossingFun or leftingFun

        // Down arrow kicks or punches; with every enemy gone the hero walks and runs again.
        Host.Press(KeyCode.DownArrow);
        Assert.True(hero.kicking || hero.punching);
        Assert.True(Until(() => hero.standing, 1));
        foreach (GameObject e in GameObject.FindGameObjectsWithTag("enemy")) UnityEngine.Object.Destroy(e);
        Assert.True(Until(() => hero.walking, 1.5f));
        Assert.True(hero.GetComponent<Animation>().IsPlaying("run"));
        Host.Wait(1);
        Assert.Equal(0, Count("enemyBlood(Clone)"));               // a blood effect ends by itself
    }

    // ---- W5 hero hurt and death ----
    [Fact]
    public void W5_enemy_sword_hurts_and_at_zero_the_hero_falls_and_the_war_is_lost()
    {
        // The same two-entry list as the war-end test, under which the lost war ends on the map
        // drawn below.
        ServeAds("admob;Robin Hale");
        heroS hero = StartWar("scene1");
        NoCatapults();
        guiS gui = Get<guiS>("GUI1");
        enemyA enemy = EnemyAhead(hero).GetComponent<enemyA>();
        Assert.True(Until(() => enemy.standing, 2));
        GameObject sword = enemy.sword;
        sword.GetComponent<BoxCollider>().enabled = true;
        Host.Step(3);
        Assert.True(hero.paining);
        // One sword hit takes 5 ratioH from health, and the bar's width follows health.
        Assert.Equal(gui.fullH - gui.ratioH * 5, gui.health, 3);
        Assert.Equal(gui.health, Get<GUITexture>("healthIn").pixelInset.width);

        Assert.True(Until(() => !hero.paining, 1.5f));       // the pain clip ends in painEnd
        // The sword is turned off and on again after the enemy moves to 0.6 ahead, so a fresh hit
        // lands; with health at 1 it drops to 0, not below, and the hero falls.
        gui.health = 1;
        sword.GetComponent<BoxCollider>().enabled = false;
        enemy.transform.position = hero.transform.position + new Vector3(0, 0, 0.6f);
        Host.Step(2);
        sword.GetComponent<BoxCollider>().enabled = true;
        Host.Step(3);
        Assert.True(hero.falling);
        Assert.Equal(0, gui.health);
        Assert.True(hero.GetComponent<Animation>().IsPlaying("fall"));

        Assert.True(Until(() => GameObject.Find("hero") == null, 3));   // the fall clip ends in fallEnd
        // winOrlose 2 marks the lost war; the next frame draws the map with war1.
        Assert.Equal(2, Get<controllerS>("controller").winOrlose);
        Host.Step();
        Assert.True(Drawn("Texture bgTitleMap") && Drawn("Button war1"));
    }

    [Fact]
    public void W5_catapult_and_monster_balls_hurt_the_hero()
    {
        heroS hero = StartWar("scene2");
        // Both ball prefabs are read before NoCatapults destroys the catapults that hold them.
        GameObject catapultBall = Get<catapulS>("catapult").newBall;
        GameObject monsterBall = Get<distributerS>("controller").monster.GetComponent<monsterS>().ballMonster;
        NoCatapults();
        guiS gui = Get<guiS>("GUI1");
        UnityEngine.Object.Instantiate(catapultBall, hero.transform.position + Vector3.up, Quaternion.identity);
        Host.Step(3);
        Assert.True(hero.paining);
        Assert.Equal(0, Count("catapulBall(Clone)"));
        // A catapult ball costs 5 ratioH and is destroyed on the hit; a monster ball costs 5 more,
        // so health ends at fullH minus 10 ratioH.
        Assert.Equal(gui.fullH - gui.ratioH * 5, gui.health, 3);

        Assert.True(Until(() => !hero.paining, 1.5f));
        UnityEngine.Object.Instantiate(monsterBall, hero.transform.position + Vector3.up, Quaternion.identity);
        Host.Step(3);
        Assert.True(hero.paining);
        Assert.Equal(0, Count("BallMonster(Clone)"));
        Assert.Equal(gui.fullH - gui.ratioH * 10, gui.health, 3);
    }

    // ---- W6 enemies ----
    [Fact]
    public void W6_enemies_walk_at_the_hero_stand_and_attack_when_close_and_leave_behind_it()
    {
        heroS hero = StartWar("scene1");
        NoCatapults();
        GameObject enemy = NearestEnemy(hero);
        float z = enemy.transform.position.z;
        Host.Wait(0.5f);
        // Half a second is enough for the nearest enemy's z to shrink as it walks at the hero.
        Assert.True(enemy.transform.position.z < z);

        enemy = EnemyAhead(hero);
        enemyA e = enemy.GetComponent<enemyA>();
        Assert.True(Until(() => e.standing, 2));
        e.rdmNo = 3;                                   // the random pick that means the second attack
        e.rdm = 0;
        Host.Step();
        Assert.True(e.attacking2 && e.myAni.IsPlaying("attack2"));
        Assert.True(e.sword.GetComponent<BoxCollider>().enabled);
        Assert.True(Until(() => e.standing, 2));             // the attack2 clip ends in attack2End
        Assert.False(e.sword.GetComponent<BoxCollider>().enabled);

        // Once 1 unit behind the hero the enemy is destroyed within two steps.
        enemy.transform.position = hero.transform.position - new Vector3(0, 0, 1);
        Host.Step(2);
        Assert.True(enemy == null);
    }

    [Fact]
    public void W6_each_weapon_kills_an_enemy_its_own_way()
    {
        StartWar("scene3");
        NoCatapults();
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy").Where(e => !e.GetComponent<enemyA>().dying).Take(4).ToArray();  // not those the parked chariot's blades caught
        GameObject hero = Find("hero");
        GameObject[] weapons =
        {
            hero.GetComponent<heroS>().arm1.GetComponent<ballFly>().ball,
            hero.GetComponent<heroS>().arm2.GetComponent<arrowFly>().arrow,
        };
        for (int i = 0; i < 2; i++)
        {
            // The ball lands half a unit left of the first enemy and the arrow on the second, both
            // 1 up.
            Vector3 at = enemies[i].transform.position + new Vector3(i == 0 ? -0.5f : 0, 1, 0);
            UnityEngine.Object.Instantiate(weapons[i], at, Quaternion.identity);
            Host.Step(2);
            Assert.True(enemies[i].GetComponent<enemyA>().dying);
        }
        // Parking the chariot 1.5 behind and 0.5 below the third enemy lets its blades catch it.
        Find("chariot").transform.position = enemies[2].transform.position - new Vector3(0, 0.5f, 1.5f);
        Host.Step(2);
        Assert.True(enemies[2].GetComponent<enemyA>().dying);
        // The cloth stops the fourth enemy from moving, and it is gone within 1.1 s.
        UnityEngine.Object.Instantiate(hero.GetComponent<heroS>().arm3.GetComponent<carpetFly>().cloth, enemies[3].transform.position, Quaternion.identity);
        Host.Step(2);
        Assert.False(enemies[3].GetComponent<enemyA>().canMov);
        Host.Wait(1.1f);
        Assert.True(enemies[3] == null);
    }

    [Fact]
    public void W6_a_running_chariot_catches_enemies_on_its_holders()
    {
        heroS hero = StartWar("scene1");
        NoCatapults();
        GameObject ch = Find("chariot");
        ch.GetComponent<chariot>().runChariot = true;
        GameObject enemy = NearestEnemy(hero);
        // 0.5 below the right holder of a running chariot, the enemy is caught: it stops, the
        // chariot is full, the holder turns to 90 and the enemy follows it.
        enemy.transform.position = ch.GetComponent<chariot>().holdR.transform.position - new Vector3(0, 0.5f, 0);
        Host.Step(3);
        enemyA e = enemy.GetComponent<enemyA>();
        Assert.True(e.closed1 && !e.canMov && e.chariotFull);
        Assert.Equal(90, e.holdR.transform.localEulerAngles.x, 1);
        Assert.Same(e.holdR, e.toFollow);
        e.myAni.Play("dead");
        // Once the dead clip ends the enemy is removed and the holder turns back to 0.
        Assert.True(Until(() => enemy == null, 2));          // the dead clip ends in deadEnd
        Assert.Equal(0, ch.GetComponent<chariot>().holdR.transform.localEulerAngles.x, 1);
    }

    // ---- W7 coins and points ----
    [Fact]
    public void W7_coins_of_a_dead_enemy_reach_the_collector_as_points()
    {
        Host.Load("scene1");
        // Removed before the help closes, as the existing note says, so only the sword kills the
        // enemy.
        UnityEngine.Object.Destroy(Find("chariot"));         // its blades kill the enemies that walk into them
        Host.Wait(2.1f);
        Find("controller").SendMessage("release4mUserinfo");
        NoCatapults();
        EnemyAhead(Get<heroS>("hero"));
        Host.Press(KeyCode.UpArrow);                         // the sword kills it: its dead clip ends in deadEnd
        Host.Wait(3.5f);
        // Its coins fly to the collector and add 20; none are left after 3.5 s.
        Assert.Equal("20", Get<Text>("pointsNo").text);
        Assert.Empty(GameObject.FindObjectsOfType(typeof(coinsS)));
    }

    [Fact]
    public void W7_points_carry_into_the_next_scene_and_erase_to_zero()
    {
        StartWar("scene1");
        GameObject points = Find("pointsNo");
        // 20 + 50 + 100 + 1000 = 1170.
        foreach (string plus in new[] { "plus20", "plus50", "plus100", "plus1000" }) points.SendMessage(plus);
        Assert.Equal("1170", points.GetComponent<Text>().text);
        // skipNshowADD hands the points to interScene, which carries them into scene2.
        Find("controller").SendMessage("skipNshowADD");
        Application.LoadLevel("scene2");
        Host.Step(2);
        Assert.Equal("1170", Get<Text>("pointsNo").text);
        // eraseGamePoints zeroes both the counter and interScene.
        Find("controller").SendMessage("eraseGamePoints");
        Assert.Equal(0, Get<pointsS>("pointsNo").points);
        Assert.Equal(0, Get<interSceneS>("interScene").points);
    }

    // ---- W8 health pickups ----
    [Fact]
    public void W8_a_pickup_adds_half_the_bar_capped_and_one_left_behind_is_removed()
    {
        heroS hero = StartWar("scene1");
        NoCatapults();
        guiS gui = Get<guiS>("GUI1");
        Host.Wait(1);
        GameObject pickup = Find("health(Clone)");
        // After 1 s a pickup sits 9 ahead of the hero, to the nearest unit.
        Assert.Equal(hero.transform.position.z + 9, pickup.transform.position.z, 0);
        gui.health = 100;
        pickup.transform.position = hero.transform.position;
        Host.Step(2);
        // Touching it adds half of fullH to the 100 set above, and the pickup is removed.
        Assert.Equal(100 + gui.fullH / 2, gui.health);
        Assert.True(pickup == null);

        // Two more +20s are capped at fullH.
        gui.SendMessage("plus20");
        gui.SendMessage("plus20");
        Assert.Equal(gui.fullH, gui.health);

        Find("controller").SendMessage("health4hero");
        GameObject left = GameObject.FindGameObjectsWithTag("health").Last();
        // A pickup left 21 behind the hero is removed within 3.1 s.
        left.transform.position = hero.transform.position - new Vector3(0, 0, 21);
        Host.Wait(3.1f);
        Assert.True(left == null);
    }

    // ---- W9 chariot ----
    [Fact]
    public void W9_hero_rides_the_chariot_and_the_catapults_along_its_ride_wreck_it()
    {
        heroS hero = StartWar("scene1");
        UnityEngine.Object.Destroy(Find("unlocked"));            // its picture would pause the ride
        GameObject ch = Find("chariot");
        chariot c = ch.GetComponent<chariot>();
        // At z 24 the hero mounts and the chariot starts.
        Teleport(hero, 24);
        Assert.True(hero.onCharoit && c.runChariot);
        float z = ch.transform.position.z;
        Quaternion wheel = c.wheelsL.transform.localRotation;
        Host.Wait(1);
        // In 1 s the chariot moves about 5 on z, carrying the hero at chariotCharPos and turning
        // its wheels.
        Assert.Equal(z + 5, ch.transform.position.z, 0);
        Assert.Equal(Find("chariotCharPos").transform.position, hero.transform.position);
        Assert.NotEqual(wheel.eulerAngles, c.wheelsL.transform.localRotation.eulerAngles);
        // Half a second of right arrow moves the chariot about 1 on x.
        Host.Hold(KeyCode.RightArrow);
        Host.Wait(0.5f);
        Host.Release(KeyCode.RightArrow);
        Assert.InRange(ch.transform.position.x, 0.9f, 1.1f);
        Host.Wait(1.5f);
        Assert.Equal(0.35f, c.holdL.transform.localScale.x);

        // Catapults along the ride keep firing; the chariot is wrecked once noofBallsHit reaches
        // 8, the hero is off it, one blast remains, and a new chariot waits about 50 ahead.
        Assert.True(Until(() => ch == null, 10));               // the eighth ball hit wrecks it
        Assert.True(c.noofBallsHit == 8 && !hero.onCharoit);
        Assert.Equal(1, Count("catapulBallBlast(Clone)"));
        Assert.InRange(Find("chariot(Clone)").transform.position.z - hero.transform.position.z, 45, 52);   // 50 ahead of the wreck
    }

    // ---- W10 catapults ----
    [Fact]
    public void W10_catapult_fires_every_five_seconds_until_the_hero_is_within_12_and_landings_end()
    {
        heroS hero = StartWar("scene1");
        OneCatapult();
        List<float> shots = SpawnTimes("catapulBall(Clone)", 8.5f);
        // Shot times are rounded to 0.1 s, so small frame drift still matches 5 and 10.
        Assert.Equal(new[] { 5f, 10f }, shots.Select(t => (float)Math.Round(t, 1)));
        Assert.True(Count("mark(Clone)") >= 1);

        // Within 12 of the catapult it stops firing; the 5 s wait lets balls already in flight
        // land first.
        hero.transform.position = new Vector3(0, 0, 40);
        Host.Wait(5);
        Assert.Empty(SpawnTimes("catapulBall(Clone)", 12));
        Assert.Equal(0, Count("ballOnLand(Clone)"));   // landing effects end by themselves
    }

    [Theory]
    [InlineData("scene2", 4f)]
    [InlineData("scene3", 3.5f)]
    public void W10_later_wars_fire_sooner(string scene, float gap)
    {
        StartWar(scene);
        OneCatapult();
        List<float> shots = SpawnTimes("catapulBall(Clone)", 8);
        // The last argument to Assert.Equal compares to one decimal place.
        Assert.Equal(gap, shots[1] - shots[0], 1);
    }

    [Fact]
    public void W10_target_jitters_near_the_hero()
    {
        heroS hero = StartWar("scene1");
        for (int i = 0; i < 5; i++)
        {
            Host.Wait(0.1f);
            // Sampled five times 0.1 s apart, the target stays within 2 on x and 1 on z of the
            // hero, on the ground.
            Vector3 d = Find("catapulTar").transform.position - hero.transform.position;
            Assert.InRange(d.x, -2.1f, 2.1f);
            Assert.InRange(d.z, -1.1f, 1.1f);
            Assert.Equal(0, Find("catapulTar").transform.position.y);
        }
    }

    // ---- W11 HUD ----
    [Fact]
    public void W11_health_bar_tool_layout_and_a_tool_cool_down_slide()
    {
        StartWar("scene2");
        guiS g = Get<guiS>("GUI1");
        Assert.Equal(g.health, Get<GUITexture>("healthIn").pixelInset.width);
        // The ball slot sits at the right edge, wid wide and a sixth of the screen high; the arrow
        // is centred and the carpet at x 0.
        Assert.Equal(new Rect(Screen.width - g.wid, 0, g.wid, Screen.height / 6), g.ball.pixelInset);
        Assert.Equal(Screen.width / 2 - g.wid / 2, g.arrow.pixelInset.x);
        Assert.Equal(0, g.carpet.pixelInset.x);

        Get<ballFly>("ball").canThrow = false;
        // Message b slides the ball slot down to -128 for about 4 s; by 4.1 s the ball can be
        // thrown again and the slot rises, back at 0 a second later.
        g.SendMessage("b");
        Host.Step();
        Assert.Equal(-128, g.ball.pixelInset.y);
        Host.Wait(3.8f);
        Assert.Equal(-128, g.ball.pixelInset.y);
        Host.Wait(0.3f);
        Assert.True(Get<ballFly>("ball").canThrow);
        Assert.True(g.ball.pixelInset.y > -128);
        Host.Wait(1);
        Assert.Equal(0, g.ball.pixelInset.y);
    }

    [Fact]
    public void W11_villain_mode_slides_the_bar_down_and_brings_joystick_and_hit_button()
    {
        StartWar("scene2");
        guiS g = Get<guiS>("GUI1");
        // vill shows joystick, its background and the hit button; within 1.2 s the joystick
        // reaches x 0 and the button passes 0.7; after 3 more seconds the bar is at -175 or lower.
        g.SendMessage("vill");
        Assert.True(g.joy.enabled && g.joyBg.enabled && g.hitTxr.enabled);
        Host.Wait(1.2f);
        Assert.Equal(0, g.joy.pixelInset.x);
        Assert.True(g.hitTxr.transform.position.x < 0.7f);
        Host.Wait(3);
        Assert.True(g.guiDown.pixelInset.y <= -175);

        // reAlign3Tools brings the bar back to 0 within 2 s.
        g.SendMessage("reAlign3Tools");
        Host.Wait(2);
        Assert.Equal(0, g.guiDown.pixelInset.y);
    }

    [Fact]
    public void W11_an_unlock_shows_its_picture_pauses_and_continue_enables_the_tool()
    {
        heroS hero = StartWar("scene1");
        NoCatapults();
        // z 59.6 is the ball's unlock point: its picture shows, time stops and the ball's collider
        // is on; the continue click at (240, 294) closes it and enables the tool.
        Teleport(hero, 59.6f);
        Assert.True(Get<guiS>("GUI1").arm1Unlk);
        Assert.True(Drawn("Texture arm1"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("ball").GetComponent<SphereCollider>().enabled);
        Host.Click(240, 294);
        Assert.False(Get<guiS>("GUI1").arm1Unlk);
        Assert.True(Get<guiS>("GUI1").ball.enabled);
        Assert.Equal(1, Time.timeScale);
    }

    // ---- W12 weapons ----
    [Fact]
    public void W12_a_touch_on_the_armed_ball_throws_it_the_cool_down_re_arms_it_and_without_the_hero_it_waits()
    {
        StartWar("scene2");
        NoCatapults();
        ballFly tool = Get<ballFly>("ball");
        // (400, 53) is over the ball tool; a touch throws one ball, starts the cool-down and sets
        // dnB.
        Host.Tap(400, 53);
        GameObject thrown = Find("ball(Clone)");
        Assert.NotNull(thrown);
        Assert.False(tool.canThrow);
        Assert.Equal(1, Get<guiS>("GUI1").dnB);
        float z = thrown.transform.position.z;
        Host.Wait(0.5f);
        Assert.True(thrown.transform.position.z > z + 3);
        // A second touch during the cool-down throws nothing; 4 s later the ball is armed again.
        Host.Tap(400, 53);
        Assert.Equal(1, Count("ball(Clone)"));
        Host.Wait(4);
        Assert.True(tool.canThrow);

        // With the hero destroyed, a touch on the tool must log no error.
        UnityEngine.Object.Destroy(Find("hero"));   // as the hero's fall ends
        Host.Step();
        Host.Tap(400, 53);
        NoErrors();
    }

    [Fact]
    public void W12_the_arrow_flies_and_dies_and_the_cloth_waits_for_its_unlock()
    {
        StartWar("scene3");
        NoCatapults();
        Host.Tap(240, 53);
        GameObject arrow = Find("arrow(Clone)");
        // The arrow flies at 15 on z, tagged arrowH, and is gone within 2.1 s.
        Assert.Equal("arrowH", arrow.tag);
        Assert.Equal(15, arrow.GetComponent<Rigidbody>().velocity.z, 3);
        Assert.False(Get<arrowFly>("arrows").canThrow);
        Host.Wait(2.1f);
        Assert.True(arrow == null);

        // The cloth at (80, 53) throws nothing until the swiper's collider is on.
        Host.Tap(80, 53);
        Assert.Null(Find("cloth(Clone)"));
        Find("carpetSwiper").GetComponent<SphereCollider>().enabled = true;
        Host.Tap(80, 53);
        Assert.NotNull(Find("cloth(Clone)"));
        Assert.Equal(1, Get<guiS>("GUI1").dnC);
        // The cloth is gone within 4.1 s.
        Host.Wait(4.1f);
        Assert.Null(Find("cloth(Clone)"));
    }

    // ---- W13 villain fight, W14 monster ----
    [Fact]
    public void W13_villain_fight_with_joystick_and_hit_button_to_the_end_of_the_war()
    {
        heroS hero = StartWar("scene2");
        NoCatapults();
        // z 569.6 enters the villain place: the hero switches to ThirdPersonController, the camera
        // follows at height 0.5 and the restricted area is shown.
        Teleport(hero, 569.6f);
        Assert.True(hero.villian && hero.GetComponent<ThirdPersonController>().enabled);
        SmoothFollow follow = Find("Main Camera").GetComponent<SmoothFollow>();
        Assert.True(follow.enabled);
        Assert.Equal(0.5f, follow.height);
        Assert.True(Find("restricted").activeSelf);

        // Holding up walks the hero until the villain appears and then until the hero can walk no
        // more, by which time the villain is ready.
        Host.Hold(KeyCode.UpArrow);
        Assert.True(Until(() => Find("villian(Clone)") != null, 6));
        villianS villain = Get<villianS>("villian(Clone)");
        Assert.True(Until(() => !hero.canWalk, 10));
        Host.Release(KeyCode.UpArrow);
        Assert.True(villain.ready);

        // (390, 140) is the hit button; one blow cuts the villain's health scale from 1 to 0.95.
        Host.Tap(390, 140);
        Host.Step(2);
        Assert.Equal(0.95f, villain.healthIN.transform.localScale.x, 3);
        Assert.True(villain.GetComponent<Animation>().IsPlaying("pain"));

        // At 0.04 the next blow's 0.05 takes health past zero, so the villain falls; it is moved
        // 0.9 ahead so the blow reaches it.
        villain.healthIN.transform.localScale = new Vector3(0.04f, 1, 1);
        Host.Wait(1.1f);                                     // the pain clip ends; the last blow lands in painEnd's 0.3 s
        villain.transform.position = hero.transform.position + hero.transform.forward * 0.9f;
        Host.Tap(390, 140);
        Host.Step(2);
        Assert.True(villain.falling && villain.GetComponent<Animation>().IsPlaying("fall"));

        Assert.True(Until(() => villain == null, 6));        // the fall clip ends in fallingEndFun
        // 5.1 s after the villain is gone the war gives at least 1000 points and shows the win
        // banner.
        Host.Wait(5.1f);
        Assert.True(Get<pointsS>("pointsNo").points >= 1000);
        Assert.True(Get<win100>("win100").enabled);

        ThirdPersonController tpc = hero.GetComponent<ThirdPersonController>();
        float z = hero.transform.position.z;
        // Dragging from (120, 120) to (120, 220), 100 pixels up, gives v 50 and h 0; holding it
        // walks the hero over 0.7 forward in 0.5 s, and lifting the touch stops it.
        Host.Touch(TouchPhase.Began, 120, 120); Host.Step();
        Host.Touch(TouchPhase.Moved, 120, 220); Host.Step();
        Assert.True(hero.walking && tpc.h == 0 && tpc.v == 50);
        Host.Touch(TouchPhase.Moved, 120, 220); Host.Wait(0.5f);
        Assert.True(hero.transform.position.z > z + 0.7f);
        Host.Touch(TouchPhase.Ended, 120, 220); Host.Step();
        Assert.True(hero.standing && tpc.v == 0);
        Host.Wait(1);
        // The follow camera ends within 4 of the hero.
        Assert.True(Vector3.Distance(follow.transform.position, hero.transform.position) < 4);
    }

    [Fact]
    public void W14_monster_throws_balls_until_the_second_trigger_then_the_villain_comes()
    {
        heroS hero = StartWar("scene3");
        NoCatapults();
        Teleport(hero, 569.6f);
        GameObject monster = Find("monster1(Clone)");
        // In war 3 the monster throws balls, which travel toward lower z.
        Assert.True(monster.GetComponent<monsterS>().balling);
        Assert.True(Until(() => Find("BallMonster(Clone)") != null, 3));
        GameObject ball = Find("BallMonster(Clone)");
        float z = ball.transform.position.z;
        Host.Step(5);
        Assert.True(ball.transform.position.z < z);

        // Each trigger moves the monster on: 575.6 sends it to 902; 580.6 sends it to 923, stops
        // its balls and brings the villain.
        Teleport(hero, 575.6f);
        Assert.Equal(902, monster.transform.position.z);
        Teleport(hero, 580.6f);
        Assert.False(monster.GetComponent<monsterS>().balling);
        Assert.Equal(923, monster.transform.position.z);
        Assert.NotNull(Find("villian(Clone)"));
        Assert.Empty(SpawnTimes("BallMonster(Clone)", 4));
    }

    [Fact]
    public void W14_crossing_the_villain_place_mid_attack_makes_one_monster()
    {
        heroS hero = StartWar("scene2");
        NoCatapults();
        EnemyAhead(hero);
        Host.Press(KeyCode.UpArrow);                         // the sword's collider is on for a second
        Teleport(hero, 569.6f);                              // body and sword enter the place together
        // Only one monster, though two colliders crossed into the place.
        Assert.Equal(1, Count("monster1(Clone)"));
    }

    // ---- W15 war end, offline ----
    [Fact]
    public void W15_end_line_music_points_win_banner_then_interstitial_and_win_map()
    {
        ServeAds("admob;Robin Hale");
        heroS hero = StartWar("scene1");
        NoCatapults();
        // At z 119.6 the hero crosses the end line, which is removed.
        Teleport(hero, 119.6f);
        Assert.Null(Find("endLine"));
        // End-line music plays at 6.1 s and the menu music 5 s later, with 1000 points given.
        Host.Wait(6.1f);
        AudioSource music = Get<AudioSource>("controller");
        Assert.Equal("endOfLineSnd", music.clip.name);
        Host.Wait(5);
        Assert.Equal("menuSnd", music.clip.name);
        Assert.Equal("1000", Get<Text>("pointsNo").text);
        Assert.True(Get<win100>("win100").enabled);
        // The banner reaches full scale within 0.3 s.
        Host.Wait(0.3f);
        Assert.Equal(1, Get<RectTransform>("win100").localScale.x);
        // 2.6 s later the war is marked won, one interstitial has shown, and the map offers war2.
        Host.Wait(2.6f);
        Assert.Equal(1, Get<controllerS>("controller").WL);
        Assert.Equal(1, Get<AdInterstitial>("ChartboostExample").shown);
        Assert.Equal(1, Get<controllerS>("controller").winOrlose);
        Host.Step();
        Assert.True(Drawn("Button war2"));
        NoErrors();
    }

    // ---- W17 camera follow ----
    [Fact]
    public void W17_camera_object_trails_the_hero_until_it_is_gone()
    {
        heroS hero = StartWar("scene2");
        Host.Step();
        // After a step camObj sits exactly 0.5 above and 1 ahead of the hero.
        Vector3 expected = hero.transform.position + new Vector3(0, 0.5f, 1);
        Assert.True(Find("camObj").transform.position == expected);
        UnityEngine.Object.Destroy(hero.gameObject);
        Host.Step(2);
        // With the hero gone camObj stops where it was.
        Vector3 left = Find("camObj").transform.position;
        Host.Wait(0.5f);
        Assert.True(Find("camObj").transform.position == left);
    }

    // ---- W18 door ----
    [Fact]
    public void W18_door_falls_with_a_sound_then_is_gone_after_a_second()
    {
        StartWar("scene1");
        Assert.Equal(0, Count("doorSnd(Clone)"));
        // StartWar already spent 2.1 s, so one more second passes the 3 s mark.
        Host.Wait(1);                                        // the door's fall clip ends in fallSnd at 3 s
        Assert.Equal(1, Count("doorSnd(Clone)"));
        // The door is gone 1.1 s after its sound.
        Host.Wait(1.1f);
        Assert.Null(GameObject.Find("door"));
    }

    // ---- W16 ads ----
    [Fact]
    public void W16_banner_five_seconds_after_start_and_interstitial_before_the_map()
    {
        Host.Load("scene2");
        // The banner is not shown at 4.9 s and is shown once by 5.1 s.
        Host.Wait(4.9f);
        Assert.Equal(0, Get<AdBanner>("add_admob").bannersShown);
        Host.Wait(0.2f);
        Assert.Equal(1, Get<AdBanner>("add_admob").bannersShown);

        controllerS c = Get<controllerS>("controller");
        // showAddWinOrLose shows one interstitial and sets winOrlose to the WL value of 1.
        c.WL = 1;
        Find("controller").SendMessage("showAddWinOrLose");
        Assert.Equal(1, Get<AdInterstitial>("ChartboostExample").shown);
        Assert.Equal(1, c.winOrlose);
        NoErrors();
    }
}
