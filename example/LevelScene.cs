// The host's part: lays out one level's scene in code, as the engine's scene and prefabs would hold
// it. The art is blank placeholders (empty textures).
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class LevelScene
{
    /// <summary>
    /// Marker count for each piece letter a to e, enough for every row of loadGameBg.trackT.
    /// </summary>
    static readonly int[] markerCounts = { 46, 27, 12, 23, 35 };

    /// <summary>
    /// Empties the scene and lays out level <paramref name="level"/> with its manager object, which
    /// is returned; the level starts on the first frame.
    /// </summary>
    public static GameObject Build(int level, float levelTime = 3)
    {
        // Clearing first destroys every object left from an earlier Build and resets time and
        // PlayerPrefs, so two builds in one run do not stack their scenes or saved coins.
        Scene.Clear();
        // One array goes to TextureContainer and, through Pieces, to every barrier's onOff, so all
        // of them share the same two texture instances.
        Texture2D[] lightTextures = Textures("off", "on");
        // The order must follow the limits listed on Swaptex.textures, since changeTexture indexes
        // this array directly: index 0 is the 10 sign, index 7 the 120 sign and index 8 any other
        // limit.
        Texture2D[] signTextures = Textures("10", "30", "40", "50", "60", "80", "100", "120", "other");
        Node("Textures").AddComponent<TextureContainer>().LightIndigatore = lightTextures;
        // CarGameplay.Start finds this UIHandler with FindObjectOfType, and Program prints its
        // msgText once the level ends.
        Node("UI").AddComponent<UIHandler>().msgText = Node("Message").AddComponent<Text>();
        GameObject clock = Node("Timer");
        clock.AddComponent<Text>();
        clock.AddComponent<timer>()._timer = levelTime;

        GameObject manager = Node("GameManager");
        CarGameplay gameplay = manager.AddComponent<CarGameplay>();
        gameplay.currentlevel = level;
        gameplay.speedLimitText = Node("SpeedLimit").AddComponent<Text>();
        // CarGameplay.Start reaches loadGameBg and LoadTrain through GetComponent, so both must
        // sit on this same manager object.
        loadGameBg track = manager.AddComponent<loadGameBg>();
        track.TrackPrefabsA = Pieces("A", 2, lightTextures, signTextures);
        track.TrackPrefabsB = Pieces("B", 2, lightTextures, signTextures);
        track.TrackPrefabsC = Pieces("C", 1, lightTextures, signTextures);
        track.TrackPrefabsD = Pieces("D", 2, lightTextures, signTextures);
        track.TrackPrefabsE = Pieces("E", 2, lightTextures, signTextures);
        track.trackpathNumber = new GameObject[markerCounts.Length];
        for (int k = 0; k < markerCounts.Length; k++)
        {
            string letter = "abcde"[k].ToString();
            track.trackpathNumber[k] = Node("Markers_" + letter);
            for (int i = 0; i < markerCounts[k]; i++)
            {
                // Every fifth marker, counting from 0, takes the "DS_" prefix and the rest take
                // "T_": marker 5 of letter a is DS_a5, and marker 6 is T_a6.
                Transform marker = Node((i % 5 == 0 ? "DS_" : "T_") + letter + i, track.trackpathNumber[k]).transform;
                // Groups sit 50 apart on x and markers 30 apart on z, so letter b's marker 2 lands
                // at (50, 0, 60).
                marker.localPosition = new Vector3(k * 50, 0, i * 30);
                // Even markers get x scale -1 and odd ones 1, so neighbours alternate between
                // mirrored and not.
                marker.localScale = new Vector3(i % 2 == 0 ? -1 : 1, 1, 1);
            }
        }

        LoadTrain trains = manager.AddComponent<LoadTrain>();
        trains.levelSuffle = Enumerable.Range(0, 20).ToArray();
        trains.vehiclePostion = Node("VehiclePositions");
        for (int i = 0; i < 23; i++)
        {
            Shown("Vehicle" + i, trains.vehiclePostion).transform.localPosition = new Vector3(i * 10, 0, -20);
        }
        // Only one train is offered, so CarGameplay.selectedTrain must stay at its default 0 to
        // index it.
        trains.Train = new[] { Train() };
        trains.ParkingArea = new[] { Scene.Prefab(Node("Parking")) };
        trains.enemy = new[] { EnemyTrain() };
        trains.enemyPath = Node("EnemyPaths");
        for (int i = 0; i < 25; i++)
        {
            GameObject path = Node("Path" + i, trains.enemyPath);
            path.transform.localPosition = new Vector3(i * 40, 0, 1500);
            GameObject route = Node("Route", path);
            for (int j = 0; j < 3; j++)
            {
                // The three points are (0,0,0), (20,0,0) and (20,0,20) in the route's space, which
                // makes an L that turns after the first leg.
                Shown("Point" + j, route).transform.localPosition = new Vector3(j == 0 ? 0 : 20, 0, j == 2 ? 20 : 0);
            }
            Node("Trigger", path, "enemyTrain").AddComponent<BoxCollider>();
        }
        manager.AddComponent<TrackChanger>();
        return manager;
    }

    /// <summary>
    /// The Transform.parent setter keeps world position, so the new object stays at the world
    /// origin. Under a moved parent it therefore starts with the opposite local offset.
    /// </summary>
    public static GameObject Node(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // The bool conversion makes a null or destroyed parent leave the object at the scene root.
        if (parent)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    /// <summary>
    /// A node with a renderer.
    /// </summary>
    public static GameObject Shown(string name, GameObject parent)
    {
        GameObject go = Node(name, parent);
        // The renderer starts with no material. The first read of Renderer.material makes one,
        // which is what lets Swaptex set a texture on it.
        go.AddComponent<Renderer>();
        return go;
    }

    public static Texture2D[] Textures(params string[] names)
    {
        return names.Select(n => new Texture2D { name = n }).ToArray();
    }

    /// <summary>
    /// Sets a field the way the engine's inspector does, private serialized ones included.
    /// </summary>
    static void SetField(object target, string field, object value)
    {
        // GetField returns null for a misspelt or renamed field, and the call on it then throws a
        // NullReferenceException. The strings passed here must therefore track the field names of
        // Stoper and Barrier_.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject[] Pieces(string letter, int count, Texture2D[] lightTextures, Texture2D[] signTextures)
    {
        return Enumerable.Range(0, count).Select(i => Scene.Prefab(TrackPiece("Track" + letter + i, lightTextures, signTextures))).ToArray();
    }

    /// <summary>
    /// A track piece: the root switches between two tagged curves two levels below it, and carries
    /// the Stoper that sets up stops, lights, signs and crossing.
    /// </summary>
    public static GameObject TrackPiece(string name, Texture2D[] lightTextures, Texture2D[] signTextures)
    {
        GameObject root = Node(name, null, "Track");
        GameObject curves = Node("Curves", root);
        GameObject lCurve = Node("lCurve", curves, "Left_track");
        GameObject rCurve = Node("rCurve", curves, "Right_track");
        lCurve.AddComponent<MeshCollider>();
        rCurve.AddComponent<MeshCollider>();
        root.AddComponent<TrackColliderSwitch>().collider = new[] { lCurve, rCurve };
        Stoper stoper = root.AddComponent<Stoper>();
        stoper.lCurve = lCurve;
        stoper.rCurve = rCurve;
        // Both stops are built alike, but only the left one starts hidden, so a fresh piece shows
        // just the right stop.
        stoper.LStop = Stop("LStop", root, lightTextures);
        stoper.LStop.SetActive(false);
        stoper.RStop = Stop("RStop", root, lightTextures);
        // This inactive "DT"-tagged trigger is the double-track marker that TrackChanger's
        // doulTrack refers to.
        GameObject dTrigger = Node("DTrigger", root, "DT");
        dTrigger.AddComponent<BoxCollider>();
        dTrigger.SetActive(false);
        SetField(stoper, "DTrigger", dTrigger);
        SetField(stoper, "lightObj", Lights(root, 6));
        stoper.speedLimiter = Node("SpeedLimiter", root);
        // Only the first limiter's sign is kept in speedTrackChange. The second sign is built the
        // same way, but no field of Stoper holds it.
        SetField(stoper, "speedTrackChange", Sign(stoper.speedLimiter, signTextures));
        stoper.speedLimiter1 = Node("SpeedLimiter1", root);
        Sign(stoper.speedLimiter1, signTextures);
        stoper.crossing = Node("Crossing", root);
        foreach (GameObject hidden in new[] { stoper.speedLimiter, stoper.speedLimiter1, stoper.crossing })
        {
            hidden.SetActive(false);
        }
        return root;
    }

    /// <summary>
    /// A stop whose child 1 is the barrier with its six lights.
    /// </summary>
    static GameObject Stop(string name, GameObject parent, Texture2D[] onOff)
    {
        GameObject stop = Node(name, parent);
        // Pole is made before Barrier so that Barrier is child 1 of the stop, as the summary asks;
        // swapping these lines would put it at 0.
        Node("Pole", stop);
        Barrier_ barrier = Node("Barrier", stop).AddComponent<Barrier_>();
        barrier.lights = Lights(barrier.gameObject, 6);
        SetField(barrier, "onOff", onOff);
        return stop;
    }

    static GameObject[] Lights(GameObject parent, int count)
    {
        return Enumerable.Range(0, count).Select(i => Shown("Light" + i, parent)).ToArray();
    }

    static SpeedTrackChange Sign(GameObject parent, Texture2D[] textures)
    {
        GameObject sign = Shown("Sign", parent);
        sign.tag = "speedLevel";
        sign.AddComponent<BoxCollider>();
        sign.AddComponent<Swaptex>().textures = textures;
        return sign.AddComponent<SpeedTrackChange>();
    }

    static GameObject Train()
    {
        GameObject train = Node("Train");
        train.AddComponent<Rigidbody>();
        train.AddComponent<removeTag>();
        train.AddComponent<coindeduct>();
        for (int i = 0; i < 2; i++)
        {
            Node("Wheel" + i, train).AddComponent<WheelRotation>();
        }
        return Scene.Prefab(train);
    }

    /// <summary>
    /// Child 0 carries the PathFollow, off until the path's trigger turns it on.
    /// </summary>
    static GameObject EnemyTrain()
    {
        GameObject enemy = Node("EnemyTrain");
        GameObject engine = Node("Engine", enemy);
        PathFollow follow = engine.AddComponent<PathFollow>();
        // Disabled, so Scene.Frame skips its Update until something enables it.
        follow.enabled = false;
        follow.speed = 10;
        Node("Wheel", engine).AddComponent<enemyTrainWheelRotation>();
        return Scene.Prefab(enemy);
    }
}
