/*
 * Builds level 2 for each test, then plays contacts on the player train by sending it
 * OnTriggerEnter, OnTriggerExit and OnCollisionEnter directly. It checks coins, messages, the
 * speed limit, the enemy train's start, and which curve collider the track changer enables.
 * Markers are tagged nodes given a box collider so that a Collider can be passed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The markers the player's train passes, as the engine's contact messages reach coindeduct and
/// removeTag, and switching track at a double track.
/// </summary>
public class MarkerTests
{
    readonly CarGameplay gameplay;
    readonly TrackChanger changer;
    readonly GameObject train;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts on a newly built level after
    /// one frame.
    /// </summary>
    public MarkerTests()
    {
        GameObject manager = LevelScene.Build(2);
        Scene.Frame(1 / 60f);
        gameplay = manager.GetComponent<CarGameplay>();
        changer = manager.GetComponent<TrackChanger>();
        train = gameplay.MainPlayer;
    }

    static GameObject Marker(string tag, GameObject parent = null)
    {
        GameObject marker = LevelScene.Node(tag, parent, tag);
        marker.AddComponent<BoxCollider>();
        return marker;
    }

    void Enter(GameObject marker)
    {
        // SendMessage calls the train's handler by name without physics, so a contact needs no
        // movement or overlap.
        train.SendMessage("OnTriggerEnter", marker.GetComponent<Collider>());
    }

    void Exit(GameObject marker)
    {
        train.SendMessage("OnTriggerExit", marker.GetComponent<Collider>());
    }

    static string Message()
    {
        return Scene.FindAll<UIHandler>().Single().msgText.text;
    }

    Stoper Piece(string name)
    {
        return Scene.FindAll<Stoper>().Single(s => s.name == name);
    }

    [Fact]
    public void CollisionTakesCoins()
    {
        Enter(Marker("Collision"));
        // One collision costs 200 coins and takes the saved total to -200; the HornMsg tag only
        // shows the crossing warning.
        Assert.Equal(-200, PlayerPrefs.GetInt("coins"));
        Assert.Equal("-200 coins", Message());
        Enter(Marker("HornMsg"));
        Assert.Equal("Blow Horn Crossing is coming", Message());
    }

    [Theory]
    [InlineData(false, -200)]
    [InlineData(true, 0)]
    public void HornZoneCostsCoinsUnlessTheHornBlew(bool blown, int coins)
    {
        GameObject horn = Marker("horn", LevelScene.Node("HornZone"));
        Enter(horn);
        Assert.Equal("Blow Horn Crossing is coming", Message());
        if (blown)
        {
            gameplay.blowHorn();
        }
        // Leaving the zone charges 200 coins unless blowHorn was called while inside; in both
        // cases the flag is cleared and the marker is hidden with its collider disabled.
        Exit(horn);

        Assert.Equal(coins, PlayerPrefs.GetInt("coins"));
        Assert.False(gameplay.HornAreaActive || horn.activeInHierarchy || horn.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void SpeedSignSetsTheLimitOnce()
    {
        GameObject sign = Piece("DS_b10").speedLimiter.transform.GetChild(0).gameObject;
        Enter(sign);

        Assert.Equal(60, gameplay.speedLimit);
        Assert.Equal("60", gameplay.speedLimitText.text);
        Assert.Equal("Look at speed limit its changed", Message());
        // After setting the limit to 60, the sign's collider is turned off.
        Assert.False(sign.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void EnemyTriggerStartsThatPathsTrain()
    {
        Transform path = gameplay.EnemyTrain.transform.parent;
        PathFollow follow = path.GetChild(2).GetChild(0).GetComponent<PathFollow>();
        // The follower stays disabled until the path's child 1 is entered as a trigger; one frame
        // later it has left its start point.
        Assert.False(follow.enabled);
        Enter(path.GetChild(1).gameObject);
        Assert.True(follow.enabled);
        Scene.Frame(1 / 60f);
        Assert.NotEqual(path.GetChild(2).position, follow.transform.position);
    }

    [Fact]
    public void DoubleTrackSwitchesColliders()
    {
        Stoper piece = Piece("T_c7");
        MeshCollider left = piece.lCurve.GetComponent<MeshCollider>(), right = piece.rCurve.GetComponent<MeshCollider>();
        // doulTrack is unset before a DTrigger is entered, so changeTrack leaves the colliders
        // alone.
        changer.changeTrack(1);
        Assert.False(left.enabled);

        Enter(LevelTests.Part(piece, "DTrigger"));
        Assert.Same(piece.gameObject, changer.doulTrack);
        Assert.Equal("Focus on Turn", Message());
        changer.changeTrack(1);
        // changeTrack(1) enables the left curve's collider and disables the right one;
        // changeTrack(2) does the reverse.
        Assert.True(left.enabled && !right.enabled);
        changer.changeTrack(2);
        Assert.True(right.enabled && !left.enabled);

        // A TCL marker clears doulTrack, so later calls leave the last choice in place.
        Enter(Marker("TCL"));
        Assert.Null(changer.doulTrack);
        changer.changeTrack(1);
        Assert.True(right.enabled && !left.enabled);
    }

    [Fact]
    public void NoSwitchOnRearPiecesOrAfterTouchingACurve()
    {
        Stoper rear = Piece("DS_e15");
        changer.doulTrack = rear.gameObject;
        // DS_e15 is a rear piece, and changeTrack leaves its colliders alone even with doulTrack
        // set.
        changer.changeTrack(2);
        Assert.True(rear.lCurve.GetComponent<MeshCollider>().enabled);

        Stoper front = Piece("T_c7");
        changer.doulTrack = front.gameObject;
        // A collision with a curve blocks the switch that follows.
        train.SendMessage("OnCollisionEnter", new Collision(front.rCurve));
        changer.changeTrack(1);
        Assert.False(front.lCurve.GetComponent<MeshCollider>().enabled);
    }
}
