/*
 * Holds the pool of upgrade points earned from fights and wires the menu buttons that spend those
 * points or switch panels. Each Add method spends one point, and only when at least one remains,
 * on a stat of the Player found on the "PlayerScript" object. Player.WinFunc adds a point to this
 * same component by finding "ButtonsHider". Each frame, Update copies Points into two text labels
 * and toggles the TransformationReady object from it, so the shown count and that indicator follow
 * the field.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsHidr : MonoBehaviour
{
    public GameObject TransformationReady;
    public GameObject FightButtons;
    public GameObject IntroButtons;
    public GameObject Texts;
    public GameObject LevelUps;

    public Button Reload;
    public Button Fight;
    public Button LevelUp;
    public Button Close;
    public Button MoreHealth;
    public Button MoreFire;
    public Button MoreBuff;
    public Button MoreHeal;
    /// <summary>
    /// Spendable upgrade points. The spending methods never take it below zero because each checks
    /// Points &gt; 0 first.
    /// </summary>
    public int Points;
    public Text PointsText;
    public Text ScreenPoints;
    public Button Evolve;
    public Button Policy;

    /// <summary>
    /// Hides the indicator, but Update reactivates it on the next frame while Points is above zero.
    /// </summary>
    public void HideButtons()
    {
        TransformationReady.SetActive(false);
    }
    /// <summary>
    /// Swaps the intro panel for the fight panel. Player.WinFunc and LossFunc perform the reverse
    /// swap.
    /// </summary>
    public void HideFight()
    {
        FightButtons.SetActive(true);
        IntroButtons.SetActive(false);
    }
    /// <summary>
    /// HideTexts and HideLevelUp are inverses: each shows one of the stats text panel and the
    /// level-up panel and hides the other.
    /// </summary>
    public void HideTexts()
    {
        Texts.SetActive(false);
        LevelUps.SetActive(true);
    }
    public void HideLevelUp()
    {
        Texts.SetActive(true);
        LevelUps.SetActive(false);
    }
    /// <summary>
    /// Raises InitialHealth along with Health because Player.WinFunc and LossFunc restore Health
    /// from InitialHealth, so the +100 survives the next reset. Example: Health 500 and
    /// InitialHealth 500 with 2 points become 600 and 600 with 1 point left.
    /// </summary>
    public void AddHealth()
    {
        if (Points > 0)
        {
            GameObject.Find("PlayerScript").GetComponent<Player>().Health += 100;
            GameObject.Find("PlayerScript").GetComponent<Player>().InitialHealth += 100;
            Points--;
        }
    }
    /// <summary>
    /// Follows the AddHealth pattern with +10, so the Fire gain survives the reset to InitialFire.
    /// </summary>
    public void AddFire()
    {
        if (Points > 0)
        {
            GameObject.Find("PlayerScript").GetComponent<Player>().InitialFire += 10;
            GameObject.Find("PlayerScript").GetComponent<Player>().Fire += 10;
            Points--;
        }
    }
    /// <summary>
    /// Buff and Heal have no initial copy and are not reset by Player.WinFunc or LossFunc, so
    /// raising the one field is enough.
    /// </summary>
    public void AddBuff()
    {
        if (Points > 0)
        {
            GameObject.Find("PlayerScript").GetComponent<Player>().Buff++;
            Points--;
        }
    }
    public void AddHeal()
    {
        if (Points > 0)
        {
            GameObject.Find("PlayerScript").GetComponent<Player>().Heal += 10;
            Points--;
        }
    }
    /// <summary>
    /// Spends a point without changing any stat.
    /// </summary>
    public void EvolveVoid()
    {
        if (Points > 0)
        {
            Points--;
        }
    }
    private void PrivacyOpener()
    {
        Application.OpenURL("https://privacy.example/policy/home");
    }

    // Start is called before the first frame update
    void Start()
    {
        // Registers every handler once at startup. All ten button fields must be assigned; a
        // missing one throws and leaves the later buttons unbound.
        Button reload = Reload.GetComponent<Button>();
        reload.onClick.AddListener(HideButtons);

        Button fight = Fight.GetComponent<Button>();
        fight.onClick.AddListener(HideFight);

        Button levelup = LevelUp.GetComponent<Button>();
        levelup.onClick.AddListener(HideTexts);

        Button close = Close.GetComponent<Button>();
        close.onClick.AddListener(HideLevelUp);

        Button morehealth = MoreHealth.GetComponent<Button>();
        morehealth.onClick.AddListener(AddHealth);

        Button morefire = MoreFire.GetComponent<Button>();
        morefire.onClick.AddListener(AddFire);

        Button morebuff = MoreBuff.GetComponent<Button>();
        morebuff.onClick.AddListener(AddBuff);

        Button moreheal = MoreHeal.GetComponent<Button>();
        moreheal.onClick.AddListener(AddHeal);

        Button evolve = Evolve.GetComponent<Button>();
        evolve.onClick.AddListener(EvolveVoid);

        Button policy = Policy.GetComponent<Button>();
        policy.onClick.AddListener(PrivacyOpener);
    }

    // Update is called once per frame
    void Update()
    {
        PointsText.text = " " + Points;
        ScreenPoints.text = " " + Points;

        // The two checks cover every integer, so TransformationReady is set every frame: active
        // from 1 point up, inactive at 0 or below.
        if (Points > 0)
        {
            TransformationReady.SetActive(true);
        }
        if (Points < 1)
        {
            TransformationReady.SetActive(false);
        }
    }
}
