/*
 * Holds static game-wide state that the other scripts read and write: gameSpeed, score and
 * gameOver. Each frame it shows the score and lets W and S change the speed. On game over, OnGUI
 * offers to reload this scene or go to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    public static float gameSpeed = 1.0f;
    public static float gameTime = 1.0f;
    public float maxSpeed = 4.0f;
    public float minSpeed = 0.25f;
    public static int score = 0;
    public Text displayScore;
    public static bool gameOver = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        displayScore.text = "Score: " + score.ToString();
        gameTime = Time.deltaTime * gameSpeed;
        // Quartering steps from 1 reach 4 or 0.25 and stop there, since 4 is not below maxSpeed
        // and 0.25 is not above minSpeed.
        if (Input.GetKeyDown(KeyCode.W) && gameSpeed < maxSpeed)
        {
            gameSpeed *= 4.0f;
        }
        if (Input.GetKeyDown(KeyCode.S) && gameSpeed > minSpeed)
        {
            gameSpeed /= 4.0f;
        }
    }

    void OnGUI()
    {
        if (gameOver)
        {
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 140, 200, 120), "Retry"))
            {
                // Statics outlive scene loads, so gameOver and score are reset by hand; gameSpeed
                // keeps its value.
                gameOver = false;
                score = 0;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 70, 200, 120), "Menu"))
            {
                gameOver = false;
                score = 0;
                SceneManager.LoadScene("Menu");
            }
        }
    }
    
}
