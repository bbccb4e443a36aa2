/*
 * Holds the player's stats and handles the three action buttons and the win and loss buttons. Each
 * action runs only while PlayerTurn is true and then clears it. Buff and heal hand the turn
 * directly to the Enemy on "EnemyScript", while fire leaves that to the projectile hitting the
 * enemy. WinFunc and LossFunc reset stats from the Start snapshot, move the opponent level on
 * "Starting Predator" up or down, and return to the intro panel; only a win awards a point, via
 * "ButtonsHider".
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public int Health;
    public int Fire;

    public GameObject FireEffect;

    public int Buff;
    public GameObject BuffEffect;

    public int Heal;
    public GameObject HealEffect;

    public GameObject ButtonFolder;

    /// <summary>
    /// Starts true so the player moves first.
    /// </summary>
    public bool PlayerTurn = true;

    public Button FireButton;
    public Button BuffButton;
    public Button HealButton;

    public int InitialHealth;
    public int InitialFire;

    public Button WinContinue;
    public Button LossContinue;

    public GameObject FightButtons;
    public GameObject IntroButtons;

    public Text HealthText;
    public Text FireText;
    public Text BuffText;
    public Text HealText;

    /// <summary>
    /// The PlayerTurn check makes repeated clicks within one turn do nothing.
    /// </summary>
    public void BuffFunc()
    {
        if (PlayerTurn == true)
        {
            Fire += Buff;

            Instantiate(BuffEffect, transform.position, Quaternion.identity);

            GameObject.Find("EnemyScript").GetComponent<Enemy>().EnemyTurn = true;
            PlayerTurn = false;
        }
    }
    /// <summary>
    /// Does not set EnemyTurn. PlayerProjectile sets it when it hits a collider tagged "Enemy", so
    /// the enemy waits until the shot lands.
    /// </summary>
    public void FireFunc()
    {
        if (PlayerTurn == true)
        {
            Instantiate(FireEffect, transform.position, Quaternion.identity);

            PlayerTurn = false;
        }
    }
    public void HealFunc()
    {
        if (PlayerTurn == true)
        {
            Health += Heal;

            Instantiate(HealEffect, transform.position, Quaternion.identity);

            GameObject.Find("EnemyScript").GetComponent<Enemy>().EnemyTurn = true;
            PlayerTurn = false;
        }
    }
    /// <summary>
    /// The level rises only while a next sprite exists: with 5 images, Predator 4 stays 4, but
    /// Activate still reapplies that level's bonus.
    /// </summary>
    public void WinFunc()
    {
        Health = InitialHealth;
        Fire = InitialFire;

        ButtonFolder.SetActive(false);

        if (GameObject.Find("Starting Predator").GetComponent<EnemyPredatorMaker>().Predator < GameObject.Find("Starting Predator").GetComponent<EnemyPredatorMaker>().images.Count - 1)
        {
            GameObject.Find("Starting Predator").GetComponent<EnemyPredatorMaker>().Predator++;
        }
        GameObject.Find("Starting Predator").GetComponent<EnemyPredatorMaker>().Activate = true;

        FightButtons.SetActive(false);
        IntroButtons.SetActive(true);
        GameObject.Find("ButtonsHider").GetComponent<ButtonsHidr>().Points += 1;
    }
    /// <summary>
    /// Lowers the level but never below 0, and awards no point.
    /// </summary>
    public void LossFunc()
    {
        Health = InitialHealth;
        Fire = InitialFire;

        ButtonFolder.SetActive(false);

        if (GameObject.Find("Starting Predator").GetComponent<EnemyPredatorMaker>().Predator > 0)
        {
            GameObject.Find("Starting Predator").GetComponent<EnemyPredatorMaker>().Predator--;
        }
        GameObject.Find("Starting Predator").GetComponent<EnemyPredatorMaker>().Activate = true;

        FightButtons.SetActive(false);
        IntroButtons.SetActive(true);
    }

    // Start is called before the first frame update
    void Start()
    {
        Button buffbutton = BuffButton.GetComponent<Button>();
        buffbutton.onClick.AddListener(BuffFunc);

        Button healbutton = HealButton.GetComponent<Button>();
        healbutton.onClick.AddListener(HealFunc);

        Button firebutton = FireButton.GetComponent<Button>();
        firebutton.onClick.AddListener(FireFunc);

        Button wincontinue = WinContinue.GetComponent<Button>();
        wincontinue.onClick.AddListener(WinFunc);

        Button losscontinue = LossContinue.GetComponent<Button>();
        losscontinue.onClick.AddListener(LossFunc);

        // ButtonsHidr.AddHealth and AddFire raise these snapshots too, so upgrades survive the
        // resets in WinFunc and LossFunc.
        InitialFire = Fire;
        InitialHealth = Health;
    }

    // Update is called once per frame
    void Update()
    {
        // As in Enemy.Update, the result panel is forced on every frame while Health is zero or
        // below.
        if (Health <= 0)
        {
            ButtonFolder.SetActive(true);
        }
        //Text Update
        HealthText.text = "Health: " + Health;
        FireText.text = "Fire: " + Fire;
        BuffText.text = "Buff: " + Buff;
        HealText.text = "Heal: " + Heal;
    }
}
