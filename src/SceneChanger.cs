/*
 * UI hooks for loading a scene by name, clearing dead-enemy records, setting or clearing the pause
 * flag that PlayerMovement reads, and quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public string sceneName;

    public void ChangeScene(string sceneName) // MAIN USED FUNCTION FOR Scene Changing
    {
        SceneManager.LoadScene(sceneName);
    }

    public void ReviveEnemy()
    {
        GameManager.PlayAgain();
    }

    public void GamePause()
    {
        GameManager.isPause = true;
    }

    public void Unpause()
    {
        GameManager.isPause = false;
    }

    public void QuitGame()
    {
        // Application.Quit has no effect in the editor, so there only the log shows the call.
        Application.Quit();
        Debug.Log("Player has quit!");
    }
}
