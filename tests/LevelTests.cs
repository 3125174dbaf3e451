using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    [Fact]
    public void Placeholder()
    {
        LevelScene.Build(1);
        Scene.Frame(1 / 60f);
        Assert.True(CarGameplay.GameStart);
    }
}
