/*
 * Base enemy that drifts down at a gameSpeed-scaled rate, fires enemy bullets on a timer and
 * removes itself once it falls below the screen.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public Camera cam;
    public float speed = 10.0f;
    public float speedMod = 1.0f;
    public float shootDelay = 0.5f;
    public float shootDelayMod = 1.0f;
    public float rightBound = 8.0f;
    public float leftBound = -8.0f;
    public float bulletSpawnDist = 1.0f;
    public float destroyPos = -100.0f;
    public GameObject bullet; 

    public float counter;

    // Start is called before the first frame update
    void Start()
    {
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();   
    }

    // Update is called once per frame
    void Update()
    {
        counter += Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime;
        gameObject.transform.Translate((Vector3.down) * speed * 
            (Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime));

        Vector3 screenPoint = cam.WorldToScreenPoint(gameObject.transform.position);
        // destroyPos is in screen pixels, so -100 removes the enemy 100 pixels below the bottom
        // edge.
        if (screenPoint.y < destroyPos)
        {
            Destroy(gameObject);
        }
        // With shootDelay 0.5 and shootDelayMod 1 it fires every 0.5 s when gameSpeed is 1 or
        // above, and every 2 s at 0.25.
        if (counter >= shootDelay * shootDelayMod)
        {
            GameObject tempBullet = Instantiate(bullet,
                gameObject.transform.position + (Vector3.down * bulletSpawnDist), Quaternion.identity);
            // Marking the copy as an enemy bullet makes it travel down and lets it end the game
            // when it hits the Player.
            tempBullet.GetComponent<Bullet>().playerBullet = false;
            counter = 0.0f;
        }
    }

    void OnCollisionStay2D(Collision2D colliInfo)
    {
        if(colliInfo.gameObject.tag == "Player")
        {
        }
    }
}
