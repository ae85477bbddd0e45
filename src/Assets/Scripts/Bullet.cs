/*
 * Moves a projectile each frame, up for player shots and down for enemy shots. It adds sideways
 * drift from moveDir and scales its speed by GameManager.gameSpeed clamped to 0..1. Off-screen
 * checks use the main camera's screen-space y, and collisions change the game-over and score state
 * shared through GameManager.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Camera cam;
    public float speed = 10.0f;
    public float destroyPos = 20.0f;
    public float destroyTime = 10.0f;
    public Vector3 screenPoint;
    public float counter;
    public bool playerBullet = true;
    public Vector3 moveDir = new Vector3(0,0,0);

    // Start is called before the first frame update
    void Start()
    {
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // Screen-space check: with pixelHeight 1080 and destroyPos 20, the collider turns off
        // above 1080 pixels, and the bullet is removed above 1100 or below -20.
        screenPoint = cam.WorldToScreenPoint(gameObject.transform.position);
        if(screenPoint.y > cam.pixelHeight)
        {
            gameObject.GetComponent<Collider2D>().enabled = false;
            if(screenPoint.y > cam.pixelHeight + destroyPos)
            {
                Destroy(gameObject);
            }
        }
        else if(screenPoint.y < -destroyPos)
        {
            Destroy(gameObject);
        }
        counter += Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime;
        if (playerBullet)
        {
            // Clamping caps bullet movement at normal speed, so speeding the game up never makes
            // bullets faster; at gameSpeed 0.25 a speed of 10 gives 2.5 units per second.
            gameObject.transform.Translate((moveDir.x * Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime),
                speed * Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime,
                (moveDir.z * Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime));
        } 
        else
        {
            gameObject.transform.Translate((moveDir.x * Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime),
                -speed * Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime,
                (moveDir.z * Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime));
        }
    }

    /// <summary>
    /// An enemy shot touching the Player ends the game and clears every Enemy-tagged object. A
    /// player shot touching an Enemy scores 100. The bullet itself is destroyed on any contact.
    /// </summary>
    void OnCollisionStay2D(Collision2D colliInfo)
    {
        if(colliInfo.gameObject.tag == "Player" && !playerBullet)
        {
            Destroy(colliInfo.gameObject);
            GameManager.gameOver = true;

            var trash = GameObject.FindGameObjectsWithTag("Enemy");
            for (int i = trash.Length - 1; i >= 0; i--)
            {
                Destroy(trash[i]);
            }
        }
        else if ( colliInfo.gameObject.tag == "Enemy" && playerBullet)
        {
            Destroy(colliInfo.gameObject);
            GameManager.score += 100;
        }
        Destroy(gameObject);
    }
}
