using UnityEngine;

public class SuicideEnemy : Enemy
{
    // Start is called before the first frame update
    void Start()
    {
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        counter += Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime;
        // With no player left (game over), fall straight down
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // The unit vector toward the player plus straight down, normalized again, points halfway
        // between the two. A player due left gives (-1, -1)/√2, about (-0.71, -0.71).
        Vector3 moveVect = player != null ? player.transform.position - gameObject.transform.position : Vector3.down;
        moveVect /= moveVect.magnitude;
        moveVect += Vector3.down;
        moveVect /= moveVect.magnitude;
        gameObject.transform.Translate(moveVect * speed *
            (Mathf.Clamp(GameManager.gameSpeed, 0.0f, 1.0f) * Time.deltaTime));

        Vector3 screenPoint = cam.WorldToScreenPoint(gameObject.transform.position);
        if (screenPoint.y < destroyPos)
        {
            Destroy(gameObject);
        }
    }
    void OnCollisionStay2D(Collision2D colliInfo)
    {
        // Only the player destroys it, and bullets do not.
        if (colliInfo.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
