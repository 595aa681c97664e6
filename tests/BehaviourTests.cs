using System.Linq;
using UnityEngine;
using Xunit;

// The reusable behaviours, each on an object set up as its prefab or scene would give it.
public class BehaviourTests : GameTest
{
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static Camera MainCamera(float z)
    {
        GameObject cam = Obj("Main Camera", 0, 0, z);
        cam.tag = "MainCamera";
        return cam.AddComponent<Camera>();
    }

    static GUITexture Knob(string name, Rect inset)
    {
        GameObject go = Obj(name);
        go.transform.localScale = new Vector3(0, 0, 1);
        GUITexture t = go.AddComponent<GUITexture>();
        t.pixelInset = inset;
        return t;
    }

    static int Count(string name) { return GameObject.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }

    [Fact]
    public void G1_raycast_spawner_marks_the_hit_spawns_while_held_and_cycles_the_selection()
    {
        Raycast rc = null;
        Host.Build(() =>
        {
            MainCamera(-10);
            Obj("wall").AddComponent<BoxCollider>().size = new Vector3(20, 20, 0.2f);
            rc = Obj("spawner").AddComponent<Raycast>();
            rc.moveThis = Obj("marker");
            rc.writeThis = Obj("label").AddComponent<GUIText>();
            rc.createThis = new[] { Host.Prefab("p0"), Host.Prefab("p1"), Host.Prefab("p2") };
        });
        Host.Mouse(240, 400, true);
        Host.Wait(0.5f);
        Host.Mouse(240, 400, false);
        Host.Step();
        Assert.True(rc.moveThis.transform.position == new Vector3(0, 0, -0.1f));
        Assert.InRange(Count("p0(Clone)"), 4, 6);

        Host.Press(KeyCode.Space);
        Host.Press(KeyCode.Space);
        Assert.Equal(1, rc.selected);
        Host.Wait(0.1f);
        Host.Press(KeyCode.Space);
        Host.Wait(0.1f);
        Host.Press(KeyCode.UpArrow);
        Assert.Equal("0", rc.writeThis.text);
        Host.Wait(0.1f);
        Host.Press(KeyCode.DownArrow);
        Assert.Equal("2", rc.writeThis.text);
    }

    [Fact]
    public void G2_movers_move_steer_and_spin()
    {
        moveThis mover = null;
        moveThisAdvanced thrown = null;
        rotateThis spinner = null;
        Host.Build(() =>
        {
            mover = Obj("mover").AddComponent<moveThis>();
            mover.translationSpeedY = 0;
            mover.translationSpeedZ = 2;
            mover.transform.rotation = Quaternion.Euler(0, 90, 0);
            thrown = Obj("thrown").AddComponent<moveThisAdvanced>();
            thrown.translationSpeedY = 0;
            thrown.translationSpeedZ = 10;
            thrown.dampening = 0.9f;
            spinner = Obj("spinner").AddComponent<rotateThis>();
            spinner.rotationSpeedX = 0;
            spinner.rotationSpeedY = 45;
        });
        Host.Wait(1);
        Assert.Equal(2, mover.transform.position.x, 1);
        Assert.Equal(45, spinner.transform.localEulerAngles.y, 1);
        Assert.InRange(thrown.transform.position.y, -6, -4);
        Assert.True(thrown.transform.position.z > 1);
        float speed = thrown.translationSpeedZ;
        Host.Wait(0.5f);
        Assert.True(thrown.translationSpeedZ < speed);
    }

    [Fact]
    public void G3_timers_destroy_activate_and_scale_particles()
    {
        GameObject doomed = null, target = null;
        ParticleEmitter emitter = null;
        Host.Build(() =>
        {
            doomed = Obj("doomed");
            doomed.AddComponent<destroyThisTimed>().destroyTime = 0.5f;
            target = Obj("target");
            GameObject child = Obj("child");
            child.transform.parent = target.transform;
            child.SetActive(false);
            target.SetActive(false);
            activateWithDelay a = Obj("activator").AddComponent<activateWithDelay>();
            a.activateThis = target;
            a.delay = 0.5f;
            GameObject fx = Obj("fx");
            emitter = fx.AddComponent<ParticleEmitter>();
            emitter.minSize = 0.5f;
            emitter.worldVelocity = new Vector3(0, 1, 0);
            fx.AddComponent<ParticleScale>().particleScale = 2;
        });
        Host.Wait(0.4f);
        Assert.False(doomed == null || target.activeSelf);
        Assert.Equal(1, emitter.minSize);
        Assert.True(emitter.worldVelocity == new Vector3(0, 2, 0));
        Host.Wait(0.2f);
        Assert.True(doomed == null);
        Assert.True(target.activeSelf && target.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void G4_swipe_walker_turns_only_past_80_pixels()
    {
        ASDWswipeControlS walker = null;
        Host.Build(() => walker = Obj("walker").AddComponent<ASDWswipeControlS>());
        Host.Wait(1);
        Assert.Equal(1, walker.transform.position.z, 1);
        Host.Drag(300, 200, 240, 200);
        Assert.Equal(0, walker.transform.eulerAngles.y, 1);
        Host.Drag(300, 200, 200, 200);
        Assert.Equal(270, walker.transform.eulerAngles.y, 1);
        Host.Drag(200, 200, 300, 200);
        Assert.Equal(0, walker.transform.eulerAngles.y % 360, 1);
    }

    [Fact]
    public void G5_touch_movers_follow_the_finger()
    {
        Camera cam = null;
        GameObject box = null, slider = null;
        Host.Build(() =>
        {
            cam = MainCamera(0);
            Obj("mover").AddComponent<TouchRaycastMover>();
            box = Obj("box", 0, 0, 5);
            box.AddComponent<Rigidbody>();
            box.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
            slider = Obj("slider");
            slider.AddComponent<TouchSpeedMover>();
        });
        Host.Step();
        Host.Touch(TouchPhase.Moved, 500, 300);
        Host.Step();
        Assert.True(box.transform.position == cam.ScreenToWorldPoint(new Vector3(500, 300, 5)));
        Assert.True(box.transform.position.x > 0.5f);

        Host.Touch(TouchPhase.Moved, 300, 300, 100, 0);
        slider.SendMessage("OnTouch");
        Assert.Equal(0.5f, slider.transform.position.x, 3);
    }

    [Fact]
    public void G6_joystick_swipe_picks_a_heading_and_any_ended_touch_stops_the_hero()
    {
        multiTouchS joystick = null;
        Host.Build(() =>
        {
            GameObject hero = Obj("hero");
            hero.AddComponent<Rigidbody>();
            joystick = Obj("joystick").AddComponent<multiTouchS>();
            joystick.hero = hero;
            joystick.joyBg = Knob("joyBg", new Rect(0, 0, 200, 200));
            joystick.joy = Knob("joy", new Rect(50, 50, 100, 100));
        });
        Host.Touch(TouchPhase.Began, 100, 100); Host.Step();
        Host.Touch(TouchPhase.Moved, 50, 110); Host.Step();
        Host.Touch(TouchPhase.Moved, 50, 110); Host.Step();
        Assert.Equal(315, joystick.hero.transform.eulerAngles.y, 1);
        Assert.Equal(2, joystick.hero.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Host.Touch(TouchPhase.Ended, 600, 400); Host.Step();
        Assert.Equal(0, joystick.hero.GetComponent<Rigidbody>().velocity.magnitude);
        Assert.True(joystick.joyTouch);
        Assert.Contains(Host.log, l => l.Contains("multiTouchS.alm"));
    }

    [Fact]
    public void G6_knob_feeds_the_controller_repeat_button_moves_and_insets_reset()
    {
        touchNdragS drag = null;
        moveByJoyS pad = null;
        JoystickGui reset = null;
        Host.Build(() =>
        {
            GameObject hero = Obj("hero");
            hero.AddComponent<Animation>();
            hero.AddComponent<ThirdPersonController>();
            drag = hero.AddComponent<touchNdragS>();
            drag.joy = Knob("joy", new Rect(100, 100, 64, 64));
            pad = Obj("pad").AddComponent<moveByJoyS>();
            pad.player = Obj("player");
            reset = Obj("joystickGui").AddComponent<JoystickGui>();
            reset.joy = Knob("knob", new Rect(30, 40, 64, 64));
            reset.joyBG = Knob("knobBg", new Rect(10, 20, 128, 128));
        });
        Host.Step();
        Assert.Equal(new Rect(0, 0, 64, 64), reset.joy.pixelInset);
        Assert.Equal(new Rect(0, 0, 128, 128), reset.joyBG.pixelInset);

        Host.Touch(TouchPhase.Moved, 130, 130); Host.Step();
        ThirdPersonController tpc = drag.GetComponent<ThirdPersonController>();
        Assert.Equal(49, tpc.h);
        Assert.Equal(49, tpc.v);
        Host.Touch(TouchPhase.Ended, 130, 130); Host.Step();
        Assert.Equal(0, tpc.h);
        Assert.Equal(100, drag.joy.pixelInset.x);

        Host.Mouse(100, 668, true);
        for (int i = 0; i < 30; i++) { Host.Touch(TouchPhase.Stationary, 100, 668); Host.Step(); }
        Host.Mouse(100, 668, false);
        Host.Step(2);
        Assert.InRange(pad.player.transform.position.x, 0.9f, 1.05f);
        Assert.False(pad.IsPressed);
    }
}
