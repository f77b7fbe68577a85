using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the menu, result and level scenes. Win and Lose store the scene to continue with in
/// NextLevelContainer.name. The win and lose screens load that name on NextLevel or Retry.
/// </summary>
public class GameController : MonoBehaviour
{
    private string MainMenuScreen = "MainMenu";
    private string WinScreen = "Win";
    private string LoseScreen = "Lose";

    public string NextLevel;

    public void Exit()
    {
        SceneManager.LoadScene(MainMenuScreen);
    }

    public void Win()
    {
        NextLevelContainer.name = NextLevel;
        SceneManager.LoadScene(WinScreen);
    }

    public void Lose()
    {
        NextLevelContainer.name = gameObject.scene.name;
        SceneManager.LoadScene(LoseScreen);
    }

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
