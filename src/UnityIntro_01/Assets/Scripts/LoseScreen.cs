using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lose screen that plays menu music and offers either retrying the level stored by
/// GameController.Lose or returning to the menu.
/// </summary>
public class LoseScreen : MonoBehaviour
{
    private string MainMenuScreen = "MainMenu";
    void Start()
    {
        AudioPlayer.PlayMusic("Menu");
    }

    public void Retry()
    {
        SceneManager.LoadScene(NextLevelContainer.name);
    }

    public void Exit()
    {
        SceneManager.LoadScene(MainMenuScreen);
    }
}
