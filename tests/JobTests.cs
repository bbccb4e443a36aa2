// One short test for each of the game's jobs, played through the example's scene and clicks as the program joins them.
// The scene is static engine state, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds a fresh GameScene, which resets the static engine, so nothing carries over from
/// one test to the next as long as they run one at a time.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartShowsBothSidesStatsPointsIntroButtonsAndFirstPredator()
    {
        // Fire and Buff are checked only for their labels, since the two sides differ there.
        // Health and Heal must show their starting values, 100 and 20.
        var screen = new GameScene().Screen();

        foreach (var side in new[] { "Player", "Enemy" })
        {
            Assert.Contains(side + "HealthText: Health: 100", screen);
            Assert.Contains(side + "FireText: Fire: ", screen);
            Assert.Contains(side + "BuffText: Buff: ", screen);
            Assert.Contains(side + "HealText: Heal: 20", screen);
        }
        // Two spaces: the points text carries a space before the count.
        Assert.Contains("ScreenPoints:  0", screen);
        Assert.Contains("[Fight]", screen);
        Assert.Contains("Starting Predator: sprite Predator1", screen);
    }

    [Fact]
    public void FightOpensFightButtonsAndClosesIntroButtons()
    {
        var screen = Play("Fight").Screen();

        Assert.Contains("[Fire]", screen);
        Assert.DoesNotContain("[Fight]", screen);
    }

    [Fact]
    public void PlayerShotFliesTakesPlayerFireOffEnemyAndGivesEnemyTheTurn()
    {
        var scene = Play("Fight");
        // After three frames the clone has left x = -5 but hasn't reached the enemy at 5. Eight
        // more frames let it land, and 100 - 30 = 70 matches the player's Fire of 30.
        scene.Click("Fire", 3);

        Assert.True(GameObject.Find("PlayerShot(Clone)").transform.position.x > -5);
        Assert.Equal(100, scene.Enemy.Health);
        scene.Run(8);
        Assert.Equal(70, scene.Enemy.Health);
        Assert.True(scene.Enemy.EnemyTurn);
        Assert.False(scene.Player.PlayerTurn);
    }

    [Theory]
    [InlineData("Buff", 40, 100)]
    [InlineData("Heal", 30, 120)]
    public void PlayerBuffRaisesFireOrHealRaisesHealthAndGivesEnemyTheTurn(string button, int fire, int health)
    {
        var scene = Play("Fight");
        // One frame is enough because nothing has to fly. Buff adds the player's Buff of 10 to
        // Fire 30, giving 40, and Heal adds 20 to Health 100, giving 120.
        scene.Click(button, 1);

        Assert.Equal((fire, health), (scene.Player.Fire, scene.Player.Health));
        Assert.True(scene.Enemy.EnemyTurn);
    }

    [Fact]
    public void FireBuffAndHealDoNothingOutOfThePlayersTurn()
    {
        var scene = Play("Fight");
        // After Buff the turn is the enemy's. These zero-frame clicks must leave Fire at 40 and
        // Health at 100, and must not clone a shot.
        scene.Click("Buff", 1);
        foreach (var button in new[] { "Fire", "Buff", "Heal" })
        {
            scene.Click(button, 0);
        }

        Assert.Equal(40, scene.Player.Fire);
        Assert.Equal(100, scene.Player.Health);
        Assert.Null(GameObject.Find("PlayerShot(Clone)"));
    }

    [Fact]
    public void EnemyActsAfterItsTimerAndItsShotTakesItsFireOffThePlayer()
    {
        var scene = Play("Fight", "Fire");
        // The first exchange leaves the enemy at 70, where it buffs its Fire from 10 to 30 instead
        // of firing. The second hit drops it to 40, below half, so it fires, and its 30 reaches
        // the player only after 15 plus 25 frames.
        scene.Click("Fire", 15);

        Assert.Equal(100, scene.Player.Health);
        scene.Run(25);
        Assert.Equal(70, scene.Player.Health);
        Assert.True(scene.Player.PlayerTurn);
        Assert.False(scene.Enemy.EnemyTurn);
    }

    /// <summary>
    /// Rows: at 40 the enemy fires with its Fire of 30. At 90 it heals by 20 to 110. At 70 and at a
    /// full 100 it buffs its Fire from 10 to 30.
    /// </summary>
    [Theory]
    [InlineData(40, 30, 40, 30, true)]
    [InlineData(90, 30, 110, 30, false)]
    [InlineData(70, 10, 70, 30, false)]
    [InlineData(100, 10, 100, 30, false)]
    public void EnemyFiresBelowHalfHealsOrBuffsBetweenAndBuffsAtFull(int health, int fire, int healthAfter, int fireAfter, bool fires)
    {
        var scene = new GameScene();
        scene.Enemy.Health = health;
        scene.Enemy.Fire = fire;
        scene.Enemy.EnemyTurn = true;
        // The turn and a zero timer are set directly, so the enemy acts within one frame and no
        // Fight click is needed.
        scene.Enemy.timeBtwSpawn = 0;
        scene.Run(1);

        Assert.Equal(healthAfter, scene.Enemy.Health);
        Assert.Equal(fireAfter, scene.Enemy.Fire);
        Assert.Equal(fires, GameObject.Find("EnemyShot(Clone)") != null);
        Assert.False(scene.Enemy.EnemyTurn);
    }

    [Theory]
    [InlineData(0, "Predator2", 20)]
    [InlineData(3, "Predator4", 10)]
    public void WinContinueResetsBothSidesAddsAPointAndShowsTheNextPredatorNeverPastTheLastWithAnAd(int predator, string next, int enemyFire)
    {
        var scene = new GameScene();
        // From index 0 a win moves on to Predator2. From the last index, 3, it stays on Predator4,
        // and each row gives the enemy Fire expected after the reset.
        scene.Predators.Predator = predator;
        // Enemy health goes 70, 40, 10 and then below zero. It buffs after the first hit and fires
        // 30 after the second and third, so the player ends at 100 - 60 = 40.
        Play(scene, "Fight", "Fire", "Fire", "Fire", "Fire");
        Assert.Contains("[WinContinue]", scene.Screen());
        Assert.Equal(40, scene.Player.Health); // the killed enemy does not fire back

        Assert.Contains("an ad is shown", Printed(() => Play(scene, "WinContinue")));
        var screen = scene.Screen();
        Assert.DoesNotContain("[WinContinue]", screen);
        Assert.Contains("[Fight]", screen);
        Assert.Contains("ScreenPoints:  1", screen);
        Assert.Contains("Starting Predator: sprite " + next, screen);
        Assert.Equal((100, 30), (scene.Player.Health, scene.Player.Fire));
        Assert.Equal((100, enemyFire), (scene.Enemy.Health, scene.Enemy.Fire));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(0)]
    public void LossContinueResetsBothSidesAndGoesBackOnePredatorNeverBelowTheFirst(int predator)
    {
        var scene = new GameScene();
        scene.Predators.Predator = predator;
        // This sequence ends with the player beaten. From index 1 or 0, the predator index must
        // come back to 0 and never go below it.
        Play(scene, "Fight", "Buff", "Buff", "Buff", "Fire", "Heal");
        Assert.Contains("[LossContinue]", scene.Screen());

        Assert.Contains("an ad is shown", Printed(() => Play(scene, "LossContinue")));
        var screen = scene.Screen();
        Assert.DoesNotContain("[LossContinue]", screen);
        Assert.Contains("[Fight]", screen);
        Assert.Equal(0, scene.Predators.Predator);
        Assert.Equal((100, 30), (scene.Player.Health, scene.Player.Fire));
        Assert.Equal((100, 10), (scene.Enemy.Health, scene.Enemy.Fire));
    }

    [Fact]
    public void PointsShowTransformationReadyAndLevelUpSwapsTextsForLevelUps()
    {
        var scene = new GameScene();
        Assert.DoesNotContain("TransformationText", scene.Screen());
        // Points are set directly, and one frame lets the hider show TransformationReady and both
        // point texts.
        scene.Hider.Points = 2;
        scene.Run(1);
        var screen = scene.Screen();
        Assert.Contains("TransformationText", screen);
        Assert.Contains("PointsText:  2", screen);
        Assert.Contains("ScreenPoints:  2", screen);

        // Run with zero frames, so the hiding is done by the click itself, not by a later Update.
        scene.Click("Reload", 0);
        Assert.False(scene.Hider.TransformationReady.activeSelf);
        Play(scene, "LevelUp");
        Assert.Contains("[MoreHealth]", scene.Screen());
        Assert.DoesNotContain("PlayerHealthText", scene.Screen());
        Play(scene, "Close");
        Assert.DoesNotContain("[MoreHealth]", scene.Screen());
        Assert.Contains("PlayerHealthText", scene.Screen());
    }

    [Fact]
    public void EachSpendingButtonSpendsOnePointAndNoneWorksWithoutPoints()
    {
        var scene = new GameScene();
        scene.Hider.Points = 5;
        var spend = new[] { "Evolve", "LevelUp", "MoreHealth", "MoreFire", "MoreBuff", "MoreHeal" };
        // The list is clicked twice; Play asserts that every button is still on screen each time,
        // and the points end at 0.
        Play(scene, spend);
        Play(scene, spend);

        var player = scene.Player;
        Assert.Equal(0, scene.Hider.Points);
        Assert.Equal((200, 200), (player.Health, player.InitialHealth));
        Assert.Equal((40, 40), (player.Fire, player.InitialFire));
        Assert.Equal((11, 30), (player.Buff, player.Heal));
    }

    [Fact]
    public void PolicyOpensThePrivacyAddress()
    {
        Assert.Contains("Application.OpenURL: https://privacy.example/policy/home", Printed(() => Play("Policy")));
    }

    [Fact]
    public void PredatorButGenShowsARandomPredatorOnlyWithPoints()
    {
        // With no points the button is still found, but the PredatorMaker renderer gets no sprite,
        // so Screen shows no sprite line for it.
        var scene = Play("PredatorButGen");
        Assert.DoesNotContain("PredatorMaker: sprite", scene.Screen());

        scene.Hider.Points = 1;
        Play(scene, "PredatorButGen");
        Assert.Matches("PredatorMaker: sprite RandomPredator[1-3]", scene.Screen());
    }

    [Fact]
    public void TitanButGenShowsARandomTitan()
    {
        var scene = new GameScene();
        // Clearing the sprite first makes the later match prove that the click set one.
        GameObject.Find("TitanMaker").GetComponent<Image>().sprite = null;
        Play(scene, "TitanButGen");

        Assert.Matches("TitanMaker: sprite Titan[1-3]", scene.Screen());
    }

    [Theory]
    [InlineData("MuscleLightning", "Red")]
    [InlineData("AnimalLightning", "Blue")]
    [InlineData("AbominoLightning", "Yellow")]
    [InlineData("SK5Lightning", "SK5")]
    public void EnoughHitsOfOneKindReplaceTheCreatureWithThatForm(string lightning, string form)
    {
        // Two hits of one kind match MaxResource 2 in the scene. The form's clone is shown, and no
        // object named Creature remains on screen.
        var screen = Play(lightning, lightning).Screen();

        Assert.Contains(form + "Form(Clone): sprite " + form, screen);
        Assert.DoesNotContain("Creature", screen);
    }

    [Fact]
    public void HitsBelowMaxResourceLeaveTheCreatureAndCountOnlyForTheirKind()
    {
        // One hit of each kind stays under MaxResource, and each counter reads 1, so each kind is
        // counted separately.
        var scene = Play("MuscleLightning", "AnimalLightning", "AbominoLightning", "SK5Lightning");
        var creature = scene.Creature;

        Assert.Contains("Creature: sprite Creature", scene.Screen());
        Assert.Equal((1, 1, 1, 1), (creature.Red, creature.Blue, creature.Yellow, creature.SK5));
    }

    static GameScene Play(params string[] buttons)
    {
        return Play(new GameScene(), buttons);
    }

    static GameScene Play(GameScene scene, params string[] buttons)
    {
        foreach (var button in buttons)
        {
            // A button that isn't on screen fails the test here, naming the button; Click alone
            // would only return false.
            Assert.True(scene.Click(button), button + " is not on screen");
        }
        return scene;
    }

    // What the stand-ins print while the action runs.
    static string Printed(Action action)
    {
        // Console output goes to a StringWriter while the action runs, then back to the saved
        // writer.
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        action();
        Console.SetOut(console);
        return printed.ToString();
    }
}
