using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu that hands the persistent AudioPlayerObject to AudioPlayer and starts menu music. It
/// then loads levels by scene name or quits.
/// </summary>
public class MainMenu : MonoBehaviour
{
    void Start()
    {
        AudioPlayer.Initialize(FindObjectOfType<AudioPlayerObject>());
        AudioPlayer.PlayMusic("Menu");
    }

    public void PlayLevel(string level)
    {
        SceneManager.LoadScene(level);
    }

    public void Quit()
    {
        Debug.Log("quit");
        Application.Quit();
    }
    
}
