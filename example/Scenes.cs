// The scenes the game loads, built in code as Unity would load them from its scene files: the
// objects the scripts find by name or hold in fields, the project's classes on them, their fields
// set. Art, sounds and styles are blank placeholders; prefabs are objects kept out of the world.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene("dashboard", Dashboard);
        // The four war scenes share one builder and differ only in the wars value. That value
        // decides the extra triggers, the title camera, and what controllerS is given.
        Host.RegisterScene("s1", () => War(0));
        Host.RegisterScene("scene1", () => War(1));
        Host.RegisterScene("scene2", () => War(2));
        Host.RegisterScene("scene3", () => War(3));
        Host.RegisterScene("behaviours", Behaviours);
    }

    // ---- placeholders ----
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the position, so x, y and z are local to the parent. With no
        // parent they are world coordinates.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Inactive(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        // Children built later under an inactive object are inactive in the hierarchy too, until
        // this object is activated.
        go.SetActive(false);
        return go;
    }

    // A GUITexture sized by its scale, a share of the screen, around a viewport point.
    static GameObject Button(string name, GameObject parent, float vx, float vy, float sx, float sy, bool active = true)
    {
        GameObject go = Obj(name, parent, vx, vy);
        go.transform.localScale = new Vector3(sx, sy, 1);
        go.AddComponent<GUITexture>().texture = Tex(name);
        // Activation is set last, so a button built hidden still carries its scale and texture
        // when a script shows it.
        go.SetActive(active);
        return go;
    }

    // A GUITexture sized by its pixel inset alone.
    static GUITexture Inset(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject go = Obj(name, parent, x, y);
        go.transform.localScale = new Vector3(0, 0, 1);
        GUITexture t = go.AddComponent<GUITexture>();
        t.texture = Tex(name);
        return t;
    }

    static GUIText Label(string name, GameObject parent = null)
    {
        return Obj(name, parent).AddComponent<GUIText>();
    }

    /// <summary>
    /// Each placeholder holds only a name, so a log or the show command can tell which asset a
    /// field points at.
    /// </summary>
    static Texture Tex(string name) { return new Texture { name = name }; }
    static GUIStyle Style(string name) { return new GUIStyle { name = name }; }
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    // A placeholder clip that the scripts play: its length, and the animation events its handlers
    // take, one at its end and maybe one half-way (where the blow lands).
    static AnimationClip Ani(GameObject go, string name, float length, string atEnd, string halfWay = null)
    {
        AnimationClip clip = new AnimationClip { name = name, length = length };
        // The half-way event is added first, so the events stay in time order. For the villain's
        // hitLeft (0.8), middle_leftingFun fires at 0.4 and leftingFun at 0.8.
        if (halfWay != null) clip.AddEvent(new AnimationEvent { time = length / 2, functionName = halfWay });
        clip.AddEvent(new AnimationEvent { time = length, functionName = atEnd });
        // The object must already carry an Animation. At the door, the receiver
        // AddComponent<Animation>() is evaluated before the right-hand Ani call, so the component
        // exists in time.
        go.GetComponent<Animation>().AddClip(clip, name);
        return clip;
    }

    static GameObject Snd(string name)
    {
        // Sounds and short effects alike are prefabs with an AudioSource. Some callers also give
        // them a destroyThisTimed.
        GameObject go = Host.Prefab(name);
        go.AddComponent<AudioSource>();
        return go;
    }

    static T Collider<T>(GameObject go, float cy, float sx, float sy, float sz, bool on = true) where T : Collider
    {
        T c = go.AddComponent<T>();
        c.center = new Vector3(0, cy, 0);
        c.enabled = on;
        // The meaning of sx, sy and sz depends on the collider type: a box uses all three as its
        // size, a sphere uses sx as its radius, and a capsule uses sx as its radius and sy as its
        // height. Any other type, such as the hero's CharacterController, gets only the centre and
        // the enabled flag.
        if (c is BoxCollider) (c as BoxCollider).size = new Vector3(sx, sy, sz);
        if (c is SphereCollider) (c as SphereCollider).radius = sx;
        if (c is CapsuleCollider) { (c as CapsuleCollider).radius = sx; (c as CapsuleCollider).height = sy; }
        return c;
    }

    static Rigidbody Body(GameObject go, float drag)
    {
        Rigidbody rb = go.AddComponent<Rigidbody>();
        rb.drag = drag;
        return rb;
    }

    // Objects kept across scenes live once: a scene's own copy stands aside for the kept one.
    static GameObject Kept(string name, Action<GameObject> build)
    {
        GameObject found = GameObject.Find(name);
        if (found != null) return found;
        GameObject go = Obj(name);
        // build runs only on a newly made object, so kept components are added once. The caller
        // may get back an older object rather than a new one.
        build(go);
        return go;
    }

    static void Common()
    {
        Kept("currentUser", go => go.AddComponent<currentUserS>());
        Kept("interScene", go => { go.AddComponent<interSceneS>(); go.AddComponent<inter>(); });
        GameObject noNet = Obj("noNet");
        GUITexture mes = Inset("noNetMes", noNet);
        // The message covers the screen at the size read while the scene is built.
        mes.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        noNet.AddComponent<noNetMsg>().noNetMes = mes;
    }

    // The login form (uGUI), shown over the scene when its canvas is enabled.
    static GameObject UserInputs()
    {
        GameObject inputs = Obj("userInputs");
        // The canvas starts disabled. The dashboard turns it on and hides the whole object
        // instead, while the war scenes leave it off and keep no reference to the form.
        inputs.AddComponent<Canvas>().enabled = false;
        GameObject invalid = Obj("invalidIDPASS", inputs);
        invalid.AddComponent<Image>();
        invalid.AddComponent<UnityEngine.UI.Button>();
        return inputs;
    }

    // ---- dashboard ----
    static void Dashboard()
    {
        Common();
        GameObject cam = Obj("Main Camera", null, 0, 1, -10);
        // The MainCamera tag lets Camera.main find this camera.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<selectGame>();

        guiMain g = Obj("guiMain").AddComponent<guiMain>();
        g.dashBoard = Inactive("dashBoard");
        g.dashBoard.AddComponent<dashBoardRot>();
        for (int i = 1; i <= 4; i++)
        {
            // The icons stand in a diagonal row. For i = 1 to 4, x is -9, -6, -3, 0 and z is 6, 4,
            // 2, 0, all at y 1, under the inactive dashBoard.
            GameObject icon = Obj("icon" + i, g.dashBoard, (i - 4) * 3, 1, (4 - i) * 2);
            gamesIcon gi = icon.AddComponent<gamesIcon>();
            gi.tar = cam;
            gi.d = 1;
            // Each icon gets an 8 by 8 box, 1 high, so a ray can reach it. The boxes of
            // neighbouring icons, 3 apart, overlap.
            Collider<BoxCollider>(icon, 0, 8, 1, 8);
        }

        g.usernew = Button("usernew", null, 0.5f, 0.65f, 0, 0);
        g.userold = Button("userold", null, 0.5f, 0.35f, 0, 0);
        g.dimmer = Inactive("dimmer");
        g.mainBtns = Inactive("mainBtns");
        // The five main buttons sit along the bottom at x 0.1 to 0.9 in steps of 0.2. Each is 0.18
        // wide, so m1 spans 0.01 to 0.19 with a 0.02 gap to the next button.
        g.m1_bank = Button("m1_bank", g.mainBtns, 0.1f, 0.1f, 0.18f, 0.15f);
        g.m2_prize = Button("m2_prize", g.mainBtns, 0.3f, 0.1f, 0.18f, 0.15f);
        g.m3_free = Button("m3_free", g.mainBtns, 0.5f, 0.1f, 0.18f, 0.15f);
        g.m4_how = Button("m4_how", g.mainBtns, 0.7f, 0.1f, 0.18f, 0.15f);
        g.m5_pos = Button("m5_pos", g.mainBtns, 0.9f, 0.1f, 0.18f, 0.15f);
        g.bankPage = Inactive("bankPage");
        bankS bank = g.bankPage.AddComponent<bankS>();
        // The deposit and withdraw objects are children of bankPage, so they are inactive until
        // that page is shown.
        bank.dep100 = Obj("dep100", g.bankPage); bank.dep500 = Obj("dep500", g.bankPage); bank.dep10000 = Obj("dep10000", g.bankPage);
        bank.wid100 = Obj("wid100", g.bankPage); bank.wid500 = Obj("wid500", g.bankPage); bank.wid10000 = Obj("wid10000", g.bankPage);
        g.prizePage = Inactive("prizePage");
        g.top100 = Inactive("top100");
        g.freeStuf = Inactive("freeStuf");
        g.loginAsGuestBG = Inactive("loginAsGuestBG");
        // The page buttons lie off the icons' row across the screen's middle: a tap on them reaches no icon.
        g.loginAsGuestTxrBtn = Button("loginAsGuestTxrBtn", null, 0.5f, 0.7f, 0.3f, 0.15f, false);
        // alreadyLoggedIn has the same centre as loginAsGuestTxrBtn and InvalidIDPASS, at (0.5,
        // 0.7). All three start hidden.
        g.alreadyLoggedIn = Button("alreadyLoggedIn", null, 0.5f, 0.7f, 0.5f, 0.2f, false);
        g.register = Button("register", null, 0.5f, 0.8f, 0.3f, 0.12f, false);
        g.howitworks = Button("howitworks", null, 0.5f, 0.65f, 0.3f, 0.12f, false);
        g.contestRules = Button("contestRules", null, 0.5f, 0.3f, 0.3f, 0.12f, false);
        g.howitworks_grp_p = Inactive("howitworks_grp_p");
        g.howitworks_grp = new GameObject[4];
        // Page index i holds "how" + (i + 1), so how1 to how4 fill slots 0 to 3, each inactive
        // under the group.
        for (int i = 0; i < 4; i++) g.howitworks_grp[i] = Inactive("how" + (i + 1), g.howitworks_grp_p);
        // nextBtn is a child of the group, so it is shown only with the pages.
        g.nextBtn = Button("nextBtn", g.howitworks_grp_p, 0.85f, 0.1f, 0.15f, 0.12f);
        g.contestRulesText = Inactive("contestRulesText");
        g.InvalidIDPASS = Button("InvalidIDPASS", null, 0.5f, 0.7f, 0.4f, 0.2f, false);
        g.userInputs = UserInputs();
        g.userInputs.GetComponent<Canvas>().enabled = true;    // guiMain shows the form by activating it
        g.userInputs.SetActive(false);
        g.back = Button("back", null, 0.08f, 0.92f, 0.12f, 0.1f, false);

        GameObject net = Obj("checkNet");
        checkInternet ci = net.AddComponent<checkInternet>();
        ci.guest = "Guest";
        // checkInternet and guiMain are given the same dashBoard and mainBtns objects, so either
        // one can show or hide them.
        ci.dashBoard = g.dashBoard;
        ci.mainBtns = g.mainBtns;
        ci.mainBG = Obj("mainBG");
        ci.canvas = Obj("canvas");
        ci.guestloginBtn = Obj("guestloginBtn");
        ci.userData = Obj("userData");
        ci.nointernet = Inactive("nointernet");
        ci.offline = Inactive("offline");
        // This lookup relies on Common() at the top of Dashboard having already made or kept
        // currentUser.
        ci.currentUser = GameObject.Find("currentUser");
        ci.guiMain = g.gameObject;
        g.checkNet = net;
        ci.loading = Obj("loading");
        loading ld = ci.loading.AddComponent<loading>();
        ld.loadingF = ci.loading.AddComponent<GUITexture>();
        ci.loading.transform.localScale = new Vector3(0, 0, 1);
        // The bar starts at zero width and 10 pixels high, 20 pixels up. Its scale of 0 leaves the
        // inset as its whole size.
        ld.loadingF.pixelInset = new Rect(0, 20, 0, 10);
        ld.ix = Label("loadingTxt", ci.loading);
        ld.spd = 200;
        ld.currentUser = ci.currentUser;

        GameObject balance = Obj("balance");
        balance.AddComponent<Text>();
        // The balance starts at 250.
        balance.AddComponent<balanceNS>().balanceAmt = 250;
        Label("userName").gameObject.AddComponent<userNameS>();
        frame fps = Label("fps").gameObject.AddComponent<frame>();
        // The fps counter writes to the GUIText on its own object.
        fps.yourGUItext = fps.GetComponent<GUIText>();
        Label("winCode").gameObject.AddComponent<winCode>().a = 2;
        Obj("tst").AddComponent<tst>();
        Obj("emailCheck").AddComponent<emailValidate>().toCheck = "player@mail.example";
    }

    // ---- wars: s1 is the title (wars 0), scene1 to scene3 the three wars ----
    static void War(int wars)
    {
        Common();
        // getUser is kept like currentUser and interScene, so a later war reuses it with its three
        // components.
        Kept("getUser", go => { go.AddComponent<getUserS>(); go.AddComponent<getUser4mNet>(); go.AddComponent<dataInserter>(); });
        UserInputs();
        Obj("ChartboostExample").AddComponent<AdInterstitial>();
        GameObject admob = Obj("add_admob");
        admob.AddComponent<add_admob>();
        admob.AddComponent<AdBanner>();
        GameObject points = Obj("pointsNo");
        points.AddComponent<Text>().text = "0";
        points.AddComponent<pointsS>();
        GameObject win = Obj("win100");
        win.AddComponent<AudioSource>();
        win100 w = win.AddComponent<win100>();
        // The RectTransform's scale is 0 on x and y, and the win100 script starts disabled.
        w.aa = win.AddComponent<RectTransform>();
        w.aa.localScale = new Vector3(0, 0, 1);
        w.enabled = false;
        Obj("container");
        GameObject ground = Obj("ground", null, 0, -0.1f, 1000);
        ground.tag = "lands";
        // The ground's box is 40 wide, 0.2 high and 2000 long, centred at y -0.1 and z 1000. Its
        // top is at y 0, and it runs from z 0 to z 2000.
        Collider<BoxCollider>(ground, 0, 40, 0.2f, 2000);
        // Two walls at x -7 and x 7, each 0.5 thick and 2 high, are centred 1 up. They run beside
        // the whole ground from y 0 to y 2.
        foreach (int side in new[] { -7, 7 }) Collider<BoxCollider>(Obj("sideBars", null, side, 0, 1000), 1, 0.5f, 2, 2000);
        // unlocked is a thin crossing wall, 20 wide, at z 60.
        Collider<BoxCollider>(Obj("unlocked", null, 0, 0, 60), 1, 20, 2, 0.5f);
        GameObject doorObj = Obj("door", null, 6, 0, 30);
        doorObj.AddComponent<doorS>().snd = Snd("doorSnd");
        // The door's 3-second fall animation fires fallSnd at its end.
        doorObj.AddComponent<Animation>().clip = Ani(doorObj, "fall", 3, "fallSnd");

        // Hero must be built before Gui, because Gui writes the joystick and hit textures into the
        // hero's heroS.
        GameObject hero = Hero();
        GameObject gui = Gui(hero);
        Controller(wars, hero);
        Obj("catapulTar").AddComponent<catapulTarS>();
        // Catapults on both sides of the chariot's ride, every 35 units from z 45 to z 120, in every war.
        for (float z = 45; z < 120; z += 35) { Catapult(4, z); Catapult(-4, z); }
        // endLine, at z 120, exists only in scene1.
        if (wars == 1) Collider<BoxCollider>(Obj("endLine", null, 0, 0, 120), 1, 20, 2, 0.5f);
        if (wars > 1)
        {
            // scene2 and scene3 get four crossing triggers, 5 apart, from z 565 to z 580.
            Collider<BoxCollider>(Obj("restricted", null, 0, 0, 565), 1, 20, 4, 0.5f);
            Collider<BoxCollider>(Obj("villianPlace", null, 0, 0, 570), 1, 20, 4, 0.5f);
            Collider<BoxCollider>(Obj("monsterChangeposTrig1", null, 0, 0, 575), 1, 20, 4, 0.5f);
            Collider<BoxCollider>(Obj("monsterChangeposTrig2", null, 0, 0, 580), 1, 20, 4, 0.5f);
        }
        if (wars == 0)
        {
            GameObject fly = Obj("titleCam", null, 0, 5, -20);
            fly.AddComponent<Camera>();
            fly.AddComponent<Rigidbody>();
            titleCam tc = fly.AddComponent<titleCam>();
            tc.waypoints = new Transform[3];
            // The title camera's waypoints lie at y 5 and z 20, 60 and 100, and exist only in s1.
            for (int i = 0; i < 3; i++) tc.waypoints[i] = Obj("waypoint" + i, null, 0, 5, 20 + 40 * i).transform;
        }
    }

    static GameObject Hero()
    {
        GameObject hero = Obj("hero");
        // The Player tag marks the hero.
        hero.tag = "Player";
        heroS h = hero.AddComponent<heroS>();
        // Drag 10 stands for the ground holding the hero back when something throws it: a catapult ball's hit moves it about 2 units.
        Body(hero, 10).constraints = RigidbodyConstraints.FreezeRotation;
        hero.AddComponent<Animation>();
        // Each animation ends in the event named for it, such as crossingFun after hitCross at
        // 0.6.
        Ani(hero, "hitCross", 0.6f, "crossingFun"); Ani(hero, "hitLeft", 0.6f, "leftingFun");
        Ani(hero, "kick", 0.7f, "kickingFun"); Ani(hero, "punch", 0.5f, "punhingFun");
        Ani(hero, "pain", 0.3f, "painEnd"); Ani(hero, "fall", 1.2f, "fallEnd");
        Collider<BoxCollider>(hero, 1, 0.6f, 2, 0.6f);
        // The CharacterController starts disabled, and so does the ThirdPersonController below it.
        // Only the box collider is on at first.
        Collider<CharacterController>(hero, 1, 0, 0, 0, false);
        hero.AddComponent<ThirdPersonController>().enabled = false;
        // rayPos sits 1 up and 0.35 ahead of the hero. ballMonsterTar sits at the hero's centre, 1
        // up.
        Obj("rayPos", hero, 0, 1, 0.35f);
        Obj("ballMonsterTar", hero, 0, 1, 0);
        GameObject sword = Obj("swordHero", hero, 0.3f, 1, 0.6f);
        Collider<BoxCollider>(sword, 0, 0.2f, 0.2f, 1);
        sword.AddComponent<ParticleSystem>();

        h.blood = Snd("blood"); h.rechargeSnd = Snd("rechargeSnd"); h.rechargers = Snd("rechargers");
        h.attackSnd1 = Snd("attackSnd1"); h.attackSnd2 = Snd("attackSnd2"); h.bloodSnd1 = Snd("bloodSnd1"); h.bloodSnd2 = Snd("bloodSnd2");
        h.swordSnd1 = Snd("swordSnd1"); h.swordSnd2 = Snd("swordSnd2"); h.pain1snd = Snd("pain1snd"); h.pain2snd = Snd("pain2snd");
        h.kickSnd = Snd("kickSnd"); h.punchSnd = Snd("punchSnd"); h.deadSnd = Snd("deadSnd"); h.monsterEnterSnd = Snd("monsterEnterSnd");
        h.hero2chariot = Snd("hero2chariot"); h.out4mChariot = Snd("out4mChariot"); h.stand2hit = Snd("stand2hit"); h.newArmor = Snd("newArmor");

        // The camera trails the hero; the three tools sit in its view, over the HUD's tool buttons.
        GameObject camObj = Obj("camObj");
        camObj.AddComponent<camObjS>();
        // coinsCollector is a 0.5-radius sphere 1 behind camObj.
        Collider<SphereCollider>(Obj("coinsCollector", camObj, 0, 0, -1), 0, 0.5f, 0, 0);
        // The camera sits 1.5 up and 6 back inside camObj. Its SmoothFollow on the hero starts
        // disabled.
        GameObject cam = Obj("Main Camera", camObj, 0, 1.5f, -6);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        SmoothFollow follow = cam.AddComponent<SmoothFollow>();
        follow.target = hero.transform;
        follow.enabled = false;

        GameObject ball = Host.Prefab("ball");
        ball.AddComponent<moveThis>().translationSpeedY = 0;
        ball.GetComponent<moveThis>().translationSpeedZ = 8;
        // The ball prefab moves along z with speed 8 and none on y, and destroyThisTimed is set to
        // 3.
        ball.AddComponent<destroyThisTimed>().destroyTime = 3;
        Collider<SphereCollider>(ball, 0, 0.3f, 0, 0);
        // Side spheres at x -0.5 and 0.5, each of radius 0.3, widen the ball's reach to x -0.8
        // through 0.8.
        Collider<SphereCollider>(Obj("ballR", ball, 0.5f), 0, 0.3f, 0, 0);
        Collider<SphereCollider>(Obj("ballL", ball, -0.5f), 0, 0.3f, 0, 0);
        GameObject arrow = Host.Prefab("arrow");
        arrow.tag = "arrowH";
        // The arrow is tagged arrowH and given speed 15.
        arrow.AddComponent<arrowS>().speed = 15;
        arrow.AddComponent<Rigidbody>();
        Collider<BoxCollider>(arrow, 0, 0.1f, 0.1f, 0.8f);
        GameObject cloth = Host.Prefab("cloth");
        cloth.AddComponent<carpetFlying>();
        cloth.AddComponent<moveThis>().translationSpeedY = 0;
        cloth.GetComponent<moveThis>().translationSpeedZ = 6;
        Collider<BoxCollider>(cloth, 0.5f, 3, 1, 1);

        // The three tools hang 0.9 below the camera and 2 ahead of it, at x 0.45, 0 and -0.45.
        // Each holds the prefab it launches.
        h.arm1 = Obj("ball", cam, 0.45f, -0.9f, 2);
        h.arm1.AddComponent<ballFly>().ball = ball;
        h.arm2 = Obj("arrows", cam, 0, -0.9f, 2);
        h.arm2.AddComponent<arrowFly>().arrow = arrow;
        h.arm3 = Obj("carpetSwiper", cam, -0.45f, -0.9f, 2);
        h.arm3.AddComponent<carpetFly>().cloth = cloth;
        // Each tool gets a 0.2-radius sphere that starts disabled.
        foreach (GameObject tool in new[] { h.arm1, h.arm2, h.arm3 }) Collider<SphereCollider>(tool, 0, 0.2f, 0, 0, false);
        return hero;
    }

    static GameObject Gui(GameObject hero)
    {
        GameObject gui = Obj("GUI1");
        guiS g = gui.AddComponent<guiS>();
        g.pointsTxt = Label("pointsTxt", gui);
        g.pointsInt = Label("pointsInt", gui);
        g.guiDown = Inset("guiDown", gui); g.carpet = Inset("carpetBtn", gui); g.arrow = Inset("arrowBtn", gui); g.ball = Inset("ballBtn", gui);
        g.lit = Inset("lit", gui); g.carpetX = Inset("carpetX", gui); g.arrowX = Inset("arrowX", gui);
        g.healthIn = Inset("healthIn", gui); g.healthOut = Inset("healthOut", gui);
        g.joy = Inset("joy", gui); g.joyBg = Inset("joyBg", gui);
        g.hitTxr = Inset("hitTxr", gui, 0.02f, 0.1f);
        // The joystick and hit textures start hidden.
        foreach (GUITexture t in new[] { g.joy, g.joyBg, g.hitTxr }) t.enabled = false;
        g.arm1 = Tex("arm1"); g.arm2 = Tex("arm2"); g.arm3 = Tex("arm3");
        g.continu = Style("continu");
        g.reArrangeSnd = Snd("reArrangeSnd");
        heroS h = hero.GetComponent<heroS>();
        h.joy = g.joy;
        // heroS and guiS share these same two GUITexture components, so the hero can change them
        // without searching.
        h.hitTxr = g.hitTxr;
        return gui;
    }

    static void Controller(int wars, GameObject hero)
    {
        GameObject ctrl = Obj("controller");
        ctrl.AddComponent<AudioSource>();
        controllerS c = ctrl.AddComponent<controllerS>();
        c.wars = wars;
        // titleBG is true for s1 and scene1 (wars 0 and 1) and false for scene2 and scene3.
        c.titleBG = wars <= 1;
        c.aboutTexture = Tex("aboutTexture"); c.bgTitle = Tex("bgTitle"); c.bgTitleMap = Tex("bgTitleMap");
        c.SkinPlay = Style("SkinPlay"); c.SkinResume = Style("SkinResume"); c.SkinNext = Style("SkinNext"); c.SkinAbout = Style("SkinAbout");
        c.SkinBack = Style("SkinBack"); c.SkinMore = Style("SkinMore"); c.war1 = Style("war1"); c.war2 = Style("war2"); c.war3 = Style("war3");
        c.button = Clip("button"); c.menuSnd = Clip("menuSnd"); c.onChariotSnd = Clip("onChariotSnd"); c.ofChariotSnd = Clip("ofChariotSnd"); c.endOfLineSnd = Clip("endOfLineSnd");
        c.userinfo4swiping = Inactive("userinfo4swiping");
        ctrl.AddComponent<checkNetFerquently>();

        distributerS d = ctrl.AddComponent<distributerS>();
        d.rock = Host.Prefab("rock");
        d.health = Host.Prefab("health");
        d.health.tag = "health";
        d.health.AddComponent<healthGeneratorS>();
        Collider<BoxCollider>(d.health, 0.25f, 0.5f, 0.5f, 0.5f);
        d.enemy = Enemy();
        d.chariot = Chariot();
        // One chariot is placed at z 25 when the scene is built. It is renamed because Instantiate
        // gives the copy a name of its own, and scripts looking for "chariot" would otherwise miss
        // it.
        UnityEngine.Object.Instantiate(d.chariot, new Vector3(0, 0, 25), Quaternion.identity).name = "chariot";
        d.monster = Monster();
        d.villian = Villain();
    }

    static GameObject Enemy()
    {
        GameObject coin = Host.Prefab("coin");
        coinsS cs = coin.AddComponent<coinsS>();
        coin.AddComponent<Rigidbody>();
        // The coin's sphere starts disabled.
        Collider<SphereCollider>(coin, 0, 0.15f, 0, 0, false);
        cs.coinSnd = Snd("coinSnd");
        cs.coin2poinstSnd = Snd("coin2poinstSnd");
        cs.coinChild = Obj("coinChild", coin);

        GameObject enemy = Host.Prefab("enemyA");
        enemy.tag = "enemy";
        // Enemies are tagged enemy and put on layer 8. Their drag of 4 is less than the hero's 10.
        enemy.layer = 8;
        enemyA e = enemy.AddComponent<enemyA>();
        Body(enemy, 4);
        enemy.AddComponent<Animation>();
        Ani(enemy, "attack", 0.6f, "attackEnd"); Ani(enemy, "attack2", 0.6f, "attack2End"); Ani(enemy, "dead", 0.3f, "deadEnd");
        Collider<BoxCollider>(enemy, 1, 0.5f, 2, 0.5f);
        Collider<CapsuleCollider>(enemy, 1, 0.3f, 2, 0);
        e.sword = Obj("swordEnemy", enemy, 0.3f, 1, 0.5f);
        // The enemy's sword collider starts disabled.
        Collider<BoxCollider>(e.sword, 0, 0.1f, 0.1f, 0.8f, false);
        e.runSpd = 1;
        e.coins = coin;
        e.blood = Snd("enemyBlood");
        e.blood.AddComponent<destroyThisTimed>().destroyTime = 1;     // a blood effect ends by itself
        e.deadSnd1 = Snd("enemyDeadSnd1");
        e.deadSnd2 = Snd("enemyDeadSnd2");
        return enemy;
    }

    static GameObject Chariot()
    {
        GameObject ch = Host.Prefab("chariot");
        ch.tag = "chariot";
        chariot c = ch.AddComponent<chariot>();
        ch.AddComponent<Animation>();
        Collider<SphereCollider>(ch, 1, 1, 0, 0);
        Collider<BoxCollider>(ch, 0.5f, 2, 1, 2);
        c.bladeRotSpd = 300;
        c.moveXSpd = 2;
        c.holdL = Obj("holdL", ch, -1, 0.5f, 1);
        c.holdR = Obj("holdR", ch, 1, 0.5f, 1);
        // Direction 2 lays each grip's capsule along the chariot's z axis.
        foreach (GameObject hold in new[] { c.holdL, c.holdR }) hold.AddComponent<CapsuleCollider>().direction = 2;
        c.wheelsL = Obj("wheelsL", ch, -0.8f, 0.4f, 0);
        c.wheelsR = Obj("wheelsR", ch, 0.8f, 0.4f, 0);
        c.blades = Obj("blades", ch, 0, 0.5f, 1.5f);
        // The blades' box is 3 wide, 0.3 high and 0.3 deep, 1.5 ahead of the chariot's centre.
        Collider<BoxCollider>(c.blades, 0, 3, 0.3f, 0.3f);
        Obj("chariotCharPos", ch, 0, 0.5f, 0);
        c.catapulBallBlast = Snd("catapulBallBlast");
        return ch;
    }

    static void Catapult(float x, float z)
    {
        // Each catapult gets its own ball prefab. The loop in War runs with z at 45, 80 and 115,
        // so it makes six catapults at x -4 and 4.
        GameObject ball = Host.Prefab("catapulBall");
        catapulBallS b = ball.AddComponent<catapulBallS>();
        ball.AddComponent<Rigidbody>();
        Collider<SphereCollider>(ball, 0, 6, 0, 0);            // catapulBallS widens it to 22 as it lands, then sets it back to 6
        ball.transform.localScale = Vector3.one * 0.05f;       // in the world: a ball of radius 0.3, a blast of 1.1
        b.ballOnLand = Snd("ballOnLand");
        b.ballOnLand.AddComponent<destroyThisTimed>().destroyTime = 1;     // a landing effect ends by itself
        b.ballOnLandSnd = Snd("ballOnLandSnd");
        b.mark = Snd("mark");

        GameObject cat = Obj("catapult", null, x, 0, z);
        catapulS c = cat.AddComponent<catapulS>();
        Collider<BoxCollider>(cat, 0.5f, 1, 1, 1);
        // Balls start from ballPos, 2 above the catapult.
        c.ballPos = Obj("ballPos", cat, 0, 2, 0);
        c.newBall = ball;
    }

    static GameObject Monster()
    {
        GameObject ball = Host.Prefab("BallMonster");
        ball.AddComponent<ballMonsterS>();
        ball.AddComponent<Rigidbody>();
        Collider<SphereCollider>(ball, 0, 0.3f, 0, 0);

        GameObject monster = Host.Prefab("monster1");
        monster.tag = "monster";
        // The monster is on layer 14 and throws its balls from 3 up and 1.5 ahead.
        monster.layer = 14;
        monsterS m = monster.AddComponent<monsterS>();
        Collider<BoxCollider>(monster, 2, 2, 4, 2);
        m.ballMonster = ball;
        m.ballPos = Obj("ballPos", monster, 0, 3, 1.5f);
        return monster;
    }

    static GameObject Villain()
    {
        GameObject v = Host.Prefab("villian");
        v.tag = "villian";
        // The villain is on layer 9 and has the same drag of 4 as the enemies.
        v.layer = 9;
        villianS s = v.AddComponent<villianS>();
        Body(v, 4);
        v.AddComponent<Animation>();
        Ani(v, "hitLeft", 0.8f, "leftingFun", "middle_leftingFun"); Ani(v, "hitStomach", 0.8f, "stomachingFun", "middle_stomachingFun");
        // Every attack fires a middle event half-way and an end event. For hitHead (0.9),
        // middle_lheadingFun fires at 0.45 and headingFun at 0.9.
        Ani(v, "hitCross", 0.8f, "crossingFun", "middle_crossingFun"); Ani(v, "hitHead", 0.9f, "headingFun", "middle_lheadingFun");
        Ani(v, "kick", 0.8f, "kickingFun", "middle_kickingFun"); Ani(v, "punch", 0.6f, "punhingFun", "middle_punhingFun");
        // The pain and fall animations have only an end event.
        Ani(v, "pain", 0.3f, "painEnd"); Ani(v, "fall", 1.5f, "fallingEndFun");
        Collider<CapsuleCollider>(v, 1, 0.4f, 2, 0);
        Obj("rayPosVil", v, 0, 1, 0.3f);
        s.healthIN = Obj("healthIN", v, 0, 2.5f, 0);
        // Both health markers sit 2.5 above the villain.
        s.healthOut = Obj("healthOut", v, 0, 2.5f, 0);
        s.sword = Obj("swordEnemy", v, 0.3f, 1, 0.5f);
        s.swordH = Obj("eHandCollider", v, 0.2f, 1.2f, 0.4f);
        s.swordL = Obj("elegCollider", v, 0.2f, 0.4f, 0.4f);
        // The sword, hand and leg colliders are 0.2 by 0.2 by 0.6 boxes, and all start disabled.
        foreach (GameObject part in new[] { s.sword, s.swordH, s.swordL }) Collider<BoxCollider>(part, 0, 0.2f, 0.2f, 0.6f, false);
        s.sword.AddComponent<ParticleSystem>();
        s.legColliderPos = Obj("legColliderPos", v);
        s.legColl = Obj("legColl", v);
        s.blood = Snd("villianBlood"); s.deadPart = Snd("deadPart"); s.attackSnd1 = Snd("villianAttackSnd1"); s.attackSnd2 = Snd("villianAttackSnd2");
        s.bloodSnd1 = Snd("villianBloodSnd1"); s.pain2snd = Snd("villianPainSnd"); s.kickSnd = Snd("villianKickSnd"); s.punchSnd = Snd("villianPunchSnd");
        s.deadSnd = Snd("villianDeadSnd"); s.voice1 = Snd("voice1"); s.voice2 = Snd("voice2"); s.voice3 = Snd("voice3");
        return v;
    }

    // ---- behaviours: the reusable behaviours of the prefabs, each placed where a player reaches it ----
    static void Behaviours()
    {
        GameObject cam = Obj("Main Camera", null, 0, 0, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        Obj("wall", null, 4).AddComponent<BoxCollider>().size = new Vector3(8, 8, 0.2f);   // under the screen's right part

        Raycast spawner = Obj("spawner").AddComponent<Raycast>();
        // The spawner holds a marker object, a label and three block prefabs.
        spawner.moveThis = Obj("marker");
        spawner.writeThis = Label("selection");
        spawner.createThis = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            spawner.createThis[i] = Host.Prefab("block" + i);
            // Each block prefab gets a unit box collider.
            spawner.createThis[i].AddComponent<BoxCollider>().size = Vector3.one;
        }

        GameObject mover = Obj("mover", null, 0, 5);
        // A 90-degree turn about y points the mover's local z along world x, so its z speed of 2
        // carries it sideways.
        mover.transform.rotation = Quaternion.Euler(0, 90, 0);
        moveThis m = mover.AddComponent<moveThis>();
        m.translationSpeedY = 0;
        m.translationSpeedZ = 2;
        moveThisAdvanced thrown = Obj("thrown", null, 0, 10).AddComponent<moveThisAdvanced>();
        thrown.translationSpeedY = 0;
        thrown.translationSpeedZ = 10;
        // The thrown object starts with z speed 10 and a dampening value of 0.9.
        thrown.dampening = 0.9f;
        rotateThis spinner = Obj("spinner").AddComponent<rotateThis>();
        spinner.rotationSpeedX = 0;
        spinner.rotationSpeedY = 45;
        // spinnerTip, 1 unit ahead of the spinner's centre, turns with its parent on a circle of
        // radius 1.
        Obj("spinnerTip", spinner.gameObject, 0, 0, 1);

        // The doomed object's destroyThisTimed is set to 2.
        Obj("doomed").AddComponent<destroyThisTimed>().destroyTime = 2;
        activateWithDelay activator = Obj("activator").AddComponent<activateWithDelay>();
        activator.delay = 1;
        activator.activateThis = Inactive("target");
        // The target and its child start inactive, and the activator's delay is 1.
        Inactive("targetChild", activator.activateThis);
        GameObject sparks = Obj("sparks");
        ParticleEmitter emitter = sparks.AddComponent<ParticleEmitter>();
        emitter.minSize = 0.5f;
        emitter.maxSize = 1;
        emitter.worldVelocity = new Vector3(0, 1, 0);
        emitter.localVelocity = new Vector3(0, 0, 2);
        emitter.angularVelocity = 10;
        // The sparks' emitter has a size range of 0.5 to 1, and ParticleScale is set to 2.
        sparks.AddComponent<ParticleScale>().particleScale = 2;

        Obj("walker", null, 0, 0, 20).AddComponent<ASDWswipeControlS>();
        GameObject box = Obj("box", null, -1, 0, -5);                                      // left of centre
        box.AddComponent<Rigidbody>();
        box.AddComponent<BoxCollider>().size = Vector3.one;
        Obj("touchMover").AddComponent<TouchRaycastMover>();
        Obj("slider").AddComponent<TouchSpeedMover>();

        multiTouchS joystick = Obj("joystick").AddComponent<multiTouchS>();
        joystick.hero = Obj("runner", null, 0, 0, 40);
        // The runner has a Rigidbody.
        joystick.hero.AddComponent<Rigidbody>();
        joystick.joyBg = Inset("joyBg", null);
        joystick.joyBg.pixelInset = new Rect(0, 0, 150, 150);
        joystick.joy = Inset("joyKnob", null);
        // The 50-pixel knob at (50, 50) is centred on the 150-pixel background: both centres fall
        // at (75, 75).
        joystick.joy.pixelInset = new Rect(50, 50, 50, 50);
        GameObject pilot = Obj("pilot", null, 0, 0, 60);
        pilot.AddComponent<Animation>();
        // Here the ThirdPersonController stays enabled, unlike the hero's.
        pilot.AddComponent<ThirdPersonController>();
        touchNdragS drag = pilot.AddComponent<touchNdragS>();
        drag.joy = Inset("knob", null);
        // The drag knob is 64 pixels square at (200, 20).
        drag.joy.pixelInset = new Rect(200, 20, 64, 64);
        moveByJoyS pad = Obj("pad").AddComponent<moveByJoyS>();
        pad.player = Obj("padPlayer", null, 0, 0, 80);
        pad.SkinPlay = Style("SkinPlay");
        JoystickGui joystickGui = Obj("joystickGui").AddComponent<JoystickGui>();
        joystickGui.joyBG = Inset("padBg", null);
        joystickGui.joyBG.pixelInset = new Rect(10, 20, 128, 128);
        joystickGui.joy = Inset("padKnob", null);
        // The pad's background is 128 pixels square at (10, 20), and its knob is 64 pixels square
        // at (30, 40).
        joystickGui.joy.pixelInset = new Rect(30, 40, 64, 64);
    }
}
