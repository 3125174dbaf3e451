// Starts one level (argument: its number, default 1) on the engine stand-in, prints what was built,
// then runs 60 frames a second until the level's clock ends it.
using System;
using System.Linq;
using UnityEngine;

int level = args.Length > 0 ? int.Parse(args[0]) : 1;
GameObject manager = LevelScene.Build(level);
Scene.Frame(1 / 60f);
CarGameplay gameplay = manager.GetComponent<CarGameplay>();
var pieces = Scene.FindAll<Stoper>();
Console.WriteLine("Level " + level + ": " + pieces.Count + " track pieces ("
    + string.Join(", ", pieces.GroupBy(p => p.trainDrive).Select(g => g.Key + " " + g.Count())) + ")");
Console.WriteLine("Train at " + gameplay.MainPlayer.transform.position + ", turned " + gameplay.MainPlayer.transform.eulerAngles.y);
Console.WriteLine("Parking spots: " + string.Join(" ", gameplay.parkingArea.Select(p => p.transform.position)));
Console.WriteLine("Enemy trains on: " + string.Join(" ", Scene.FindAll<PathFollow>().Select(p => p.path.parent.name)));
while (CarGameplay.GameStart)
{
    Scene.Frame(1 / 60f);
}
Console.WriteLine(((UIHandler)UnityEngine.Object.FindObjectOfType(typeof(UIHandler))).msgText.text);
