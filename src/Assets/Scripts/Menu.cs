/*
 * Draws three stacked buttons that load the Easy, Medium or Hard scene by name; those scenes must
 * be in the build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnGUI()
    {
        // Each button is 200 by 120 and centred horizontally, with tops at -200, -70 and +70 from
        // mid-height, which leaves 10-pixel gaps.
        if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2-200, 200, 120), "Easy"))
        {
            SceneManager.LoadScene("Easy");
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 70, 200, 120), "Medium"))
        {
            SceneManager.LoadScene("Medium");
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 70, 200, 120), "Hard"))
        {
            SceneManager.LoadScene("Hard");
        }
    }
}
