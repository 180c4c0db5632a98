/*
 * Toggles a pause overlay image and its animator triggers. Retreat sends the player back to the
 * "Tilemap" scene at a fixed stored position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Pause : MonoBehaviour
{
    public Animator panelAnim;
    public Image image;
    private void Start()
    {
        image.gameObject.SetActive(false);
    }

    public void PanelDown()
    {
        image.gameObject.SetActive(true);
        panelAnim.SetTrigger("Down");
    }

    public void PanelUp()
    {
        image.gameObject.SetActive(false);
        panelAnim.SetTrigger("Up");
    }

    public void Retreat()
    {
        // LoadScene finishes on the next frame, so the coordinates set after this call are already
        // in place before the new scene's Start methods run.
        SceneManager.LoadScene("Tilemap");
        GameManager.playerX = 49;
        GameManager.playerY = 15;
        GameManager.playerZ = 0;
    }
}
