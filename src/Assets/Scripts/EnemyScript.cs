/*
 * Counts hits from colliders by tag and turns into a new object once any count reaches
 * MaxResource. Each of four tags feeds one counter, and Update spawns the matching prefab before
 * destroying this object.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public int Red;
    public int Blue;
    public int Yellow;
    public int SK5;

    public GameObject RedObj;
    public GameObject BlueObj;
    public GameObject YellowObj;
    public GameObject SK5Obj;

    public int MaxResource;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Destroy takes effect at the end of the frame, so if several counters reach the limit in
        // the same frame, each matching prefab is spawned. With MaxResource 0, all four spawn on
        // the first Update.
        if (Red >= MaxResource)
        {
            Instantiate(RedObj);
            Destroy(gameObject);
        }
        if (Blue >= MaxResource)
        {
            Instantiate(BlueObj);
            Destroy(gameObject);
        }
        if (Yellow >= MaxResource)
        {
            Instantiate(YellowObj);
            Destroy(gameObject);
        }
        if (SK5 >= MaxResource)
        {
            Instantiate(SK5Obj);
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Needs a 2D trigger collider on one of the two objects. A collider whose tag matches none of
    /// the four is ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("MuscleAttack"))
        {
            Red++;
        }
        if (other.CompareTag("AnimalAttack"))
        {
            Blue++;
        }
        if (other.CompareTag("AbominoAttack"))
        {
            Yellow++;
        }
        if (other.CompareTag("SK5"))
        {
            SK5++;
        }

    }
}
