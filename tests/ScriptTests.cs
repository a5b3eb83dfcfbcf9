/*
 * Drives each script by hand: Add makes a tagged, placed object with one component, and Send
 * delivers a message to it one or more times. The assertions then read positions, rotations,
 * colors and flags back, with Near allowing 0.01 on each axis. Time.time is set by hand wherever a
 * test needs a later time.
 */
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scene, input, Time and boost meter are static: each test starts on an empty scene.
public class ScriptTests
{
    /// <summary>
    /// Clear empties the shared list that scene returns; CF2Input axes are not reset, so an axis
    /// set by one test stays set for the next.
    /// </summary>
    public ScriptTests() { GameObject.scene.Clear(); Time.time = 0; Time.deltaTime = 0.02f; }

    static void Near(float x, float y, float z, Vector3 v) { Assert.Equal(x, v.x, 0.01); Assert.Equal(y, v.y, 0.01); Assert.Equal(z, v.z, 0.01); }
    static void Send(Component c, string message, int times = 1) { for (int i = 0; i < times; i++) c.gameObject.SendMessage(message); }
    static T Add<T>(string tag = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        var g = new GameObject(tag) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g.AddComponent<T>();
    }

    [Fact]
    public void FlyThroughTurnsMovesAndHoldsPitch()
    {
        var fly = Add<FlyThrough>();
        CF2Input.SetAxis("Mouse X", 6);
        CF2Input.SetAxis("Vertical", 1);
        Send(fly, "Update");
        Near(15, 0, 0, fly.transform.position);
        CF2Input.SetAxis("Mouse Y", 7);
        Send(fly, "Update");
        Near(0, 1, 0, fly.transform.forward);
    }

    [Fact]
    public void SkidMarkFadesThenGoesWithItsChild()
    {
        var fade = Add<skidMarksDestroy>();
        fade.destoryThisTime = 2;
        fade.alphaFade = 0.01f;
        var mark = Add<Renderer>("skidPrefabMesh");
        mark.transform.parent = fade.transform;
        Send(fade, "Start");
        Send(fade, "FixedUpdate", 50);
        // Fifty steps of 0.01 take alpha from 1 to 0.5, while green stays at 1.
        Assert.Equal(0.5, mark.material.color.a, 0.001);
        Assert.Equal(1, mark.material.color.g);
        // At 1.9 s both objects are still listed; at 2 s, the destoryThisTime set above, the
        // parent is gone, and the child goes with it because its parent is gone.
        Time.time = 1.9f;
        Assert.Equal(2, GameObject.scene.Count);
        Time.time = 2;
        Assert.Empty(GameObject.scene);
    }

    [Fact]
    public void AimTurnsAboutTheVerticalTowardTheNearest()
    {
        var aim = Add<AimController>();
        Add<Renderer>("aim", 10, 0, 10);
        Add<Renderer>("aim", -3, 2, 0);
        Send(aim, "LateUpdate");
        // The nearer target is (-3, 2, 0), about 3.6 away against 14.1. Facing it fully would be
        // yaw 270, so 351 is one 9 degree step from 0 the short way.
        Assert.Equal(351, aim.transform.rotation.eulerAngles.y, 0.01);
        Send(aim, "LateUpdate", 300);
        Near(-1, 0, 0, aim.transform.forward);
    }

    [Fact]
    public void Aim1FacesTheNearestActiveAtOnceAndCubeoffHidesTheArrow()
    {
        var aim = Add<AimController>();
        aim.CubeArrow = new GameObject("CubeArrow");
        Add<Renderer>("aim", 1, 0, 0);
        Add<Renderer>("aim1", 0, 0, 20);
        Add<Renderer>("aim1", 5, 5, 0);
        Add<Renderer>("aim1", 1, 1, 0).gameObject.SetActive(false);
        Send(aim, "LateUpdate");
        // Yaw 90 and pitch 315, that is 45 up, point at (5, 5, 0); the inactive (1, 1, 0) and the
        // aim-tagged (1, 0, 0) are passed over.
        Near(315, 90, 0, aim.transform.rotation.eulerAngles);
        Send(aim, "cubeoff");
        Assert.False(aim.CubeArrow.activeSelf);
    }

    static MissileScript Player()
    {
        var shot = Add<MissileScript>("Player");
        shot.missileShooter = new[] { new GameObject("A"), new GameObject("B") };
        // Launcher B now faces (1, 0, 0), while A keeps (0, 0, 1).
        shot.missileShooter[1].transform.rotation = Quaternion.Euler(0, 90, 0);
        return shot;
    }

    [Fact]
    public void BoostFillsPushesDrainsAndEnds()
    {
        var shot = Player();
        var body = shot.gameObject.AddComponent<Rigidbody>();
        var blur = Add<MotionBlur>();
        shot.CameraObject = blur.gameObject;
        shot.boostSound = Add<AudioSource>();
        shot.bost_btn = Add<Button>();
        shot.slider_bar = Add<Slider>();
        blur.enabled = shot.bost_btn.interactable = false;
        shot.boost();
        Assert.False(shot.boostSound.isPlaying || blur.enabled);
        shot.pointerUPP();
        Send(shot, "Update", 201);
        Assert.True(shot.bost_btn.interactable);
        shot.boost();
        Assert.True(shot.boostSound.isPlaying && blur.enabled);
        Send(shot, "Update", 24);
        // The stub's AddForce adds force times 0.02, so 2400 after 24 Updates is 100 per Update on
        // both x and z.
        Near(2400, 0, 2400, body.velocity);
        Send(shot, "Update");
        Assert.False(shot.bost_btn.interactable);
        shot.pointerUPP();
        Assert.False(shot.boostSound.isPlaying || blur.enabled);
    }

    [Fact]
    public void MissileThrowFiresFromEachLaunchPoint()
    {
        var shot = Player();
        shot.PLAYER = shot.gameObject;
        shot.PLAYER.transform.rotation = Quaternion.Euler(10, 30, 5);
        shot.Force = 1500;
        shot.missile = Add<Rigidbody>().gameObject;
        shot.MissileThrow();
        // Scene order is the player, A, B and the missile template, then the two copies at 4 and
        // 5.
        var missiles = GameObject.scene.GetRange(4, 2);
        Near(10, 30, 5, missiles[0].transform.rotation.eulerAngles);
        // 1500 times 0.02 gives 30, along launcher A's forward for the first missile and B's for
        // the second.
        Near(0, 0, 30, missiles[0].GetComponent<Rigidbody>().velocity);
        Near(30, 0, 0, missiles[1].GetComponent<Rigidbody>().velocity);
    }
}
