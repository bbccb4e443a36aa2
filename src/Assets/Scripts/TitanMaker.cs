/*
 * Shows a random sprite from images on this object's UI Image at start and on each ButGen click,
 * without any point check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitanMaker : MonoBehaviour
{
    public Button ButGen;

    public List<Sprite> images;
    // Start is called before the first frame update
    void Start()
    {
        showRandomImage();

        Button butgen = ButGen.GetComponent<Button>();
        butgen.onClick.AddListener(showRandomImage);
    }

    public void showRandomImage()
    {
        int count = images.Count;
        // The upper bound is exclusive: with 4 sprites the index runs from 0 to 3.
        int randomIndex = Random.Range(0, count);
        Image img = GetComponent<Image>();
        img.sprite = images[randomIndex];
    }
}
