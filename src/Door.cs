/*
 * Loads the scene named by nextSceneName when a collider tagged Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Door: MonoBehaviour
{
    public string nextSceneName;
    private void OnTriggerEnter2D(Collider2D hitInfo)
    {
        if (hitInfo.gameObject.CompareTag("Player"))
        {
            SceneManager.LoadScene(nextSceneName);
        }
    }
}
