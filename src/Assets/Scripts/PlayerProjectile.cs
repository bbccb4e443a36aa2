/*
 * Moves a shot each frame and applies damage on contact. Start copies Fire from both the Enemy and
 * the Player, so damage uses the values at spawn time and a later buff does not change a shot
 * already in flight. The object removes itself after lifetime seconds if nothing destroys it
 * first.
 */
using UnityEngine;

public class PlayerProjectile : MonoBehaviour
{
    public float speed;
    public float lifetime;

    /// <summary>
    /// Direction flags: any positive value moves the shot that way, and several combine. For
    /// example, Up and Right both positive give a diagonal at about 1.41 times speed.
    /// </summary>
    public int Up;
    public int Down;
    public int Left;
    public int Right;

    public int PlayerFire;
    public int EnemyFire;

    // Start is called before the first frame update
    void Start()
    {
        EnemyFire = GameObject.Find("EnemyScript").GetComponent<Enemy>().Fire;
        PlayerFire = GameObject.Find("PlayerScript").GetComponent<Player>().Fire;

        Destroy(gameObject, lifetime);
    }

    // Update is called once per frame
    void Update()
    {
        if (Up > 0)
        {
            transform.Translate(Vector2.up * speed * Time.deltaTime);
        }
        if (Down > 0)
        {
            transform.Translate(Vector2.down * speed * Time.deltaTime);
        }
        if (Right > 0)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }
        if (Left > 0)
        {
            transform.Translate(Vector2.left * speed * Time.deltaTime);
        }
    }
    /// <summary>
    /// Hitting a "Player" tag deals EnemyFire and gives the turn back to the player; hitting an
    /// "Enemy" tag deals PlayerFire and starts the enemy's turn. The damage depends only on what
    /// the shot hits.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            other.GetComponent<Player>().Health -= EnemyFire;
            Destroy(gameObject);

            other.GetComponent<Player>().PlayerTurn = true;
        }
        if(other.CompareTag("Enemy"))
        {
            other.GetComponent<Enemy>().Health -= PlayerFire;
            Destroy(gameObject);

            other.GetComponent<Enemy>().EnemyTurn = true;
        }
    }
}
