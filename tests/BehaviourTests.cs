/*
 * Drives the behaviours scene through Host by feeding mouse, key, touch and drag input and
 * advancing single frames or spans of simulated seconds. It then checks positions, angles,
 * component fields and the log, with Get and Find looking objects and components up by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The reusable behaviours, each on its object in the example's behaviours scene.
public class BehaviourTests : GameTest
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts by loading the scene again.
    /// </summary>
    public BehaviourTests() { Host.Load("behaviours"); }

    /// <summary>
    /// Counts by object name over all Transforms found, which is how the spawned copies, named with
    /// the "(Clone)" suffix, are tallied.
    /// </summary>
    static int Count(string name) { return GameObject.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }

    [Fact]
    public void G1_raycast_spawner_marks_the_hit_spawns_while_held_and_cycles_the_selection()
    {
        Raycast rc = Get<Raycast>("spawner");
        Host.Mouse(360, 400, false);                       // over the wall
        Host.Step();
        // The pointer only hovers here, with no press, yet the marker is already in front of the
        // wall at z -0.1 and right of x 1.
        Assert.Equal(-0.1f, rc.moveThis.transform.position.z, 3);
        Assert.True(rc.moveThis.transform.position.x > 1);
        Host.Mouse(360, 400, true);
        Host.Wait(0.5f);
        Host.Mouse(360, 400, false);
        Host.Step();
        Assert.InRange(Count("block0(Clone)"), 4, 6);

        Host.Press(KeyCode.Space);
        Host.Press(KeyCode.Space);
        // Two presses in back-to-back frames raise the selection only to 1, while the later
        // presses are spaced 0.1 s apart.
        Assert.Equal(1, rc.selected);
        Host.Wait(0.1f);
        Host.Press(KeyCode.Space);
        Host.Wait(0.1f);
        Host.Press(KeyCode.UpArrow);
        Assert.Equal("0", rc.writeThis.text);
        Host.Wait(0.1f);
        Host.Press(KeyCode.DownArrow);
        // The expected texts fit a selection of three: from 2, up wraps to 0, and down from 0
        // wraps back to 2.
        Assert.Equal("2", rc.writeThis.text);
    }

    [Fact]
    public void G2_movers_move_steer_and_spin()
    {
        moveThisAdvanced thrown = Get<moveThisAdvanced>("thrown");
        Host.Wait(1);
        Assert.Equal(2, Find("mover").transform.position.x, 1);
        Assert.Equal(45, Find("spinner").transform.localEulerAngles.y, 1);
        // 0.71 is about sin 45°, the x of a tip one unit from a pivot at x 0 after the 45° turn
        // asserted just above.
        Assert.Equal(0.71f, Find("spinnerTip").transform.position.x, 2);
        Assert.InRange(thrown.transform.position.y, 4, 6);
        Assert.True(thrown.transform.position.z > 1);
        float speed = thrown.translationSpeedZ;
        Host.Wait(0.5f);
        Assert.True(thrown.translationSpeedZ < speed);
    }

    [Fact]
    public void G3_timers_destroy_activate_and_scale_particles()
    {
        GameObject doomed = Find("doomed"), target = Find("target");
        ParticleEmitter emitter = Get<ParticleEmitter>("sparks");
        Host.Wait(0.9f);
        // At 0.9 s doomed still exists and target is still off. By 1.1 s target and its child are
        // on, and by 2.1 s doomed compares equal to null, being destroyed.
        Assert.False(doomed == null || target.activeSelf);
        Assert.Equal(1, emitter.minSize);
        Assert.True(emitter.worldVelocity == new Vector3(0, 2, 0));
        Host.Wait(0.2f);
        Assert.True(target.activeSelf && Find("targetChild").activeSelf);
        Host.Wait(1);
        Assert.True(doomed == null);
    }

    [Fact]
    public void G4_swipe_walker_turns_only_past_80_pixels()
    {
        Transform walker = Find("walker").transform;
        Host.Wait(1);
        Assert.Equal(21, walker.position.z, 1);
        Host.Drag(300, 200, 240, 200);
        // A 60-pixel swipe left leaves the heading alone. The 100-pixel swipe below turns it to
        // 270, and 100 pixels right brings it back to 0 or 360, hence the modulo.
        Assert.Equal(0, walker.eulerAngles.y, 1);
        Host.Drag(300, 200, 200, 200);
        Assert.Equal(270, walker.eulerAngles.y, 1);
        Host.Drag(200, 200, 300, 200);
        Assert.Equal(0, walker.eulerAngles.y % 360, 1);
    }

    [Fact]
    public void G5_touch_movers_follow_the_finger()
    {
        Camera cam = Camera.main;
        Transform box = Find("box").transform;
        Host.Touch(TouchPhase.Moved, 120, 420);
        Host.Step();
        Assert.True(box.position == cam.ScreenToWorldPoint(new Vector3(120, 420, 5)));
        Host.Touch(TouchPhase.Stationary, 160, 420);
        Host.Step();
        Assert.True(box.position == cam.ScreenToWorldPoint(new Vector3(160, 420, 5)));

        // The trailing 100, 0 sets the touch's delta, and OnTouch is sent straight to the slider
        // instead of stepping a frame.
        Host.Touch(TouchPhase.Moved, 300, 300, 100, 0);
        Find("slider").SendMessage("OnTouch");
        Assert.Equal(0.5f, Find("slider").transform.position.x, 3);
    }

    [Fact]
    public void G6_joystick_swipe_picks_a_heading_and_any_ended_touch_stops_the_hero()
    {
        multiTouchS joystick = Get<multiTouchS>("joystick");
        Host.Touch(TouchPhase.Began, 100, 100); Host.Step();
        Host.Touch(TouchPhase.Moved, 50, 110); Host.Step();
        Host.Touch(TouchPhase.Moved, 50, 110); Host.Step();
        Assert.Equal(315, joystick.hero.transform.eulerAngles.y, 1);
        Assert.Equal(2, joystick.hero.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Host.Touch(TouchPhase.Ended, 400, 700); Host.Step();
        Assert.Equal(0, joystick.hero.GetComponent<Rigidbody>().velocity.magnitude);
        Assert.True(joystick.joyTouch);
        Assert.Contains(Host.log, l => l.Contains("multiTouchS.alm"));
    }

    [Fact]
    public void G6_knob_feeds_the_controller_repeat_button_moves_and_insets_reset()
    {
        Host.Step();
        Assert.Equal(new Rect(0, 0, 64, 64), Get<GUITexture>("padKnob").pixelInset);
        Assert.Equal(new Rect(0, 0, 128, 128), Get<GUITexture>("padBg").pixelInset);

        ThirdPersonController tpc = Get<ThirdPersonController>("pilot");
        Host.Touch(TouchPhase.Moved, 232, 52); Host.Step();
        Assert.Equal(100, tpc.h);
        Assert.Equal(10, tpc.v);
        Host.Touch(TouchPhase.Ended, 232, 52); Host.Step();
        Assert.Equal(0, tpc.h);
        Assert.Equal(200, Get<GUITexture>("knob").pixelInset.x);

        moveByJoyS pad = Get<moveByJoyS>("pad");
        Host.Mouse(100, 668, true);                        // the repeat button, with a finger on it
        // The mouse and a stationary finger stay on the button for 30 steps, half a second at 1/60
        // s a frame, which should carry the player about one unit.
        for (int i = 0; i < 30; i++) { Host.Touch(TouchPhase.Stationary, 100, 668); Host.Step(); }
        Host.Mouse(100, 668, false);
        Host.Step(2);
        Assert.InRange(pad.player.transform.position.x, 0.9f, 1.05f);
        Assert.False(pad.IsPressed);
    }
}
