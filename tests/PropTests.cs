/*
 * Builds props one at a time on a cleared scene and drives them with frames, simulated time, held
 * keys and direct calls. It covers the enemy path follower and its wheel, the player's wheels,
 * barrier and red-light patterns, gates, the look-at pair, the sound switch and the ad manager.
 * Each check reads only visible results such as materials, rotations, animator integers,
 * preferences and console output.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>
/// The scene props, sound switch and ads, driven by frames, time, keys and UI calls.
/// </summary>
public class PropTests
{
    public PropTests()
    {
        Scene.Clear();
    }

    static Renderer[] Renderers(GameObject parent, int count)
    {
        // Makes count shown child nodes named R0, R1 and so on under the parent, and returns their
        // renderers.
        return Enumerable.Range(0, count).Select(i => LevelScene.Shown("R" + i, parent).GetComponent<Renderer>()).ToArray();
    }

    [Theory]
    [InlineData(PathFollow.direction.Forward, new[] { 1, 2, 0, 1 })]
    [InlineData(PathFollow.direction.Backward, new[] { 2, 1, 0, 2 })]
    public void EnemyTrainFollowsItsRouteAndWraps(PathFollow.direction way, int[] order)
    {
        GameObject route = LevelScene.Node("Route");
        Renderer[] points = Renderers(route, 3);
        points[1].transform.localPosition = new Vector3(20, 0, 0);
        points[2].transform.localPosition = new Vector3(20, 0, 20);
        PathFollow follow = LevelScene.Node("Engine").AddComponent<PathFollow>();
        follow.path = route.transform;
        follow.speed = 20;
        follow.PlayerDirection = way;
        Transform wheel = LevelScene.Node("Wheel").transform;
        wheel.gameObject.AddComponent<enemyTrainWheelRotation>();

        var seen = new System.Collections.Generic.List<int>();
        // Only changes of currentPoint are recorded, and 300 frames of 1/60 s cap the run at five
        // seconds. Forward expects 1, 2, 0, 1 and Backward 2, 1, 0, 2, so both orders wrap past
        // the end of the route.
        for (int frame = 0; frame < 300 && seen.Count < order.Length; frame++)
        {
            Scene.Frame(1 / 60f);
            if (seen.Count == 0 || seen.Last() != follow.currentPoint)
            {
                seen.Add(follow.currentPoint);
            }
        }
        Assert.Equal(order, seen);
        // The follower disables every route point's renderer and has turned away from yaw zero.
        Assert.All(points, p => Assert.False(p.enabled));
        Assert.NotEqual(0, follow.transform.eulerAngles.y);
        Quaternion before = wheel.localRotation;
        Scene.Frame(0.05f);
        // The enemy wheel turns 50 degrees about x in a 0.05 s frame, which is 1000 degrees a
        // second.
        Assert.Equal(50, (Quaternion.Inverse(before) * wheel.localRotation).eulerAngles.x, 2);
    }

    [Fact]
    public void PlayerWheelsTurnWithTheTrainsSpeed()
    {
        LevelScene.Build(1);
        Scene.Frame(1 / 60f);
        GameObject train = Scene.FindAll<removeTag>().Single().gameObject;
        Transform wheel = train.transform.GetChild(0);
        Scene.Frame(0.1f);
        Assert.Equal(Quaternion.identity, wheel.localRotation);

        // The wheel stayed at identity while the train was at rest; with a z velocity of 2 and a
        // 0.1 s frame it turns 2 × 20 × 10 × 0.1 = 40 degrees about x.
        train.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 2);
        Scene.Frame(0.1f);
        Assert.Equal(2 * 20 * 10 * 0.1f, wheel.localRotation.eulerAngles.x, 2);
    }

    [Fact]
    public void BarrierShowsItsLightPatternsAndLowers()
    {
        GameObject piece = LevelScene.TrackPiece("Piece", LevelScene.Textures("off", "on"), null);
        Barrier_ barrier = piece.GetComponent<Stoper>().RStop.transform.GetChild(1).GetComponent<Barrier_>();
        // Each light's texture name is cut down to its second letter, f for off and n for on; a
        // light with no material adds nothing, so an unlit barrier gives an empty string.
        Func<string> pattern = () => string.Concat(barrier.lights.Select(l => l.GetComponent<Renderer>().sharedMaterial?.mainTexture.name[1]));

        // The times add up: nothing is lit at 6.9 s; at 9.1 s the lights read off, on, on twice
        // and the barrier is still level; at 28.1 s the pattern has shifted by one and the barrier
        // is turned between 0.1 and 89.9 degrees.
        Scene.Run(6.9f);
        Assert.Equal("", pattern());
        Scene.Run(2.2f);
        Assert.Equal("fnnfnn", pattern());
        Assert.Equal(Quaternion.identity, barrier.transform.localRotation);
        Scene.Run(19);
        Assert.Equal("nfnnfn", pattern());
        float angle = barrier.transform.localRotation.eulerAngles.z;
        Assert.InRange(angle, 0.1f, 89.9f);
    }

    [Fact]
    public void RedLightSwapsPairsOnce()
    {
        redLight light = LevelScene.Node("RedLight").AddComponent<redLight>();
        light.lights = Renderers(light.gameObject, 4).Select(r => r.gameObject).ToArray();
        light.materialsOn = new[] { new Material(), new Material() };
        light.materialsOff = new[] { new Material(), new Material() };
        light.textures = LevelScene.Textures("sign");
        light._material = new Material();
        Func<Material[]> shown = () => light.lights.Select(l => l.GetComponent<Renderer>().sharedMaterial).ToArray();
        Material[] stop = { light.materialsOff[0], light.materialsOff[0], light.materialsOn[1], light.materialsOn[1] };
        Scene.Frame(1 / 60f);
        // After one frame, the first pair shows its off material and the second pair its on
        // material.
        Assert.Equal(stop, shown());

        light.startRedLight();
        // startRedLight puts the sign texture on _material; 0.15 s later the pairs have swapped,
        // and by 20 s they are back.
        Assert.Equal("sign", light._material.mainTexture.name);
        Scene.Run(0.15f);
        Assert.Equal(new[] { light.materialsOn[0], light.materialsOn[0], light.materialsOff[1], light.materialsOff[1] }, shown());
        Scene.Run(20);
        Assert.Equal(stop, shown());

        light._material.mainTexture = null;
        // With _material's texture cleared, a second startRedLight neither sets the texture again
        // nor swaps the pairs.
        light.startRedLight();
        Scene.Run(0.15f);
        Assert.Null(light._material.mainTexture);
        Assert.Equal(stop, shown());
    }

    [Fact]
    public void GatesFollowHeldKeysAndGateState()
    {
        GateAnimation gates = LevelScene.Node("Gates").AddComponent<GateAnimation>();
        gates.lGate = new[] { LevelScene.Node("L") };
        gates.rGate = new[] { LevelScene.Node("R0"), LevelScene.Node("R1") };
        Animator[] animators = gates.lGate.Concat(gates.rGate).Select(g => g.AddComponent<Animator>()).ToArray();
        Func<int[]> states = () => animators.Select(a => a.GetInteger("gateOpen")).ToArray();

        foreach ((KeyCode key, int state) in new[] { (KeyCode.A, 1), (KeyCode.B, 2), (KeyCode.C, 0) })
        {
            // Only one key is held on each pass; A sets gateOpen to 1, B to 2 and C to 0 on every
            // left and right gate animator.
            Input.held.Clear();
            Input.held.Add(key);
            Scene.Frame(1 / 60f);
            Assert.Equal(new[] { state, state, state }, states());
        }
        Input.held.Clear();
        gates.gateState(2);
        Assert.Equal(new[] { 2, 2, 2 }, states());
    }

    [Fact]
    public void LookAtTurnsBothToEachOther()
    {
        lookAt look = LevelScene.Node("Camera").AddComponent<lookAt>();
        look.obj = LevelScene.Node("Target").transform;
        look.obj.position = new Vector3(10, 0, 0);
        Scene.Frame(1 / 60f);
        // With the target 10 units along x, the camera turns to yaw 90 and the target turns to yaw
        // 270, so they face each other.
        Assert.Equal(90, look.transform.eulerAngles.y, 3);
        Assert.Equal(270, look.obj.eulerAngles.y, 3);
    }

    [Fact]
    public void SoundSwitchWorksOnlyWhileSoundOnOffIsZero()
    {
        soundControll sound = LevelScene.Node("Sound").AddComponent<soundControll>();
        sound.muteSound();
        Assert.True(AudioListener.pause);
        sound.sound_();
        Assert.False(AudioListener.pause);

        // Muting first turns the pause on; once soundOnOff is 1, neither call changes it, so the
        // pause still holds.
        sound.muteSound();
        PlayerPrefs.SetInt("soundOnOff", 1);
        sound.muteSound();
        sound.sound_();
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void AdsRequestByNameAndShowOnce()
    {
        // An unloaded scene's AdManager leaves no handlers on the video singleton.
        LevelScene.Node("Ads").AddComponent<AdManager>();
        Scene.Frame(1 / 60f);
        Scene.Clear();
        AdManager ads = LevelScene.Node("Ads").AddComponent<AdManager>();
        // interstitial is private, so reflection is used to read the ad the manager last
        // requested.
        FieldInfo interstitial = typeof(AdManager).GetField("interstitial", BindingFlags.Instance | BindingFlags.NonPublic);
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured to check the handlers' log lines, and the finally block
        // restores it even if an assertion throws.
        Console.SetOut(output);
        try
        {
            Scene.Frame(1 / 60f);
            RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), "video");
            PlayerPrefs.SetString("ADname", "SG");
            // With ADname SG the request uses the _A unit id; showing the ad changes ADname, the
            // second show finds no ad ready, and the next request uses the _B unit id.
            ads.RequestInterstitial();
            Assert.Equal("INSERT_INTERSTITIAL_AD_UNIT_ID_A", ((InterstitialAd)interstitial.GetValue(ads)).adUnitId);
            ads.ShowInterstitial();
            Assert.Equal("Priralio", PlayerPrefs.GetString("ADname"));
            ads.ShowInterstitial();
            ads.RequestInterstitial();
            Assert.Equal("INSERT_INTERSTITIAL_AD_UNIT_ID_B", ((InterstitialAd)interstitial.GetValue(ads)).adUnitId);
        }
        finally
        {
            Console.SetOut(console);
        }
        // The video load is logged once, so only the live manager handled it.
        Assert.Equal(new[] {
            "HandleRewardBasedVideoLoaded event received.",
            "HandleInterstitialLoaded event received.",
            "HandleInterstitialOpened event received",
            "HandleInterstitialClosed event received",
            "Interstitial is not ready yet.",
            "HandleInterstitialLoaded event received." }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
