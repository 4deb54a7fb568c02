using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuUI : MonoBehaviour
{
    public Button PlayButton;

    // Start is called before the first frame update
    void Start()
    {
        // Added once in Start; it loads Level1, the same scene HUD's replay button loads.
        PlayButton.onClick.AddListener(LoadMainLevel);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void LoadMainLevel()
    {
        SceneManager.LoadScene("Level1");
    }
}
