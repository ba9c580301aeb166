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
            // Loads async and repeats every frame Submit is held.
            SceneManager.LoadSceneAsync(nextSceneName);
        }
    }

}
