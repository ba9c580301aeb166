/*
 * Loads the scene named by nextSceneName as soon as any key or mouse button is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

public class ControlMenuController: MonoBehaviour
{
    public string nextSceneName;

    void Start()
    {
    }

    void Update()
    {
        if (Input.anyKey)
        {
            SceneManager.LoadScene(nextSceneName);
        }
    }

}
