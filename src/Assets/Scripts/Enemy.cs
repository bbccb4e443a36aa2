/*
 * Holds the opponent's combat stats and runs its side of the turn cycle automatically. When
 * EnemyTurn is set, Update waits for timeBtwSpawn to run out, then picks one action from how
 * Health compares with InitialHealth. Each action clears EnemyTurn and sets PlayerTurn on the
 * Player found at "PlayerScript". Start snapshots Health and Fire as the values that WinFunc and
 * LossFunc restore, and Update keeps the four stat labels current.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{
    public int Health;
    public int Fire;

    public GameObject FireEffect;

    public int Buff;
    public GameObject BuffEffect;

    public int Heal;
    public GameObject HealEffect;

    public bool EnemyTurn;

    public int InitialHealth;
    public int InitialFire;

    public Button WinContinue;
    public Button LossContinue;

    public GameObject ButtonFolder;

    public Text HealthText;
    public Text FireText;
    public Text BuffText;
    public Text HealText;

    /// <summary>
    /// Adds Buff to Fire until the next reset; for example, Fire 20 and Buff 3 give 23.
    /// </summary>
    public void BuffFunc()
    {
        Fire += Buff;

        Instantiate(BuffEffect, transform.position, Quaternion.identity);

        EnemyTurn = false;
        GameObject.Find("PlayerScript").GetComponent<Player>().PlayerTurn = true;

    }
    /// <summary>
    /// Deals no damage itself; the spawned effect carries the attack. The spawn is skipped when the
    /// enemy is already at zero health or below.
    /// </summary>
    public void FireFunc()
    {

        if (Health > 0)
        {
            Instantiate(FireEffect, transform.position, Quaternion.identity);
        }

        EnemyTurn = false;
        GameObject.Find("PlayerScript").GetComponent<Player>().PlayerTurn = true;
    }
    public void HealFunc()
    {
        Health += Heal;

        Instantiate(HealEffect, transform.position, Quaternion.identity);

        EnemyTurn = false;
        GameObject.Find("PlayerScript").GetComponent<Player>().PlayerTurn = true;
    }
    /// <summary>
    /// Both result handlers restore the snapshot stats, hide the result panel and show an ad only
    /// if one is loaded.
    /// </summary>
    public void WinFunc()
    {
        Health = InitialHealth;
        Fire = InitialFire;

        ButtonFolder.SetActive(false);

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    public void LossFunc()
    {
        Health = InitialHealth;
        Fire = InitialFire;

        ButtonFolder.SetActive(false);

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // EnemyPredatorMaker.showPreciseImage changes Health, Fire, Heal and Buff but never these
        // copies.
        InitialHealth = Health;
        InitialFire = Fire;

        Button wincontinue = WinContinue.GetComponent<Button>();
        wincontinue.onClick.AddListener(WinFunc);

        Button losscontinue = LossContinue.GetComponent<Button>();
        losscontinue.onClick.AddListener(LossFunc);
    }

    // Update is called once per frame
    void Update()
    {
        if (EnemyTurn)
        {
            // The countdown runs only during the enemy's turn and is reset to 1 second after each
            // action, so every later enemy turn starts with a one-second pause.
            timeBtwSpawn -= Time.deltaTime;

            if (timeBtwSpawn <= 0)
            {
                // Uses integer halves. With InitialHealth 1000, Health 400 fires; Health 700 heals
                // if Fire exceeds Heal and buffs otherwise; Health of exactly 500, or 1000 and
                // above, buffs. With InitialHealth 999 the half is 499.
                if (Health < InitialHealth / 2)
                {
                    FireFunc();
                    timeBtwSpawn = 1f;
                }
                if (Health > InitialHealth / 2 && Health < InitialHealth)
                {
                    if (Fire > Heal)
                    {
                        HealFunc();
                    }
                    else
                    {
                        BuffFunc();
                    }
                    timeBtwSpawn = 1f;
                }
                else if (Health >= InitialHealth || Health == InitialHealth / 2)
                {
                    BuffFunc();
                    timeBtwSpawn = 1f;
                }
            }
        }
        
        // Checked every frame regardless of turn, so the result panel stays forced on while Health
        // is zero or below.
        if (Health<= 0)
        {
            ButtonFolder.SetActive(true);
        }

        //Text Update
        HealthText.text = "Health: " + Health;
        FireText.text = "Fire: " + Fire;
        BuffText.text = "Buff: " + Buff;
        HealText.text = "Heal: " + Heal;
    }
    /// <summary>
    /// Seconds left before the pending enemy action; its inspector value sets the delay for the
    /// first enemy turn.
    /// </summary>
    public float timeBtwSpawn;
}
