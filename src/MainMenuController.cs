using UnityEngine;
using UnityEngine.SceneManagement; 

public class MainMenuController: MonoBehaviour
{
    public string nextSceneName = "Level 1";

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxisRaw("Submit") > 0)
        {
            // Loads async once; disabling stops a new load each frame Submit is held.
            SceneManager.LoadSceneAsync(nextSceneName);
            enabled = false;
        }
    }

}
