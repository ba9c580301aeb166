using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartGameUI : MonoBehaviour
{
    [SerializeField]
    private Button _button;

    public string nextSceneName;
    // Start is called before the first frame update
    void Start()
    {
        // The serialized reference is always replaced, so this object must carry the Button
        // itself.
        _button = gameObject.GetComponent<Button>();
        _button.onClick.AddListener(OnClick);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnClick()
    {
        // The name must match a scene added to the build.
        SceneManager.LoadScene(nextSceneName);
    }
}
