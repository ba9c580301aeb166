/*
 * Loads the MainMenu scene once this component has accumulated more than seven seconds of frame
 * time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class returnToMenu : MonoBehaviour
{
    /// <summary>
    /// Starts at zero and grows by each frame's delta time.
    /// </summary>
    private float time;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > 7f) {
            SceneManager.LoadScene("MainMenu");
        }
    }
}
