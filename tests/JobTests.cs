// One short test a job of ../shared/JOBS.md, through the example's scene and clicks as the program joins them.
// The scene is static engine state, so the tests run one at a time.
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void StartShowsBothSidesStatsPointsIntroButtonsAndFirstPredator()
    {
        var screen = new GameScene().Screen();

        foreach (var side in new[] { "Player", "Enemy" })
        {
            Assert.Contains(side + "HealthText: Health: 100", screen);
            Assert.Contains(side + "FireText: Fire: ", screen);
            Assert.Contains(side + "BuffText: Buff: ", screen);
            Assert.Contains(side + "HealText: Heal: 20", screen);
        }
        Assert.Contains("ScreenPoints:  0", screen);
        Assert.Contains("[Fight]", screen);
        Assert.Contains("Starting Predator: sprite Predator1", screen);
    }
}
