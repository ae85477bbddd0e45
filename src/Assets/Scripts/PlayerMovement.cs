/*
 * Moves the player sideways with A and D inside static bounds, fires on Space when the shot timer
 * allows and ends the game on touching an enemy. ShooterEnemy also reads the bounds to turn
 * around.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float counter;
    public float speed = 10.0f;
    public float speedMod = 1.0f;
    public float shootDelay = 0.5f;
    public float shootDelayMod = 1.0f;
    public static float rightBound = 11.0f;
    public static float leftBound = -11.0f;
    public float bulletSpawnDist;
    public GameObject bullet;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The timer rate is the product of two clamps. At gameSpeed 0.25 it is 0.25×0.5 = 0.125,
        // so a 0.5 s delay takes 4 s; at gameSpeed 4 it is 2×2 = 4, firing every 0.125 s.
        counter += Mathf.Clamp(GameManager.gameSpeed, 0.25f, 2.0f) * 
            Mathf.Clamp(GameManager.gameSpeed, 0.5f, 2.0f) * Time.deltaTime;
        // Movement uses unscaled deltaTime, so gameSpeed does not change player speed; A wins if
        // both keys are held.
        if (Input.GetKey(KeyCode.A)) 
        {
            gameObject.transform.Translate((Vector3.left) * speed * speedMod * Time.deltaTime);
            Vector3 position = gameObject.transform.position;
            if(position.x < leftBound)
            {
                // Snapping x back to the bound after moving keeps the player within ±11 whatever
                // the frame time.
                gameObject.transform.position = new Vector3(leftBound, gameObject.transform.position.y, gameObject.transform.position.z);
            }
        }
        else if (Input.GetKey(KeyCode.D))
        {
            gameObject.transform.Translate((Vector3.right) * speed * speedMod * Time.deltaTime);
            Vector3 position = gameObject.transform.position;
            if (position.x > rightBound)
            {
                gameObject.transform.position = new Vector3(rightBound, gameObject.transform.position.y, gameObject.transform.position.z);
            }
        }

        if (Input.GetKey(KeyCode.Space) && counter >= shootDelay * shootDelayMod)
        {
            Instantiate(bullet,gameObject.transform.position + (Vector3.up * bulletSpawnDist), Quaternion.identity);
            counter = 0.0f;
        }
    }

    void OnCollisionStay2D(Collision2D colliInfo)
    {
        if(colliInfo.gameObject.tag == "Enemy")
        {
            // Clearing Enemy-tagged objects and destroying the player mirrors what an enemy bullet
            // hit does in Bullet.
            GameManager.gameOver = true;
            var trash = GameObject.FindGameObjectsWithTag("Enemy");
            for (int i = trash.Length - 1; i >= 0; i--)
            {
                Destroy(trash[i]);
            }
            Destroy(gameObject);
        }
    }
}
