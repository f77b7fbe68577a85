using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Win screen that plays win music and offers the level stored by GameController.Win, the main menu
/// or quitting.
/// </summary>
public class WinScreen : MonoBehaviour
{
    private string MainMenuScreen = "MainMenu";
    void Start()
    {
        AudioPlayer.PlayMusic("Win");
    }

    public void NextLevel()
    {
        SceneManager.LoadScene(NextLevelContainer.name);
    }

    public void MainMenu()
    {
        SceneManager.LoadScene(MainMenuScreen);
    }

    public void Exit()
    {
        Application.Quit();
    }
}
