/*
 * Drives a level from its first frame and checks what the start builds: track pieces placed on
 * their markers, the player train, the parking area, the enemy path, and each piece's parts as set
 * by its code in the level's track row. StartWithRow swaps that row before the first frame so that
 * single pieces can be tested. The small helpers read visibility, named children and texture
 * names. Test parallelization is off for the assembly because the tests share one scene and static
 * state such as CarGameplay.GameStart.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The level starts through CarGameplay as the scene starts it, sets up each piece and ends on its
/// clock.
/// </summary>
public class LevelTests
{
    /// <summary>
    /// Starts level 1 with its track row replaced by the given codes, and returns the pieces in order.
    /// </summary>
    static List<Stoper> StartWithRow(params string[] row)
    {
        // The row must be replaced before the first frame, because the start runs on that frame
        // and reads trackT then.
        LevelScene.Build(1).GetComponent<loadGameBg>().trackT = new[] { row };
        Scene.Frame(1 / 60f);
        return Scene.FindAll<Stoper>();
    }

    static bool Shown(GameObject go)
    {
        return go.activeInHierarchy;
    }

    /// <summary>
    /// The piece's direct child of that name.
    /// </summary>
    public static GameObject Part(Component piece, string name)
    {
        // Enumerating a Transform yields only its direct children, and First throws if no child
        // has the name, so a missing part fails the test instead of giving null.
        return piece.transform.Cast<Transform>().First(t => t.name == name).gameObject;
    }

    static string Texture(GameObject go)
    {
        return go.GetComponent<Renderer>().material.mainTexture.name;
    }

    [Fact]
    public void StartBuildsTheLevelsRow()
    {
        GameObject manager = LevelScene.Build(1);
        loadGameBg track = manager.GetComponent<loadGameBg>();
        Transform marker = track.trackpathNumber[1].transform.GetChild(14);
        // The marker's position is read before the first frame because the start removes the
        // markers, as the trackpathNumber check below shows.
        Vector3 markerAt = marker.position;
        Transform vehicles = manager.GetComponent<LoadTrain>().vehiclePostion.transform;
        Transform paths = manager.GetComponent<LoadTrain>().enemyPath.transform;
        Scene.Frame(1 / 60f);

        CarGameplay gameplay = manager.GetComponent<CarGameplay>();
        Assert.True(CarGameplay.GameStart);
        Assert.Equal(9, Scene.FindAll<Stoper>().Count);
        // A Unity object converts to false once it is destroyed, so every marker must be gone
        // after the start.
        Assert.All(track.trackpathNumber, m => Assert.False((bool)m));
        Stoper piece = Scene.FindAll<Stoper>().Single(s => s.name == "T_b14");
        Assert.Equal(markerAt, piece.transform.position);
        Assert.Equal(1, piece.transform.localScale.x);
        // The player train stands on vehicle slot 6 facing backwards, at yaw 180 within three
        // decimals, and the single parking area takes slot 14.
        Assert.Equal(vehicles.GetChild(6).position, gameplay.MainPlayer.transform.position);
        Assert.Equal(180, gameplay.MainPlayer.transform.eulerAngles.y, 3);
        Assert.Equal(vehicles.GetChild(14).position, Assert.Single(gameplay.parkingArea).transform.position);
        // Only Path2 stays active; its child 2 is the enemy train, whose first child follows the
        // path's child 0.
        Assert.Equal(new[] { "Path2" }, paths.Cast<Transform>().Where(p => p.gameObject.activeSelf).Select(p => p.name));
        Transform path = paths.GetChild(2);
        Assert.Same(gameplay.EnemyTrain.transform, path.GetChild(2));
        Assert.Same(path.GetChild(0), path.GetChild(2).GetChild(0).GetComponent<PathFollow>().path);
    }

    [Fact]
    public void FrontPiecesShowBothCurvesAndBlinkTheirSide()
    {
        // The two codes differ in fl against fr and in ST against st; the assertions below show
        // the left piece with a stop and the right piece with none.
        List<Stoper> pieces = StartWithRow("c_0_1_ST_rc_sp_fl", "e_1_2_st_rc_sp_fr");
        Stoper left = pieces[0], right = pieces[1];

        Assert.Equal(DriveType.FrontLeft, left.trainDrive);
        Assert.True(Shown(left.lCurve) && Shown(left.rCurve));
        // Both curves show, but only the far curve keeps its collider enabled: the left piece
        // disables lCurve's collider and the right piece disables rCurve's.
        Assert.False(left.lCurve.GetComponent<MeshCollider>().enabled);
        Assert.True(left.rCurve.GetComponent<MeshCollider>().enabled);
        Assert.True(Shown(Part(left, "DTrigger")));
        Assert.True(Shown(left.LStop) && left.LStop.transform.GetChild(1).GetComponent<Barrier_>().enabled);
        // Lights 1 and 2 show on the left piece, and lights 0 and 3 on the right; light 1 starts
        // on the texture named on and has switched to off by 0.55 s.
        Assert.Equal(new[] { false, true, true, false }, Lights(left).Select(Shown));
        Assert.Equal("on", Texture(Lights(left)[1]));
        Scene.Run(0.55f);
        Assert.Equal("off", Texture(Lights(left)[1]));

        Assert.Equal(DriveType.FrontRight, right.trainDrive);
        Assert.False(right.rCurve.GetComponent<MeshCollider>().enabled);
        Assert.True(right.lCurve.GetComponent<MeshCollider>().enabled);
        Assert.Equal(new[] { true, false, false, true }, Lights(right).Select(Shown));
        Assert.False(Shown(right.LStop) || Shown(right.RStop));
    }

    static GameObject[] Lights(Stoper piece)
    {
        return Enumerable.Range(0, 4).Select(i => Part(piece, "Light" + i)).ToArray();
    }

    [Fact]
    public void RearPiecesShowOneUntaggedCurve()
    {
        // A rear piece shows only the curve opposite its side, rCurve for rl and lCurve for RR,
        // and both of its curves are untagged.
        List<Stoper> pieces = StartWithRow("e_1_3_ST_rc_sp_rl", "e_1_4_st_rc_sp_RR");
        Stoper left = pieces[0], right = pieces[1];

        Assert.Equal(DriveType.RearLeft, left.trainDrive);
        Assert.True(Shown(left.rCurve) && !Shown(left.lCurve));
        Assert.Equal("Untagged", left.lCurve.tag);
        Assert.Equal("Untagged", left.rCurve.tag);
        Assert.True(Shown(left.RStop));

        Assert.Equal(DriveType.REARRIGHT_, right.trainDrive);
        Assert.True(Shown(right.lCurve) && !Shown(right.rCurve));
        Assert.False(Shown(right.LStop));
    }

    [Fact]
    public void StraightPiecesFollowTheirFlags()
    {
        List<Stoper> pieces = StartWithRow("b_0_5_ST_RC_SP_90", "a_0_1_st_rc_SP_120", "d_0_2_st_rc_sp");
        Stoper signs = pieces[0], limit = pieces[1], plain = pieces[2];

        Assert.Equal(DriveType.mix, plain.trainDrive);
        Assert.True(Shown(signs.RStop) && Shown(signs.crossing));
        foreach (GameObject limiter in new[] { signs.speedLimiter, signs.speedLimiter1 })
        {
            // Each limiter's first child is its sign; the 90 code gives both limiters a sign named
            // 90 with the texture named other, while the 120 code below fills only speedLimiter,
            // with the texture named 120.
            GameObject sign = limiter.transform.GetChild(0).gameObject;
            Assert.True(Shown(sign));
            Assert.Equal("90", sign.name);
            Assert.Equal("other", Texture(sign));
        }

        Assert.False(Shown(limit.RStop) || Shown(limit.crossing) || Shown(limit.speedLimiter1));
        Assert.Equal("120", Texture(limit.speedLimiter.transform.GetChild(0).gameObject));
        Assert.False(Shown(plain.speedLimiter));
    }

    [Fact]
    public void ClockEndsTheLevelAtZero()
    {
        LevelScene.Build(1, 2);
        Scene.Frame(1 / 60f);
        Text clock = Scene.FindAll<timer>().Single().GetComponent<Text>();
        Assert.Equal(" 1", clock.text);

        // Two more seconds bring the clock to zero, which clears the static GameStart flag and
        // puts the loss message on the UIHandler.
        Scene.Run(2);
        Assert.False(CarGameplay.GameStart);
        Assert.Equal("Level LOST", Scene.FindAll<UIHandler>().Single().msgText.text);
    }
}
