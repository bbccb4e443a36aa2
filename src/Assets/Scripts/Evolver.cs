/*
 * Binds four buttons to four prefabs. Each click spawns one more instance of the matching prefab,
 * and nothing limits repeated clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Evolver : MonoBehaviour
{
    public Button AnimalLightning;
    public Button AbominoLightning;
    public Button MuscleLightning;
    public Button SK5Lightning;

    public GameObject Animal;
    public GameObject Abomino;
    public GameObject Muscle;
    public GameObject SK5;

    /// <summary>
    /// Instantiate with only the original keeps the prefab's stored position and rotation and gives
    /// the copy no parent.
    /// </summary>
    void AnimalEffect()
    {
        Instantiate(Animal);
    }
    void AbominoEffect()
    {
        Instantiate(Abomino);
    }
    void MuscleEffect()
    {
        Instantiate(Muscle);
    }
    void SK5Effect()
    {
        Instantiate(SK5);
    }
    // Start is called before the first frame update
    void Start()
    {
        // All four buttons must be assigned; a missing one throws and leaves the later buttons
        // unbound.
        Button animal = AnimalLightning.GetComponent<Button>();
        animal.onClick.AddListener(AnimalEffect);

        Button abomino = AbominoLightning.GetComponent<Button>();
        abomino.onClick.AddListener(AbominoEffect);

        Button muscle = MuscleLightning.GetComponent<Button>();
        muscle.onClick.AddListener(MuscleEffect);

        Button sk5 = SK5Lightning.GetComponent<Button>();
        sk5.onClick.AddListener(SK5Effect);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
