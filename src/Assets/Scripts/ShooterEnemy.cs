/*
 * Enemy that zigzags diagonally downward, picking a random side at start and flipping direction at
 * the player's x bounds. It fires like the base Enemy and is destroyed on contact with the Player
 * or a Bullet-tagged object.
 */
using UnityEngine;

public class ShooterEnemy : Enemy
{
    public Vector3 moveVect;
    // Start is called before the first frame update
    void Start()
    {
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        // A value drawn from 0..1.999 falls below 1 about half the time, so right and left are
        // chosen with near-even odds.
        if(Random.Range(0.0f, 1.999f) < 1)
        {
            // Dividing by the summed magnitudes (2) gives (0.5, -0.5, 0), about 0.71 long, so the
            // enemy covers 0.71 × speed per second, with a downward component of 0.5 × speed.
            moveVect = (Vector3.right + Vector3.down) / (Vector3.right.magnitude + Vector3.down.magnitude);
        } 
        else
        {
            moveVect = (Vector3.left + Vector3.down) / (Vector3.left.magnitude + Vector3.down.magnitude);
        }
    }

    // Update is called once per frame
    void Update()
    {
        counter += Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime;
        // Reversing only at ±11 keeps it bouncing within the same range the player may occupy.
        if(gameObject.transform.position.x <= PlayerMovement.leftBound)
        {
            moveVect = (Vector3.right + Vector3.down) / (Vector3.right.magnitude + Vector3.down.magnitude);
        }
        else if (gameObject.transform.position.x >= PlayerMovement.rightBound)
        {
            moveVect = (Vector3.left + Vector3.down) / (Vector3.left.magnitude + Vector3.down.magnitude);
        }
        gameObject.transform.Translate(moveVect * speed *
            (Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime));

        Vector3 screenPoint = cam.WorldToScreenPoint(gameObject.transform.position);
        if (screenPoint.y < destroyPos)
        {
            Destroy(gameObject);
        }
        if (counter >= shootDelay * shootDelayMod)
        {
            GameObject tempBullet = Instantiate(bullet,
                gameObject.transform.position + (Vector3.down * bulletSpawnDist), Quaternion.identity);
            tempBullet.GetComponent<Bullet>().playerBullet = false;
            counter = 0.0f;
        }
    }
    void OnCollisionStay2D(Collision2D colliInfo)
    {
        if (colliInfo.gameObject.tag == "Player" || colliInfo.gameObject.tag== "Bullet")
        {
            Destroy(gameObject);
        }
    }
}
