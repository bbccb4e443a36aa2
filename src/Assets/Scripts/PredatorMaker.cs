/*
 * Picks a random sprite for this object's SpriteRenderer at start and on each ButGen click, but
 * only while ButtonsHidr on "ButtonsHider" holds at least one point; the point is not spent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PredatorMaker : MonoBehaviour
{
    public Button ButGen;

    private SpriteRenderer spriteRenderer;
    public List<Sprite> images;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        showRandomImage();

        Button butgen = ButGen.GetComponent<Button>();
        butgen.onClick.AddListener(showRandomImage);
    }

    public void showRandomImage()
    {
        if (GameObject.Find("ButtonsHider").GetComponent<ButtonsHidr>().Points > 0)
        {
            int count = images.Count;
            // The integer upper bound is exclusive, so every index from 0 to Count - 1 can come
            // up; the list must not be empty.
            int randomIndex = Random.Range(0, count);
            spriteRenderer.sprite = images[randomIndex];
        }
            
    }
}
