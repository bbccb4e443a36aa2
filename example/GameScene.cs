// The engine's part, in place of a Unity scene: builds the scene of the game in code from the scripts'
// own components and prefabs, runs frames, and clicks the buttons that are on screen. All values are the example's own.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
    /// <summary>
    /// Layer numbers only need to be distinct. The constructor makes each side ignore its own
    /// shots, so a shot cloned at its fighter's x, such as -5 for the player, sits on top of that
    /// fighter without triggering it.
    /// </summary>
    const int PlayerLayer = 8, PlayerShotLayer = 9, EnemyLayer = 10, EnemyShotLayer = 11;
    /// <summary>
    /// Ten frames make one second of Time.time.
    /// </summary>
    const float FrameTime = 0.1f;
    /// <summary>
    /// Forty frames are four seconds of game time, used after each click unless the caller asks for
    /// fewer.
    /// </summary>
    const int FramesAfterClick = 40;

    // Prefabs sit under an inactive root: outside the running scene until they are instantiated.
    readonly GameObject prefabs;

    public readonly Player Player;
    public readonly Enemy Enemy;
    public readonly ButtonsHidr Hider;
    public readonly EnemyPredatorMaker Predators;
    public readonly EnemyScript Creature;

    public GameScene()
    {
        // Clears the static scene, ignored layer pairs, contact set and clock, so objects from an
        // earlier GameScene can no longer be found, updated or touched.
        Engine.Reset();
        prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        Physics2D.IgnoreLayerCollision(PlayerLayer, PlayerShotLayer);
        Physics2D.IgnoreLayerCollision(EnemyLayer, EnemyShotLayer);

        var hider = Make("ButtonsHider");
        Hider = hider.AddComponent<ButtonsHidr>();
        Hider.IntroButtons = Make("IntroButtons", hider);
        Hider.Fight = MakeButton("Fight", Hider.IntroButtons);
        Hider.LevelUp = MakeButton("LevelUp", Hider.IntroButtons);
        Hider.Evolve = MakeButton("Evolve", Hider.IntroButtons);
        Hider.Reload = MakeButton("Reload", Hider.IntroButtons);
        Hider.Policy = MakeButton("Policy", Hider.IntroButtons);
        Hider.FightButtons = Make("FightButtons", hider);
        // Visibility follows the parent, so Fire, Buff and Heal can't be found by Click until this
        // folder is shown.
        Hider.FightButtons.SetActive(false);
        Hider.Texts = Make("Texts", hider);
        Hider.LevelUps = Make("LevelUps", hider);
        // Likewise, MoreHealth through Close stay out of reach until LevelUps is shown.
        Hider.LevelUps.SetActive(false);
        Hider.MoreHealth = MakeButton("MoreHealth", Hider.LevelUps);
        Hider.MoreFire = MakeButton("MoreFire", Hider.LevelUps);
        Hider.MoreBuff = MakeButton("MoreBuff", Hider.LevelUps);
        Hider.MoreHeal = MakeButton("MoreHeal", Hider.LevelUps);
        Hider.Close = MakeButton("Close", Hider.LevelUps);
        Hider.TransformationReady = Make("TransformationReady", hider);
        MakeText("TransformationText", Hider.TransformationReady).text = "Transformation ready";
        Hider.PointsText = MakeText("PointsText", hider);
        Hider.ScreenPoints = MakeText("ScreenPoints", hider);

        var winPanel = Make("WinPanel");
        winPanel.SetActive(false);
        var winContinue = MakeButton("WinContinue", winPanel);
        var lossPanel = Make("LossPanel");
        lossPanel.SetActive(false);
        var lossContinue = MakeButton("LossContinue", lossPanel);

        // The player sits at x = -5 and the enemy at x = 5, ten units apart, so a shot must travel
        // before the unit-square colliders overlap.
        Player = MakeFighter("PlayerScript", "Player", PlayerLayer, -5).AddComponent<Player>();
        Player.Health = 100;
        Player.Fire = 30;
        Player.Buff = 10;
        Player.Heal = 20;
        Player.FireEffect = MakeShot("PlayerShot", PlayerShotLayer, -5);
        Player.FireEffect.GetComponent<PlayerProjectile>().Right = 1;
        Player.BuffEffect = Make("PlayerBuffEffect", prefabs);
        Player.HealEffect = Make("PlayerHealEffect", prefabs);
        Player.ButtonFolder = lossPanel;
        Player.FireButton = MakeButton("Fire", Hider.FightButtons);
        Player.BuffButton = MakeButton("Buff", Hider.FightButtons);
        Player.HealButton = MakeButton("Heal", Hider.FightButtons);
        Player.WinContinue = winContinue;
        Player.LossContinue = lossContinue;
        Player.FightButtons = Hider.FightButtons;
        Player.IntroButtons = Hider.IntroButtons;
        Player.HealthText = MakeText("PlayerHealthText", Hider.Texts);
        Player.FireText = MakeText("PlayerFireText", Hider.Texts);
        Player.BuffText = MakeText("PlayerBuffText", Hider.Texts);
        Player.HealText = MakeText("PlayerHealText", Hider.Texts);

        Enemy = MakeFighter("EnemyScript", "Enemy", EnemyLayer, 5).AddComponent<Enemy>();
        Enemy.Health = 100;
        Enemy.Fire = 10;
        Enemy.Buff = 20;
        Enemy.Heal = 20;
        Enemy.timeBtwSpawn = 1f;
        Enemy.FireEffect = MakeShot("EnemyShot", EnemyShotLayer, 5);
        Enemy.FireEffect.GetComponent<PlayerProjectile>().Left = 1;
        Enemy.BuffEffect = Make("EnemyBuffEffect", prefabs);
        Enemy.HealEffect = Make("EnemyHealEffect", prefabs);
        Enemy.ButtonFolder = winPanel;
        Enemy.WinContinue = winContinue;
        Enemy.LossContinue = lossContinue;
        Enemy.HealthText = MakeText("EnemyHealthText", Hider.Texts);
        Enemy.FireText = MakeText("EnemyFireText", Hider.Texts);
        Enemy.BuffText = MakeText("EnemyBuffText", Hider.Texts);
        Enemy.HealText = MakeText("EnemyHealText", Hider.Texts);

        var startingPredator = Make("Starting Predator");
        startingPredator.AddComponent<SpriteRenderer>();
        Predators = startingPredator.AddComponent<EnemyPredatorMaker>();
        Predators.images = Sprites("Predator", 4);
        Predators.integers = new[] { "Health", "Fire", "Heal", "Buff" }.ToList();

        var predatorMaker = Make("PredatorMaker");
        predatorMaker.AddComponent<SpriteRenderer>();
        var predatorPictures = predatorMaker.AddComponent<PredatorMaker>();
        predatorPictures.images = Sprites("RandomPredator", 3);
        predatorPictures.ButGen = MakeButton("PredatorButGen", predatorMaker);

        var titanMaker = Make("TitanMaker");
        titanMaker.AddComponent<Image>();
        var titanPictures = titanMaker.AddComponent<TitanMaker>();
        titanPictures.images = Sprites("Titan", 3);
        titanPictures.ButGen = MakeButton("TitanButGen", titanMaker);

        // Each lightning button comes with an attack prefab tagged with its own kind, such as
        // MuscleAttack.
        var evolver = Make("Evolver").AddComponent<Evolver>();
        evolver.AnimalLightning = MakeButton("AnimalLightning", evolver.gameObject);
        evolver.AbominoLightning = MakeButton("AbominoLightning", evolver.gameObject);
        evolver.MuscleLightning = MakeButton("MuscleLightning", evolver.gameObject);
        evolver.SK5Lightning = MakeButton("SK5Lightning", evolver.gameObject);
        evolver.Animal = MakeAttack("AnimalAttack");
        evolver.Abomino = MakeAttack("AbominoAttack");
        evolver.Muscle = MakeAttack("MuscleAttack");
        evolver.SK5 = MakeAttack("SK5");

        var creature = Make("Creature");
        // The creature sits at (0, 10), where the forms are placed too, so a form clone appears
        // where the creature was.
        creature.transform.position = new Vector2(0, 10);
        creature.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Creature" };
        creature.AddComponent<Collider2D>();
        Creature = creature.AddComponent<EnemyScript>();
        // In the tests, two hits of one kind replace the creature with that form, while one hit of
        // each kind leaves it in place.
        Creature.MaxResource = 2;
        Creature.RedObj = MakeForm("Red");
        Creature.BlueObj = MakeForm("Blue");
        Creature.YellowObj = MakeForm("Yellow");
        Creature.SK5Obj = MakeForm("SK5");

        // One frame runs every script's Start and first Update, so texts hold values before the
        // first Screen.
        Run(1);
    }

    /// <summary>
    /// Each step advances the engine by FrameTime; a count of zero or less runs nothing.
    /// </summary>
    public void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    // Clicks the named button when it is on screen, then runs frames for shots to land and the enemy to act.
    public bool Click(string name, int frames = FramesAfterClick)
    {
        // Find searches only active objects, so a button whose folder is hidden gives false, and
        // then no frames are run.
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null)
        {
            return false;
        }
        button.onClick.Invoke();
        Run(frames);
        return true;
    }

    // Every shown button, Text and sprite, by object name, one a line.
    public string Screen()
    {
        // Goes through the components of active objects in creation order, so lines follow the
        // constructor. Transforms, colliders and scripts give null, as does a SpriteRenderer or
        // Image without a sprite, and those are dropped below.
        var lines = Object.FindObjectsOfType<Component>().Select(c =>
            c is Button ? "[" + c.gameObject.name + "]"
            : c is Text text ? c.gameObject.name + ": " + text.text
            : c is SpriteRenderer { sprite: not null } renderer ? c.gameObject.name + ": sprite " + renderer.sprite.name
            : c is Image { sprite: not null } image ? c.gameObject.name + ": sprite " + image.sprite.name
            : null);
        // For example, a shown Fight button gives "[Fight]" and a Text holding " 2" on PointsText
        // gives "PointsText:  2". The trailing newline lets Program print screens back to back.
        return string.Join("\n", lines.Where(line => line != null)) + "\n";
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        // A null parent leaves the object at the root, where only its own flag decides whether it
        // is active.
        gameObject.transform.parent = parent?.transform;
        return gameObject;
    }

    static Button MakeButton(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Button>();
    }

    static Text MakeText(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static System.Collections.Generic.List<Sprite> Sprites(string name, int count)
    {
        // Numbering starts at 1: Sprites("Titan", 3) gives Titan1, Titan2 and Titan3.
        return Enumerable.Range(1, count).Select(i => new Sprite { name = name + i }).ToList();
    }

    /// <summary>
    /// Fighters are scene roots, so they are active from the start. The tag, the layer and a
    /// Collider2D take part in the trigger check.
    /// </summary>
    static GameObject MakeFighter(string name, string tag, int layer, float x)
    {
        var fighter = Make(name);
        fighter.tag = tag;
        fighter.layer = layer;
        fighter.transform.position = new Vector2(x, 0);
        fighter.AddComponent<Collider2D>();
        return fighter;
    }

    GameObject MakeShot(string name, int layer, float x)
    {
        // Shots are made under the inactive prefab root, so the prefab itself neither updates nor
        // collides. Only its clones, which Instantiate makes at the scene root, are active.
        var shot = Make(name, prefabs);
        shot.layer = layer;
        shot.transform.position = new Vector2(x, 0);
        shot.AddComponent<Collider2D>();
        var projectile = shot.AddComponent<PlayerProjectile>();
        projectile.speed = 10;
        projectile.lifetime = 3;
        return shot;
    }

    // A lightning attack: falls from above onto the creature.
    GameObject MakeAttack(string tag)
    {
        // Layer 0 is in no ignored pair, so a falling attack can trigger against the creature.
        var attack = MakeShot(tag, 0, 0);
        attack.tag = tag;
        // The attack starts 3 units above the creature at y = 10 and falls from there; its
        // lifetime is cut to 1.
        attack.transform.position = new Vector2(0, 13);
        var projectile = attack.GetComponent<PlayerProjectile>();
        projectile.Down = 1;
        projectile.lifetime = 1;
        return attack;
    }

    GameObject MakeForm(string name)
    {
        // The form is kept inactive under the prefab root; once cloned, Screen shows it as, for
        // example, "RedForm(Clone): sprite Red".
        var form = Make(name + "Form", prefabs);
        form.transform.position = new Vector2(0, 10);
        form.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return form;
    }
}
