using UnityEngine;
using UnityEngine.SceneManagement;

//TpScenes is used for Scene Transitioning
//Collider Trigger <Room 303.5> ----> Collider Trigger <Battle Room>
public class TpScenes : MonoBehaviour
{
    /// <summary>
    /// Fires for any collider and resets the overworld spawn point.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider) // Returning back to Main Tilemap through collider trigger
    {
        Debug.Log("Trigger!");
        Invoke("DelayBattleScene", 0f);
        GameManager.playerX = 49;
        GameManager.playerY = 15;
        GameManager.playerZ = 0;
        Debug.Log("Tpd");
    }

    void DelayBattleScene()
    {
        // Loads "TileMap", a different scene name from "Tilemap" used in Pause.
        SceneManager.LoadScene("TileMap");
    }
}
