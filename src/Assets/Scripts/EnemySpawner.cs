/*
 * Waits activationDelay, then instantiates a random prefab from enemies at its own position every
 * spawnFreq, with time scaled by gameSpeed clamped to 0..2.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject[] enemies = new GameObject[5];
    public float spawnFreq = 1.0f;
    public float counter;
    int spawnNumber;
    public bool active;
    public float activationDelay;
    public bool isActive = true;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!isActive)
        {
            // Deactivation stops later frames, but the rest of this Update still runs.
            gameObject.SetActive(false);
        }
        counter += Mathf.Clamp(GameManager.gameSpeed,0.0f, 2.0f) * Time.deltaTime;
        if (!active && counter >= activationDelay)
        {
            active = true;
            counter = 0.0f;
        }
        if (active && counter >= spawnFreq)
        {
        // Truncating a float in 0..Length-0.001 yields an index from 0 to Length-1, for example
        // 0..4 for five prefabs.
        spawnNumber = (int)Random.Range(0, enemies.Length - 0.001f);
        Instantiate(enemies[spawnNumber], gameObject.transform.position, Quaternion.identity); 
            counter = 0.0f;
        }   
    }
}
