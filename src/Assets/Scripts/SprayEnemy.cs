using UnityEngine;

/// <summary>
/// Enemy that falls straight down and fires bursts of five bullets fanned from right to left, one
/// per spawnPos offset.
/// </summary>
public class SprayEnemy : Enemy
{
    public Vector3[] spawnPos;
    public int bulletSpawn;
    public float bulletInterval = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        // Offsets in firing order: right, down-right, down, down-left, left; the diagonals are
        // about 0.71 long.
        spawnPos = new Vector3[5];
        spawnPos[0] = (Vector3.right);
        spawnPos[1] = (Vector3.right + Vector3.down) / (Vector3.right.magnitude + Vector3.down.magnitude);
        spawnPos[2] = (Vector3.down);
        spawnPos[3] = (Vector3.left + Vector3.down) / (Vector3.left.magnitude + Vector3.down.magnitude);
        spawnPos[4] = (Vector3.left);
    }

    // Update is called once per frame
    void Update()
    {
        counter += Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime;
        gameObject.transform.Translate((Vector3.down) * speed *
            (Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime));

        Vector3 screenPoint = cam.WorldToScreenPoint(gameObject.transform.position);
        if (screenPoint.y < destroyPos)
        {
            Destroy(gameObject);
        }
        if (counter >= shootDelay * shootDelayMod)
        {
            GameObject tempBullet = Instantiate(bullet,
                gameObject.transform.position + (spawnPos[bulletSpawn] * bulletSpawnDist), Quaternion.identity);
            tempBullet.GetComponent<Bullet>().playerBullet = false;
            // Bullet uses only moveDir.x and z, so each bullet drifts sideways by its offset's x
            // times bulletSpawnDist per second while falling at its own speed.
            tempBullet.GetComponent<Bullet>().moveDir = new Vector3((tempBullet.transform.position.x - gameObject.transform.position.x), 
                gameObject.transform.position.y - tempBullet.transform.position.y, 0.0f);
            // Subtracting bulletInterval schedules the next shot 0.1 s of game time later; after
            // index 4 the counter resets for a full delay. With shootDelay 0.5, a burst spans 0.4
            // s and then pauses 0.5 s.
            if (bulletSpawn < 4)
            {
                bulletSpawn++;
                counter -= bulletInterval;
            }
            else 
            {
                bulletSpawn = 0;
                counter = 0.0f;
            }

        }
        
    }
    void OnCollisionStay2D(Collision2D colliInfo)
    {
        if (colliInfo.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
