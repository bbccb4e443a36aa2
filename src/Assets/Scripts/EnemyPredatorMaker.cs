/*
 * Shows the current opponent sprite and strengthens the Enemy on "EnemyScript" according to the
 * opponent's level. Predator indexes two parallel lists, images and integers, so each needs more
 * than Predator entries. Player.WinFunc and LossFunc move Predator and set Activate, and Update
 * then applies the new level once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyPredatorMaker : MonoBehaviour
{
    public int Predator;
    public string XFactor;

    private SpriteRenderer spriteRenderer;
    public List<Sprite> images;
    public List<string> integers;
    public bool Activate;

    private void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        showPreciseImage();
    }
    /// <summary>
    /// Adds to the Enemy's current values, so repeated calls accumulate. Example: Predator 3 adds
    /// 30 Fire when the name is "Fire" and 300 Health when it is "Health". Level 0 adds nothing,
    /// and a name matching none of the four strings changes only the sprite.
    /// </summary>
    public void showPreciseImage()
    {
        spriteRenderer.sprite = images[Predator];

        XFactor = integers[Predator];

        if (XFactor == "Health")
        {
            GameObject.Find("EnemyScript").GetComponent<Enemy>().Health += Predator * 100;
        }
        if (XFactor == "Fire")
        {
            GameObject.Find("EnemyScript").GetComponent<Enemy>().Fire += Predator * 10;
        }
        if (XFactor == "Heal")
        {
            GameObject.Find("EnemyScript").GetComponent<Enemy>().Heal += Predator * 10;
        }
        if (XFactor == "Buff")
        {
            GameObject.Find("EnemyScript").GetComponent<Enemy>().Buff += Predator;
        }
    }
    private void Update()
    {
        // Clearing the flag after one call stops the bonus from being applied every frame.
        if (Activate == true)
        {
            showPreciseImage();
            Activate = false;
        }
    }
}
